/*
 * Starts a challenge match against the Facebook friend held in FB_ID. AskForMatch fetches the
 * server's highest game-mode number, adds one, stores it as GameVariant and opens a Google Play
 * quick game with that variant. It then posts the friend's ID, the player's own ID and the mode to
 * the server. Once that post succeeds, swiping is locked, the waiting panel is shown and the
 * friend's entry is polled each second until the reply is empty or "0", which counts as a cancel
 * and leaves the room. Update loads Level2 when the multiplayer controller reports a connection
 * while once is set, then clears once, which also ends the polling.
 */
using UnityEngine;
using System.Collections;
using HutongGames.PlayMaker;
using MovementEffects;
using LitJson;
using GooglePlayGames; //to connect GooglePlay
using GooglePlayGames.BasicApi; //to connect GooglePlay
using GooglePlayGames.BasicApi.Multiplayer;
using CodeStage.AntiCheat.ObscuredTypes;

public class SendRequest : MonoBehaviour
{

	public MyFacebook my_fbscript; 
	public bool UpdatedScore;
	public string FB_Name;
	public int ScoreInt;
	public string FB_ID;
	public string FB_URL;
	int MaxId;
	public bool ItsMeBool;
	bool once;

	public void SendIntToFB()
	{
		my_fbscript.OpenChallangeFriend2(this.gameObject);
		my_fbscript.ClickSound();
	}


	public void AskForMatch()
	{
		GetGPlayID(FB_ID);
	}

	void GetGPlayID(string FacebookID)
	{
		WWW w1 = new WWW("http://www.game-server.example/SoccerKids/GetMaxGameMode.php");
		StartCoroutine(GetMaxGameMode(w1));
	}
	
	
	IEnumerator GetMaxGameMode(WWW w1)
	{
		yield return w1;
		
		if(w1.error == null && w1.isDone)
		{
			
			int MaxGameModeINT; 
			// A reply that is not a number leaves 0, so MaxId becomes 1; a reply of "7" gives
			// variant 8.
			int.TryParse(w1.text, out MaxGameModeINT);
			
			MaxId = MaxGameModeINT;
			Debug.Log("Max GameMode " + MaxId.ToString());
			
			MaxId++;
			
			ObscuredPrefs.SetInt("GameVariant",MaxId);

			// Asks for one to two opponents, with MaxId as the variant number.
			GooglePlayGames.PlayGamesPlatform.Instance.RealTime.CreateQuickGame(1, 2, (uint) MaxId, MultiplayerController.Instance);
			// Arms both the connection check in Update and the cancel polling.
			once = true;
			
			
			
			//SEND GO TO DATABASE!!!!
			my_fbscript.FriendThatIChallange_ID = FB_ID;
			
			WWWForm form = new WWWForm();
			form.AddField( "FacebookID",FB_ID);
			form.AddField( "GameRequest", my_fbscript.MyFBId );
			form.AddField( "GameMode", MaxId );
			WWW w1b = new WWW("http://www.game-server.example/SoccerKids/UpdateGameMode.php", form);
			StartCoroutine(UpdateFriendsDataBase(w1b));
			
			
			
		}

	}
	
	
	
	void CheckIfFriendCancled(string FacebookID)
	{
		WWWForm form = new WWWForm();
		form.AddField( "FacebookID",my_fbscript.FriendThatIChallange_ID); 
		WWW w2 = new WWW("http://www.game-server.example/SoccerKids/DownloadGameMode.php", form);
		StartCoroutine(CheckIfFriend_CancledFunc(w2,FacebookID));
	}
	
	IEnumerator CheckIfFriend_CancledFunc(WWW w1, string FacebookID)
	{
		yield return w1;
		
		// Answers that come back once the friend has joined are ignored.
		if(w1.error == null && w1.isDone && once)
		{
			if(w1.text == string.Empty || w1.text == "0")
			{
				my_fbscript.WaitForFriendToJoin.SetActive(false);
				my_fbscript.FriendCancledGameGO.SetActive(true);
				GooglePlayGames.PlayGamesPlatform.Instance.RealTime.LeaveRoom();
			}
			else
			{
				// The friend's entry still holds a value, so the check is repeated one second
				// later.
				yield return new WaitForSeconds(1);
				CheckIfFriendCancled(FacebookID);
			}
		}
	}
	
	IEnumerator UpdateFriendsDataBase (WWW w2)
	{
		yield return w2;
		
		if(w2.error == null && w2.isDone)
		{
			my_fbscript.swiping.DeactivateScrolling(4); //avoids swiping
			my_fbscript.WaitForFriendToJoin.SetActive(true);
			CheckIfFriendCancled(my_fbscript.FaceBookChallangeFriendID);
		}
	}
	

	// Update is called once per frame
	void Update ()
	{

		// When the connection comes up, the friend's game-mode entry is cleared before the match
		// level loads.
		if(MultiplayerController.Instance.ConnectedBool && once)
		{
			WWWForm form = new WWWForm();
			form.AddField( "FacebookID",my_fbscript.FriendThatIChallange_ID); 
			WWW w2 = new WWW("http://www.game-server.example/SoccerKids/EmptyGameMode.php", form);
			my_fbscript.WaitForFriendToJoin.SetActive(false);
			my_fbscript.WeCouldStartAMatchGO.SetActive(true);
			LoadLevelFunc("Level2");
			once = false;

		}

	}

	public void LoadLevelFunc(string LevelName)
	{
		// Saves the current scene name and sets GameMode to 10 before the load starts.
		ObscuredPrefs.SetString("LastMenuScene",  Application.loadedLevelName);
		ObscuredPrefs.SetInt("GameMode", 10);
		// Started by name, so StopCoroutine("StartLoading") can stop it.
		StartCoroutine("StartLoading", LevelName);
	}
	
	IEnumerator StartLoading(string LevelName){
		AsyncOperation async = Application.LoadLevelAsync(LevelName);
		while(!async.isDone)
		{
			yield return async;
		}
	}


}
