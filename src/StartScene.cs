/*
 * Prepares the single-player character when the scene loads and runs its countdown when StartGame
 * is called. Awake picks the character from saved prefs and destroys the other character's shadow.
 * StartGame swaps cameras and starts CountDown, which positions the player through StartScript and
 * finally calls StartScript.StartGame2.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;

public class StartScene : MonoBehaviour 
{
	public Image StartCounterImage;
	public Sprite[] StartImages;
	public AudioClip BeepSound1,GoSound;
	
	public List<GameObject> AllAvaibleChars = new List<GameObject>(); 
	public GameObject PlayerGO,MainCamGO;
	public GameObject[] DestroyGO;
	public GameObject GameLogicGO;
	public GameObject[] DestroyShadow;
	public bool TutorialBool;
	public GameObject IngameCamGO;


	void Awake()
	{
		// In tutorial mode, and when GameMode is 100, PlayerGO keeps its Inspector value.
		if(!TutorialBool)
		{
			int GameMode = ObscuredPrefs.GetInt("GameMode");
			if(GameMode !=100)
			{
				int YourPlayer =ObscuredPrefs.GetInt("YourPlayer");
				if(YourPlayer<=1)
				{
					PlayerGO = AllAvaibleChars[YourPlayer];
					
					if(YourPlayer==0)
					{
						Destroy(DestroyShadow[1]);
					}
					
					if(YourPlayer==1)
					{
						Destroy(DestroyShadow[0]);
					}
				}
				else
				{
					// Any saved YourPlayer above 1 falls back to the first character and drops the
					// second shadow.
					PlayerGO = AllAvaibleChars[0];
					Destroy(DestroyShadow[1]);
				}
			}
			
			int NoStartBanner = ObscuredPrefs.GetInt("NoStartBanner");
			
			if(NoStartBanner ==0)
			{			
				MainCamGO.GetComponent<Animator>().Play("FirstCam");
				PlayerGO.GetComponent<Animator>().Play("StartIdle");
			}
		}
	}
	
	public void StartGame()
	{			
		PlayerGO.GetComponent<Animator>().Play("StartAnimation");
		StartCoroutine(CountDown(1.0f));
		
		StartCounterImage.gameObject.SetActive(true);
		MainCamGO.SetActive(false);
		IngameCamGO.SetActive(true);
		IngameCamGO.GetComponent<Animator>().Play("MainCamAnimation");
		IngameCamGO.GetComponent<Animator>().enabled=true;
		GameLogicGO.GetComponent<StartScript>().ScoreInt=0;
		GameLogicGO.GetComponent<StartScript>().StartBtnGO.SetActive(false);
	}
	
	IEnumerator CountDown(float waitTime) 
	{
		for(int i=0;i<DestroyGO.Length;i++)
		{
			// Unity's object truth test skips unassigned or already destroyed entries.
			if(DestroyGO[i])
			{
				DestroyGO[i].SetActive(true);
			}
		}
		
		yield return new WaitForSeconds(0.25f);
		int NoStartBanner = ObscuredPrefs.GetInt("NoStartBanner");
		// When NoStartBanner is 1, the start animation is restarted after the 0.25 s delay.
		if(NoStartBanner ==1)
		{
			PlayerGO.GetComponent<Animator>().Play("StartAnimation");
		}
		
		GameLogicGO.GetComponent<StartScript>().PositionPlayer();
		
		StartCounterImage.sprite = StartImages[0];
		GetComponent<AudioSource>().PlayOneShot(BeepSound1,1.00f);
		// Subtracting the first 0.25 s keeps the later beeps on whole multiples of waitTime from
		// StartGame; with 1.0 the beeps fall at 0.25, 1 and 2 seconds and Go at 3.
		yield return new WaitForSeconds(waitTime-0.25f);
		StartCounterImage.sprite = StartImages[1];
		GetComponent<AudioSource>().PlayOneShot(BeepSound1,1.00f);
		
		yield return new WaitForSeconds(waitTime);
		StartCounterImage.sprite = StartImages[2];
		GetComponent<AudioSource>().PlayOneShot(BeepSound1,1.00f);
		PlayerGO.GetComponent<Animator>().SetBool("StartBool", true);
		yield return new WaitForSeconds(waitTime);	
		
		GetComponent<AudioSource>().PlayOneShot(GoSound, 1.00f);
		StartCounterImage.gameObject.SetActive(false);
		MainCamGO.GetComponent<Animator>().enabled=false;
		GameLogicGO.GetComponent<StartScript>().StartGame2();
	}
}
