/*
 * Drives the guided tutorial. Step2 to Step7 each show their banner, play feedback sounds where
 * set and mostly disable mouse swiping until the next action. Steps 3 and 4 switch the shot-curve
 * display on and off. WallShow brings the wall in and Step5 removes it and raises the goalkeeper.
 * FinishTutorial pays a one-time reward and, like QuitTutorial, marks the tutorial done and loads
 * MainMenu.
 */
using UnityEngine;
using System.Collections;
using CodeStage.AntiCheat.ObscuredTypes;
public class TutorialScript : MonoBehaviour {
	public GameObject MainScriptsGO;
	public GameObject StartCamGO;
	public int TutorialCounterInt2;
	public GameObject TutorialBanner_2;
	public GameObject TutorialBanner_3;
	public GameObject TutorialBanner_4;
	public GameObject TutorialBanner_5;
	public GameObject TutorialBanner_6;
	public GameObject TutorialBanner_7;
	public GameObject[] Step2Stuff;
	public MouseSwipe mouseS;
	public PlaySingleSound cheering;
	public GameObject WallGO;
	public GameObject HandAnimation2;
	public ShootScript shootS;
	public GoalKeeperLevelUp goalkeeperscript;
	public AudioClip good;
	public AudioClip Great;
	public AudioClip Fantastic;
	public AudioClip GotItSound;
	public GameObject LoadingScreen;
	// Use this for initialization
	void Start () {
		// Records that the tutorial was started; completion is tracked separately under
		// TutorialDone.
		CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("Tutorial", 1);
		MainScriptsGO.GetComponent<MouseSwipe>().enabled = false;
	}

	public void Step2() {
		cheering.PlaySound();
		GetComponent<AudioSource>().PlayOneShot(good);
		HandAnimation2.SetActive(false);
		TutorialBanner_2.SetActive(true);
		// TutorialCounterInt2 rises once in each of Step2 to Step6; Step7 leaves it unchanged.
		TutorialCounterInt2 ++;
		Debug.Log ("Step2");
		for (int i = 0; i < Step2Stuff.Length; i++) {
			Step2Stuff[i].SetActive(true);
		}
		mouseS.enabled = false;
	}
	public void ShowHandAnimation2(){
		HandAnimation2.SetActive (true);

	}
	public void Step3() {
		HandAnimation2.SetActive(false);
		GetComponent<AudioSource>().PlayOneShot(Great);
		cheering.PlaySound();
		TutorialBanner_3.SetActive(true);
		TutorialCounterInt2 ++;
		Debug.Log ("Step3");
		for (int i = 0; i < Step2Stuff.Length; i++) {
			Step2Stuff[i].SetActive(false);
		}
		shootS.ShowCurving = true;
		mouseS.enabled = false;
	}

	public void Step4() {
		shootS.ShowCurving = false;
		shootS.ShowCurvingGO.SetActive(false);
		Time.timeScale = 1;
		cheering.PlaySound();
		GetComponent<AudioSource>().PlayOneShot(Fantastic);
		TutorialBanner_4.SetActive(true);
		TutorialCounterInt2 ++;
		Debug.Log ("Step4");
		mouseS.enabled = false;
	}

	public void WallShow() {
		WallGO.SetActive(true);

	}
	public void UpgradeGoalkeeper () {
		goalkeeperscript.LevelGoalKeeperUp(2);


	}
	public void Step5() {
		cheering.PlaySound();
		GetComponent<AudioSource>().PlayOneShot(GotItSound);
		TutorialBanner_5.SetActive(true);
		TutorialCounterInt2 ++;
		Debug.Log ("Step5");
		mouseS.enabled = false;
		UpgradeGoalkeeper();
		WallGO.SetActive(false);
	}
	
	public void Step6() {
		TutorialBanner_6.SetActive(true);
		TutorialCounterInt2 ++;
		Debug.Log ("Step6");

	}

	public void Step7() {
		TutorialBanner_7.SetActive(true);
		Debug.Log ("Step7");
	}
	
	public void FinishTutorial() {
		// The reward of 500 gold and 50 gems is paid only while TutorialDone is 0. QuitTutorial
		// sets it to 1, so quitting first means a later FinishTutorial pays nothing.
		if (CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("TutorialDone") == 0) {
						CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("TutorialDone", 1);
						int gold = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("Gold");
						gold = gold + 500;
						CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("Gold", gold);
						int gem = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("Gems");
						gem = gem + 50;
						CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("Gems", gem);
						
				}
		MainScriptsGO.GetComponent<MouseSwipe>().enabled = false;
		QuitTutorial();
	}
	public void QuitTutorial() {
		CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("TutorialDone", 1);
		// WaitForSeconds in DelayLoadingScreen counts scaled time, so with timeScale left at 0 the
		// loading screen would never appear.
		Time.timeScale = 1;
		// Started by name, so the string must match the StartLoading method. The scene load and
		// the half-second delayed loading screen run side by side.
		StartCoroutine("StartLoading", "MainMenu");
		StartCoroutine(DelayLoadingScreen());
	}
	IEnumerator DelayLoadingScreen() {
		yield return new WaitForSeconds(0.5f);
		if(LoadingScreen) {
			LoadingScreen.SetActive(true);
			
			
			
		}
		
		
		
		
	}
	
	IEnumerator StartLoading(string LevelName) {
	
		// Yields the operation itself until it reports done, at which point the MainMenu scene has
		// replaced this one.
		AsyncOperation async1 = Application.LoadLevelAsync(LevelName);
		while (!async1.isDone) {
			yield return async1;
		}

	}
}
