/*
 * Keeps one object across scenes that checks an online-status reply and then drives Google Play
 * Games sign-in. A reply of exactly "Online" activates the platform and starts Update2 every two
 * seconds; an error or any other reply shows NoInternetConnectionGO. Update2 moves a signed-in
 * player out of PreloadScene, stores the id and display name on first sign-in, and tries to sign
 * in when not signed in. LoadLevel reads LoggedIN through the object named GPlay_Login.
 */
using UnityEngine;
using System.Collections;
using Facebook;
using System.Collections.Generic;
using Facebook.Unity;

using GooglePlayGames;
using GooglePlayGames.BasicApi;
using GooglePlayGames.BasicApi.Multiplayer;
using System.Text.RegularExpressions;
using UnityEngine.SceneManagement;

public class Ingame_Login : MonoBehaviour {

    public string PlayerNameString;
    public GameObject NoInternetConnectionGO;
	private bool StartMainMenu;
	private bool TriedAuthenticate;
    public bool LoggedIN;

    void Awake() {

        // DontDestroyOnLoad keeps this object, its LoggedIN flag and its repeating poll alive
        // through later scene loads.
        DontDestroyOnLoad(gameObject);
       
        WWW w = new WWW("http://status-server.example/SoccerKids/OnlineStatus.php");
        StartCoroutine(DlOnlineStatus(w));

    }

    /// <summary>
    /// Repeats the status check from Awake; an Online reply hides the panel and starts polling.
    /// </summary>
    public void RetryConnect() {
     

        WWW w = new WWW("http://status-server.example/SoccerKids/OnlineStatus.php");
        StartCoroutine(DlOnlineStatus(w));
    }


    IEnumerator DlOnlineStatus(WWW w) {

        yield return w;
        if (w.error == null)
        {
            if (w.isDone)
            {
                if (w.text == "Online")
                {
                    // The panel is null-checked, so leaving it unassigned is allowed.
                    if (NoInternetConnectionGO) {
                        NoInternetConnectionGO.SetActive(false);
                    }
					PlayGamesPlatform.Activate();
					InvokeRepeating("Update2",0,2);


                } else {
                    if (NoInternetConnectionGO) {
                        NoInternetConnectionGO.SetActive(true);
                    }
                }
            }
        }
        else
        {
            if (NoInternetConnectionGO) {
                NoInternetConnectionGO.SetActive(true);
            }
        }
    }

    void Update2()
    {

		// When signed in within PreloadScene, this leaves only once: to scene index 1 if Tutorial
		// is 1, else to index 4. StartMainMenu blocks a repeat load and is cleared only when
		// MainMenu is the loaded scene.
		if(Application.loadedLevelName == "PreloadScene" && LoggedIN && StartMainMenu == false){
			int TutorialInt = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("Tutorial");

			CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("GetAgainMainMenu",0);
			if(TutorialInt == 1){
				SceneManager.LoadScene(1);}
			else {
				SceneManager.LoadScene(4);}

			StartMainMenu = true;

		}

		if(Application.loadedLevelName == "MainMenu"){
			StartMainMenu = false;
		}


        if (PlayGamesPlatform.Instance.IsAuthenticated())
        {

            LoggedIN = true;
            TriedAuthenticate = false;

            // The id and the name are each written only while their pref is empty, and Done
            // becomes 1 only when the name is written.
            if (CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("Done") == 0)
            {

                if (CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetString("GplayNameDataBase") == string.Empty)
                {
                    CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetString("GplayNameDataBase", PlayGamesPlatform.Instance.GetUserId());
                }

                if (CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetString("GplayName") == string.Empty)
                {

                    PlayerNameString = PlayGamesPlatform.Instance.GetUserDisplayName();
                    CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetString("GplayName", PlayerNameString);
                    // Every digit is removed: "Max12" becomes "Max" and "A1b2" becomes "Ab".
                    string ResultNum = Regex.Replace(PlayerNameString, @"[^0-9]", string.Empty);

                    // ResultNum keeps only the digits, so it is nonempty exactly when the name
                    // contains one.
                    if (ResultNum != string.Empty)
                    {
                        PlayerNameString = Regex.Replace(PlayerNameString, @"[0-9]", string.Empty);
                    }

                    CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetString("GplayName", PlayerNameString);
                    CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("Done",1);

                }


            }
        }
        else
        {
            LoggedIN = false;
            // When not signed in, one poll tries to sign in; later polls try again only after the
            // player was signed in once more (ReLogin). A success reconfigures the platform with
            // saved games enabled.
            if (TriedAuthenticate) return;
            TriedAuthenticate = true;
            Social.localUser.Authenticate((bool success) =>
            {
                if (success)
                {

                    LoggedIN = true;
                    Authenticate();

                }
                else
                {

                    LoggedIN = false;
                }
            });
        }
    }


    /// <summary>
    /// Re-creates the Play Games instance with saved games enabled and activates it; called after
    /// each successful interactive sign-in.
    /// </summary>
    public void Authenticate() {
        PlayGamesClientConfiguration config = new
        PlayGamesClientConfiguration.Builder()
            .EnableSavedGames()
            .Build();

        PlayGamesPlatform.InitializeInstance(config);
        PlayGamesPlatform.Activate();

    }

    /// <summary>
    /// If not already signed in, starts a sign-in whose success sets LoggedIN and reconfigures with
    /// saved games; a failure changes nothing.
    /// </summary>
    public void ReLogin() {
        PlayGamesPlatform.Activate();

        if (!Social.localUser.authenticated)
        {
            Social.localUser.Authenticate((bool success) =>
            {
                if (success)
                {
                    LoggedIN = true;

                    Authenticate();

                }

            });

        }
      
    }
}
