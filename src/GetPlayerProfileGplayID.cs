/*
 * Fetches a player profile from the game server by Google Play ID and fills the profile panel. The
 * response is read one character at a time. '@' ends the player name, and each '/' ends a numeric
 * field. Only the even-numbered fields (2nd to 14th) go to the labels: games played, cards
 * collected, level, score, high score, wins and daily rank. The panel is activated only after a
 * successful download has been parsed.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;
using CodeStage.AntiCheat.Storage;

public class GetPlayerProfileGplayID : MonoBehaviour {

    public GameObject GplayInfoBorderGO;
    public Text GplayName;
	public Text GamesPlayed_Text;
	public Text CardsCollected_text;
    public Text Level_text;
    public Text Score_Text;
    public Text HighScore_Text;
    public Text Wins_Text;
	public Text DailyRanK_Text;
    public GameObject FriendGO;
    public Text Friend_VS_NAme;
    public GameObject PlayBtn;

  
	string PlayerDLString;
    string CurrentField;
    string FieldValue;
    int counter;



	void Start () {
    }


    public void ShowLeaderBoard(string GooglePlayID)
    {
        WWWForm form = new WWWForm();
        form.AddField("GooglePlayID", GooglePlayID);
        WWW w4 = new WWW("http://www.gameserver.example/SoccerKids/DownloadGplayUser.php", form);
        Friend_VS_NAme.text = "User Profile";
        // Opening the profile this way hides the play button and sets the header to a plain
        // profile title.
        PlayBtn.SetActive(false);
        StartCoroutine(DownloadGameProgress(w4));
    }


    IEnumerator DownloadGameProgress(WWW w4)
    {
        yield return w4;

        if (w4.error == null)
        {
            PlayerDLString = w4.text;
            // The buffer is only reset when there was no error; a failed request parses nothing,
            // so text left over from an earlier download is not shown again.
            CurrentField = string.Empty;
        }

        if (w4.isDone && w4.error == null && PlayerDLString != null)
        {
            counter = 0;
            for (int i = 0; i < PlayerDLString.Length; i++)
            {

                // CurrentField is not cleared at '@', so the name stays in the buffer until the
                // first '/'. That merges it into field 1, which is odd-numbered and never
                // displayed.
                CurrentField += PlayerDLString[i];
                if (PlayerDLString[i] == '@')
                {
                    FieldValue = CurrentField;
                    FieldValue = FieldValue.Replace("@", string.Empty);
                    GplayName.text = FieldValue;
                }


                if (PlayerDLString[i] == '/')
                {

                    counter = counter + 1;

                    FieldValue = CurrentField;
                    FieldValue = FieldValue.Replace("/", string.Empty);
                    int FieldInt;
                    // The TryParse result is ignored, so a field that is not numeric shows as 0.
                    int.TryParse(FieldValue, out FieldInt);


                    if (counter == 2)
                    {
                        GamesPlayed_Text.text = FieldInt.ToString();
                    }
                    if (counter == 4)
                    {
                        CardsCollected_text.text = FieldInt.ToString() + " / 48";
                    }
                    if (counter == 6)
                    {
                        Level_text.text = FieldInt.ToString();
                    }
                    if (counter == 8)
                    {
                        Score_Text.text = FieldInt.ToString();
                    }
                    if (counter == 10)
                    {
                        HighScore_Text.text = FieldInt.ToString();
                    }
                    if (counter == 12)
                    {
                        Wins_Text.text = FieldInt.ToString();
                    }

					if (counter == 14)
					{
						// A daily rank of 0, which includes a field that could not be parsed, is
						// shown as "/".
						if(FieldInt == 0)
						{
							DailyRanK_Text.text = "/";
						}
						else
						{
							DailyRanK_Text.text =FieldInt.ToString();
						}
					}

                        CurrentField = string.Empty;
                }
            }
            GplayInfoBorderGO.SetActive(true);
        }
    }
}
