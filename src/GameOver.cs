using UnityEngine;
using UnityEngine.SceneManagement;

public class GameOver : MonoBehaviour
{
	public GameObject endCanvas;
	public Score scorer;

// Start is called before the first frame update
	void Start()
	{}

// Update is called once per frame
	void Update()
	{}

	/// <summary>
	/// Saves before pausing. timeScale persists across scene loads, so Restart and MainVolver set
	/// it back to 1.
	/// </summary>
	public void GameOvered()
	{
		scorer.Guardar();
		Time.timeScale=0;
		endCanvas.SetActive(true);
	}

	public void Restart()
	{
		Time.timeScale=1;
		SceneManager.LoadScene (SceneManager.GetActiveScene().buildIndex);
	}

	public void MainVolver()
	{
		Time.timeScale=1;
		SceneManager.LoadScene ("Main");
	}
}
