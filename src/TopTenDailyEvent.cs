/*
 * Fills a top-ten leaderboard panel. It shows the local player's name, daily score and card, then
 * downloads the list from a web service and parses it into a name, score, gold, card and ID for
 * each row. The panel is shown, and two sibling leaderboard components are asked to download, both
 * right away and again after a successful parse. A successful parse also stores GetAgainMainMenu
 * as 1.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TopTenDailyEvent : MonoBehaviour
{
    public GameObject Top_Ten_BorderGO;
    /// <summary>
    /// Row objects, indexed like the text and image lists below. Each list needs one entry for
    /// every row the server returns.
    /// </summary>
    public List<GameObject> TopTenGOs = new List<GameObject>();
    public Text GPlayName;
    public Text YourScoreText;
    public Image CurrentPlayerCardImg;
    public List<Text> GooglePlayNames_Text = new List<Text>();
    public List<Text> HighScores_Text = new List<Text>();
    public List<Image> PictureUrl = new List<Image>();
    public List<Text> Gold_Text = new List<Text>();

    void Start()
    {
    }

    public void GetTopTenDailyEvent()
    {
        GPlayName.text = ObscuredPrefs.GetString("GplayName");
        // N0 formats with group separators and no decimals; for example, 1234567 shows as
        // 1,234,567 in an English culture.
        YourScoreText.text = ObscuredPrefs.GetInt("DailyScore").ToString("N0");
                        
        // The card sprite is loaded from Resources/Cards using the saved CurrentPlayer value. A
        // missing resource yields null.
        Sprite CardSprite = Resources.Load("Cards/" + ObscuredPrefs.GetString("CurrentPlayer"), typeof(Sprite)) as Sprite;
        CurrentPlayerCardImg.sprite = CardSprite;

        int Getagain = ObscuredPrefs.GetInt("GetAgainMainMenu");
        // The stored value is replaced with 0 here, so the download branch is the one taken.
        Getagain = 0;
        if (Getagain == 0)
        {
            WWW w = new WWW("http://www.leaderboard.example/SoccerKids/getTopTen.php");

            StartCoroutine(GetTopTenFunc(w));
        }
        else
        {
            Top_Ten_BorderGO.SetActive(true);
        }

        // The border and the two sibling downloads run here whatever the request's outcome. The
        // coroutine repeats them after a successful parse.
        Top_Ten_BorderGO.SetActive(true);        

        GetComponent<Highscore_Leaderboard>().DL_LeaderBoard2();
        GetComponent<LederboardRanking>().DLRankingBoard();
    }

    IEnumerator GetTopTenFunc(WWW w)
    {
        yield return w;

        // On an error or an empty body nothing is updated; the request is only disposed.
        if (w.error == null && w.isDone)
        {
            string MyNameString = ObscuredPrefs.GetString("GplayName");

            if (w.text != string.Empty)
            {
                string AllDL = w.text;

                int SlashCounter = 0;
                int StringCounter = 0;

                string TempString = string.Empty;
                string FieldValue = string.Empty;

                // The body is a stream of slash-terminated fields, five per row, in the order
                // name, score, gold, card and ID. For example, "Ann/1200/50/Striker/abc/" fills
                // row 0 with Ann, 1,200, 50, the Striker card and ID abc. Text after the last
                // slash is ignored.
                for (int i = 0; i < AllDL.Length; i++)
                {
                    TempString += AllDL[i];

                    if (AllDL[i] == '/')
                    {
                        SlashCounter++;
                        // TempString holds the field plus its closing slash, so removing slashes
                        // leaves just the field. An empty field, from two slashes in a row, still
                        // advances SlashCounter.
                        FieldValue = TempString;
                        FieldValue = FieldValue.Replace("/", string.Empty);

                        if (FieldValue != string.Empty)
                        {
                            if (SlashCounter == 1)
                            {
                                GooglePlayNames_Text[StringCounter].text = FieldValue;

                                // The row matching the local player's saved name is drawn in
                                // yellow, and the others in white.
                                if (FieldValue != MyNameString)
                                {
                                    GooglePlayNames_Text[StringCounter].color = Color.white;
                                }
                                else 
                                {
                                    GooglePlayNames_Text[StringCounter].color = Color.yellow;
                                }
                            }

                            if (SlashCounter == 2)
                            {
                                // A field that fails to parse leaves 0, so it shows as 0.
                                int.TryParse(FieldValue, out int HighInt);
                                HighScores_Text[StringCounter].text = HighInt.ToString("N0");
                            }

                            if (SlashCounter == 3)
                            {
                                int.TryParse(FieldValue, out int GoldInt);
                                Gold_Text[StringCounter].text = GoldInt.ToString("N0");
                            }

                            if (SlashCounter == 4)
                            {
                                if (FieldValue != string.Empty)
                                {
                                    // A card value of dummy marks an empty slot. The fixed ZNo
                                    // Card sprite is shown, name, score and gold become dashes,
                                    // and the name and gold are centered.
                                    if (FieldValue != "dummy")
                                    {
                                        Sprite PicSprite = Resources.Load("Cards/" + FieldValue, typeof(Sprite)) as Sprite;
                                        PictureUrl[StringCounter].sprite = PicSprite;
                                    }
                                    else
                                    {
                                        Sprite PicSprite = Resources.Load("Cards/ZNo Card", typeof(Sprite)) as Sprite;
                                        PictureUrl[StringCounter].sprite = PicSprite;

                                        Gold_Text[StringCounter].text = "-";
                                        GooglePlayNames_Text[StringCounter].text = "-";
                                        HighScores_Text[StringCounter].text = "-";

                                        Gold_Text[StringCounter].alignment = TextAnchor.MiddleCenter;
                                        GooglePlayNames_Text[StringCounter].alignment = TextAnchor.MiddleCenter;
                                    }
                                }
                                else
                                {
                                    Sprite PicSprite = Resources.Load("Cards/" + "ZNo Card", typeof(Sprite)) as Sprite;
                                    PictureUrl[StringCounter].sprite = PicSprite;

                                    Gold_Text[StringCounter].text = "-";
                                    GooglePlayNames_Text[StringCounter].text = "-";
                                    HighScores_Text[StringCounter].text = "-";

                                    Gold_Text[StringCounter].alignment = TextAnchor.MiddleCenter;
                                    GooglePlayNames_Text[StringCounter].alignment = TextAnchor.MiddleCenter;
                                }
                            }

                        }

                        // The fifth field closes the row even when it is empty. Its ID goes to the
                        // row's GplayIDInfos unless it is dummy; then the row index advances and
                        // the field count restarts.
                        if (SlashCounter == 5)
                        {
                            if (FieldValue != "dummy")
                            {
                                TopTenGOs[StringCounter].GetComponent<GplayIDInfos>().GpLayID = FieldValue;
                            }

                            StringCounter++;
                            SlashCounter = 0;
                        }

                        TempString = string.Empty;
                    }
                }

                Top_Ten_BorderGO.SetActive(true);

                GetComponent<Highscore_Leaderboard>().DL_LeaderBoard2();
                GetComponent<LederboardRanking>().DLRankingBoard();

                ObscuredPrefs.SetInt("GetAgainMainMenu", 1);
            }
        }   
        // The request is disposed on every path once the coroutine resumes.
        w.Dispose();
    }
}
