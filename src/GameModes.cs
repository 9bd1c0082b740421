/*
 * Sets up the HUD at scene start from the saved GameMode. Modes 1 and 5 to 8 keep the timer and
 * destroy the ball display, and 3 and 4 do the reverse. Mode 2 either shows the target-score
 * banner or starts the game at once. Most modes clamp their saved stage to at least 1 and write it
 * back; mode 2 and 5 to 8 share one stage key.
 */
using UnityEngine;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;

public class GameModes : MonoBehaviour
{
	public GameObject UI_Ball;

	public GameObject UI_Timer;

	public Text ScoreText;
	public Text Next_Score_Text;

	public Text Level_Text;

	public GameObject TargetScoreGO;

	public GameObject PlayerGO;

	void Start ()
	{
		int GetGameMode = ObscuredPrefs.GetInt ("GameMode");

		//Time Attack
		if (GetGameMode == 1) {
			UI_Timer.SetActive (true);
			Destroy (UI_Ball);

			int GetLevel = ObscuredPrefs.GetInt ("TimeAttackStage");
			if (GetLevel < 1) {
				GetLevel = 1;
				ObscuredPrefs.SetInt ("TimeAttackStage", 1);
			}
			Level_Text.text = GetLevel.ToString ();
			// Score for this stage and the next, e.g. stage 3 gives 6500 and 7000.
			ScoreText.text = (5000 + GetLevel * 500).ToString ();
			Next_Score_Text.text = (5000 + (GetLevel + 1) * 500).ToString ();
		}

		//Target Score
		if (GetGameMode == 2) {
			int NoStartBanner = ObscuredPrefs.GetInt ("NoStartBanner");
			if (NoStartBanner == 0) {
				UI_Timer.SetActive (true);
				Destroy (UI_Ball);
				TargetScoreGO.SetActive (true);
				int GetLevel = ObscuredPrefs.GetInt ("TargetScoreStage");
				if (GetLevel < 1) {
					GetLevel = 1;
					ObscuredPrefs.SetInt ("TargetScoreStage", 1);
				}

				Level_Text.text = GetLevel.ToString ();
				ScoreText.text = ObscuredPrefs.GetInt ("TargetSafedScore").ToString ();
				// Equals 700 times the stage squared, e.g. stage 2 gives 2800, formatted without
				// decimals.
				Next_Score_Text.text = (350f * GetLevel * 10f / 5f * GetLevel).ToString ("0");
			} else {
				// With the banner turned off the game starts straight away, and the stage is
				// neither read nor clamped.
				PlayerGO.GetComponent<StartScene> ().StartGame ();
			} 
		}
		//Arcade
		if (GetGameMode == 3) {
			UI_Ball.SetActive (true);
			Destroy (UI_Timer);

			int GetLevel = ObscuredPrefs.GetInt ("ArcadeModeStage");
			if (GetLevel < 1) {
				GetLevel = 1;
				ObscuredPrefs.SetInt ("ArcadeModeStage", 1);
			}
			Level_Text.text = GetLevel.ToString ();
			ScoreText.text = (5000 + GetLevel * 500).ToString ();
			Next_Score_Text.text = (5000 + (GetLevel + 1) * 500).ToString ();
		}

		//Expert
		if (GetGameMode == 4) {
			UI_Ball.SetActive (true);
			Destroy (UI_Timer);
			int GetLevel = ObscuredPrefs.GetInt ("ExpertModeStage");
			if (GetLevel < 1) {
				GetLevel = 1;
				ObscuredPrefs.SetInt ("ExpertModeStage", 1);
			}
			Level_Text.text = GetLevel.ToString ();
			// Expert targets are 4000 lower than arcade, e.g. stage 1 gives 1500 and 2000.
			ScoreText.text = (1000 + GetLevel * 500).ToString ();
			Next_Score_Text.text = (1000 + (GetLevel + 1) * 500).ToString ();
		}

		//Game Modes Multiplayer
		if (GetGameMode == 5 || GetGameMode == 6 || GetGameMode == 7 || GetGameMode == 8) {
			// Multiplayer modes share the target-score stage key but set no texts here.
			UI_Timer.SetActive (true);
			Destroy (UI_Ball);
			int GetLevel = ObscuredPrefs.GetInt ("TargetScoreStage");
			if (GetLevel < 1) {
				GetLevel = 1;
				ObscuredPrefs.SetInt ("TargetScoreStage", 1);
			}
		}
	}
}
