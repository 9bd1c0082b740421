/*
 * Reports this player's online status to the game server, keyed by the FacebookID read from
 * ObscuredPrefs. Start and regaining focus post OnlineInt as the Online value; quitting, or
 * pressing Menu, Escape or Home on Android, posts an Online field with no number and also clears
 * the player's game-mode entry. Requests are started and not awaited, and nothing is sent when the
 * stored FacebookID is empty.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class SendOnlineOffline : MonoBehaviour
{

	public int OnlineInt;

	void Start()
	{
		// Keeps the game running while unfocused and stops the screen from dimming.
		Application.runInBackground = true;
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		Online ();
	}

	void Online()
	{
		string fb_ID = ObscuredPrefs.GetString("FacebookID");
		if( fb_ID != string.Empty)
		{
			string n_Online = OnlineInt.ToString();
			WWWForm form = new WWWForm();
			form.AddField( "FacebookID",fb_ID);
			form.AddField( "Online", n_Online );
			WWW w1 = new WWW("http://www.game-server.example/SoccerKids/UpdateOnline.php", form);

			// A status of 2 also clears this player's game-mode entry, as Offline does.
			if(OnlineInt == 2)
			{
				WWWForm form2 = new WWWForm();
				form2.AddField( "FacebookID",fb_ID);
				WWW w2 = new WWW("http://www.game-server.example/SoccerKids/EmptyGameMode.php", form2);
			}


		}
	}

	void OnApplicationQuit()
	{
		Offline();
	}

	void OnApplicationFocus() //if someone comes back to the game
	{
		Online ();
	}

	void Update()
	{
		if(Application.platform == RuntimePlatform.Android)
		{
			// Checked every frame, so a held key sends Offline again on each frame.
			if (Input.GetKey(KeyCode.Menu) || Input.GetKey(KeyCode.Escape) || Input.GetKey(KeyCode.Home)) 
			{
				Offline ();
				
			}
		}
 }

	void Offline()
	{
		string fb_ID = ObscuredPrefs.GetString("FacebookID");
		if( fb_ID != string.Empty)
		{
			string n_Online = string.Empty;
			WWWForm form = new WWWForm();
			form.AddField( "FacebookID",fb_ID);
			form.AddField( "Online", n_Online );
			WWW w1 = new WWW("http://www.game-server.example/SoccerKids/UpdateOnline.php", form);

			WWWForm form2 = new WWWForm();
			form2.AddField( "FacebookID",fb_ID);
			WWW w2 = new WWW("http://www.game-server.example/SoccerKids/EmptyGameMode.php", form2);
		}

	}

}
