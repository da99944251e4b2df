/*
 * Runs a 60-second countdown shown as mm:ss. When it expires, it hides playerB, waits five
 * seconds, then shows the end panel, freezes time and compares the static score with the best
 * score stored in PlayerPrefs. Scorer adds points during play, while Restart and Level unfreeze
 * time before loading a scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


public class Timer : MonoBehaviour {

    public bool offline = false;

    private float timer;
    [SerializeField]
    private bool terminado;
    public Text textoImprimir;
    public Text textoFin;
    public Text textoMejor;
    public Text textoScore;
    public GameObject panelFin;
    public static int score = 0;

    [SerializeField]

    private int bestScore;

    public GameObject playerB;

    void Start() {
        timer = 60;
        score = 0;
        bestScore = PlayerPrefs.GetInt("Player Score");
        textoMejor.text ="Best: " +bestScore;

    }

    void Update() {
        // offline is also the round-over flag. It turns true once timer drops below zero, so the
        // next frame takes the else branch.
        if (offline == false) {

            timer -= Time.deltaTime;

            if (timer < 0) {
                offline = true;
            }

            // The cast binds before the division, so 75.4 seconds gives 1 minute and 15 seconds.
            int mins = (int)timer / 60;
            int secs = (int)timer % 60;

            textoImprimir.text = string.Format("Timer: {0:00}:{1:00}", mins, secs);
        }
        else if (terminado == false) {

            // Setting terminado first keeps the ending coroutine from starting more than once.
            terminado = true;
            playerB.SetActive(false);
            StartCoroutine(Terminando());
        }
    }

    IEnumerator Terminando()
    {
        yield return new WaitForSeconds(5);

        panelFin.SetActive(true);
        // Time is frozen only after the wait, because WaitForSeconds counts scaled time and would
        // never finish at a time scale of zero.
        Time.timeScale = 0;
        
        if (score > bestScore)
        {
            PlayerPrefs.SetInt("Player Score", score);
            textoMejor.text ="Nuevo Record:"+score;
        }
        else
        {
            textoMejor.text = "Record Anterior:" + bestScore;
        }
    }

    public void Restart() {

        // The time scale must be restored here, or the reloaded scene stays frozen.
        Time.timeScale = 1;
        score = 0;
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
    }

    public void Scorer(int scores) {

        score += scores;
        textoScore.text = "Score: " + score;
    }

    public void Level(string name){

        Time.timeScale = 1;
        SceneManager.LoadScene(name);

    }
}
