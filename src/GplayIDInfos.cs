/*
 * Stores the Play ID for one leaderboard row and, on SendGPlayID, hands ShowLeaderBoard either
 * that ID or, when YourSelfBool is set, the player's own saved ID.
 */
using UnityEngine;

public class GplayIDInfos : MonoBehaviour
{
    public string GpLayID;

    public GetPlayerProfileGplayID gplayScript;

    public bool YourSelfBool;

    public void SendGPlayID()
    {
        if (YourSelfBool == false)
        {
            if (GpLayID != string.Empty)
            {
                gplayScript.ShowLeaderBoard(GpLayID);
            }
        }
        else
        {
            string GooglePlayID = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetString("GplayNameDataBase");
            gplayScript.ShowLeaderBoard(GooglePlayID);
        }
    }
}
