/*
 * Reads the saved level and shows a bonus of ten percent per level, e.g. level 3 gives "+ 30%".
 */
using UnityEngine;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;
public class ShowLevelBonus : MonoBehaviour
{

    public Text LevelBonusText;


    void Start()
    {
        int GetLevel = ObscuredPrefs.GetInt("MyLevel");
        LevelBonusText.text = "Level " + GetLevel.ToString() + "  Bonus: + " + (GetLevel * 10).ToString() + "%";
    }
}
