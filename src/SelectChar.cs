/*
 * Character select screen: shows the saved total score, hides active[0] above 50000 and active[1]
 * above 100000. Each Char button puts its texture on the shared material and shows only its own
 * got entry.
 */
using UnityEngine;
using UnityEngine.UI;

public class SelectChar : MonoBehaviour
{

public Material mat;
public Texture[] img;
public GameObject[] got;

public GameObject[] active;

public Text texto;
// Start is called before the first frame update
void Start()
{
    texto.text= "Score: "+Score.scoreGeneral;

    if (Score.scoreGeneral>50000)
    {
        active[0].SetActive(false);
    }

    if (Score.scoreGeneral>100000)
    {
        active[1].SetActive(false);
    }
    
}

// Update is called once per frame
void Update()
{
    
}

public void Char1()
{
    // These buttons need entries 0 to 2 in both img and got.
    mat.SetTexture("_MainTex", img[0]);
    got[1].SetActive(false);
    got[2].SetActive(false);
    got[0].SetActive(true);
}
public void Char2()
{
     mat.SetTexture("_MainTex", img[1]);
    got[0].SetActive(false);
    got[2].SetActive(false);
    got[1].SetActive(true);
}
public void Char3()
{
    mat.SetTexture("_MainTex", img[2]);
    got[0].SetActive(false);
    got[1].SetActive(false);
    got[2].SetActive(true);
}
}
