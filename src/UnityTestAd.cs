/*
 * Only holds a border object reference and a flag; defines no methods.
 */
using UnityEngine;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;

public class UnityTestAd : MonoBehaviour {
	public GameObject RollBorderGO;
	public bool IngameComOn;
}
