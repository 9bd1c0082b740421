/*
 * Shop buttons: open a card pack through the chest reward script, and add gems or gold to the
 * saved balances.
 */
using UnityEngine;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;

public class ShopScript : MonoBehaviour {

    public Text GemsText, GoldText;

    public ChrestRewards chestrewardScript;

    public GameObject RewardPanelGO, NaviBarGO;

    /// <summary>
    /// Rare, Epic and Legendary map to PackageInt 1 to 3 and open the box; any other name only sets
    /// the chest name and shows the reward panel.
    /// </summary>
    public void BuyCardPack(string PackName) {

        chestrewardScript.OpendChest_Name = PackName;
        chestrewardScript.once = false;

        if (PackName == "Rare") {
            chestrewardScript.PackageInt = 1;
            chestrewardScript.OpenCardBox_Store();
        }

        if (PackName == "Epic") {
            chestrewardScript.PackageInt = 2;
            chestrewardScript.OpenCardBox_Store();
        }

        if (PackName == "Legendary") {
            chestrewardScript.PackageInt = 3;
            chestrewardScript.OpenCardBox_Store();
        }

        RewardPanelGO.SetActive(true);
        NaviBarGO.SetActive(false);



    }

    /// <summary>
    /// Adds to the saved balance, stores it and shows the new total; AddGold does the same for
    /// gold.
    /// </summary>
    public void AddGems(int Gems){
        int PlayerGems = ObscuredPrefs.GetInt("Gems");

        PlayerGems = PlayerGems + Gems;

        ObscuredPrefs.SetInt("Gems", PlayerGems);

        GemsText.text = PlayerGems.ToString();
    }

    public void AddGold(int Gold){
        int PlayerGold = ObscuredPrefs.GetInt("Gold");

        PlayerGold = PlayerGold + Gold;

        ObscuredPrefs.SetInt("Gold", PlayerGold);

        GoldText.text = PlayerGold.ToString();
    }
}
