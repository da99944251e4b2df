using UnityEngine;

public class GolpeCabeza : MonoBehaviour
{
	public GameOver go;
// Start is called before the first frame update
	void Start()
	{}

// Update is called once per frame
	void Update()
	{
	}

	/// <summary>
	/// Any contact with a wave, by collision or trigger, ends the game.
	/// </summary>
	void OnCollisionEnter(Collision collision)
	{
		print("asdasdas");
		if (collision.gameObject.tag == "Waves")
		{
			go.GameOvered();
		}
	}
	void OnTriggerEnter(Collider other)
	{
		if(other.gameObject.tag=="Waves")
		{
			go.GameOvered();
			
		}
    }
}
