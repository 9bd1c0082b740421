using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The opponent's models, named as the card prefabs: all but the opponent's own are removed.
/// </summary>
public class PlayerMeshes : MonoBehaviour {

	public List<GameObject> Player2Meshes = new List<GameObject>();

	public void DestroyAllMeshes_Player2_Except2 (string PrefabName) {
		for (int i = 0; i < Player2Meshes.Count; i++) {
			if (Player2Meshes[i].name != PrefabName) {
				Destroy(Player2Meshes[i]);
			}
		}
	}
}
