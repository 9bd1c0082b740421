using UnityEngine;

/// <summary>
/// A piece of the player's outfit as its prefab carries it: ClothName names its texture (a pair of
/// glasses loads Glasses/ plus the name).
/// </summary>
public class ClothScript : MonoBehaviour {

	public string ClothName;
}
