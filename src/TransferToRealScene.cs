/*
 * On Awake, forces a garbage collection, then loads the scene whose name is stored under
 * "SceneTOSwitch".
 */
using System;
using UnityEngine;

using CodeStage.AntiCheat.ObscuredTypes;


public class TransferToRealScene : MonoBehaviour {
	void Awake(){
		System.GC.Collect();
 		Application.LoadLevel(ObscuredPrefs.GetString("SceneTOSwitch"));
	}
}
