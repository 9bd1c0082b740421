/*
 * Adds to or wipes the stored currency. AddGold and AddGems add their argument to the saved total,
 * write it back and show it with thousands separators. ResetAll clears PlayerPrefs, ObscuredPrefs
 * and the ES2 default folder.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

using UnityEngine.UI;
using GooglePlayGames.BasicApi;
using GooglePlayGames;
using UnityEngine.SocialPlatforms;
using Facebook.Unity;

public class resetall : MonoBehaviour
{

    public Text GoldText;

    public Text GemsText;

    // Use this for initialization
    void Start()
    {

    }

    public void AddGold (int Gold)
    {

        int GetGold = ObscuredPrefs.GetInt("Gold");
        GetGold = GetGold + Gold;
        ObscuredPrefs.SetInt("Gold", GetGold);

        GoldText.text = GetGold.ToString("N0");

    }


    public void AddGems(int Gems)
    {

        int GetGems = ObscuredPrefs.GetInt("Gems");
        GetGems = GetGems + Gems;
        ObscuredPrefs.SetInt("Gems", GetGems);

        GemsText.text = GetGems.ToString("N0");

    }


    public void ResetAll()
    {

        PlayerPrefs.DeleteAll();
        ObscuredPrefs.DeleteAll();
        ES2.DeleteDefaultFolder();

        // Written after the wipe so that these three keys exist in a fresh profile. The Gold and
        // Gems texts are not refreshed here.
        ObscuredPrefs.SetString("GplayName", "SamplePlayer");
        ObscuredPrefs.SetString("GplayNameDataBase", "PLAYER_ID_PLACEHOLDER");
        ObscuredPrefs.SetString("FacebookID", "FACEBOOK_ID_PLACEHOLDER");

        
        
    }

}
