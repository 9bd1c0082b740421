/*
 * Turns the saved experience total into a player level, writes the progress text and the level
 * number, and stores the level as MyLevel. Comparing it with LastTime_MyLevel detects a level
 * gained since the last run, which shows ShowLevelUpBorder.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections.Generic;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;

public class Level_Function : MonoBehaviour {

    private int LevelReached;

    public List<float> LevelEXP = new List<float>();


    public GameObject ShowLevelUpBorder;
    public Text Level_Text;
    public Text EXPERIENCEBARTEXT;

    private bool NotCalcAnymore;

    /// <summary>
    /// Subtracts each level's cost in turn. With costs {20, 30, 40} and 50 experience, 50−20=30
    /// keeps index 0, and 30−30=0 stops. Adding that 30 back equals its cost, so the bar reads 0/30
    /// and level 1 is stored. With 60 experience, 10−40 stops at index 2: the bar reads 10/40.
    /// </summary>
    void Start()
    {
        int TempExperienceInt = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("Experience");
        int SubtractedIndex = 0;
        // The loop keeps running after NotCalcAnymore is set but changes nothing more.
        // SubtractedIndex ends at the step where the remainder first reached 0 or below, or at the
        // last index if it never did.
        for (int i = 0; i < LevelEXP.Count; i++)
        {
            if (NotCalcAnymore == false)
            {
                TempExperienceInt -= (int)LevelEXP[i];
                SubtractedIndex = i;
                if (TempExperienceInt > 0)
                {
                    LevelReached = i;                                                                  
                }
                else
                {
                    NotCalcAnymore = true;
                }
            }

        }
        // For PLAYER Bar
        TempExperienceInt += (int)LevelEXP[SubtractedIndex];
        // Adding the last cost back gives the remainder within the current level; it equals the
        // cost only when the subtraction ended at exactly 0. With 0 experience and costs {20, 30,
        // 40}: −20 + 20 = 0, which is not 20, so the bar reads 0/20.
        if (TempExperienceInt == LevelEXP[SubtractedIndex])
        {
            TempExperienceInt = 0;

            EXPERIENCEBARTEXT.text = TempExperienceInt.ToString("") + "/" + LevelEXP[LevelReached + 1].ToString("");
        }
        else
        {
            EXPERIENCEBARTEXT.text = TempExperienceInt.ToString("") + "/" + LevelEXP[SubtractedIndex].ToString("");
        }

        // LevelReached holds an index, so adding 1 gives the displayed level.
        LevelReached++;
        if (LevelReached < 1)
        {
            LevelReached = 1;
        }
        CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("MyLevel", LevelReached);
        int LastTimeLevel = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("LastTime_MyLevel");
        // A missing LastTime_MyLevel reads as 0 and is treated as level 1, so a first run at level
        // 1 shows no level-up.
        if (LastTimeLevel == 0)
        {
            LastTimeLevel = 1;
            CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("LastTime_MyLevel",1);
        }

        int MyLevelInt = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("MyLevel");
        Level_Text.text = MyLevelInt.ToString();

        // Example: stored 1 and now 3 shows the border and saves 3, so the border appears once per
        // gain.
        if (LastTimeLevel != MyLevelInt) {


            int SoccerBallDifference = MyLevelInt - LastTimeLevel;
            SoccerBallDifference *= 10;
            if (SoccerBallDifference < 10) {
                SoccerBallDifference = 10;
            }

            if (ShowLevelUpBorder) {
                ShowLevelUpBorder.SetActive(true);
            }
            CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("LastTime_MyLevel", MyLevelInt);
        }
    }


}
