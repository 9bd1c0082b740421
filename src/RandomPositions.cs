using UnityEngine;

/// <summary>
/// Challenge rounds: RandomizePositions2 moves each target to one of its possible places.
/// </summary>
public class RandomPositions : MonoBehaviour {

	public GameObject[] Targets;
	public Transform[] Positions;

	public void RandomizePositions2 () {
		for (int i = 0; i < Targets.Length; i++) {
			Targets[i].transform.position = Positions[Random.Range(0, Positions.Length)].position;
		}
	}
}
