using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The card bar of a card drawn from a pack: from the cards held before, it counts up one card a step
/// to those held after, widening the bar (full at MaxCardsInt, never wider) and pulsing at each step.
/// </summary>
public class pulsingAnimation : MonoBehaviour {

	public Image BarImage;
	public Text CardsText;
	public float StepSeconds = 0.05f;

	public float StartSizeBarF;
	public int StartCardsInt;
	public int AddingCardsInt;
	public int MaxCardsInt;

	int RunInt;

	public void StatIt () {
		RunInt++;
		StartCoroutine(Counting(RunInt));
	}

	IEnumerator Counting (int Run) {
		for (int i = 1; i <= AddingCardsInt && Run == RunInt; i++) {
			int Cards = StartCardsInt + i;
			BarImage.rectTransform.sizeDelta = new Vector2(System.Math.Min(StartSizeBarF, StartSizeBarF * Cards / MaxCardsInt), BarImage.rectTransform.sizeDelta.y);
			CardsText.text = Cards + "/" + MaxCardsInt;
			transform.localScale = Vector3.one * 1.1f;
			yield return new WaitForSeconds(StepSeconds);
			transform.localScale = Vector3.one;
		}
	}
}
