/*
 * Fills a leaderboard screen. DLRankingBoard shows the local player's stored score, name and card
 * image, and posts the score to the server when a Google Play ID is stored. It then starts two
 * coroutines: one fetches the player's rank position, and the other downloads the whole board as
 * an '@'-delimited string. Each board row is written by index into the parallel Names_Text,
 * RankScore_Text, GPlayImageSprite and RankScoreLeaderBoard lists. CurrentField, FieldValue,
 * counter and DL_Counter hold parser state for the download loop.
 */
using UnityEngine;
using System.Collections;
using System;
using CodeStage.AntiCheat.ObscuredTypes;
using System.Resources;
using System.Collections.Generic;
using UnityEngine.UI;
using System.Text.RegularExpressions;


public class LederboardRanking : MonoBehaviour {

	//PlayerInfos
	public Text YourRankScore_text,YourGPlayName_Text;
	
	public Image YourCurrentPlayerImg;
	
	public Text YourPos_Text;
		
	//Leaderboard
	public List<GameObject> RankScoreLeaderBoard = new List<GameObject>();
	
	//Temp
	private string CurrentField;
	
	private string FieldValue;
	
	private string PlayerDLString;
	
	public List<Text> Pos_Text = new List<Text>();
	
	public List<Text> Names_Text = new List<Text>();
	
	public List<Text> RankScore_Text = new List<Text>();
	
	public List<Image> GPlayImageSprite = new List<Image>();
	
	private string GooglePlayID;
	
	public List<string> DownloadServerNames = new List<string>();
	
	public List<string> DownloadScore = new List<string>();
	
	/// <summary>
	/// DL_Counter is the board row being filled, and counter counts the '@' separators within that
	/// row, from 1 to 4.
	/// </summary>
	private int DL_Counter,counter;
	
	public void DLRankingBoard()
	{
		GooglePlayID =  ObscuredPrefs.GetString("GplayNameDataBase");
		
		string CP =  ObscuredPrefs.GetString("CurrentPlayer");
		
		YourRankScore_text.text =  ObscuredPrefs.GetInt("Score").ToString("N0");
		
		YourGPlayName_Text.text =  ObscuredPrefs.GetString("GplayName");
		
		Sprite CurrentPlayerImg = Resources.Load ("Cards/" +  ObscuredPrefs.GetString("CurrentPlayer"), typeof(Sprite)) as Sprite;
		
		YourCurrentPlayerImg.sprite = CurrentPlayerImg;
		
		
		// The upload runs only when a Google Play ID has been stored, but the rank and board
		// downloads below run either way.
		if (GooglePlayID != string.Empty) 
		{
			int RankScore =  ObscuredPrefs.GetInt("Score");
			
			//Add field
			WWWForm form = new WWWForm();
			
			form.AddField("GooglePlayID", GooglePlayID);
				
			form.AddField("RankScore",  RankScore);
			
			form.AddField("PictureUrl", CP);
			
			form.AddField("GooglePlayName",  ObscuredPrefs.GetString("GplayName"));
				
			//Request queuing
			WWW w = new WWW("http://www.scores-server.example/SoccerKids/UpdateRankScore.php", form);
				
		}
		
		GetYourPos();
		
		GetDataFromServer();
		
	}
	
	void GetYourPos()
	{
		
		WWWForm form = new WWWForm();
		
		int RankScore =  ObscuredPrefs.GetInt("Score");
		
		form.AddField("Score", RankScore);
		
		WWW w = new WWW("http://www.scores-server.example/SoccerKids/DLYourPosRankScore.php", form);
		
		StartCoroutine(GetYourPosEn(w));
		
	}
		
	IEnumerator GetYourPosEn(WWW w1)
	{
		yield return w1;
		
		if (w1.error == null)
		{
		}
		
		if (w1.isDone && w1.error == null)
		{
			PlayerDLString = w1.text;
			
			int Pos;
			
			// If the reply is not an integer, TryParse leaves Pos at 0, so the label shows "0.".
			int.TryParse(w1.text, out Pos);
			
			YourPos_Text.text = Pos.ToString() + ".";
				
		}
	}
	
	void GetDataFromServer()
	{
		WWW w = new WWW("http://www.scores-server.example/SoccerKids/DL_RankScore.php");
		
		StartCoroutine(DownloadRankScore(w));
		
	}
	
	IEnumerator DownloadRankScore(WWW w1)
	{
		yield return w1;
		
		if(w1.error == null)
		{
			PlayerDLString = w1.text;
			
			 CurrentField = String.Empty;
		}
		
		if(w1.isDone && w1.error == null)
		{
			 // Both counters are reset here, so every download starts filling from row 0 at the
			 // name field.
			 DL_Counter = 0;
			
			 counter = 0;
			
			//Current Player
			string GplayName = ObscuredPrefs.GetString("GplayName");
	
			// Characters build up in CurrentField until an '@' closes one field, and every four
			// fields make one row: name, score, picture, ID. For example, "Ana12@500@Striker@abc@"
			// fills row 0 and leaves DL_Counter at 1. The UI lists must hold at least as many
			// entries as the reply has rows.
			for (int i = 0; i < PlayerDLString.Length; i++)
			{
				CurrentField = CurrentField + PlayerDLString[i];
						
			
				if (PlayerDLString[i] == '@')
				{
					counter = counter+1;
					
					if (counter == 1)
					{
						FieldValue = CurrentField;
						
						FieldValue = FieldValue.Replace("@",String.Empty);
						
						string Names = FieldValue;
						
						// Digits are removed only as one contiguous run. "Ana12" becomes "Ana",
						// but "A1b2" yields "12", which is not found in the name, so the name
						// stays as it is.
						string onlyNumbers = Regex.Replace(Names,"[^0-9]", String.Empty);
						
						if (onlyNumbers != String.Empty)
						{
							Names = Names.Replace(onlyNumbers, String.Empty);
						}
						
						Names_Text[DL_Counter].text = Names;
						
						// The row whose name equals the stored GplayName is shown in yellow, and
						// all other rows are shown in white.
						if (Names != GplayName)
						{
							Names_Text[DL_Counter].color = Color.white;
						}
						else
						{
						Names_Text[DL_Counter].color = Color.yellow;
						}
						
						Debug.Log(Names);
						
						CurrentField = String.Empty;
						
					}
					
					if (counter == 2)
					{
						FieldValue = CurrentField;
						
						FieldValue = FieldValue.Replace("@",String.Empty);
						
						int RankS;
						
						// A non-numeric score field parses to 0.
						int.TryParse(FieldValue, out RankS);
						
						RankScore_Text[DL_Counter].text =  RankS.ToString();
						
						CurrentField = String.Empty;
					}
					
					if (counter == 3)
					{
						FieldValue = CurrentField;
						
						FieldValue = FieldValue.Replace("@",String.Empty);
						
						string PlayerPic = FieldValue;
			
						// An empty picture field falls back to the "ZNo Card" sprite under Cards.
						if (PlayerPic != String.Empty)
						{
							
							Sprite CurrentPlayerImg = Resources.Load ("Cards/" + PlayerPic , typeof(Sprite)) as Sprite;
							
							GPlayImageSprite[DL_Counter].sprite = CurrentPlayerImg;
							
						}
						else
						{
							
							Sprite NoCardImage = Resources.Load ("Cards/"+ "ZNo Card" , typeof(Sprite)) as Sprite;
							
							GPlayImageSprite[DL_Counter].sprite = NoCardImage;
							
						}
						
						CurrentField = String.Empty;
					}
					
					if (counter == 4)
					{
						FieldValue = CurrentField;
						
						FieldValue = FieldValue.Replace("@",String.Empty);
						
						RankScoreLeaderBoard[DL_Counter].GetComponent<GplayIDInfos>().GpLayID = FieldValue;
						
						// Resetting counter here starts the field count for the next row. Any text
						// after the last '@' is never assigned.
						counter = 0;
		
						CurrentField = String.Empty;
						
						DL_Counter++;
					}
					
		
				}
			}
		
		}
	}
	
}
