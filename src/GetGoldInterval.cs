/*
 * Animates a gold reward on screen in five timed steps. Each step moves the shown total from
 * CurrentGoldInt up by one fifth of GoldToAddInt and counts the pending amount down by the same
 * share. The stored gold is never changed here, only the two texts. StartGoldAnimation is the
 * entry point: it activates the object, resets the step state through CalcTheGold and starts the
 * coroutine.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using CircularMenu;
using HutongGames.PlayMaker;
using CodeStage.AntiCheat.ObscuredTypes;
using CodeStage.AntiCheat.Storage;




public class GetGoldInterval : MonoBehaviour {

    public int CurrentGoldInt;
	public float IntervalF;
	public Text CurrentGoldText;
	public Text AddingGoldText;
    public AudioClip GoldAddingSound;
    public AudioSource audioS;

	public int GoldToAddInt;

	public float DummyF;
    int counterint;

    public void CalcTheGold ()
    {
        counterint = 0;
        DummyF = 0;
        // Dividing by 5f keeps the fractional step. For example, 7 gives a step of 1.4, and the
        // values are rounded only when shown.
        IntervalF = GoldToAddInt / 5f;
    }

    public void StartGoldAnimation()
    {
        audioS.clip = GoldAddingSound;
        counterint = 0;
        // The object is activated before StartCoroutine because Unity cannot start a coroutine on
        // an inactive GameObject.
        this.gameObject.SetActive(true);
        CalcTheGold();
        StartCoroutine(GoldAdding());
    }
	
	/// <summary>
	/// Trace for CurrentGoldInt 100 and GoldToAddInt 50, with a step of 10: the texts go 110/40,
	/// 120/30, 130/20, 140/10 and 150/0. Each step fires both Animator "START" triggers and plays
	/// the sound. The waits add up to 1.5 seconds.
	/// </summary>
	IEnumerator GoldAdding()
	{
		CurrentGoldText.text = CurrentGoldInt.ToString ();
		yield return new WaitForSeconds (0.35f);
        counterint = counterint + 1;
        DummyF = IntervalF * counterint;
		CurrentGoldText.text = Mathf.RoundToInt(CurrentGoldInt + DummyF).ToString();
		AddingGoldText.text = Mathf.RoundToInt(GoldToAddInt - DummyF).ToString();  
		CurrentGoldText.gameObject.GetComponent<Animator> ().SetTrigger ("START");
		AddingGoldText.gameObject.GetComponent<Animator> ().SetTrigger ("START");
        audioS.PlayOneShot(GoldAddingSound);
        yield return new WaitForSeconds (0.2f);
        counterint = counterint + 1;
        DummyF = IntervalF * counterint;
        CurrentGoldText.text = Mathf.RoundToInt(CurrentGoldInt + DummyF).ToString();
		AddingGoldText.text = Mathf.RoundToInt(GoldToAddInt - DummyF).ToString(); 
		CurrentGoldText.gameObject.GetComponent<Animator> ().SetTrigger ("START");
		AddingGoldText.gameObject.GetComponent<Animator> ().SetTrigger ("START");
        audioS.PlayOneShot(GoldAddingSound);
        yield return new WaitForSeconds (0.2f);
        counterint = counterint + 1;
        DummyF = IntervalF * counterint;
        CurrentGoldText.text = Mathf.RoundToInt(CurrentGoldInt + DummyF).ToString();
		AddingGoldText.text = Mathf.RoundToInt(GoldToAddInt - DummyF).ToString(); 
		CurrentGoldText.gameObject.GetComponent<Animator> ().SetTrigger ("START");
		AddingGoldText.gameObject.GetComponent<Animator> ().SetTrigger ("START");
        audioS.PlayOneShot(GoldAddingSound);
        yield return new WaitForSeconds (0.2f);
        counterint = counterint + 1;
        DummyF = IntervalF * counterint;
        CurrentGoldText.text = Mathf.RoundToInt(CurrentGoldInt + DummyF).ToString();
		AddingGoldText.text = Mathf.RoundToInt(GoldToAddInt - DummyF).ToString(); 
		CurrentGoldText.gameObject.GetComponent<Animator> ().SetTrigger ("START");
		AddingGoldText.gameObject.GetComponent<Animator> ().SetTrigger ("START");
        audioS.PlayOneShot(GoldAddingSound);
        yield return new WaitForSeconds (0.2f);
        counterint = counterint + 1;
        DummyF = IntervalF * counterint;
        CurrentGoldText.text = Mathf.RoundToInt(CurrentGoldInt + DummyF).ToString();
		AddingGoldText.text = Mathf.RoundToInt(GoldToAddInt - DummyF).ToString(); 
		CurrentGoldText.gameObject.GetComponent<Animator> ().SetTrigger ("START");
		AddingGoldText.gameObject.GetComponent<Animator> ().SetTrigger ("START");
        audioS.PlayOneShot(GoldAddingSound);
        yield return new WaitForSeconds (0.35f);
        // After the last step the final total stays on screen and the pending text is replaced
        // with "-".
        CurrentGoldText.text = Mathf.RoundToInt(CurrentGoldInt + DummyF).ToString();
        AddingGoldText.text = "-"; 
    }
}
