/*
 * Loops a three-stage slideshow. Each stage hides every entry of the four arrays, then shows the
 * entry at the current index in each. The hiding loops run to Pictures.Length, so the other arrays
 * need at least as many entries as Pictures, and Pictures needs at least three.
 */
using UnityEngine;
using System.Collections;
public class Tutorial : MonoBehaviour {
	public GameObject[] Pictures;
	public GameObject[] Texts;
	public GameObject[] AnimationGO;
	public GameObject[] CounterText;
	private int StageInt; 

	public void StartIt () {
		StageInt = 0;
	StartCoroutine(ShowStages());
	}
	/// <summary>
	/// Shows stages 0, 1 and 2 about three seconds apart. At the third stage StageInt is 2, so it
	/// resets to 0, waits three seconds and starts a fresh coroutine, repeating while the object
	/// runs.
	/// </summary>
	IEnumerator ShowStages()
	{
		for (int i = 0; i < Pictures.Length; i++) {
			Pictures[i].SetActive(false);
			Texts[i].SetActive(false);
			AnimationGO[i].SetActive(false);
			CounterText[i].SetActive(false);
		}
		Pictures[StageInt].SetActive(true);
		Texts[StageInt].SetActive(true);
		AnimationGO[StageInt].SetActive(true);
		CounterText[StageInt].SetActive(true);
		StageInt ++;
		yield return new WaitForSeconds(3);
		for (int i = 0; i < Pictures.Length; i++) {
			Pictures[i].SetActive(false);
			Texts[i].SetActive(false);
			AnimationGO[i].SetActive(false);
			CounterText[i].SetActive(false);
		}
		Pictures[StageInt].SetActive(true);
		Texts[StageInt].SetActive(true);
		AnimationGO[StageInt].SetActive(true);
		CounterText[StageInt].SetActive(true);
		StageInt ++;
		yield return new WaitForSeconds(3);
		for (int i = 0; i < Pictures.Length; i++) {
			Pictures[i].SetActive(false);
			Texts[i].SetActive(false);
			AnimationGO[i].SetActive(false);
			CounterText[i].SetActive(false);
		}
		Pictures[StageInt].SetActive(true);
		Texts[StageInt].SetActive(true);
		AnimationGO[StageInt].SetActive(true);
		CounterText[StageInt].SetActive(true);
		if (StageInt == 2) {
			StageInt = 0;
			yield return new WaitForSeconds(3);
			StartCoroutine(ShowStages());
		}
	}
	
	
}
