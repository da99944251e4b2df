/*
 * Tracks the run's score and distance, both rising by speedMts per second. Guardar saves a new
 * best and adds to a running total across runs in PlayerPrefs.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


public class Score : MonoBehaviour
{
	
	
	public Text txtScore;
	public Text txtDisplay;
	public Text txtBest;

	public int ranking;

	int best;
	/// <summary>
	/// Static so SelectChar can read the total without a reference; Awake reloads it from the saved
	/// value.
	/// </summary>
	public static int scoreGeneral = 0;
	float score;

	public float mts;

	public int speedMts = 5;

	private void Awake()
	{
		scoreGeneral = PlayerPrefs.GetInt("General");
	}


	// Start is called before the first frame update
	void Start()
	{
		best = PlayerPrefs.GetInt("Puntos");

		txtScore.text = "Score: " + score;
		txtBest.text = "Best: " + best;
		
	}

	// Update is called once per frame
	void Update()
	{
		// With speedMts 5, ten seconds give score 50 and mts 50, which is the first threshold
		// Dificultad checks by default.
		score += Time.deltaTime*speedMts;
		mts += Time.deltaTime*speedMts;
		txtScore.text = "Score: " + (int)score;
	}

	public void Aumentar(int aumento)
	{
		score += aumento;
	}

	public void Guardar()
	{
		if (score > best)
		{
			StartCoroutine(StartBest());
			best = (int) score;
			txtBest.text = "Best: " + best;
			PlayerPrefs.SetInt("Puntos", best);
		}

		scoreGeneral += (int) score;
		PlayerPrefs.SetInt("General", scoreGeneral);


	}



	IEnumerator StartBest()
	{
		txtDisplay.text = "New Record";
		txtDisplay.gameObject.SetActive(true);
		yield return new WaitForSeconds(2);
		txtDisplay.gameObject.SetActive(false);
	}
}
