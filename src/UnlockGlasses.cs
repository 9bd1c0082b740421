/*
 * At start, deactivates each AllGlassesUnlocked entry whose matching neededEXP is at or below the
 * saved Experience. With 300 experience and needs of 100 and 500, only the first is hidden.
 */
using UnityEngine;
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;

public class UnlockGlasses : MonoBehaviour {
	public List <GameObject> AllGlassesUnlocked = new List<GameObject>(); 
	public List <int> neededEXP = new List<int>();  

	// Use this for initialization
	void Start () {
		int exp = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("Experience");

		for (int i = 0; i < neededEXP.Count; i++) {
			if(neededEXP[i] <= exp) {
				AllGlassesUnlocked[i].SetActive(false);

			}
		}
	
	}
}
