/*
 * Uses the same key-driven inflate and deflate, but on the SphereCollider radius, so only the
 * collision volume changes and the rendered size does not. D drives sphere1 and A drives sphere2,
 * and both shrink back toward sphere1's starting radius.
 */
using UnityEngine;

public class AgrandarColl : MonoBehaviour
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
       
    MinWater = sphere1.radius;
        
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

    if (bomba1 == true)
    {
        if (sphere1.radius < MaxWater)
        {
            sphere1.radius += speed * Time.deltaTime;
        }
        else
        {
            sphere1.radius = MaxWater;
            // Clearing the flag at the cap lets the shrink branch below run in this same frame.
            bomba1 = false;
        }
    }
    if (bomba1 == false)
    {
        if (sphere1.radius > MinWater)
        {
            // Deflation runs at twice the growth rate: with speed 3 the radius grows 3 units per
            // second and falls 6 per second.
            sphere1.radius -= (speed*2) * Time.deltaTime;
        }
        else
        {
            sphere1.radius = MinWater;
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
        if (sphere2.radius < MaxWater)
        {
            sphere2.radius += speed * Time.deltaTime;
        }
        else
        {
            sphere2.radius = MaxWater;
            bomba2 = false;
        }
    }
    if (bomba2 == false)
    {
        if (sphere2.radius > MinWater)
        {
            sphere2.radius -= (speed*2) * Time.deltaTime;
        }
        else
        {
            sphere2.radius = MinWater;
        }
    }

}
}
