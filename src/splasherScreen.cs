using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class splasherScreen : MonoBehaviour {
    public GameObject splash;

	// Use this for initialization
	void Start (){
        Time.timeScale = 1;
        StartCoroutine(Splasher());
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    IEnumerator Splasher()
    {
        yield return new WaitForSeconds(2);
        splash.SetActive(false);
    }
}
