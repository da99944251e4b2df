using UnityEngine;

// Start is called before the first frame update
public class Coins : MonoBehaviour
{
    Vector3 offset;
    public float speed;
    public void Start()
	{ 
		// The spawn z is kept so the coin stays in its lane. Rotate uses speed per frame, not
		// scaled by time.
		offset = transform.position;   

    }

    // Update is called once per frame
    void Update()
    {  
         transform.position = new Vector3(transform.position.x+speed*Time.deltaTime, transform.position.y, offset.z);

		 transform.Rotate(Vector3.up * speed, Space.World);
    }
}
