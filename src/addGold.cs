/*
 * Counts up a gold reward display by one step per CalcGold call. Each step adds a tenth of the
 * stored entry fee, at least 1, and the 19th call snaps the total to a round figure.
 */
using UnityEngine;
using UnityEngine.UI;
using GooglePlayGames.BasicApi;
using GooglePlayGames;
using UnityEngine.SocialPlatforms;
using CodeStage.AntiCheat.ObscuredTypes;

public class addGold : MonoBehaviour {

    public GameObject GoldTextGO;

    public bool StartCalcBool;


    int EntyFeeGold;

    int TotalGOld;


    public int Counter;

    /// <summary>
    /// Forwards to the addGold on GoldTextGO, so the entry fee and running totals used are that
    /// component's, not this one's.
    /// </summary>
    public void ADDGOLD()
    {
        GoldTextGO.GetComponent<addGold>().CalcGold();


    }

    void Start()
    {

        if (StartCalcBool)
        {

            EntyFeeGold = ObscuredPrefs.GetInt("EntyFee");

            EntyFeeGold = EntyFeeGold / 10;

            if (EntyFeeGold < 1)
            {

                EntyFeeGold = 1;

            }


        }



    }

    public void CalcGold()
    {

        // A step value of 1 skips counting and always shows 10. Otherwise a fee of 100 gives steps
        // of 10, totalling 190 after 19 calls, which snaps to 200; totals outside the ranges, such
        // as 95, are left as they are.
        if (EntyFeeGold != 1)
        {

            Counter++;

            TotalGOld = TotalGOld + EntyFeeGold;

            if (TotalGOld >= 9 && TotalGOld < 20 && Counter == 19)
            {
                TotalGOld = 10;
            }

            if (TotalGOld > 20 && TotalGOld < 60 && Counter == 19)
            {
                TotalGOld = 50;
            }

            if (TotalGOld > 170 && TotalGOld < 300 && Counter == 19)
            {
                TotalGOld = 200;
            }

            if (TotalGOld > 400 && Counter == 19)
            {
                TotalGOld = 500;
            }

        }
        else
        {

            TotalGOld = 10;


        }



        GoldTextGO.GetComponent<Text>().text = TotalGOld.ToString();



        GetComponent<PlaySingleSound>().PlaySound();


    }

}
