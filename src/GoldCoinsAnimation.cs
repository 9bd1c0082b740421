using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using CodeStage.AntiCheat.ObscuredTypes;

/// <summary>
/// The gold counting up on screen after a reward that is already saved in "Gold": the gold text
/// runs from the old total to the new one in a few steps, then shows the saved total as
/// GlobalGoldScript does.
/// </summary>
public class GoldCoinsAnimation : MonoBehaviour {

	public GlobalGoldScript GlobalGold;
	public int Steps = 10;
	public float StepSeconds = 0.05f;

	public void StartAddingGold(int GoldToAdd) {
		StartCoroutine(AddingGold(GoldToAdd));
	}

	IEnumerator AddingGold(int GoldToAdd) {
		int Gold = ObscuredPrefs.GetInt("Gold");
		for (int i = 1; i <= Steps; i++) {
			GlobalGold.GetComponent<Text>().text = (Gold - GoldToAdd + GoldToAdd * i / Steps).ToString();
			yield return new WaitForSeconds(StepSeconds);
		}
		GlobalGold.CalcGold(0);
	}
}
