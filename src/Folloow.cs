/*
 * Moves this object left at a random speed every frame. The P key toggles protection; while
 * protection is off, an object with yDirection set also eases its height toward the player's.
 */
using UnityEngine;

public class Folloow : MonoBehaviour
{
public bool protection;
public GameObject pj;
public float speed;
public float rotateSpeed;
public bool yDirection;
// Start is called before the first frame update
void Start()
{
    pj=GameObject.FindGameObjectWithTag("Player");
    // The integer overload picks a whole value from 10 to 14.
    speed= Random.Range(10, 15);
}

// Update is called once per frame
void Update()
{
    

        if (Input.GetKeyDown("p"))
    {
        if (protection)
        {
            protection = false;
        }
        else protection = true;
        
    }
    if (!protection)
    {
        if (!yDirection)
        {
           transform.position = new Vector3(transform.position.x-speed*Time.deltaTime , transform.position.y, transform.position.z);
        
        }
        else
        {
            // The Lerp factor is rotateSpeed/2 times the frame time, so each frame closes a
            // fraction of the gap and the vertical approach slows as the gap narrows.
            transform.position = new Vector3(transform.position.x - speed * Time.deltaTime, Mathf.Lerp(transform.position.y,
                pj.transform.position.y,(rotateSpeed/2)*Time.deltaTime), transform.position.z);
        
        }
    }
    else
    {
        transform.position = new Vector3(transform.position.x-speed*Time.deltaTime , transform.position.y, transform.position.z);
        
    }
    
}
}
