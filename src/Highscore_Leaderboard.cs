/*
 * Drives the leaderboard screen. Three tab buttons switch the visible panel. DL_LeaderBoard2 fills
 * the player's own row from ObscuredPrefs, posts the saved high score, then starts coroutines for
 * the player's rank and for the ranking list. The list arrives as one string of '@'-terminated
 * fields, four per player, which DownloadHighscore walks character by character. It uses counter
 * for the field within a record and DL_Counter for the row it writes into the parallel UI lists.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;
using System.Text.RegularExpressions;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

public class Highscore_Leaderboard : MonoBehaviour
{
    public Text YourHighScore_text, YourGPlayName_Text;

    public Image YourCurrentPlayerImg;

    public Text YourPos_Text;

    public Sprite GreenImg, OrangeImg;

    public Image DailySprite, LeaderBoardSprite, HighScoreSprite;

    public GameObject DailyLGO,LeaderBoardGO, HighScoreGO;

    public List<GameObject> HighscoreLeaderBoard;

    public List<Text> Pos_Text, Names_Text, HighScore_Text;

    public List<Image> GPlayImageSprite;

    /// <summary>
    /// Saved Play ID read in DL_LeaderBoard2; an empty value skips the score upload.
    /// </summary>
    private string GooglePlayID;

    public List<string> DownloadServerNames, DownloadScore;

    /// <summary>
    /// Row index for the parsed list; it picks the same position in Names_Text, HighScore_Text,
    /// GPlayImageSprite and HighscoreLeaderBoard.
    /// </summary>
    private int DL_Counter;

    /// <summary>
    /// Parser state: CurrentField accumulates characters up to and including the next '@',
    /// FieldValue is that text without the '@', and PlayerDLString holds the last downloaded body.
    /// </summary>
    private string CurrentField, FieldValue, PlayerDLString;

    /// <summary>
    /// Each tab button marks its own tab with GreenImg and the other two with OrangeImg, and leaves
    /// only its own panel active.
    /// </summary>
    public void Daily_Leaderboard_Btn()
    {
        DailySprite.sprite = GreenImg;
        LeaderBoardSprite.sprite = OrangeImg;
        HighScoreSprite.sprite = OrangeImg;

        DailyLGO.SetActive(true);
        LeaderBoardGO.SetActive(false);
        HighScoreGO.SetActive(false);
    }

    public void Leaderboard_Leaderboard_Btn()
    {
        DailySprite.sprite = OrangeImg;
        LeaderBoardSprite.sprite = GreenImg;
        HighScoreSprite.sprite = OrangeImg;

        DailyLGO.SetActive(false);
        LeaderBoardGO.SetActive(true);
        HighScoreGO.SetActive(false);
    }

    public void Highscore_Leaderboard_Btn()
    {
        DailySprite.sprite = OrangeImg;
        LeaderBoardSprite.sprite = OrangeImg;
        HighScoreSprite.sprite = GreenImg;

        DailyLGO.SetActive(false);
        LeaderBoardGO.SetActive(false);
        HighScoreGO.SetActive(true);
    }

    public void DL_LeaderBoard2()
    {
        GooglePlayID = ObscuredPrefs.GetString("GplayNameDataBase");
        string PlayerPicID = ObscuredPrefs.GetString("CurrentPlayer");

        // N0 formats with group separators and no decimals, e.g. 12345 shows as 12,345 under an
        // English culture.
        YourHighScore_text.text = ObscuredPrefs.GetInt("HighScore").ToString("N0");

        YourGPlayName_Text.text = ObscuredPrefs.GetString("GplayName");

        // Loads Resources/Cards/<CurrentPlayer>; a name with no such sprite leaves the image null.
        Sprite GplayProfilPictureSprite = Resources.Load("Cards/" + ObscuredPrefs.GetString("CurrentPlayer"), typeof(Sprite)) as Sprite;
        YourCurrentPlayerImg.sprite = GplayProfilPictureSprite;

        //Show current Pos
        GetYourPos();

        // The update request is only sent when a Play ID is saved, and nothing waits for its
        // reply, so the list download below is not ordered after it.
        if (GooglePlayID != string.Empty)
        {
            int HighScore = ObscuredPrefs.GetInt("HighScore");
            WWWForm form = new WWWForm();
            form.AddField("GooglePlayID", GooglePlayID);
            form.AddField("HighScore", HighScore);
            form.AddField("PictureUrl", PlayerPicID);
            form.AddField("GooglePlayName", ObscuredPrefs.GetString("GplayName"));
            WWW w1 = new WWW("http://www.leaderboard-host.example/SoccerKids/Update_L_Highscore.php", form);
        }

        GetDataFromServer();
    }

    void GetYourPos()              
    {
        WWWForm form = new WWWForm();

        int HighScore = ObscuredPrefs.GetInt("HighScore");

        form.AddField("Score", HighScore);

        WWW w1 = new WWW("http://www.leaderboard-host.example/SoccerKids/DLYourPosHighscore.php", form);
        // The rank request runs alongside the list download started from DL_LeaderBoard2.
        StartCoroutine(GetYourPosEn(w1));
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

            int res;
            // A body that is not an integer parses to 0, shown as "0.".
            int.TryParse(w1.text, out res);
            YourPos_Text.text = res.ToString() + ".";
        }
    }

    void GetDataFromServer()
    {
        WWW w1 = new WWW("http://www.leaderboard-host.example/SoccerKids/DL_Highscore.php");
        StartCoroutine(DownloadHighscore(w1));
    }

    private int counter;

    IEnumerator DownloadHighscore(WWW w1)
    {
        yield return w1;

        if (w1.error == null)
        {
            PlayerDLString = w1.text;
            // Clearing CurrentField here keeps leftover text from an earlier download from
            // prefixing the first name.
            CurrentField = string.Empty;
        }

        if (w1.isDone && w1.error == null)
        {
            Debug.Log("DOWNLOAD HIGHSCORE " + w1.text);

            string GplayName = ObscuredPrefs.GetString("GplayName");

            // Both indexes restart so each download rewrites the rows from the top.
            DL_Counter = 0;
            counter = 0;

            // Example body "Ann12@500@Striker@abc@": fields Ann12, 500, Striker and abc fill row
            // 0, then DL_Counter becomes 1; text after the last '@' is never used.
            for (int i = 0; i < PlayerDLString.Length; i++)
            {
                CurrentField = CurrentField + PlayerDLString[i];

                if (PlayerDLString[i] == '@')
                {
                    counter++;

                    if (counter == 1)
                    {
                        FieldValue = CurrentField;
                        FieldValue = FieldValue.Replace("@", string.Empty);

                        string PlayerName = FieldValue;

                        // result is every digit of the name joined, and only that exact sequence
                        // is removed, so "Ann12" becomes "Ann" while "A1b2" stays unchanged
                        // because "12" is not a substring of it.
                        string result = Regex.Replace(PlayerName, "[^0-9]", string.Empty);

                        if (result != string.Empty) // then you found numbers
                        {
                            PlayerName = PlayerName.Replace(result, string.Empty);
                        }

                        // More records than entries in these lists makes the indexer throw and
                        // stops the parse.
                        Names_Text[DL_Counter].text = PlayerName; // servername
                        
                        // The player's own name is shown in yellow, every other name in white.
                        if(PlayerName != GplayName)
                        {
                            Names_Text[DL_Counter].color = Color.white;                         
                        }
                        else
                        {
                            Names_Text[DL_Counter].color = Color.yellow;
                        }
                       

                        CurrentField = string.Empty;
                    }

                    if (counter == 2)
                    {
                        FieldValue = CurrentField;
                        FieldValue = FieldValue.Replace("@", string.Empty);

                        int res;
                        int.TryParse(FieldValue, out res);
                        HighScore_Text[DL_Counter].text = res.ToString(); // highscore
                        CurrentField = string.Empty;
                    }

                    if (counter == 3)
                    {
                        FieldValue = CurrentField;
                        FieldValue = FieldValue.Replace("@", string.Empty);

                        string PlayerPic = FieldValue;

                        if(PlayerPic != string.Empty)
                        {
                            Sprite IconSprite = Resources.Load("Cards/" + PlayerPic, typeof(Sprite)) as Sprite;

                            GPlayImageSprite[DL_Counter].sprite = IconSprite;
                        }
                        else
                        {
                            // An empty picture field falls back to the ZNo Card sprite.
                            Sprite IconSprite = Resources.Load("Cards/ZNo Card", typeof(Sprite)) as Sprite;

                            GPlayImageSprite[DL_Counter].sprite = IconSprite;
                        }
                        //URL IMG
                        CurrentField = string.Empty;
                    }

                    if (counter == 4)
                    {
                        FieldValue = CurrentField;
                        FieldValue = FieldValue.Replace("@", string.Empty); // gplayid

                        // Every row GameObject needs a GplayIDInfos component; its SendGPlayID
                        // later passes this ID to ShowLeaderBoard.
                        HighscoreLeaderBoard[DL_Counter].GetComponent<GplayIDInfos>().GpLayID = FieldValue;

                        counter = 0;
                        CurrentField = string.Empty;
                        DL_Counter++;
                    }
                }
            }
        }
    }
}
