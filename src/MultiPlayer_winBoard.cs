/*
 * Shows the end-of-match board and applies its results once per match. ShowWinBoard reads totals
 * that other scripts set during play: player two's come from MultiPlayer_Opponent. It updates the
 * high score and games played, decides win, loss or draw by score, and changes a logistic rating
 * unless NoRankedGame is set. It then reveals the columns with a cash sound every 0.35 s and gives
 * out gold, packs, and tournament, challenge and daily-event progress, all saved in ObscuredPrefs.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using UnityEngine.SocialPlatforms.GameCenter;
using System;
using UnityEngine.UI;
using Facebook.MiniJSON;
using CodeStage.AntiCheat.ObscuredTypes;

public class MultiPlayer_winBoard : MonoBehaviour {

	//Equip
	public Image BagImg;
	public Sprite CommonSprite;
	public Sprite  RareSprite;
	public Sprite  EpicSprite;
	public Sprite  LegendarySprite;

	public AudioClip CashSound;


	// column 1
	public Text TotalPointsText_Player1;
	public Text TotalShotsText_Player1;
	public Text TotalHitsText_Player1;
	public Text PercentageText_Player1;
	public Text GoldText;
	/// <summary>
	/// Player one's totals, set from outside and zeroed at the end of ShowWinBoard.
	/// </summary>
	public int TotalScoreInt2;
	public int TotalShotsInt;
	public int HitShotsInt;


	//column 2
	public Text TotalPointsText_Player2;
	public Text TotalShotsText_Player2;
	public Text TotalHitsText_Player2;
	public Text PercentageText_Player2;
	public int TotalScoreInt_Player22;
	public int TotalShotsInt_Player2;
	public int HitShotsInt_Player2;

	public GameObject MultiPlayerGO;
	public GameObject CommercialGO;
	bool GotItBool;
	int WinningInt;
	public bool CalcOnce;
	float PercantageF2;
	float PercantageF;
	int ExperienceInt;
	/// <summary>
	/// A cycle of pack tiers from 0 to 3, indexed by the saved PackCounter_Multiplayer.
	/// </summary>
	public List<int> PackListInt;

	/// <summary>
	/// The opponent's rating, used to build R2.
	/// </summary>
	public int Player2Score;
	private float  R1;
	private float R2;
	private float  E1;

	private float S1;
	private float S2;

	private float FinalResult;
	public Text Score_Rating_Text;
	public bool NoRankedGame;



	//cash sound
	public void CashSoundFunc () {
		gameObject.GetComponent<AudioSource>().clip = CashSound;
		gameObject.GetComponent<AudioSource>().Play();
	}

	public void StartWinBoard () {
		StartCoroutine(ShowWinBoard());
	}

	public void Quit () {
		// The match is ended in Matchmaker before the menu scene loads.
		MultiPlayerGO.GetComponent <Matchmaker> ().EndGame ();
		Application.LoadLevel ("MainMenu");
	}

	IEnumerator ShowWinBoard () {
		// A rematch clears CalcOnce, so rating, gold and progress are applied once per match.
		if (!CalcOnce) {
			// The fullscreen ad is shown first, then the guard is set.
			CommercialGO.GetComponent <CommercialOn> ().ShowFullscreen ();
			CalcOnce = true;
			// Set to true here; RestartGame sets it back to false.
			MultiPlayerGO.GetComponent <Matchmaker> ().NoMoreUpdate2 = true;

			//first column
			TotalPointsText_Player1.text = TotalScoreInt2.ToString ("");

			///high score
			int GetCurrendHighestScore = ObscuredPrefs.GetInt ("HighScore");
			if (GetCurrendHighestScore < TotalScoreInt2) {
				ObscuredPrefs.SetInt ("HighScore", TotalScoreInt2);
			}

			//games played 
			int GetGamesPlayed = ObscuredPrefs.GetInt ("GetGamesPlayed");
			GetGamesPlayed = GetGamesPlayed + 1;
			ObscuredPrefs.SetInt ("GetGamesPlayed", GetGamesPlayed);

			float StartRating = ObscuredPrefs.GetInt("Score");
			// The expected score uses e^(rating/400), so E1 = R1/(R1+R2) depends only on the
			// rating gap. Equal ratings give 0.5.
			R1 = Mathf.Exp(StartRating / 400.0f);

			float StartRating2 = Player2Score;
			R2 = Mathf.Exp(StartRating2 / 400.0f);

			E1 = R1 / (R1 + R2);


			//PERCENTAGE CALCULATE 1
			if (TotalShotsInt == 0) {
				PercantageF = 0;
			} else {
				// Example: 7 hits from 10 shots gives 70.
				PercantageF = (float) HitShotsInt / (float) TotalShotsInt;
				PercantageF = PercantageF * 100;
			}
				


			//Second column
			TotalPointsText_Player2.text = TotalScoreInt_Player22.ToString ("");


			//PERCENTAGE CALCULATE 2
			if (TotalShotsInt_Player2 == 0) {
				PercantageF2 = 0;
			} else {
				PercantageF2 = (float) HitShotsInt_Player2 / (float) TotalShotsInt_Player2;
				PercantageF2 = PercantageF2 * 100;
			}
				
			//both columns
			MultiPlayerGO.GetComponent <Matchmaker> ().GameStartedBool = false;

			MultiPlayerGO.GetComponent <Matchmaker> ().enabled = false;
			MultiPlayerGO.GetComponent <Matchmaker> ().enabled = false;

			// Exactly one of these three comparisons is true, so WinningInt is always set to 1, 2
			// or 3.
			if (TotalScoreInt2 > TotalScoreInt_Player22) {
				WinningInt = 1;
				S1 = 1;
				S2 = 0;
			}
			if (TotalScoreInt2 < TotalScoreInt_Player22) {
				WinningInt = 2;
				S1 = 0;
				S2 = 1;
			}
			if (TotalScoreInt2 == TotalScoreInt_Player22) {
				WinningInt = 3;
				S1 = 0.5f;
				S2 = 0.5f;
			}

			if (!NoRankedGame) {
				// Example: at 1200 against 1000, E1 = e^0.5/(e^0.5+1) ≈ 0.62. A loss gives
				// round(50*-0.62) = -31. A win gives 19, which is raised to the win minimum of 20.
				int ELO_ScoreCalculation = Mathf.RoundToInt (50 * (S1 - E1));
				if (WinningInt == 1) {
					if (ELO_ScoreCalculation < 20) {
						ELO_ScoreCalculation = 20;
					}
				}
				int ELO_TotalScore = ObscuredPrefs.GetInt("Score");
				ELO_TotalScore = ELO_TotalScore + ELO_ScoreCalculation;
				// The saved rating never goes below 0.
				if (ELO_TotalScore <= 0) {
					ELO_TotalScore = 0;
				}

				ObscuredPrefs.SetInt ("Score", ELO_TotalScore);

				Score_Rating_Text.text = ELO_ScoreCalculation.ToString ();
			} else {
				// An unranked game shows "/" and leaves the rating as it is.
				Score_Rating_Text.text = "/";
			}

			CashSoundFunc();
			// Each wait spreads out the column reveals and their sounds.
			yield return new WaitForSeconds(0.35f);
			CashSoundFunc();

			//column 3
			TotalShotsText_Player1.text = TotalShotsInt.ToString ("");
			TotalShotsText_Player2.text = TotalShotsInt_Player2.ToString ("");

			yield return new WaitForSeconds(0.35f);
			CashSoundFunc();

			//column 4
			TotalHitsText_Player1.text = HitShotsInt.ToString ("");
			TotalHitsText_Player2.text = HitShotsInt_Player2.ToString ("");
			yield return new WaitForSeconds(0.35f);
			CashSoundFunc();

			//column 5
			PercentageText_Player1.text = PercantageF.ToString ("0");
			PercentageText_Player2.text = PercantageF2.ToString ("0");
			yield return new WaitForSeconds(0.35f);
			CashSoundFunc();
			#region player 1 win
			if (WinningInt == 1) {

				//updating daily event score
				if (ObscuredPrefs.GetInt ("ParticipateDailyEvent") == 1) {
					if (!MultiPlayerGO.GetComponent <Matchmaker> ().FriendlyMatchBool) {
						int DailyScore = ObscuredPrefs.GetInt ("DailyScore");
						// Example: a score of 12345 gives 12345/10000*50 = 61.7, which is cut to
						// 61 daily points. Friendly matches give none.
						float DailyPoints = ((float) TotalScoreInt2 / 10000);
						DailyPoints = DailyPoints * 50;
						DailyScore = DailyScore + (int) DailyPoints;
						ObscuredPrefs.SetInt ("DailyScore", DailyScore);
					}
				}

				//Just update the tournament progress here
				if (ObscuredPrefs.GetInt ("CH_T_Play") == 1) {
					// Progress is stored per tournament by adding its index to the key.
					int TournamentSelected = ObscuredPrefs.GetInt ("GetLastSelectedTournament");
					int TournamentWins = ObscuredPrefs.GetInt ("TournamentWins" + TournamentSelected.ToString ());
					TournamentWins = TournamentWins + 1;
					int TournamentStage = ObscuredPrefs.GetInt ("TournamentStage" + TournamentSelected.ToString ());
					TournamentStage = TournamentStage + 1;
					ObscuredPrefs.SetInt ("TournamentStage" + TournamentSelected.ToString (), TournamentStage);

					ObscuredPrefs.SetInt ("TournamentWins" + TournamentSelected.ToString (), TournamentWins);
				}

				if (ObscuredPrefs.GetInt ("CH_T_Play") == 2) {
					int ChallangeSelected = ObscuredPrefs.GetInt ("GetLastSelectedChallange");
					int ChallangeWins = ObscuredPrefs.GetInt ("ChallangeWins" + ChallangeSelected.ToString ());
					ChallangeWins = ChallangeWins + 1;

					int ChallangeStage = ObscuredPrefs.GetInt ("ChallangeStage" + ChallangeSelected.ToString ());
					ChallangeStage = ChallangeStage + 1;
					ObscuredPrefs.SetInt ("ChallangeStage" + ChallangeSelected.ToString (), ChallangeStage);
					// The result is saved under the new stage number: 1 for a win here, 2 for a
					// loss further down.
					ObscuredPrefs.SetInt ("ChallangeResults" + ChallangeStage.ToString (), 1);
				}

				if (ObscuredPrefs.GetInt ("CH_T_Play") == 0) {
					if (!MultiPlayerGO.GetComponent <Matchmaker> ().FriendlyMatchBool) {
						int Common = ObscuredPrefs.GetInt ("Pack0");
						int Rare = ObscuredPrefs.GetInt ("Pack1");
						int Epic = ObscuredPrefs.GetInt ("Pack2");
						int Legendary = ObscuredPrefs.GetInt ("Pack3");
						int Legendary_gold = ObscuredPrefs.GetInt ("Pack4");
						int SearchingMatchTotalPacks = Common + Rare + Epic + Legendary + Legendary_gold;
						// The counter moves on with each non-friendly win in plain mode, goes back
						// to 0 at PackListInt.Count, and is saved even when no pack is given.
						int PackCounter = ObscuredPrefs.GetInt ("PackCounter_Multiplayer");
						PackCounter = PackCounter + 1;
						if (PackCounter >= PackListInt.Count) {
							PackCounter = 0;
						}
						ObscuredPrefs.SetInt ("PackCounter_Multiplayer", PackCounter);

						// A pack is given only while fewer than 4 packs are held in total.
						if (SearchingMatchTotalPacks < 4 && ObscuredPrefs.GetInt ("CH_T_Play") == 0) {
							BagImg.gameObject.SetActive (true);

							// An entry n adds one to the key Pack(n+1) and shows the sprite listed
							// for n.
							if (PackListInt [PackCounter] == 0) {
								Rare = Rare + 1;
								ObscuredPrefs.SetInt ("Pack1", Rare);
								BagImg.sprite = CommonSprite;


							}
							if (PackListInt [PackCounter] == 1) {
								BagImg.sprite = RareSprite;
								Epic = Epic + 1;
								ObscuredPrefs.SetInt ("Pack2", Epic);


							}
							if (PackListInt [PackCounter] == 2) {
								BagImg.sprite = EpicSprite;

								Legendary = Legendary + 1;
								ObscuredPrefs.SetInt ("Pack3", Legendary);


							}
							if (PackListInt [PackCounter] == 3) {
								BagImg.sprite = LegendarySprite;

								Legendary_gold = Legendary_gold + 1;
								ObscuredPrefs.SetInt ("Pack4", Legendary_gold);
							}


						} else {
							BagImg.gameObject.SetActive (false);
						}
					} else {
						BagImg.gameObject.SetActive (false);
					}
				} else {
					BagImg.gameObject.SetActive (false);
				}	

				// A win gives 25 gold and adds one to MultiPlayerWins.
				int Gold = ObscuredPrefs.GetInt ("Gold");
				Gold = Gold + 25;
				ObscuredPrefs.SetInt ("Gold", Gold);
				int Wins = ObscuredPrefs.GetInt ("MultiPlayerWins");
				Wins = Wins + 1;
				ObscuredPrefs.SetInt ("MultiPlayerWins", Wins);
				GoldText.text = "25";
			}
			#endregion
			#region player 1 loose
			// A loss gives no gold. In a tournament the stage is saved back unchanged and only the
			// losses go up. In a challenge the stage still moves on.
			if (WinningInt == 2) {
				GoldText.text = "0";
				int Loose_Counter = ObscuredPrefs.GetInt ("Multiplayerlooses");
				Loose_Counter = Loose_Counter + 1;
				ObscuredPrefs.SetInt ("Multiplayerlooses", Loose_Counter);


				//Tournament mode
				if (ObscuredPrefs.GetInt ("CH_T_Play") == 1) {
					int TournamentSelected = ObscuredPrefs.GetInt ("GetLastSelectedTournament");

					int TournamentStage = ObscuredPrefs.GetInt ("TournamentStage" + TournamentSelected.ToString ());
					ObscuredPrefs.SetInt ("TournamentStage" + TournamentSelected.ToString (), TournamentStage);

					int TournamentLooses = ObscuredPrefs.GetInt ("TournamentLooses" + TournamentSelected.ToString ());
					TournamentLooses = TournamentLooses + 1;
					ObscuredPrefs.SetInt ("TournamentLooses" + TournamentSelected.ToString (), TournamentLooses);
				}

				//Challanges mode
				if (ObscuredPrefs.GetInt ("CH_T_Play") == 2) {
					int ChallangeSelected = ObscuredPrefs.GetInt ("GetLastSelectedChallange");

					int ChallangeStage = ObscuredPrefs.GetInt ("ChallangeStage" + ChallangeSelected.ToString ());
					ChallangeStage = ChallangeStage + 1;
					ObscuredPrefs.SetInt ("ChallangeStage" + ChallangeSelected.ToString (), ChallangeStage);

					ObscuredPrefs.SetInt ("ChallangeResults" + ChallangeStage.ToString (), 2);
				}


				//Daily Event Mode
				if (ObscuredPrefs.GetInt ("ParticipateDailyEvent") == 1) {
					if (!MultiPlayerGO.GetComponent <Matchmaker> ().FriendlyMatchBool) {
						// Setting the flag to 2 stops the daily-event checks for value 1 from
						// passing in later matches.
						ObscuredPrefs.SetInt ("ParticipateDailyEvent", 2);
						int TimesLoosed = ObscuredPrefs.GetInt ("DailyEventLoosingCounter");
						TimesLoosed = TimesLoosed + 1;
						ObscuredPrefs.SetInt ("DailyEventLoosingCounter", TimesLoosed);
					}
				}
			}
			#endregion
			#region player 1 draw
			// A draw gives 10 gold and is also counted in MultiPlayerWins.
			if (WinningInt == 3) {
				int Gold = ObscuredPrefs.GetInt ("Gold");
				Gold = Gold + 10;
				ObscuredPrefs.SetInt ("Gold", Gold);
				int Wins = ObscuredPrefs.GetInt ("MultiPlayerWins");
				Wins = Wins + 1;
				ObscuredPrefs.SetInt ("MultiPlayerWins", Wins);
				GoldText.text = "10";
			}
			#endregion

			// Only player one's fields are cleared; player two's stay until ResetOpponent.
			WinningInt = 0;
			TotalShotsInt = 0;
			HitShotsInt = 0;
			TotalScoreInt2 = 0;
		}
	}
}
