/*
 * Drives the menu's Google Play Games sign-in, profile avatar, achievements and leaderboards,
 * keeping local progress in ObscuredPrefs. Awake activates the platform and, if an avatar URL was
 * saved earlier, starts Get_Other_Player_Image to show it. Update then polls authentication during
 * the first 1.5 seconds, while TryLogin and Login2 offer other sign-in paths; on success each of
 * these sets LoggedIN together with LoadLevel.Connected_Bool. The once flag is shared by the image
 * coroutine and the sign-in callbacks and keeps the avatar from being fetched again after it is
 * shown. ShowAchivements and ShowLeaderBoard first push stored progress and scores, then open the
 * platform UI only when LoggedIN is true.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UI_tween;
using UnityEngine.SceneManagement;


using System.Collections.Generic;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using UnityEngine.SocialPlatforms;
using GooglePlayGames.BasicApi.SavedGame;
using CodeStage.AntiCheat.ObscuredTypes;

public class MainGui : MonoBehaviour
{
	private const float FontSizeMult = 0.05f;

	public bool MultiPlayer_Scene;

	/// <summary>
	/// Shows the player's avatar; a failed sign-in hides it by setting alpha to 0, and assigning a
	/// picture makes it opaque white again.
	/// </summary>
	public Image G_Play_Image;

	/// <summary>
	/// Shown when a sign-in attempt fails and hidden when one succeeds.
	/// </summary>
	public GameObject LoginBtnGO;
	/// <summary>
	/// Must carry a LoadLevel component, because every sign-in result calls
	/// GetComponent&lt;LoadLevel&gt;() on it and writes Connected_Bool without a null check.
	/// </summary>
	public GameObject LoadLeveGO;

	/// <summary>
	/// Set by the first signed-in run of CheckAllAchievments and never cleared, so the achievement
	/// checks run at most once for this component.
	/// </summary>
	bool checkOnce;
	private bool UpdatePicOnce;

	/// <summary>
	/// True once an avatar is shown or TryLogin succeeds; it ends the loop in
	/// Get_Other_Player_Image and stops Update from starting another download, and TryLogin sets it
	/// back to false on failure.
	/// </summary>
	bool once;
	string Avatar_URL;

	public Text InfoText1;
	public Text InfoText2;
	public Text InfoText3;
	/// <summary>
	/// Seconds accumulated by Update; sign-in is polled only while this is below 1.5.
	/// </summary>
	float TimerF;


	/// <summary>
	/// Holds the texture from the most recent completed avatar download.
	/// </summary>
	Texture2D MyAvatar;

	/// <summary>
	/// Gates the achievement checks and the opening of the achievement and leaderboard screens.
	/// </summary>
	public bool LoggedIN;

	private bool ShowLeaderBordBool;

	/// <summary>
	/// Activate has to run before any Social call so that the Google Play Games platform answers
	/// those calls.
	/// </summary>
	void Awake()
	{
		// recommended for debugging:
		GooglePlayGames.PlayGamesPlatform.DebugLogEnabled = true;

		// Activate the Google Play Games platform
		GooglePlayGames.PlayGamesPlatform.Activate();

		// A URL saved by an earlier download starts the avatar download at once, before sign-in
		// has finished; the null and empty checks skip it when nothing was saved.
		string MyURL = ObscuredPrefs.GetString("MyUrl");
		if (MyURL != "" && MyURL != null)
		{
			StartCoroutine(Get_Other_Player_Image(MyURL));
		}
	}

	/// <summary>
	/// Compares locally stored progress with fixed thresholds and reports each reached achievement
	/// as 100 percent complete. Each achievement has its own ObscuredPrefs flag, keyed by its ID,
	/// which stays 0 until a report succeeds; the success callback then sets the flag to 1 and adds
	/// one to AllAchievements, so a failed report leaves the flag at 0 for a later check.
	/// </summary>
	void CheckAllAchievments()
	{


		// Does nothing while signed out, so a check made before sign-in does not use up checkOnce.
		if (LoggedIN && checkOnce == false)
		{
			checkOnce = true;

			InfoText3.text = "Show Archievements";

			// Time attack thresholds are 50000, 100000 and 200000; a stored score of 120000, for
			// example, reports the first two if their flags are still 0.
			int MyTimeAttackScore = ObscuredPrefs.GetInt("HighscoreTimeAttack");

            if (ObscuredPrefs.GetInt("CgkIqoS6kYQMEAIQAQ") == 0)
            {

                if (MyTimeAttackScore >= 50000)
                {
                    // The flag and the AllAchievements counter change only inside the callback,
                    // and only when success is true; every block below follows the same pattern.
                    Social.ReportProgress("CgkIqoS6kYQMEAIQAQ", 100.0f, (bool success) =>
                    {
                        if (success)
                        {
                            ObscuredPrefs.SetInt("CgkIqoS6kYQMEAIQAQ", 1);
                            int AmountInt = ObscuredPrefs.GetInt("AllAchievements");
                            AmountInt += 1;
                            ObscuredPrefs.SetInt("AllAchievements", AmountInt);
                        }
                    });
                }
            }

            if (ObscuredPrefs.GetInt("CgkIqoS6kYQMEAIQAg") == 0)
            {
                if (MyTimeAttackScore >= 100000)
                {
                    Social.ReportProgress("CgkIqoS6kYQMEAIQAg", 100.0f, (bool success) =>
                    {
                        if (success)
                        {
                            ObscuredPrefs.SetInt("CgkIqoS6kYQMEAIQAg", 1);
                            int AmountInt = ObscuredPrefs.GetInt("AllAchievements");
                            AmountInt += 1;
                            ObscuredPrefs.SetInt("AllAchievements", AmountInt);
                        }
                    });
                }
            }
            if (ObscuredPrefs.GetInt("CgkIqoS6kYQMEAIQAw") == 0)
            {
                if (MyTimeAttackScore >= 200000)
                {
                    Social.ReportProgress("CgkIqoS6kYQMEAIQAw", 100.0f, (bool success) =>
                    {
                        if (success)
                        {
                            ObscuredPrefs.SetInt("CgkIqoS6kYQMEAIQAw", 1);
                            int AmountInt = ObscuredPrefs.GetInt("AllAchievements");
                            AmountInt += 1;
                            ObscuredPrefs.SetInt("AllAchievements", AmountInt);
                        }
                    });
                }
            }

            // Target mode stage thresholds are 50 and 75.
            int MyTargetStage = ObscuredPrefs.GetInt("TargetScoreStage");


            if (ObscuredPrefs.GetInt("CgkIqoS6kYQMEAIQBQ") == 0)
            {

                if (MyTargetStage >= 50)
                {
                    Social.ReportProgress("CgkIqoS6kYQMEAIQBQ", 100.0f, (bool success) =>
                    {
                        if (success)
                        {
                            ObscuredPrefs.SetInt("CgkIqoS6kYQMEAIQBQ", 1);
                            int AmountInt = ObscuredPrefs.GetInt("AllAchievements");
                            AmountInt += 1;
                            ObscuredPrefs.SetInt("AllAchievements", AmountInt);
                        }
                    });
                }
            }

            if (ObscuredPrefs.GetInt("CgkIwaLZrMYPEAIQBQ") == 0)
            {
                 if (MyTargetStage >= 75)
                {
                    Social.ReportProgress("CgkIwaLZrMYPEAIQBQ", 100.0f, (bool success) =>
                    {
                        if (success)
                        {
                            ObscuredPrefs.SetInt("CgkIwaLZrMYPEAIQBQ", 1);
                            int AmountInt = ObscuredPrefs.GetInt("AllAchievements");
                            AmountInt += 1;
                            ObscuredPrefs.SetInt("AllAchievements", AmountInt);
                        }
                    });
                }
            }



            // Only the exact stored value 1 counts as finished here.
            int MyFinish = ObscuredPrefs.GetInt("FinishedTargetMode");

            if (ObscuredPrefs.GetInt("CgkIqoS6kYQMEAIQBg") == 0)
            {

                   if (MyFinish == 1)
                    {
                        Social.ReportProgress("CgkIqoS6kYQMEAIQBg", 100.0f, (bool success) =>
                        {
                            if (success)
                            {
                            ObscuredPrefs.SetInt("CgkIqoS6kYQMEAIQBg", 1);
                                int AmountInt = ObscuredPrefs.GetInt("AllAchievements");
                                AmountInt += 1;
                                ObscuredPrefs.SetInt("AllAchievements", AmountInt);
                            }
                        });
                    }
            }


            // Arcade thresholds are 50000, 100000 and 200000, the same as time attack.
            int MyArcadeScore = ObscuredPrefs.GetInt("HighscoreArcade");

            if (ObscuredPrefs.GetInt("CgkIqoS6kYQMEAIQBw") == 0)
            {
                if (MyArcadeScore >= 50000)
                {
                    Social.ReportProgress("CgkIqoS6kYQMEAIQBw", 100.0f, (bool success) =>
                    {
                        if (success)
                        {
                            ObscuredPrefs.SetInt("CgkIqoS6kYQMEAIQBw", 1);
                            int AmountInt = ObscuredPrefs.GetInt("AllAchievements");
                            AmountInt += 1;
                            ObscuredPrefs.SetInt("AllAchievements", AmountInt);
                        }
                    });
                }
            }

            if (ObscuredPrefs.GetInt("CgkIqoS6kYQMEAIQCA") == 0)
            {
                if (MyArcadeScore >= 100000)
                {
                    Social.ReportProgress("CgkIqoS6kYQMEAIQCA", 100.0f, (bool success) =>
                    {
                        if (success)
                        {
                            ObscuredPrefs.SetInt("CgkIqoS6kYQMEAIQCA", 1);
                            int AmountInt = ObscuredPrefs.GetInt("AllAchievements");
                            AmountInt += 1;
                            ObscuredPrefs.SetInt("AllAchievements", AmountInt);
                        }
                    });
                }
            }
            if (ObscuredPrefs.GetInt("CgkIqoS6kYQMEAIQCQ") == 0)
            {

                if (MyArcadeScore >= 200000)
                {
                    Social.ReportProgress("CgkIqoS6kYQMEAIQCQ", 100.0f, (bool success) =>
                    {
                        if (success)
                        {
                            ObscuredPrefs.SetInt("CgkIqoS6kYQMEAIQCQ", 1);
                            int AmountInt = ObscuredPrefs.GetInt("AllAchievements");
                            AmountInt += 1;
                            ObscuredPrefs.SetInt("AllAchievements", AmountInt);
                        }
                    });
                }
            }


            // Expert thresholds are lower: 10000, 25000 and 50000.
            int MyExpertScore = ObscuredPrefs.GetInt("HighscoreExpert");

            if (ObscuredPrefs.GetInt("CgkIqoS6kYQMEAIQCg") == 0)
            {
                if (MyExpertScore >= 10000)
                {
                    Social.ReportProgress("CgkIqoS6kYQMEAIQCg", 100.0f, (bool success) =>
                    {
                        if (success)
                        {
                            ObscuredPrefs.SetInt("CgkIqoS6kYQMEAIQCg", 1);
                            int AmountInt = ObscuredPrefs.GetInt("AllAchievements");
                            AmountInt += 1;
                            ObscuredPrefs.SetInt("AllAchievements", AmountInt);
                        }
                    });
                }
            }

            if (ObscuredPrefs.GetInt("CgkIqoS6kYQMEAIQCw") == 0)
            {
                if (MyExpertScore >= 25000)
                {
                    Social.ReportProgress("CgkIqoS6kYQMEAIQCw", 100.0f, (bool success) =>
                    {
                        if (success)
                        {
                            ObscuredPrefs.SetInt("CgkIqoS6kYQMEAIQCw", 1);
                            int AmountInt = ObscuredPrefs.GetInt("AllAchievements");
                            AmountInt += 1;
                            ObscuredPrefs.SetInt("AllAchievements", AmountInt);
                        }
                    });
                }
            }


            if (ObscuredPrefs.GetInt("CgkIqoS6kYQMEAIQDA") == 0)
            {
                if (MyExpertScore >= 50000)
                {
                   Social.ReportProgress("CgkIqoS6kYQMEAIQDA", 100.0f, (bool success) =>
                    {
                        if (success)
                        {
                            ObscuredPrefs.SetInt("CgkIqoS6kYQMEAIQDA", 1);
                            int AmountInt = ObscuredPrefs.GetInt("AllAchievements");
                            AmountInt += 1;
                            ObscuredPrefs.SetInt("AllAchievements", AmountInt);
                        }
                    });
                }
            }

            // Multiplayer win thresholds are 5, 25, 100 and 500.
            int MyWins = ObscuredPrefs.GetInt("MultiPlayerWins");

            if (ObscuredPrefs.GetInt("CgkIqoS6kYQMEAIQEQ") == 0)
            {
                if (MyWins >= 5)
                {
                   Social.ReportProgress("CgkIqoS6kYQMEAIQEQ", 100.0f, (bool success) =>
                    {
                        if (success)
                        {
                            ObscuredPrefs.SetInt("CgkIqoS6kYQMEAIQEQ", 1);
                            int AmountInt = ObscuredPrefs.GetInt("AllAchievements");
                            AmountInt += 1;
                            ObscuredPrefs.SetInt("AllAchievements", AmountInt);
                        }
                    });
                }
            }


            if (ObscuredPrefs.GetInt("CgkIqoS6kYQMEAIQEg") == 0)
            {


                if (MyWins >= 25)
                {
                   Social.ReportProgress("CgkIqoS6kYQMEAIQEg", 100.0f, (bool success) =>
                    {
                        if (success)
                        {
                            ObscuredPrefs.SetInt("CgkIqoS6kYQMEAIQEg", 1);
                            int AmountInt = ObscuredPrefs.GetInt("AllAchievements");
                            AmountInt += 1;
                            ObscuredPrefs.SetInt("AllAchievements", AmountInt);
                        }
                    });
                }
            }

            if (ObscuredPrefs.GetInt("CgkIqoS6kYQMEAIQEw") == 0)
            {
                if (MyWins >= 100)
                {
                   Social.ReportProgress("CgkIqoS6kYQMEAIQEw", 100.0f, (bool success) =>
                    {
                        if (success)
                        {
                            ObscuredPrefs.SetInt("CgkIqoS6kYQMEAIQEw", 1);
                            int AmountInt = ObscuredPrefs.GetInt("AllAchievements");
                            AmountInt += 1;
                            ObscuredPrefs.SetInt("AllAchievements", AmountInt);
                        }
                    });
                }
            }


           if (ObscuredPrefs.GetInt("CgkIqoS6kYQMEAIQFA") == 0)
            {
                if (MyWins >= 500)
                {
                   Social.ReportProgress("CgkIqoS6kYQMEAIQFA", 100.0f, (bool success) =>
                    {
                        if (success)
                        {
                            ObscuredPrefs.SetInt("CgkIqoS6kYQMEAIQFA", 1);
                            int AmountInt = ObscuredPrefs.GetInt("AllAchievements");
                            AmountInt += 1;
                            ObscuredPrefs.SetInt("AllAchievements", AmountInt);
                        }
                    });
                }
            }


            // The 16 blocks above are the only places that increment AllAchievements, so reaching
            // 16 means every one of them has reported successfully.
            if (ObscuredPrefs.GetInt("AllAchievements") >= 16)
            {
               Social.ReportProgress("CgkIqoS6kYQMEAIQDQ", 100.0f, (bool success) =>
                {
                    if (success)
                    {
                        ObscuredPrefs.SetInt("CgkIqoS6kYQMEAIQDQ", 1);
                    }
                });
            }


            
        }



	}
	/// <summary>
	/// On success it shows the profile picture if it has already loaded, marks the session
	/// connected and sets once, so no URL download replaces the picture afterwards. On failure it
	/// activates the platform again, shows the login button and makes the avatar fully transparent.
	/// </summary>
	private void TryLogin()
	{
        Social.localUser.Authenticate((bool success) =>
        {
			if (success == true)
			{

				Texture2D profileImage = ((IUserProfile)Social.localUser).image;
				// The profile image is null until it has loaded; then the avatar is left as it is.
				if (profileImage != null)
				{
					// The sprite covers the whole texture and is pivoted at its centre.
					G_Play_Image.sprite = Sprite.Create(profileImage, new Rect(0, 0, profileImage.width, profileImage.height), new Vector2(0.5f, 0.5f));
					G_Play_Image.gameObject.SetActive(true);
					G_Play_Image.color = Color.white;
				}

		
				LoggedIN = true;

				once = true;

				LoadLeveGO.GetComponent<LoadLevel>().Connected_Bool = true;

				Authenticate();
			}
			else
			{
				GooglePlayGames.PlayGamesPlatform.Activate();

				LoginBtnGO.SetActive(true);
				LoggedIN = false;

				once = false;

				LoadLeveGO.GetComponent<LoadLevel>().Connected_Bool = false;

				// Alpha 0 hides the picture while its GameObject stays active.
				G_Play_Image.color = new Color(1f, 1f, 1f, 0f);
			}
		}
		);
	}

	/// <summary>
	/// Only signs out of the platform; LoggedIN, the login button and LoadLevel.Connected_Bool keep
	/// their current values.
	/// </summary>
	public void SignOut()
	{
		GooglePlayGames.PlayGamesPlatform.Instance.SignOut();
	}

	/// <summary>
	/// Only activates the platform; it does not start authentication.
	/// </summary>
	public void SignInt()
	{
		GooglePlayGames.PlayGamesPlatform.Activate();
	}


	/// <summary>
	/// Polls sign-in on every frame for the first 1.5 seconds, after which it only adds to TimerF.
	/// While the user is not authenticated, each frame starts a new Authenticate call, and every
	/// callback sets LoggedIN, the login button and LoadLevel.Connected_Bool from its result. When
	/// already authenticated it marks the session connected and, unless once is set, downloads the
	/// avatar from GetUserImageUrl.
	/// </summary>
	void Update()
	{
		TimerF += Time.deltaTime;

		if (TimerF < 1.5f)
		{
			if (!GooglePlayGames.PlayGamesPlatform.Instance.localUser.authenticated)
			{
				GooglePlayGames.PlayGamesPlatform.Instance.localUser.Authenticate((bool success) =>
			   {
				   if (success)
				   {
					   // Skips the download once an avatar is shown or TryLogin has succeeded.
					   if (!once)
					   {
						   string userImageUrl = GooglePlayGames.PlayGamesPlatform.Instance.GetUserImageUrl();
						   if (userImageUrl != "" && userImageUrl != null)
						   {
							   StartCoroutine(Get_Other_Player_Image(userImageUrl));
						   }
					   }
					   LoggedIN = true;
					   LoadLeveGO.GetComponent<LoadLevel>().Connected_Bool = true;
					   LoginBtnGO.SetActive(false);
				   }
				   else
				   {
					   LoggedIN = false;
					   LoadLeveGO.GetComponent<LoadLevel>().Connected_Bool = false;
					   LoginBtnGO.SetActive(true);
				   }
			   });
			}
			else
			{
				LoggedIN = true;
				LoginBtnGO.SetActive(false);
				LoadLeveGO.GetComponent<LoadLevel>().Connected_Bool = true;
				if (!once)
				{
					string userImageUrl = GooglePlayGames.PlayGamesPlatform.Instance.GetUserImageUrl();
					if (userImageUrl != "" && userImageUrl != null)
					{
						StartCoroutine(Get_Other_Player_Image(userImageUrl));
					}
				}
			}

		}

	

	}

	/// <summary>
	/// Downloads an image with WWW, shows it as the avatar sprite and saves the URL to
	/// ObscuredPrefs so Awake can load it on the next launch. Setting once ends the loop after a
	/// single pass, and nothing runs if once is already true on entry.
	/// </summary>
	IEnumerator Get_Other_Player_Image(string Avatar_URL)
	{
		if (!once)
		{
			while (!once)
			{

				if (!once)
				{
					WWW www = new WWW(Avatar_URL);

					// Yielding the WWW suspends the coroutine until the request finishes, so the
					// texture is read only after the download is complete.
					yield return www;

					MyAvatar = www.texture;

					G_Play_Image.sprite = Sprite.Create(MyAvatar, new Rect(0, 0, MyAvatar.width, MyAvatar.height), new Vector2(0.5f, 0.5f));
					G_Play_Image.gameObject.SetActive(true);
					G_Play_Image.color = Color.white;

					// The URL is saved only after an image has been downloaded and shown.
					ObscuredPrefs.SetString("MyUrl", Avatar_URL);

					once = true;
				}
			}
		}
	}

	/// <summary>
	/// Runs the achievement check first so that newly reached thresholds are reported before the
	/// list opens; while signed out, neither step does anything.
	/// </summary>
	public void ShowAchivements()
	{
		CheckAllAchievments();

		if (LoggedIN)
		{
			Social.ShowAchievementsUI();
		}
	}

	/// <summary>
	/// Submits every stored score on each call, with empty callbacks so results are ignored. Unlike
	/// the UI call at the end, the reports are sent without checking LoggedIN.
	/// </summary>
	public void ShowLeaderBoard()
	{
		int gscore = ObscuredPrefs.GetInt("HighscoreTimeAttack");
		Social.ReportScore(gscore, "CgkIwaLZrMYPEAIQGw", (bool success) => { });

		gscore = ObscuredPrefs.GetInt("HighscoreTarget");
		Social.ReportScore(gscore, "CgkIwaLZrMYPEAIQHA", (bool success) => { });

		gscore = ObscuredPrefs.GetInt("HighscoreArcade");
		Social.ReportScore(gscore, "CgkIwaLZrMYPEAIQHQ", (bool success) => { });

		gscore = ObscuredPrefs.GetInt("HighscoreExpert");
		Social.ReportScore(gscore, "CgkIwaLZrMYPEAIQHg", (bool success) => { });

		int playerwins = ObscuredPrefs.GetInt("MultiPlayerWins");
		// This board gets wins times 100, so 7 wins report 700, while the next board gets the
		// plain count.
		playerwins *= 100;
		Social.ReportScore(playerwins, "CgkIqoS6kYQMEAIQDw", (bool success) => { });

        //high score best players
        int unscaledWins = ObscuredPrefs.GetInt("MultiPlayerWins");
        Social.ReportScore(unscaledWins, "CgkIqoS6kYQMEAIQEA", (bool success) => { });

        int Mplayerlooses = ObscuredPrefs.GetInt("Multiplayerlooses");

        int MplayerDifficulty = ObscuredPrefs.GetInt("TotalDifficulty"); 

        // The rate uses the unscaled wins, e.g. 7 wins and 3 losses give 7/10.
        float WinRate =unscaledWins / ((float)unscaledWins + Mplayerlooses);

        // The cast applies to the whole product, e.g. 0.7 * 7 / 2 gives 2.
        int FullScore = (int)(WinRate * unscaledWins / 2);

        // Floor of 1, e.g. 1 win and 0 losses give 1 * 1 / 2 = 0.5, cast to 0, then raised to 1.
        if (FullScore < 1)
        {
            FullScore = 1;
        }

        // A stored total of 0 becomes 1 so the difficulty ratio below is not zero.
        if (MplayerDifficulty == 0)
        {
            MplayerDifficulty = 1;
        }

        int AverageDifficulty = Mplayerlooses + Mplayerlooses;

        // Prevents a division by zero when no losses are stored.
        if (AverageDifficulty == 0)
        {
            AverageDifficulty = 1;
        }

        // Divided as floats, e.g. 10 / 6 gives 1.67.
        float Difficulty = (float)MplayerDifficulty / AverageDifficulty;
     

        // Truncated again, e.g. a score of 2 with a ratio of 1.67 gives 3.33, cast to 3.
        FullScore = (int)(FullScore * Difficulty);

        // The scaled score keeps the floor of 1 too.
        if (FullScore < 1)
        {
            FullScore = 1;
        }

        Social.ReportScore(FullScore, "CgkIqoS6kYQMEAIQDg", (bool success) => { });
        //high score best players

        if (LoggedIN)
		{
			Social.ShowLeaderboardUI();
		}
	}

	public void Authenticate()
	{
	}


	/// <summary>
	/// Activates the platform and authenticates only if not already signed in. Success shows the
	/// loaded profile picture and sets LoggedIN and Connected_Bool; failure clears Connected_Bool
	/// and hides the avatar but leaves LoggedIN and the login button unchanged. Unlike TryLogin it
	/// does not set once.
	/// </summary>
	public void Login2()
	{
		GooglePlayGames.PlayGamesPlatform.Activate();


		if (!GooglePlayGames.PlayGamesPlatform.Instance.IsAuthenticated())
		{
			// service is not authenticated and we're not currently capable of handling authentication
			// call your authenticate logic
			Social.localUser.Authenticate((bool success) => {
				if (success == true)
				{

					Texture2D profileImage = ((IUserProfile)Social.localUser).image;
					if (profileImage != null)
					{
						G_Play_Image.sprite = Sprite.Create(profileImage, new Rect(0, 0, profileImage.width, profileImage.height), new Vector2(0.5f, 0.5f));
						G_Play_Image.gameObject.SetActive(true);
						G_Play_Image.color = Color.white;
					}


					Authenticate();
					LoggedIN = true;
					LoadLeveGO.GetComponent<LoadLevel>().Connected_Bool = true;
				}
				else
				{
					LoadLeveGO.GetComponent<LoadLevel>().Connected_Bool = false;

					G_Play_Image.color = new Color(1f, 1f, 1f, 0f);
				}
			});
		}
	}
}
