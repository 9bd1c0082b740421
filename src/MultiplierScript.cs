using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The moving multiplier target: CreateRandomMultiplier shows it for the next ball with a random
/// multiplier of x2 or x3 on its ExtraBonus.
/// </summary>
public class MultiplierScript : MonoBehaviour {

	public GameObject MainTargetGO;
	public ExtraBonus TargetBonus;
	public Text MultiplierText;

	public void CreateRandomMultiplier () {
		TargetBonus.MultiPlikator = Random.Range(2, 4);
		MultiplierText.text = "x" + TargetBonus.MultiPlikator.ToString();
		MainTargetGO.SetActive(true);
		TargetBonus.gameObject.SetActive(true);
	}
}
