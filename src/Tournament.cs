/*
 * Runs the tournament menu: the player picks one of three tours, pays a gem entry fee to start it,
 * and then follows a run of up to six stages whose wins, losses and prizes are kept in
 * ObscuredPrefs under keys ending in the tour id 1–3. The stored key "GetLastSelectedTournament"
 * links the methods: SelectTournamentEvent writes it once the level is high enough,
 * StartTournament_Click_Button charges the fee and sets the started flag, and the win and loss
 * calls change the counters. ShowProgress reads those counters to redraw the panel and pays the
 * prize of an ended run once. ResetCurrentTournament clears all of it so a new run can begin.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine.Purchasing;
using Facebook.Unity;



public class Tournament : MonoBehaviour {
	public Image TournamentImg;
	public Sprite T1img;
	public Sprite T2img, T3img;
	/// <summary>
	/// Sum of the three stored started flags, set in Start; the flag can hold the tour id itself (2
	/// for the second tour), so only whether the sum is 0 carries meaning: 0 means no tour has
	/// started.
	/// </summary>
	public int TournamentStarted;
	public GameObject AllChallangeGOs, TournamentBtnGO, TournamentStartPanelGO,TournamentPanel_In_ProgressGO;
	/// <summary>
	/// Both strike lists are indexed by stage, entry i marking stage i, so they need at least seven
	/// entries for a loss read at stage 6 in ShowProgress.
	/// </summary>
	public List<GameObject> LoosingStrike_X;
	public List<GameObject> WinningStrike;
	public GameObject ChallangesBtnGO;
	public GameObject AllTournamentGOs;
	public GameObject EndOfTournamentBorderGO;// When loosing win or finish tournament round borders are displayed green or red!
	public bool WinBool;
	public Text PriceText_End;
	/// <summary>
	/// One image per stage; ShowProgress colours them green for won stages, red for the lost one
	/// and clear beyond it.
	/// </summary>
	public List<Image> ProgressBar;
	
	/// <summary>
	/// Prize of the last ended run, worked out in ShowProgress; it keeps its previous value, 0 at
	/// first, while a run has not ended.
	/// </summary>
	int GoldToAddInt;
	/// <summary>
	/// False while ShowProgress runs and true once it has finished, so ResetCurrentTournament only
	/// animates GoldToAddInt after a full redraw.
	/// </summary>
	bool DoItGold;
	
	public List<GameObject> TournamentList;
	public List<Text> TournamentInfoText;
	public List<Text> UnlockLevelText;
	public List<GameObject> TournamentList_2;
	public Text In_Progress_Price_Text;//<--IN PROGRESS!

	public Text PrizeCurrent_Progress_text;
	
	public Material GreyMaterial;
	

	public AudioClip BeepSound;
	public AudioSource AudioS;
	
	public GameObject InfoGO;
	public Text TournamentsText,TournamentsText2;
	public Text Info_Text;
	/// <summary>
	/// Set by SelectTournamentEvent for a player below level 2 to hide the level popup; cleared at
	/// the end of that same call.
	/// </summary>
	bool NoFloatingTextBool;
	/// <summary>
	/// True when the selected tour is locked for the player's level; StartTournament_Click_Button
	/// refuses to start while it is set.
	/// </summary>
	bool CantPlayitBool;
	
	/// <summary>
	/// Indexed by tour id 1–3, like Prices, so each needs at least four entries.
	/// </summary>
	public List<int> GoldEntryFeeInt;
	public List<int> Prices;
	/// <summary>
	/// Prize per stage for tour 1 (the next two lists serve tours 2 and 3): entry k-1 is the prize
	/// for k won stages, and ShowProgress reads up to entry 6, so seven entries are needed.
	/// </summary>
	public List<int> Prices_Progress1;
	public List<int> Prices_Progress2;
	public List<int> Prices_Progress3;

	public Text GlobalGoldText;
	
	public Text EntryFeeGems;

	public Text PriceText;

	public GameObject Start_Tournament_Btn;
	public GameObject Play_Tournament_Btn;
	
	public GameObject GoldGo;




	/// <summary>
	/// Records a won match for the stored tour: stage and win count both grow by one, the strikes
	/// up to the new stage light, and ShowProgress redraws; reaching stage 6 ends the run there as
	/// a win.
	/// </summary>
	public void WinAMatch_Simulate(){
		int TournamentID = ObscuredPrefs.GetInt("GetLastSelectedTournament");
		int TournamentWins = ObscuredPrefs.GetInt("TournamentWins" + TournamentID.ToString());
		TournamentWins = TournamentWins + 1;
		int Stage = ObscuredPrefs.GetInt("TournamentStage" + TournamentID.ToString());
		Stage = Stage + 1;
		
		ObscuredPrefs.SetInt("TournamentStage" + TournamentID.ToString(), Stage);
		//End of Code to move Challange forward
		
		
		ObscuredPrefs.SetInt("TournamentWins" + TournamentID.ToString(), TournamentWins);
		
		for(int i = 0; i < Stage; i++){
			WinningStrike[i].SetActive(true);
		}
		
		ShowProgress();
	}
	
	/// <summary>
	/// Records a lost match: only the loss count grows, and the stage is written back as read. Any
	/// loss count above 0 makes ShowProgress treat the run as ended at the current stage.
	/// </summary>
	public void LooseAMatch_Sim(){
		int TournamentID = ObscuredPrefs.GetInt("GetLastSelectedTournament");
		
		int Stage = ObscuredPrefs.GetInt("TournamentStage" + TournamentID.ToString());
		ObscuredPrefs.SetInt("TournamentStage" + TournamentID.ToString(), Stage);
		
		int Looses = ObscuredPrefs.GetInt("TournamentLooses" + TournamentID.ToString());
		Looses = Looses + 1;
		ObscuredPrefs.SetInt("TournamentLooses" + TournamentID.ToString(), Looses);
		ShowProgress();
	}
	
	/// <summary>
	/// Clears every stored counter of the stored tour, including its paid flag so the next run can
	/// be paid again, and sets the stored selection back to 0; strikes are hidden and the start
	/// panel shown.
	/// </summary>
	public void ResetCurrentTournament(){
		int TournamentID = ObscuredPrefs.GetInt("GetLastSelectedTournament");
		ObscuredPrefs.SetInt("TournamentStage" + TournamentID.ToString(), 0);
		ObscuredPrefs.SetInt("TournamentLooses" + TournamentID.ToString(), 0);
		ObscuredPrefs.SetInt("TournamentWins" + TournamentID.ToString(), 0);
		ObscuredPrefs.SetInt("TournamentStarted" + TournamentID.ToString(), 0);
		ObscuredPrefs.SetInt("TournamentPaid" + TournamentID.ToString(), 0);
		ObscuredPrefs.SetInt("GetLastSelectedTournament",0);
		for(int i =0; i < WinningStrike.Count; i++){
			WinningStrike[i].SetActive(false);
		}
		for(int i =0; i < LoosingStrike_X.Count; i++){
			LoosingStrike_X[i].SetActive(false);
		}
		
		// GoldToAddInt only feeds the gold animation here; the saved total was already written by
		// PayPrize.
		if(DoItGold){
			GoldGo.GetComponent<GoldCoinsAnimation>().StartAddingGold(GoldToAddInt);
		}
		
		Start_Tournament_Btn.SetActive(true);
		Play_Tournament_Btn.SetActive(false);
		
		TournamentStartPanelGO.SetActive(true);
		TournamentPanel_In_ProgressGO.SetActive(false);
		
		EndOfTournamentBorderGO.SetActive(false);
	}

	/// <summary>
	/// Saves the gold with the prize of an ended run, once: ShowProgress runs at every menu load.
	/// </summary>
	void PayPrize(int TournamentID, int GlobalGold){
		// TournamentPaid stays 1 until ResetCurrentTournament sets it to 0, so later redraws of an
		// ended run add nothing more.
		if(ObscuredPrefs.GetInt("TournamentPaid" + TournamentID.ToString()) == 0){
			ObscuredPrefs.SetInt("TournamentPaid" + TournamentID.ToString(), 1);
			ObscuredPrefs.SetInt ("Gold",GlobalGold);
		}
	}

	/// <summary>
	/// Redraws strikes, progress bar and prize texts for the stored tournament. A recorded loss or
	/// a stage of 6 ends the run and adds its prize to "Gold", once a run.
	/// </summary>
	void ShowProgress () {
		DoItGold = false;
		int TournamentID = ObscuredPrefs.GetInt("GetLastSelectedTournament");

		if(TournamentID == 1){
			TournamentImg.sprite = T1img;
			TournamentsText.text = "Urban Tour";
			TournamentsText2.text = "Urban Tour";
			Debug.Log("Urban Tour");
		}
		if(TournamentID == 2){
			TournamentImg.sprite = T2img;
			TournamentsText.text = "Beach Tour";
			TournamentsText2.text = "Beach Tour";
			Debug.Log("Beach Tour");
		}
		if(TournamentID == 3){
			TournamentImg.sprite = T3img;
			TournamentsText.text = "World Tour";
			TournamentsText2.text = "World Tour";
			Debug.Log("World Tour");
		}
		
		int Stage = ObscuredPrefs.GetInt("TournamentStage" + TournamentID.ToString());
		int Looses = ObscuredPrefs.GetInt("TournamentLooses" + TournamentID.ToString());
				
		Debug.Log ("STAGE: " + Stage);
		
		
		// Stages above 6 are drawn as 6, the last strike.
		if (Stage > 6) {
			Stage = 6;
		}
		
		for(int i = 0; i < Stage; i++){
			WinningStrike[i].SetActive(true);
		}
		
		// Any recorded loss ends the run at the current stage. Example: tour 2, stage 3, one loss:
		// strikes 0–2 stay lit, strike 3 becomes an X, and the prize is Prices_Progress2[2], the
		// value for three won stages. At stage 0 or 1, Stage - 1 is not above 0, so no prize is
		// added.
		if(Looses > 0){
			WinningStrike[Stage].SetActive(false);
			LoosingStrike_X[Stage].SetActive(true);
			EndOfTournamentBorderGO.SetActive(true);
			int StageLooseInt = Stage - 1;
			if(StageLooseInt < 0){
				StageLooseInt = 0;
			}
			int GlobalGold = ObscuredPrefs.GetInt ("Gold");
			
			if(TournamentID == 1){
				if(Stage - 1 > 0){
					GlobalGold = GlobalGold + Prices_Progress1[Stage - 1];
					GoldToAddInt = Prices_Progress1[Stage - 1];
				}
				else{
					GlobalGold = GlobalGold;
					GoldToAddInt = 0;
				}
				
			}
			if(TournamentID == 2){
				
				if(Stage - 1 > 0){
					GlobalGold = GlobalGold + Prices_Progress2[Stage - 1];
					GoldToAddInt = Prices_Progress2[Stage - 1];
				}
				else{
					GlobalGold = GlobalGold;
					GoldToAddInt = 0;
				}
				
			}
			if(TournamentID == 3){

				if(Stage - 1 > 0){
					GlobalGold = GlobalGold + Prices_Progress3[Stage - 1];
					GoldToAddInt = Prices_Progress3[Stage - 1];
				}
				else{
					GlobalGold = GlobalGold;
					GoldToAddInt = 0;
				}
			}
			
			
			PayPrize(TournamentID, GlobalGold);
			//THIS ADDS GOLD! WHEN LOOSING!!!
			
			for(int i = 0; i < ProgressBar.Count; i++){
				if(i > Stage){
					ProgressBar[i].color = new Color(0,0,0,0);
				}
				else if(i == Stage){
					ProgressBar[i].color = Color.red;
				}
				else{
					ProgressBar[i].color = Color.green;
				}
			}
		}
		else if(Stage == 6){
			if(TournamentID == 1){
				PriceText_End.text = Prices_Progress1[Stage-1].ToString();
				GoldToAddInt = Prices_Progress1[Stage-1];
			}
			if(TournamentID == 2){
				PriceText_End.text = Prices_Progress2[Stage-1].ToString();
				GoldToAddInt = Prices_Progress2[Stage-1];
			}
			if(TournamentID == 3){
				PriceText_End.text = Prices_Progress3[Stage-1].ToString();
				GoldToAddInt = Prices_Progress3[Stage-1];
			}
	
			EndOfTournamentBorderGO.SetActive(true);
			//WIN TOURNAMENT!!! ADD PRICE MONEY!
			//ADD MONEY HERE!
			int GlobalGold = ObscuredPrefs.GetInt ("Gold");
			if(TournamentID == 1){
				GlobalGold = GlobalGold + Prices_Progress1[Stage-1];
			}
			if(TournamentID == 2){
				GlobalGold = GlobalGold + Prices_Progress2[Stage-1];
			}
			if(TournamentID == 3){
				GlobalGold = GlobalGold + Prices_Progress3[Stage-1];
			}
			
			PayPrize(TournamentID, GlobalGold);
			
			for(int i = 0; i < ProgressBar.Count; i++){
				ProgressBar[i].color = Color.green;
			}
		}
		
		// Shows the prize already earned (entry Stage-1, skipped at stage 0) and the prize for the
		// next stage (entry Stage).
		if(TournamentID == 1){
			if(Stage != 0){
				PrizeCurrent_Progress_text.text = Prices_Progress1[Stage-1].ToString();
			}
			
			In_Progress_Price_Text.text = Prices_Progress1[Stage].ToString();
		}
		if(TournamentID == 2){
			if(Stage != 0){
				PrizeCurrent_Progress_text.text = Prices_Progress2[Stage-1].ToString();
			}
			
			In_Progress_Price_Text.text = Prices_Progress2[Stage].ToString();			
		}
		if(TournamentID == 3){
			if(Stage != 0){
				PrizeCurrent_Progress_text.text = Prices_Progress3[Stage-1].ToString();
			}
			In_Progress_Price_Text.text = Prices_Progress3[Stage].ToString();
		}
		// Prices is read with the tour id, not the stage.
		PriceText.text = Prices[TournamentID].ToString();
		
		// PriceText_End is set only for stages 1 and up inside the list; at stage 6 this writes
		// the same value the win branch set.
		if(TournamentID == 1){
			if(Stage - 1 < Prices_Progress1.Count && Stage - 1 >= 0){
				PriceText_End.text = Prices_Progress1[Stage-1].ToString();
			}
		}
		
		if(TournamentID == 2){
			if(Stage - 1 < Prices_Progress2.Count && Stage - 1 >= 0){
				PriceText_End.text = Prices_Progress2[Stage-1].ToString();
			}
		}
		if(TournamentID == 3){
			if(Stage - 1 < Prices_Progress3.Count && Stage - 1 >= 0){
				PriceText_End.text = Prices_Progress3[Stage-1].ToString();
			}
		}
		DoItGold = true;
	}
	
	/// <summary>
	/// Restores the menu from stored state: if the stored tour has a started flag the in-progress
	/// panel is shown and redrawn, level texts of unlocked tours are hidden, and the stored tour is
	/// selected again.
	/// </summary>
	void Start () {
		int id1 = ObscuredPrefs.GetInt("TournamentStarted1");
		int id2 = ObscuredPrefs.GetInt("TournamentStarted2");
		int id3 = ObscuredPrefs.GetInt("TournamentStarted3");
		
		int ActiveTournamentID = ObscuredPrefs.GetInt("GetLastSelectedTournament");
		if(id1 > 0 && ActiveTournamentID == 1){
			TournamentStartPanelGO.SetActive(false);
			TournamentPanel_In_ProgressGO.SetActive(true);
			
			Start_Tournament_Btn.SetActive(false);
			Play_Tournament_Btn.SetActive(true);
			
			In_Progress_Price_Text.text = Prices[ActiveTournamentID].ToString();
			ShowProgress();
			Debug.Log("Tournament 1");
		}
		if(id2 > 0 && ActiveTournamentID == 2){
			TournamentStartPanelGO.SetActive(false);
			TournamentPanel_In_ProgressGO.SetActive(true);
			
			Start_Tournament_Btn.SetActive(false);
			Play_Tournament_Btn.SetActive(true);

			ShowProgress();
			In_Progress_Price_Text.text = Prices[ActiveTournamentID].ToString();
			Debug.Log("Tournament 2");
		}
		if(id3 > 0 && ActiveTournamentID == 3){
			TournamentStartPanelGO.SetActive(false);
			TournamentPanel_In_ProgressGO.SetActive(true);
			
			Start_Tournament_Btn.SetActive(false);
			Play_Tournament_Btn.SetActive(true);
			
			
			In_Progress_Price_Text.text = Prices[ActiveTournamentID].ToString();
			ShowProgress();
			Debug.Log("Tournament 3");
		}
		
		int CurrentLevel = ObscuredPrefs.GetInt("MyLevel");
		if(CurrentLevel >= 3){
			UnlockLevelText[0].gameObject.SetActive(false);
		}
		if(CurrentLevel >= 5){
			UnlockLevelText[1].gameObject.SetActive(false);
		}
		if(CurrentLevel >= 7){
			UnlockLevelText[2].gameObject.SetActive(false);
		}
		
		int TournamentStarted1 = ObscuredPrefs.GetInt("TournamentStarted1");
		int TournamentStarted2 = ObscuredPrefs.GetInt("TournamentStarted2");
		int TournamentStarted3 = ObscuredPrefs.GetInt("TournamentStarted3");
		
		TournamentStarted = TournamentStarted1 + TournamentStarted2 + TournamentStarted3;
		
		if(TournamentStarted == 0){
			TournamentStartPanelGO.SetActive(true);
			TournamentPanel_In_ProgressGO.SetActive(false);
			// With nothing started, tour 1 is drawn unlocked once the level reaches 3.
			if(CurrentLevel >= 3){
				TournamentList_2[0].GetComponent<Image>().material = null;
				TournamentInfoText[0].color = Color.white;
			}
		}
		
		// Only the stored tour loses its grey look and lock text here; the others are not touched.
		if(ActiveTournamentID != 0){
			TournamentList_2[ActiveTournamentID - 1].GetComponent<Image>().material = null;
			TournamentInfoText[ActiveTournamentID - 1].color = Color.white;
			UnlockLevelText[ActiveTournamentID - 1].gameObject.SetActive(false);
		}

		// Selecting the stored id, where 0 stands for tour 1, sets CantPlayitBool before any start
		// press; the Challanges component is enabled only after this.
		SelectTournamentEvent(ActiveTournamentID);
		TournamentSelected();
		GetComponent<Challanges>().enabled = true;
	}
	
	void GreyOutAll(){
		for(int i = 0; i < TournamentList_2.Count; i++){
			TournamentList_2[i].GetComponent<Image>().material = GreyMaterial;
			TournamentInfoText[i].color = Color.grey;
		}
	}
	

	/// <summary>
	/// Handles a press on tour button 1–3, or 0 from Start meaning tour 1. Fee and prize texts
	/// follow the pressed tour even when it is locked; the stored selection and the unlocked look
	/// change only when the level reaches 3, 5 or 7 for tours 1, 2 and 3, otherwise a popup names
	/// the level needed.
	/// </summary>
	public void SelectTournamentEvent(int Tournament){
		
		CantPlayitBool = true;
		// 0 becomes tour 1, whose button gets the Pressed trigger here.
		if(Tournament == 0){
			Tournament = 1;
			TournamentList[Tournament - 1].GetComponent<Animator>().SetTrigger("Pressed");
			if(ObscuredPrefs.GetInt ("MyLevel") < 2){	//Don't show floatext, if player in lower than level 2!
				NoFloatingTextBool = true;
			}
		}
		
		int PlayerLevel = ObscuredPrefs.GetInt ("MyLevel");
		
		EntryFeeGems.text = GoldEntryFeeInt[Tournament].ToString();
		PriceText.text = Prices[Tournament].ToString();
		// Every other tour button is sent back to its normal state.
		for(int i = 0; i < TournamentList.Count; i++){
			if(Tournament - 1 != i){
				TournamentList[i].GetComponent<Animator>().SetTrigger("Normal2");
			}
		}
		
		if(Tournament == 1){
			if(PlayerLevel >= 3){
				// Greys all tours, then restores the one just stored.
				GreyOutAll();
				ObscuredPrefs.SetInt("GetLastSelectedTournament",Tournament);
				
				int ActiveTournamentID = ObscuredPrefs.GetInt("GetLastSelectedTournament");
				Debug.Log ("GetLastSelectedTournament " + ActiveTournamentID.ToString());
				CantPlayitBool = false;
				
				if(ActiveTournamentID != 0){
					TournamentList_2[ActiveTournamentID - 1].GetComponent<Image>().material = null;
					TournamentInfoText[ActiveTournamentID - 1].color = Color.white;
					Debug.Log ("TEST1");
				}
			}
			else{
				if(!NoFloatingTextBool){
					InfoGO.SetActive(true);
					Info_Text.text = "YOU NEED LEVEL 3";
					AudioS.PlayOneShot(BeepSound);
				}
			}
		}
		if(Tournament == 2){
			if(PlayerLevel >= 5){
				GreyOutAll();
				ObscuredPrefs.SetInt("GetLastSelectedTournament",Tournament);
				
				int ActiveTournamentID = ObscuredPrefs.GetInt("GetLastSelectedTournament");
				CantPlayitBool = false;
				
				if(ActiveTournamentID != 0){
					TournamentList_2[ActiveTournamentID - 1].GetComponent<Image>().material = null;
					TournamentInfoText[ActiveTournamentID - 1].color = Color.white;
					Debug.Log ("TEST2");
				}
			}
			else{
				if(!NoFloatingTextBool){
					InfoGO.SetActive(true);
					Info_Text.text = "YOU NEED LEVEL 5";
					AudioS.PlayOneShot(BeepSound);
				}
			}
		}
		if(Tournament == 3){
			if(PlayerLevel >= 7){
				GreyOutAll();
				CantPlayitBool = false;
				ObscuredPrefs.SetInt("GetLastSelectedTournament",Tournament);
				
				int ActiveTournamentID = ObscuredPrefs.GetInt("GetLastSelectedTournament");
				
				if(ActiveTournamentID != 0){
					TournamentList_2[ActiveTournamentID - 1].GetComponent<Image>().material = null;
					TournamentInfoText[ActiveTournamentID - 1].color = Color.white;
					Debug.Log ("TEST3");
				}
			}
			else{
				if(!NoFloatingTextBool){
					InfoGO.SetActive(true);
					Info_Text.text = "YOU NEED LEVEL 7";
					AudioS.PlayOneShot(BeepSound);
				}
			}
		}
		// Cleared so the popup is hidden for this one call only.
		NoFloatingTextBool = false;
	}
	
	public void SelectTournament(){
		AllChallangeGOs.SetActive(false);
		AllTournamentGOs.SetActive(true);
		TournamentSelected();
	}
	
	void TournamentSelected(){
		TournamentBtnGO.GetComponent<Image>().color = new Color(0,0.57254905f,0.18039216f);
		ChallangesBtnGO.GetComponent<Image>().color = new Color(0.13725491f,0.7882353f,0);
	}
	
	/// <summary>
	/// Charges the gem fee and starts the stored tour, or tour 1 when none is stored. It is refused
	/// with a popup when the selected tour is locked, when gems are fewer than the fee, or, with
	/// nothing stored, when the level is below 3.
	/// </summary>
	public void StartTournament_Click_Button(){
		int ActiveTournamentID = ObscuredPrefs.GetInt("GetLastSelectedTournament");
		
		// With no stored selection, tour 1 is the one started below, so its fee applies.
		int FeeTournamentID = ActiveTournamentID == 0 ? 1 : ActiveTournamentID;
		EntryFeeGems.text = GoldEntryFeeInt[FeeTournamentID].ToString();
		PriceText.text = Prices[FeeTournamentID].ToString();
		if(!CantPlayitBool){
			int GlobalGems = ObscuredPrefs.GetInt ("Gems");
			if(GlobalGems >= GoldEntryFeeInt[FeeTournamentID] ){
				
				if(ActiveTournamentID != 0){
					// The started flag holds the tour id, which is above 0 as Start needs.
					ObscuredPrefs.SetInt("TournamentStarted"+ActiveTournamentID.ToString(),ActiveTournamentID);
					
					GlobalGems = GlobalGems - GoldEntryFeeInt[ActiveTournamentID];
					GlobalGoldText.text = GlobalGems.ToString();
					ObscuredPrefs.SetInt ("Gems", GlobalGems);
					
					
					TournamentStartPanelGO.SetActive(false);
					TournamentPanel_In_ProgressGO.SetActive(true);
					
					Start_Tournament_Btn.SetActive(false);
					Play_Tournament_Btn.SetActive(true);
					
					ShowProgress();
				}
				else{
					
					// No stored tour: tour 1 is stored and started if the level allows it.
					int PlayerLevel = ObscuredPrefs.GetInt("MyLevel");
					if(PlayerLevel >= 3){
						ObscuredPrefs.SetInt("GetLastSelectedTournament",1);
						ObscuredPrefs.SetInt("TournamentStarted"+"1",1);
						
						GlobalGems = GlobalGems - GoldEntryFeeInt[FeeTournamentID];
						GlobalGoldText.text = GlobalGems.ToString();
						ObscuredPrefs.SetInt ("Gems", GlobalGems);
						
						TournamentStartPanelGO.SetActive(false);
						TournamentPanel_In_ProgressGO.SetActive(true);
						
						Start_Tournament_Btn.SetActive(false);
						Play_Tournament_Btn.SetActive(true);
						
						
						ShowProgress();
					}
					else{
						if(!NoFloatingTextBool){
							InfoGO.SetActive(true);
							Info_Text.text = "YOU NEED LEVEL 4";
							AudioS.PlayOneShot(BeepSound);
						}
					}
				}
			}
			else{
				if(!NoFloatingTextBool){
					InfoGO.SetActive(true);
					Info_Text.text = "YOU NEED MORE GEMS";
					AudioS.PlayOneShot(BeepSound);
				}
			}
		}
		else{
			if(!NoFloatingTextBool){
				InfoGO.SetActive(true);
				Info_Text.text = "YOUR LEVEL IS TO LOW";
				AudioS.PlayOneShot(BeepSound);
			}
		}
	}
	
}
