/*
 * Grows and shrinks two sphere objects by their transform scale from the keyboard: holding D
 * inflates sphere1 and holding A inflates sphere2, each by speed units per second on every axis.
 * Growth stops at MaxWater. Once the key is released or the cap is reached, the sphere deflates
 * back to sphere1's starting scale.
 */
using UnityEngine;

public class Agrandar : MonoBehaviour
{
public SphereCollider sphere1;
public SphereCollider sphere2;

public float MaxWater;
private float MinWater;

public int speed;
    
bool bomba1;
bool bomba2;



// Start is called before the first frame update
void Start()
{
       
    // sphere1's starting scale is the resting scale for both spheres, so sphere2 shares sphere1's
    // minimum.
    MinWater = sphere1.transform.localScale.y;
        
}

// Update is called once per frame
void Update()
{
       
    if (Input.GetKeyDown(KeyCode.D) == true)
    { bomba1 = true;
       
    }
    if (Input.GetKeyUp(KeyCode.D) == true)
    { bomba1 = false;        

    }

    // Reaching the cap clears the flag, so the shrink block below starts in this same frame.
    // Holding D does not keep the sphere full, and a new key press is needed to grow it again.
    if (bomba1 == true)
    {
        if (sphere1.transform.localScale.y < MaxWater)
        {
            // Example: speed 2 at 60 frames per second adds about 0.033 per frame. The last step
            // can pass MaxWater, and the next frame clamps it.
            sphere1.transform.localScale += Vector3.one * speed*Time.deltaTime;
        }
        else
        {
            sphere1.transform.localScale = new Vector3(MaxWater, MaxWater, MaxWater);
            bomba1 = false;
        }
    }
    if (bomba1 == false)
    {
        if (sphere1.transform.localScale.y > MinWater)
        {
            sphere1.transform.localScale -= Vector3.one * speed*Time.deltaTime;
        }
        else
        {
            sphere1.transform.localScale = new Vector3(MinWater, MinWater, MinWater);
        }
    }


    if (Input.GetKeyDown(KeyCode.A) == true)
    { bomba2 = true;
       
    }
    if (Input.GetKeyUp(KeyCode.A) == true)
    { bomba2 = false;        

    }

    if (bomba2 == true)
    {
        if (sphere2.transform.localScale.y < MaxWater)
        {
            sphere2.transform.localScale += Vector3.one * speed*Time.deltaTime;
        }
        else
        {
            sphere2.transform.localScale = new Vector3(MaxWater, MaxWater, MaxWater);
            bomba2 = false;
        }
    }
    if (bomba2 == false)
    {
        if (sphere2.transform.localScale.y > MinWater)
        {
            sphere2.transform.localScale -= Vector3.one * speed*Time.deltaTime;
        }
        else
        {
            sphere2.transform.localScale = new Vector3(MinWater, MinWater, MinWater);
        }
    }
}
}
