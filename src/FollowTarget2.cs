/*
 * Keeps this object at the target's x and y plus the offset it had at start, with z fixed at its
 * starting value.
 */
using UnityEngine;

public class FollowTarget2 : MonoBehaviour
{
public Transform target;
	 Vector3 offset;
	 public float speed;

    public float fracJourney;

    public GameObject wall1;
    public GameObject wall2;


	public void Start()
	{ 
		offset = transform.position;   

    }

    // Update is called once per frame
    void Update()
    {
		
			
       
        transform.position = new Vector3(target.position.x+offset.x, target.position.y+offset.y, offset.z);
        
    }
}
