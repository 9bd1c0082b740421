/*
 * Sets up a new player's profile once, on the first Start where the "FirstTimeInt1" key still
 * reads 0. It writes default customization choices and marks starter items as owned by setting
 * their keys to 1. It adds starting gold and money on top of any amounts already stored, then
 * tells the money and gold display components to refresh. After that it writes the female-variant
 * defaults.
 */
using UnityEngine;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;
using CodeStage.AntiCheat.Storage;
using CodeStage.AntiCheat.Examples;




public class FirstTimeGameStart : MonoBehaviour {

    public GameObject GlobalMoneyGO;
    public GameObject GlobalGoldGO;

    // Use this for initialization
    void Start () {
        int FirstTimeINT = ObscuredPrefs.GetInt("FirstTimeInt1");
        // The guard holds only while "FirstTimeInt1" is 0. That key is set to 1 further down, so
        // no later Start grants the bonuses again.
        if (FirstTimeINT == 0)
        {
            Debug.Log("YEEEEEEEH");
            ObscuredPrefs.SetInt("YourCurrentBall", 0);
            ObscuredPrefs.SetInt("Ball00", 1);
            ObscuredPrefs.SetInt("HairStyle", 0);
            ObscuredPrefs.SetInt("Cloth", 0);
            ObscuredPrefs.SetInt("Tattoos", 0);
            ObscuredPrefs.SetInt("Skins", 0);
            ObscuredPrefs.SetInt("Glasses 7", 1);
            ObscuredPrefs.SetInt("HairColor", 6);
            ObscuredPrefs.SetInt("Boot", 1);
            ObscuredPrefs.SetInt("Glass", 0);

			// Gold and money are added to the stored values rather than overwriting them, so any
			// earlier balance is kept: a stored 30 gold becomes 80.
			int Gold = ObscuredPrefs.GetInt("Gold");
			Gold = Gold + 50;
			ObscuredPrefs.SetInt("Gold", Gold);

            ObscuredPrefs.SetInt("Hair4", 1);
            ObscuredPrefs.SetInt("Hair0", 1);
            ObscuredPrefs.SetInt("Hair11", 1);
            ObscuredPrefs.SetInt("Hair1", 1);
            ObscuredPrefs.SetInt("Hair28", 1);
            ObscuredPrefs.SetInt("Hair29", 1);

            int Money = ObscuredPrefs.GetInt("Money");
            Money = Money + 25;
            ObscuredPrefs.SetInt("Money", Money);
            // The displays are refreshed with a zero amount only after both balances are saved, so
            // they read the updated values.
            GlobalMoneyGO.GetComponent<globalMoney>().CalcMoney(0);
            GlobalGoldGO.GetComponent<GlobalGoldScript>().CalcGold(0);

            ObscuredPrefs.SetInt("Cloth0Store", 1);
            ObscuredPrefs.SetInt("Cloth1Store", 1);
            ObscuredPrefs.SetInt("Cloth2Store", 1);
            ObscuredPrefs.SetInt("Tattoo 0", 1);
            ObscuredPrefs.SetInt("Tattoo 8", 1);
            ObscuredPrefs.SetInt("Boots1Store", 1);
            ObscuredPrefs.SetInt("Boots2Store", 1);
            ObscuredPrefs.SetInt("Short0Store", 1);
            ObscuredPrefs.SetInt("Short1Store", 1);
            ObscuredPrefs.SetInt("Short2Store", 1);
            ObscuredPrefs.SetInt("Short3Store", 1);
            ObscuredPrefs.SetInt("Short4Store", 1);

            //FEMALE
            ObscuredPrefs.SetInt("SkinsFemale", 1);
            ObscuredPrefs.SetInt("TattoosFemale", 0);
            ObscuredPrefs.SetInt("FirstTimeInt1", 1);
            ObscuredPrefs.SetInt("HairStyleFemale", 0);
            ObscuredPrefs.SetInt("BootFemale", 1);
            ObscuredPrefs.SetInt("GlassFemale", 0);
            ObscuredPrefs.SetInt("HairColorFemale", 6);
        }
    }
}
