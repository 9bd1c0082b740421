using UnityEngine;
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;

/// <summary>
/// The figures the player can be; NewPlayer_Int is the one chosen ("YourPlayer").
/// </summary>
public class PlayerSelection : MonoBehaviour {

	public List<GameObject> AllAvaibleChars = new List<GameObject>();
	public int NewPlayer_Int;

	void Awake () {
		NewPlayer_Int = ObscuredPrefs.GetInt("YourPlayer");
	}
}
