/*
 * Handles triggers the player passes through. A star tagged Sta passes 100 to Timer.Scorer, is
 * destroyed, and a replacement is requested from the Instantiate component on timers. Each ring
 * has two cubes and scores only when Cube1 and then Cube2 are entered within two seconds. The
 * three ring tags pass 1500, 1000 and 500, and each has its own armed flag and timeout coroutine.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BallPlayer : MonoBehaviour
{
public int stars;
    public GameObject starsContainer;

    public GameObject end;

	public GameObject timers;

	bool aro;
	bool aro2;
	bool aro3;

// Start is called before the first frame update
	void Start()
	{
	}

// Update is called once per frame
	void Update()
	{}

 /// <summary>
 /// Shows the star icon for the count in stars, and at three also shows end. Any other count only
 /// prints a message.
 /// </summary>
 void Stareando()
 {
	 switch(stars)
 {
	 case 1:
	 starsContainer.transform.GetChild(0).gameObject.SetActive(true);
	 break;
	 case 2:
	 starsContainer.transform.GetChild(1).gameObject.SetActive(true);
	 break;
	 case 3:
	 starsContainer.transform.GetChild(2).gameObject.SetActive(true);
	 end.gameObject.SetActive(true);
	 break;
	 default:
	 print("Incorrect intelligence level.");
	 break;
 }

 }

 void OnTriggerEnter(Collider other)
	{
		if (other.tag=="Sta")
	    {
		timers.GetComponent<Timer>().Scorer(100);

		// Lowering the count first lets Instantiar's loop, which fills up to three, spawn a
		// replacement.
		timers.GetComponent<Instantiate>().instanciar--;
		timers.GetComponent<Instantiate>().Instantiar();
		Destroy(other.gameObject);
	    }

	



	    if (other.tag=="Aro")
		{

			if(other.name == "Cube1")
		    {
					aro=true;
					// Stopping before starting restarts the two-second window, so entering Cube1
					// again extends it instead of letting an older timer disarm it early.
					StopCoroutine("FalsoAro");
					StartCoroutine("FalsoAro");
		   }
			if ((other.name == "Cube2" && aro==true))
		   {
					timers.GetComponent<Timer>().Scorer(1500);
					aro=false;
		   }


		}
		if (other.tag=="Aro2")
		{

			if(other.name == "Cube1")
		    {
					aro2=true;
					StopCoroutine("FalsoAro2");
					StartCoroutine("FalsoAro2");
		   }
			if ((other.name == "Cube2" && aro2==true))
		   {
					timers.GetComponent<Timer>().Scorer(1000);
					aro2=false;
		   }


		}

		if (other.tag=="Aro3")
		{

			if(other.name == "Cube1")
		    {
					aro3=true;
					StopCoroutine("FalsoAro3");
					StartCoroutine("FalsoAro3");
		   }
			if ((other.name == "Cube2" && aro3==true))
		   {
					timers.GetComponent<Timer>().Scorer(500);
					aro3=false;
		   }


		}

	}

	IEnumerator FalsoAro()
	{
		yield return new WaitForSeconds(2);
		aro = false;
	}

	IEnumerator FalsoAro2()
	{
		yield return new WaitForSeconds(2);
		aro2 = false;
	}

	IEnumerator FalsoAro3()
	{
		yield return new WaitForSeconds(2);
		aro3 = false;
	}
}
