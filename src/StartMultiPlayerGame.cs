/*
 * Runs the opening of a two-player match. StartFirstAnimation sets up the arena through Stadium2
 * and plays both characters' intro animations. Start_MultiPlayer_GameNow then switches to the
 * in-game camera and starts a countdown coroutine. The stadium is chosen from saved prefs and from
 * the Matchmaker component, and inactive stadiums are destroyed. When the countdown ends, the
 * Matchmaker game is flagged as started and control passes to StartScript.StartGame2.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;

public class StartMultiPlayerGame : MonoBehaviour {

	public Image StartCounterImage;
	public Sprite[] StartImages;
	public AudioClip BeepSound1,BeepSound2,BeepSound3,GoSound;
	public GameObject PlayerGO,PlayerGO2,MatchMakerGO,MainCamGO,IngameCameraGO;
	public GameObject OpponendBallGO;
	public int getPlayer2Int;
	public List<GameObject> AllAvaibleChars = new List<GameObject>();
	public List<GameObject> AllAvaibleChars_Player2 = new List<GameObject>();
	/// <summary>
	/// Indexed directly by tournament (4, 5, 6) and by Matchmaker.TotalStadiumInt, so those paths
	/// need at least seven entries.
	/// </summary>
	public GameObject[] AllStadiums;
	public GameObject StadiumCrowdGO,LinesGO,HomeGO,GoalKeeperGO;
	public GameObject Ingame_Border_GO;
	public AudioSource[] AudioSourceList;
	public GameObject FirstTutotrialBanner;
	public bool TutorialBool;
	public MouseSwipe mouseS;
	public GameObject[] ALL_Banner_GOs;
	
	/// <summary>
	/// Activates one stadium, then destroys the inactive ones. Friendly matches use the
	/// Matchmaker's stadium index. Otherwise CH_T_Play 0 picks at random unless Home is set, 1 maps
	/// the saved tournament to a fixed stadium, and 2 picks at random.
	/// </summary>
	public void Stadium2()
	{
		int YourBestLevel=ObscuredPrefs.GetInt("MyLevel");
		int HomeInt= ObscuredPrefs.GetInt("Home");
		int Ch_T_Play = ObscuredPrefs.GetInt("CH_T_Play");	
		
		if(!MatchMakerGO.GetComponent<Matchmaker>().FriendlyMatchBool)
		{
			if(Ch_T_Play==0)
			{
				if(HomeInt==0)
				{
					// Integer Random.Range excludes its upper bound, so with 8 stadiums the index
					// runs 0 to 6.
					int random=Random.Range(0,AllStadiums.Length-1);
					AllStadiums[random].SetActive(true);
					
					for(int i=0;i<AllStadiums.Length;i++)
					{
						if(!AllStadiums[i].activeSelf)
						{
							Destroy(AllStadiums[i]);
						}
					}
					
					// The crowd appears only at level 7 or above and for stadium index 4 and up.
					if(YourBestLevel>=7 && random>3)
					{			
						StadiumCrowdGO.SetActive(true);
					}
				}
				else
				{
					HomeGO.SetActive(true);
					LinesGO.SetActive(false);
					GoalKeeperGO.SetActive(false);
					// Home mode hides the timer and sets it to 10000; no stadium is activated, so
					// the loop further down destroys all of them.
					GetComponent<StartScript>().Timer = 10000;
					GetComponent<StartScript>().TimerText.gameObject.SetActive(false);
				}
			}
			else
			{
				
				if(Ch_T_Play==1)
				{
					int TourIndex =ObscuredPrefs.GetInt("GetLastSelectedTournament");
					
					// A tournament index other than 1, 2 or 3 activates no stadium, so every
					// stadium is then destroyed.
					if(TourIndex==1)
					{
						AllStadiums[6].SetActive(true);
						StadiumCrowdGO.SetActive(true);
					}
					
					if(TourIndex==2)
					{
						AllStadiums[4].SetActive(true);
						StadiumCrowdGO.SetActive(true);
					}
					
					if(TourIndex==3)
					{
						AllStadiums[5].SetActive(true);
						StadiumCrowdGO.SetActive(true);
					}
				}
				
				if(Ch_T_Play==2)
				{
					int random=Random.Range(0,AllStadiums.Length-1);
					AllStadiums[random].SetActive(true);
				}
				
				for(int i=0;i<AllStadiums.Length;i++)
				{
					if(!AllStadiums[i].activeSelf)
					{
						Destroy(AllStadiums[i]);
					}
				}
			}
			
			for(int i=0;i<AllStadiums.Length;i++)
			{
				if(!AllStadiums[i].activeSelf)
				{
					Destroy(AllStadiums[i]);
				}
			}
		}
		else
		{
			AllStadiums[MatchMakerGO.GetComponent<Matchmaker>().TotalStadiumInt].SetActive(true);
			
			for(int i=0;i<AllStadiums.Length;i++)
			{
				if(!AllStadiums[i].activeSelf)
				{
					Destroy(AllStadiums[i]);
				}
			}
			
			if(YourBestLevel>=7 && MatchMakerGO.GetComponent<Matchmaker>().TotalStadiumInt>3)
			{			
				StadiumCrowdGO.SetActive(true);
			}
		}
	}
	
	/// <summary>
	/// The player slots always take the first entries of the character lists; tutorial mode skips
	/// stadium setup.
	/// </summary>
	public void StartFirstAnimation()
	{		
		if(!TutorialBool){Stadium2 ();}
		
		PlayerGO = AllAvaibleChars[0];
		PlayerGO.SetActive(true);		
		
		PlayerGO2 = AllAvaibleChars_Player2[0];
		MainCamGO.GetComponent<Animator>().Play("MultiPlayerStartCam");
		
		PlayerGO.GetComponent<Animator>().Play("StartIdle");
		
		PlayerGO2.GetComponent<Animator>().Play("StartIdlePlayer2");
		PlayerGO2.SetActive(true);
		
		// Against a random opponent, only that opponent's meshes are kept and its prefabs are
		// created; otherwise the AI flag is cleared and StartScript runs in multiplayer mode.
		if(MatchMakerGO.GetComponent<Matchmaker>().StartSinglePlayerbool2)
		{
			Debug.Log (MatchMakerGO.GetComponent<Matchmaker>().GetRndOpponend);
			GetComponent<PlayerMeshes>().DestroyAllMeshes_Player2_Except2(MatchMakerGO.GetComponent<Matchmaker>().GetRndOpponend);
			GetComponent<StartScript>().CreatePrefabs(MatchMakerGO.GetComponent<Matchmaker>().GetRndOpponend,3);
		}else
		{
			GetComponent<MultiplayerAI>().StartMultiplayer_AI_Bool2 = false;
			GetComponent<StartScript>().MultiplayerMatchBool=true;
		}
	}
	
	public void EnableSoundsMultiplayer2()
	{
	}
	
	/// <summary>
	/// Relies on StartFirstAnimation having assigned PlayerGO. Hides the opponent characters and
	/// ball, starts the one-second countdown and swaps the intro camera for the in-game one.
	/// </summary>
	public void Start_MultiPlayer_GameNow()
	{
		Ingame_Border_GO.SetActive(true);
		
		foreach(GameObject p in AllAvaibleChars_Player2)
		{			
			p.SetActive(false);
		}
		
		OpponendBallGO.SetActive(false);
		PlayerGO.GetComponent<Animator>().Play("StartAnimation");
		StartCoroutine(WaitAndPrint(1.0f));
		
		StartCounterImage.gameObject.SetActive(true);
		
		MainCamGO.SetActive(false);
		IngameCameraGO.GetComponent<Animator>().Play("MainCamAnimation");
		IngameCameraGO.SetActive(true);
		IngameCameraGO.GetComponent<Animator>().enabled=true;
		
		GetComponent<StartScript>().ScoreInt=0;
	}
	
	void Tutorial()
	{
		if(TutorialBool)
		{
			FirstTutotrialBanner.SetActive(true);
			// Freezes scaled time until ContinueTutorial sets it back to 1.
			Time.timeScale=0;
		}
	}
	
	public void ContinueTutorial()
	{
		for(int i=0;i<ALL_Banner_GOs.Length;i++)
		{
			ALL_Banner_GOs[i].SetActive(false);			
		}
		
		Time.timeScale=1;	
		mouseS.enabled=true;
	}
	
	/// <summary>
	/// With waitTime 1, the beeps fall at 0, 1 and 2 seconds and Go at 3; StartImages needs at
	/// least three sprites.
	/// </summary>
	IEnumerator WaitAndPrint(float waitTime)
	{
		StartCounterImage.sprite = StartImages[0];
		GetComponent<AudioSource>().PlayOneShot(BeepSound1,1.00f);
		yield return new WaitForSeconds(waitTime);
		StartCounterImage.sprite = StartImages[1];
		GetComponent<AudioSource>().PlayOneShot(BeepSound2,1.00f);
		yield return new WaitForSeconds(waitTime);
		StartCounterImage.sprite = StartImages[2];
		GetComponent<AudioSource>().PlayOneShot(BeepSound3,1.00f);
		PlayerGO.GetComponent<Animator>().SetBool("StartBool", true);
		yield return new WaitForSeconds(waitTime);	
		// Runs after the last wait, so a tutorial pause does not stall the countdown itself.
		Tutorial();
		GetComponent<AudioSource>().PlayOneShot(GoSound, 1.00f);		
		StartCounterImage.gameObject.SetActive(false);
		IngameCameraGO.GetComponent<Animator>().enabled=false;
		MatchMakerGO.GetComponent<Matchmaker>().GameStartedBool=true;
		GetComponent<StartScript>().StartGame2();
		
	}
}
