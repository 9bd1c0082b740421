/*
 * Runs the second player's side of a match: it shows their character once, turns their running hit
 * total into a score, and copies that score, their shot counts and their multiplier into on-screen
 * text and the win board. UpdateScore2 gets absolute totals and scores only the rise since the
 * last call, which it keeps in OldHitPoints. ResetOpponent must zero that baseline before a new
 * match, or the first update measures against the previous match's hits.
 */
using UnityEngine;
using System.Collections.Generic;
using Facebook.MiniJSON;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;



public class MultiPlayer_Opponent : MonoBehaviour {

	public bool InGameBool;
	public bool MainMenuBool;
	public GameObject Player2_GO;
	public GameObject PlayerMesh;
	public int Player2_Integer;
	public Material Player2BallMaterial;
	public bool CreateHimOnce;
	public List <GameObject> AllAvaibleChars = new List <GameObject> ();
	bool SpecialCharBool;
	public Text PlayerNameINgameText;
	public PlayerMeshes playermeshdestroyScript;
	public GameObject DefenderGO;
	bool once;

	public GameObject MultiPlayer_WinBoard_GO;
	public Text Player2_Score_Text;
	public Text Player2_Multiplier_Text;
	public GameObject[] Player2_Arrows;

	public int CalcInt;
	public int HitPointsDif;
	public int Player2TotalScore;
	public int OldHitPoints;
	public Text Add_Score_text_player2;




	void Awake () {
	}


	/// <summary>
	/// Works only while CreateHimOnce is false, so later calls do nothing. The first entry of
	/// AllAvaibleChars is always used. The prefab name goes to PlayerMeshes, which removes the
	/// other meshes. The aggression value is set on the defender before CalcTackleValue runs.
	/// </summary>
	public void CreateOpponent2 (string PlayerPrefabString, int AgressionInt) {
		if (!CreateHimOnce) {
			AllAvaibleChars [0].SetActive (true);

			DefenderGO.GetComponent <DefendersScript> ().AgressionInt = AgressionInt;
			DefenderGO.GetComponent <DefendersScript> ().CalcTackleValue (AgressionInt);

			playermeshdestroyScript.DestroyAllMeshes_Player2_Except2 (PlayerPrefabString);
			Player2_GO = AllAvaibleChars [0];
			CreateHimOnce = true;
		}
	}
		
	/// <summary>
	/// Example: OldHitPoints is 3, Target123 is 5, Multiplier is 2 and ExtraMultiplier is 0, which
	/// is raised to 1. That adds 2*25*2*1 = 100. If Target123 stays the same or drops, nothing is
	/// scored, but the baseline still moves to Target123.
	/// </summary>
	public void UpdateScore2 (int Target123, int ShootsStarted, int ShootsHitted, int Multiplier, int MultiplierCounter, int ExtraMultiplier) {
		if (Target123 > OldHitPoints) {
			HitPointsDif = Target123 - OldHitPoints;
			if (HitPointsDif != 0) {
				if (ExtraMultiplier < 1) {
					ExtraMultiplier = 1;
				}
				CalcInt = HitPointsDif * 25 * Multiplier * ExtraMultiplier;
				Player2TotalScore = Player2TotalScore + CalcInt;
			}
			Update_P2_ScoreText ();
		} 
		OldHitPoints = Target123;

		// Shows the first MultiplierCounter arrows and hides the rest, so MultiplierCounter has to
		// stay within 0..Player2_Arrows.Length.
		for (int i = MultiplierCounter; i < Player2_Arrows.Length; i++) {
			Player2_Arrows [i].SetActive (false);
		}
		for (int i = 0; i < MultiplierCounter; i++) {
			Player2_Arrows [i].SetActive (true);
		}


		Player2_Score_Text.text = Player2TotalScore.ToString ("");
		Player2_Multiplier_Text.text = "x" + Multiplier.ToString ("");

		MultiPlayer_WinBoard_GO.GetComponent <MultiPlayer_winBoard> ().TotalScoreInt_Player22 = Player2TotalScore;
		MultiPlayer_WinBoard_GO.GetComponent <MultiPlayer_winBoard> ().TotalShotsInt_Player2 = ShootsStarted;
		MultiPlayer_WinBoard_GO.GetComponent <MultiPlayer_winBoard> ().HitShotsInt_Player2 = ShootsHitted;

		// CalcInt is cleared only after Update_P2_ScoreText has shown it.
		CalcInt = 0;
	}



	/// <summary>
	/// Zeroing OldHitPoints makes the next UpdateScore2 count every hit from zero.
	/// </summary>
	public void ResetOpponent () {
		OldHitPoints = 0;
		HitPointsDif = 0;
		Player2TotalScore = 0;
		for (int i = 0; i < Player2_Arrows.Length; i++) {
			Player2_Arrows [i].SetActive (false);
		}

		Player2_Score_Text.text = Player2TotalScore.ToString ("");
		Player2_Multiplier_Text.text = "x1";

		MultiPlayer_WinBoard_GO.GetComponent <MultiPlayer_winBoard> ().TotalShotsInt_Player2 = 0;
		MultiPlayer_WinBoard_GO.GetComponent <MultiPlayer_winBoard> ().TotalScoreInt_Player22 = 0;
		MultiPlayer_WinBoard_GO.GetComponent <MultiPlayer_winBoard> ().HitShotsInt_Player2 = 0;
	}

	/// <summary>
	/// Plays the popup animation showing the last increment. It is only called from UpdateScore2,
	/// before CalcInt is cleared.
	/// </summary>
	void Update_P2_ScoreText () {
		Add_Score_text_player2.GetComponent <Animator> ().Play ("AddPlayer2Points");
		Add_Score_text_player2.text = CalcInt.ToString ("");
	}
}
