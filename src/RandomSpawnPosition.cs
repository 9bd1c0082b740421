using UnityEngine;

/// <summary>
/// Puts the ball spot, with the shooter standing at it, on one of the spawn points for each new
/// ball.
/// </summary>
public class RandomSpawnPosition : MonoBehaviour {

	public Transform[] SpawnPoints;
	public Transform GoalMiddlePoint;

	public void CalcRandomSpawnPos () {
		Transform spawn = SpawnPoints[Random.Range(0, SpawnPoints.Length)];
		transform.position = spawn.position;
		transform.LookAt(GoalMiddlePoint.position);
	}
}
