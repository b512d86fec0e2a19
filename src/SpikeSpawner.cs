/*
 * Spawns randomly chosen spike prefabs ahead of a moving camera. Awake places two at the start,
 * then Update spawns one more each time the camera has travelled past a gap that shrinks as the
 * score rises, and resets its reference point after each spawn.
 */
using UnityEngine;

public class SpikeSpawner : MonoBehaviour
{
	public float initialPos;
	public int offset;
	public Transform camPos;
	public GameObject spike0, spike1, spike2,spike3, spike4, spike5, spike6, spike7, spike8, spike9, spike10, spike11;
	int score;
	/// <summary>
	/// The camera travel needed between spawns starts at 20 and is lowered only by the score
	/// branches in Update.
	/// </summary>
	int spikeDis = 20;
	public int randomSpawn;
	public Vector3 newPos;
	
	
	private void Start()
	{
		initialPos = camPos.position.x;
	}

	/// <summary>
	/// Instantiates one of the twelve prefab fields at camera x plus intial, with y and z at 0,
	/// using the camera's rotation.
	/// </summary>
	public void spawn( int intial )
	{
		// The integer overload excludes the upper bound, so the result is 0 to 11 and always
		// matches a case.
		randomSpawn = Random.Range(0, 12);
		switch(randomSpawn)
		{
			case 0:
				newPos = new Vector3(camPos.position.x + intial, 0, 0);
				Instantiate(spike0, newPos, camPos.rotation);
				
				break;
			
			case 1:
				newPos = new Vector3(camPos.position.x + intial, 0, 0);
				Instantiate(spike1, newPos, camPos.rotation);
				
				break;
			
			case 2:
				newPos = new Vector3(camPos.position.x + intial, 0, 0);
				Instantiate(spike2, newPos, camPos.rotation);
				
				break;

			
			case 3:
				newPos = new Vector3(camPos.position.x + intial, 0, 0);
				Instantiate(spike3, newPos, camPos.rotation);
				
				break;
			
			case 4:
				newPos = new Vector3(camPos.position.x + intial, 0, 0);
				Instantiate(spike4, newPos, camPos.rotation);
				
				break;
			
			case 5:
				newPos = new Vector3(camPos.position.x + intial, 0, 0);
				Instantiate(spike5, newPos, camPos.rotation);
				
				break;
			
			case 6:
				newPos = new Vector3(camPos.position.x + intial, 0, 0);
				Instantiate(spike6, newPos, camPos.rotation);
				
				break;
			
			case 7:
				newPos = new Vector3(camPos.position.x + intial, 0, 0);
				Instantiate(spike7, newPos, camPos.rotation);
				
				break;
			
			case 8:
				newPos = new Vector3(camPos.position.x + intial, 0, 0);
				Instantiate(spike8, newPos, camPos.rotation);
				
				break;
			
			case 9:
				newPos = new Vector3(camPos.position.x + intial, 0, 0);
				Instantiate(spike9, newPos, camPos.rotation);
				
				break;
			
			case 10:
				newPos = new Vector3(camPos.position.x + intial, 0, 0);
				Instantiate(spike10, newPos, camPos.rotation);
				
				break;
			
			case 11:
				newPos = new Vector3(camPos.position.x + intial, 0, 0);
				Instantiate(spike11, newPos, camPos.rotation);
				
				break;
			
		}
	}
	
	void Awake()
	{
		// Awake runs before Start, so these two spikes are placed before initialPos is read from
		// the camera.
		spawn(30);
		spawn(50);
	}
	
	// Update is called once per frame
	void Update () {
		
		score = FindObjectOfType<Score>().GetScore();
		
		if(score >= 2 && score < 4)
		{
			spikeDis = 18;
		}
		else if(score >=4 && score < 6)
		{
			spikeDis = 16;
		}
		else if(score >= 6)
		{
			spikeDis = 14;
		}
		
		
		
		
		
		// Example: if initialPos is 0 and the score is 3, the gap is 18, so at camera x 18.5 a
		// spike goes to 18.5 plus offset and initialPos becomes 18.5.
		if(camPos.position.x > initialPos + spikeDis)
		{
			spawn(offset);
			initialPos = camPos.position.x;
		}
	}
}
