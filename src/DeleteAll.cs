using UnityEngine;

public class DeleteAll : MonoBehaviour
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
	/// Touching the player ends the game. Anything else except waves is destroyed on contact.
	/// </summary>
	void OnCollisionEnter(Collision other)
	{
		if(other.gameObject.tag=="Player")
		{
			go.GameOvered();
		}

		else if(other.gameObject.tag != "Waves")
		{
			Destroy(other.gameObject);
		}
		

	}
	void OnTriggerEnter(Collider other)
	{
		if(other.gameObject.tag=="Player")
		{
			go.GameOvered();
			
		}

		else if(other.gameObject.tag != "Waves")
		{
			Destroy(other.gameObject);
		}

	}
}
