/*
 * Scrolls two wave meshes left, and when one passes x -299 it moves to x 300 and is reshaped, so
 * the pair leapfrog without end. Reshaping rebuilds the vertices from the positions captured in
 * Awake, using a sine wave plus Perlin noise, then refreshes the collider and the normals.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Waves : MonoBehaviour
{
	public bool diagonalWaves;
	Vector3[] finales;
	Vector3 lastEnd;

	public GameObject pJ;
	
	
	Vector3[] baseHeight;
	Vector3[] vertices;
	Vector3 verticesLast;

	public GameObject[] meshs;

	Mesh oldMesh;
	Vector3 vertex;
	
	
	[Header("Wave Height")]
	[Range(0,20)]
	public float waveHeight = 10f;
	[Range(0,5)]
	public float speed = 1f;
	[Range(0,10)]
	public float waveLength = 1f;
    
	[Header("Noise Effect")]
	public float noiseStrength = 4f;
	public float noiseWalk = 1f;

	/// <summary>
	/// Scroll speed of both wave meshes in units per second; Dificultad raises it by one per step
	/// up to 35.
	/// </summary>
	public float speed2=1;

	public bool primera=true;

	void Awake()
	{
		
		oldMesh = meshs[0].GetComponent<MeshFilter>().mesh;


		// Both meshes are reshaped from these base vertices, so meshs[1] needs the same vertex
		// layout as meshs[0].
		if (baseHeight == null)
			
			
			baseHeight = meshs[0].GetComponent<MeshFilter>().mesh.vertices;
		
		
	}
	
	void Start()
	{
		pJ=GameObject.FindGameObjectWithTag("Player");
		Distortion(meshs[0]);
		Distortion(meshs[1]);
	}
	
	void Update ()
	{
		if (pJ.transform.position.y < 0)
		{
		}
		
		meshs[0].transform.position -= new Vector3(speed2*Time.deltaTime, 0, 0);
		meshs[1].transform.position -= new Vector3(speed2*Time.deltaTime, 0, 0);
		
		if (meshs[0].transform.position.x < -299)
		{
			meshs[0].transform.position = new Vector3(300,0,0);
			Distortion(meshs[0]);
		}
		else if (meshs[1].transform.position.x < -299)
		{
			meshs[1].transform.position = new Vector3(300,0,0);
			Distortion(meshs[1]);
		}
		
	}
	
	void Distortion(GameObject wave)
	{
		
		vertices = new Vector3[baseHeight.Length];
		int rowStart = 0;
		int rowEnd = 10;

		for (var i = 0; i < vertices.Length; i++)
		{
			var vertex = baseHeight[i];

			// Vertices form rows of 11: indexes 0, 11 and 22 start rows, and 10, 21 and 32 end
			// them. These edge vertices take lastEnd.y instead of the wave formula.
			if(i==rowStart)
			{
				vertex.y = lastEnd.y;
				rowStart += 11;
			}
			else if(i==rowEnd)
			{
				vertex.y = lastEnd.y;
				rowEnd += 11;
			}
			else
			{
				vertex.y += Mathf.Sin(Time.time * speed + baseHeight[i].x * waveLength + baseHeight[i].y * waveLength) * waveHeight;
				vertex.y += Mathf.PerlinNoise(baseHeight[i].x + noiseWalk, baseHeight[i].y + Mathf.Sin(Time.time * 0.1f)) * noiseStrength;
			}

			vertices[i] = vertex;
		}
		
		wave.GetComponent<MeshFilter>().mesh.vertices = vertices;
		// Clearing sharedMesh before assigning it again makes the MeshCollider pick up the new
		// vertices.
		wave.GetComponent<MeshCollider>().sharedMesh = null;
		wave.GetComponent<MeshCollider>().sharedMesh =  wave.GetComponent<MeshFilter>().mesh;
		wave.GetComponent<MeshFilter>().mesh.RecalculateNormals();
	}
	
	void OnApplicationQuit ()
	{
		meshs[0].GetComponent<MeshFilter>().mesh = oldMesh;
		meshs[0].GetComponent<MeshCollider>().sharedMesh = null;
		meshs[0].GetComponent<MeshCollider>().sharedMesh = oldMesh;
		
		meshs[1].GetComponent<MeshFilter>().mesh = oldMesh;
		meshs[1].GetComponent<MeshCollider>().sharedMesh = null;
		meshs[1].GetComponent<MeshCollider>().sharedMesh = oldMesh;
	}
	
}
