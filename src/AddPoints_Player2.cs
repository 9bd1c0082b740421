/*
 * Holds an Inspector-set game-logic object and point count for a second player.
 */
using UnityEngine;

using CodeStage.AntiCheat.ObscuredTypes;

public class AddPoints_Player2 : MonoBehaviour {

	public GameObject GameLogicGO;

	public int Points;

	public void AddPoints2 () 
	{
	}


}
