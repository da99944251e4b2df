/*
 * Places star prefabs at random spots until instanciar reaches three. Any star whose renderer
 * bounds touch another nearby renderer is discarded; BallPlayer lowers the count and calls
 * Instantiar again to refill.
 */
using UnityEngine;

public class Instantiate : MonoBehaviour
{
	 public GameObject star;
	
	 public int instanciar;

// Start is called before the first frame update
	void Start()
	{

		Instantiar();
	}

	 public void Instantiar()
	 {
		 while(instanciar<3)
		{
			 // The integer ranges give x from -4 to 3 and y from 1 to 8.
			 GameObject newStar = Instantiate(star, new Vector3(Random.Range(-4, 4), Random.Range(1, 9), 0), star.transform.rotation);
			
			bool overlaps=false;
			Bounds newBounds = newStar.GetComponent<Renderer>().bounds;
			Collider[] colliders = Physics.OverlapSphere(newStar.transform.position, newBounds.extents.magnitude);
			 foreach(Collider hit in colliders)
			{
				if (hit.gameObject == this.gameObject || hit.gameObject == newStar)
				continue;
					
				if (newBounds.Intersects(hit.gameObject.GetComponent<Renderer>().bounds)) 
				{
					overlaps=true;
					break;
				}
			}
			if(overlaps)
			{
					Destroy(newStar);
			}
			else
			{
				instanciar++;
			}
		}
		



	    
		
	 }
}
