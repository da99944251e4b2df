/*
 * Raises difficulty as the run goes on. It spawns sharks and birds with a shrinking delay and
 * launches coins every two seconds. Each time scorer.mts passes a threshold, it raises either wave
 * height or wave speed, taking turns.
 */
using UnityEngine;

public class Dificultad : MonoBehaviour
{

public Waves olas;
public Score scorer;

public GameObject moneda;
public GameObject tiburon;
public GameObject ave;

public int cantAumento = 25;
public int aumento = 50;

bool activo;

public float maxValue = 5f;

public int mtsmts;
// Start is called before the first frame update
void Start()
{

    Invoke("Instantiador", maxValue);
    InvokeRepeating("LaunchCoin", 2, 2);
}

// Update is called once per frame
void Update()
{
    mtsmts = (int) scorer.mts;
    if (scorer.mts> aumento)
    {
        if (activo)
        {
            AumentoOlas1();
        }
        else
        {
           AumentoOlas2();
        }
        activo = !activo;
        
        // Example with defaults: above 50 the height rises (activo starts false), above 75 the
        // speed rises, above 100 the height rises again.
        aumento += cantAumento;
    }
}

void Instantiar(GameObject prefab)
{
    Instantiate(prefab, new Vector3(100, 50, Random.Range(-5, 5)), prefab.transform.rotation);
}

void Instantiador()
{
		// Integer Random.Range excludes the top value, so 1 draw in 9 spawns both; otherwise a
		// 0-or-1 draw picks a bird or a shark evenly.
		if(Random.Range(0,9)==1)
		{
			Instantiar(tiburon);
			Instantiar(ave);
	    }
		else if(Random.Range(0,2)==1)
		{
			Instantiar(ave);
	    }
		else
		{
			Instantiar(tiburon);
	    }
		

		

	    
		
	    

	    if (maxValue>1)
	    {
		    // The delay falls 5, 4.75, and so on down to 1 second, and then stays there.
		    maxValue-=0.25f;
	    }
		Invoke("Instantiador", maxValue);
	    
}


void AumentoOlas1()
{
	if(olas.speed2<35)
	{
		olas.speed2+=1;
	}
}

void AumentoOlas2()
{
	if(olas.waveHeight < 20)
	{
		olas.waveHeight+=1;
	}
}

void LaunchCoin()
{
	Instantiate(moneda, new Vector3(100, 50, Random.Range(-5, 5)), moneda.transform.rotation);
}
}
