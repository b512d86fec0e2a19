using UnityEngine;

// Sits on the drone and counts the obstacles it has flown past: one for each trigger it enters.
public class Score : MonoBehaviour
{
	int score;

	void OnTriggerEnter2D(Collider2D other)
	{
		score++;
	}

	public int GetScore()
	{
		return score;
	}
}
