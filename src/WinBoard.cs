/*
 * Drives the end-of-match results board and saves the rewards it shows. StartWinBoard hides the
 * high-score banner, starts the ShowWinBoard coroutine and counts matches toward a fullscreen
 * commercial. ShowWinBoard reveals the numbers one at a time, with a cash sound for each, while it
 * writes experience, stage progress, per-mode high scores and gold into ObscuredPrefs. The stored
 * GameMode picks which stage key, high-score key and gold divisor apply, and Retry and Quit leave
 * by loading scenes by name.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;

public class WinBoard : MonoBehaviour
{

    public GameObject GameLogicGO;  

    /// <summary>
    /// StartWinBoard hides this object. It is shown again, with its AnimationHighScore state
    /// played, only when a match beats the stored high score for the current mode.
    /// </summary>
    public GameObject HightScoreGO;


     /// <summary>
     /// Clip that CashSoundFunc places on this object's AudioSource before each reveal step.
     /// </summary>
     public AudioClip CashSound;


  

    public Text TotalPointsText;


    public Text TotalShotsText;


    public Text TotalHitsText;


    public Text PercentageText;


    public Text ExperienceText;


    public Text GoldText;


    /// <summary>
    /// StartWinBoard takes score, shots and hits from GameLogicGO's StartScript, and ShowWinBoard
    /// reads them straight away.
    /// </summary>
    public int TotalScoreInt2;


    public int TotalShotsInt;


    public int HitShotsInt;

    /// <summary>
    /// Set to true in ShowWinBoard when a target-score match reaches its target, and read later in
    /// the same run to grant the stage reward. Nothing in this class sets it back to false.
    /// </summary>
    private bool GotItBool;


    /// <summary>
    /// Must carry a CommercialOn component, because StartWinBoard calls its ShowFullscreen on every
    /// second match.
    /// </summary>
    public GameObject CommercialGO;



    /// <summary>
    /// Swaps the clip and plays it on this object's AudioSource, so each call restarts the sound
    /// instead of layering a second copy.
    /// </summary>
    public void CashSoundFunc()
    {

        gameObject.GetComponent<AudioSource>().clip = CashSound;
        gameObject.GetComponent<AudioSource>().Play();

  



    }





    public void StartWinBoard()
    {
        // The totals are copied once here, so later changes on StartScript do not reach the board.
        StartScript Match = GameLogicGO.GetComponent<StartScript>();
        TotalScoreInt2 = Match.ScoreInt;
        TotalShotsInt = Match.TotalShootsStarted;
        HitShotsInt = Match.TotalShootsHitted;

        // Cleared first so that a banner from an earlier display stays hidden unless this match
        // sets a new high score.
        HightScoreGO.SetActive(false);

        // The coroutine runs synchronously up to its first yield. The special-ball count,
        // experience, points text and first cash sound are therefore all handled before the
        // commercial counter below is touched.
        StartCoroutine(ShowWinBoard());


            // Counts finished matches across sessions. With a stored 3 the counter becomes 4 and
            // the fullscreen commercial shows; with a stored 4 it becomes 5 and nothing shows.
            int CommercialCounter = ObscuredPrefs.GetInt("CommercialCounter");

            CommercialCounter++;

            ObscuredPrefs.SetInt("CommercialCounter", CommercialCounter);

            if (CommercialCounter%2 == 0 && CommercialCounter != 0)
            {

                CommercialGO.GetComponent<CommercialOn>().ShowFullscreen();

        }


    }

    /// <summary>
    /// Loads the Level1 scene by name, which replaces this scene; the scene must be listed in the
    /// build settings.
    /// </summary>
    public void Retry()
    {

        Application.LoadLevel("Level1");

    }

    /// <summary>
    /// Returns to the MainMenu scene by name.
    /// </summary>
    public void Quit()
    {

        Application.LoadLevel("MainMenu");

    }

    /// <summary>
    /// Steps before the first yield run inside the StartWinBoard call. Later steps come at 0.45,
    /// 0.9, 1.35, 1.8, 2.25 and 2.7 seconds and reveal, in order, the shots, the stage and
    /// high-score results, the hits, the percentage, the experience and the gold.
    /// </summary>
    IEnumerator ShowWinBoard()
    {
        // Each results screen uses up one special-ball charge. At 1 the count drops to 0 and
        // Ball11 is reset; since nothing clamps it, an already empty count goes negative and
        // resets Ball11 again.
        int GetintSpecialBall = ObscuredPrefs.GetInt("SpecialBallCounter");

        GetintSpecialBall--;
        ObscuredPrefs.SetInt("SpecialBallCounter", GetintSpecialBall);

        if (ObscuredPrefs.GetInt("SpecialBallCounter") <= 0)
        {

            ObscuredPrefs.SetInt("Ball11", 0);

        }



        // Read once for the whole run. Modes 1 to 4 advance their own stage keys, modes 1 to 8
        // each have their own high-score key, and every mode above 4 shares one gold rule. Zero or
        // negative modes change none of these.
        int GameMode = ObscuredPrefs.GetInt("GameMode");


        TotalPointsText.text = TotalScoreInt2.ToString();

        // Hit ratio, made a percentage on the next line. With no shots it stays 0 instead of
        // dividing by zero; 8 hits from 10 shots gives 0.8, then 80.
        float PercantageF = TotalShotsInt > 0 ? (float)HitShotsInt / (float)TotalShotsInt : 0f;

        PercantageF = PercantageF * 100;

        // Experience is hits times 60, scaled by the percentage and truncated: 8 hits at 80
        // percent gives 8 * 60 * 80 / 100 = 384. Because the percentage itself grows with hits,
        // experience rises faster than linearly.
        int ExperienceInt = (int)(((HitShotsInt * 60) * PercantageF) * 1f / 100f);

        // Experience is saved before the first yield, so it is kept even if the object is disabled
        // before the rest of the board appears.
        int GetCurrentExperience = ObscuredPrefs.GetInt("Experience");
        GetCurrentExperience = GetCurrentExperience + ExperienceInt;
        ObscuredPrefs.SetInt("Experience", GetCurrentExperience);

        CashSoundFunc();


        yield return new WaitForSeconds(0.45F);
        CashSoundFunc();

        TotalShotsText.text = TotalShotsInt.ToString();

        yield return new WaitForSeconds(0.45F);

        if (GameMode == 1)
        {
            // The time-attack threshold is 5000 plus 500 per stage. At stage 2 a score must exceed
            // 6000 to move to stage 3, and a match gains at most one stage.
            int TimeAttackStageInt = ObscuredPrefs.GetInt("TimeAttackStage");

            int TimeAttackStageInt2 = 5000 + (TimeAttackStageInt * 500);


            if (TotalScoreInt2 > TimeAttackStageInt2)
            {

                TimeAttackStageInt += 1;

                ObscuredPrefs.SetInt("TimeAttackStage", TimeAttackStageInt);

            }


            // A strictly higher score replaces the stored best and shows the animated banner; a
            // tie does not.
            int GetHighscoreTimeAttackInt = ObscuredPrefs.GetInt("HighscoreTimeAttack");

            if (TotalScoreInt2 > GetHighscoreTimeAttackInt)
            {

                ObscuredPrefs.SetInt("HighscoreTimeAttack", TotalScoreInt2);

                HightScoreGO.SetActive(true);
                HightScoreGO.GetComponent<Animator>().Play("AnimationHighScore");

            }

        

        }

        if (GameMode == 2)
        {

            int TargetScoreStage = ObscuredPrefs.GetInt("TargetScoreStage");

            // The target is 600 times the stage squared, truncated to whole hundreds: stage 3
            // gives 300 * 3 * 10 / 5 * 3 = 5400. Unlike the other modes, reaching the target
            // exactly counts, and TargetScoreStage is only read here, never advanced.
            float TargetScoreF = (300f) * (TargetScoreStage) * 10f / 5f * TargetScoreStage;

            int TargetScoreInt = (int)(TargetScoreF / 100);

            TargetScoreInt = TargetScoreInt * 100;

            if (TotalScoreInt2 >= TargetScoreInt)
            {
                GotItBool = true;
            }

            int GetHighscoreTargetScoreInt = ObscuredPrefs.GetInt("HighscoreTarget");

            if (TotalScoreInt2 > GetHighscoreTargetScoreInt)
            {

                ObscuredPrefs.SetInt("HighscoreTarget", TotalScoreInt2);

                HightScoreGO.SetActive(true);
                HightScoreGO.GetComponent<Animator>().Play("AnimationHighScore");

            }
        }

        if (GameMode == 3)
        {

            int ArcadeModeStageInt = ObscuredPrefs.GetInt("ArcadeModeStage");

            // Arcade uses the same 5000 plus 500 per stage threshold as time attack.
            int ArcadeModeStageInt2 = 5000 + (ArcadeModeStageInt * 500);

            if (TotalScoreInt2 > ArcadeModeStageInt2)
            {

                ArcadeModeStageInt += 1;

                ObscuredPrefs.SetInt("ArcadeModeStage", ArcadeModeStageInt);

            }


            int GetHighscoreArcadeInt = ObscuredPrefs.GetInt("HighscoreArcade");

            // Here and in modes 4 to 8, the score must also be nonzero to count as a new high
            // score.
            if (TotalScoreInt2 > GetHighscoreArcadeInt &&  TotalScoreInt2 != 0)
            {

                ObscuredPrefs.SetInt("HighscoreArcade", TotalScoreInt2);

                HightScoreGO.SetActive(true);
                HightScoreGO.GetComponent<Animator>().Play("AnimationHighScore");

            }
        }

        if (GameMode == 4)
        {

            int ExpertModeStageInt = ObscuredPrefs.GetInt("ExpertModeStage");

            // Expert starts lower, at 1000 plus 500 per stage, so at stage 0 a score above 1000
            // advances.
            int ExpertModeStage2 = 1000 + (ExpertModeStageInt * 500);

            if (TotalScoreInt2 > ExpertModeStage2)
            {

                ExpertModeStageInt += 1;

                ObscuredPrefs.SetInt("ExpertModeStage", ExpertModeStageInt);

            }


            int GetHighscoreExpertInt = ObscuredPrefs.GetInt("HighscoreExpert");

            if (TotalScoreInt2 > GetHighscoreExpertInt && TotalScoreInt2 != 0)
            {

                ObscuredPrefs.SetInt("HighscoreExpert", TotalScoreInt2);
                HightScoreGO.SetActive(true);
                HightScoreGO.GetComponent<Animator>().Play("AnimationHighScore");

            }

        }

        if (GameMode == 5)
        {

            // Modes 5 to 8 have no stage key and only compare against their own high-score key.
            int GetHighscoreBarricadeInt = ObscuredPrefs.GetInt("HighscoreBarricade");

            if (TotalScoreInt2 > GetHighscoreBarricadeInt && TotalScoreInt2 != 0)
            {

                ObscuredPrefs.SetInt("HighscoreBarricade", TotalScoreInt2);



                HightScoreGO.SetActive(true);
                HightScoreGO.GetComponent<Animator>().Play("AnimationHighScore");


            }

        }


        if (GameMode == 6)
        {

            int GetHighscorePolesChallengeInt = ObscuredPrefs.GetInt("HighscorePolesChallenge");

            if (TotalScoreInt2 > GetHighscorePolesChallengeInt && TotalScoreInt2 != 0)
            {

                ObscuredPrefs.SetInt("HighscorePolesChallenge", TotalScoreInt2);



                HightScoreGO.SetActive(true);
                HightScoreGO.GetComponent<Animator>().Play("AnimationHighScore");


            }

        }

        if (GameMode == 7)
        {

            int GetHighscoreCardBordChallengeInt = ObscuredPrefs.GetInt("HighscoreCardBordChallenge");

            if (TotalScoreInt2 > GetHighscoreCardBordChallengeInt && TotalScoreInt2 != 0)
            {

                ObscuredPrefs.SetInt("HighscoreCardBordChallenge", TotalScoreInt2);



                HightScoreGO.SetActive(true);
                HightScoreGO.GetComponent<Animator>().Play("AnimationHighScore");


            }

        }
        if (GameMode == 8)
        {

            int GetHighscoreWallChallengeInt = ObscuredPrefs.GetInt("HighscoreWallChallenge");

            if (TotalScoreInt2 > GetHighscoreWallChallengeInt && TotalScoreInt2 != 0)
            {

                ObscuredPrefs.SetInt("HighscoreWallChallenge", TotalScoreInt2);

              

                HightScoreGO.SetActive(true);
                HightScoreGO.GetComponent<Animator>().Play("AnimationHighScore");


            }

        }


        yield return new WaitForSeconds(0.45F);
        CashSoundFunc();

        TotalHitsText.text = HitShotsInt.ToString();



        yield return new WaitForSeconds(0.45F);
        CashSoundFunc();

        // The "0" format rounds to a whole number, so 66.67 shows as 67.
        PercentageText.text = PercantageF.ToString("0");



        yield return new WaitForSeconds(0.45F);
        CashSoundFunc();

        ExperienceText.text = ExperienceInt.ToString("0");


        yield return new WaitForSeconds(0.45F);
        CashSoundFunc();



        if (GameMode == 1)
        {


            // ExperienceInt / 30 is integer division, so the remainder is lost before the float is
            // formed: 384 experience gives 12 gold, or 24 when DoubleGold is 1.
            float GoldF = ExperienceInt / 30;

            

            if (ObscuredPrefs.GetInt("DoubleGold") == 1)
                {
                GoldF = GoldF * 2;
                }
            GoldText.text = ((int)GoldF).ToString();


            int GetGold = ObscuredPrefs.GetInt("Gold");

            GetGold = GetGold + (int)GoldF;

            ObscuredPrefs.SetInt("Gold", GetGold);

          
                
              

        }

        if (GameMode == 2)
        {

            // Target-score mode pays only when the target was reached, and only at stages that are
            // multiples of 10. From stage 20 onward the reward doubles per ten: 10 gives 10, 20
            // gives 20, 30 gives 40, up to 100 giving 5120. Other stages leave GoldText unchanged
            // and add nothing, and DoubleGold is not applied here.
            if (GotItBool)
            {


                int TargetScoreStage = ObscuredPrefs.GetInt("TargetScoreStage");

                if (TargetScoreStage == 10)
                {

                    float f = 10;

                   

                    GoldText.text = ((int)f).ToString();


                    int GetGold = ObscuredPrefs.GetInt("Gold");

                    GetGold = GetGold + (int)f;

                    ObscuredPrefs.SetInt("Gold", GetGold);

                }
                if (TargetScoreStage == 20)
                {

                    float f = 20;


                    GoldText.text = ((int)f).ToString();


                    int GetGold = ObscuredPrefs.GetInt("Gold");

                    GetGold = GetGold + (int)f;

                    ObscuredPrefs.SetInt("Gold", GetGold);

                }
                if (TargetScoreStage == 30)
                {

                    float f = 40;


                    GoldText.text = ((int)f).ToString();


                    int GetGold = ObscuredPrefs.GetInt("Gold");

                    GetGold = GetGold + (int)f;

                    ObscuredPrefs.SetInt("Gold", GetGold);

                }
                if (TargetScoreStage == 40)
                {

                    float f = 80;


                    GoldText.text = ((int)f).ToString();


                    int GetGold = ObscuredPrefs.GetInt("Gold");

                    GetGold = GetGold + (int)f;

                    ObscuredPrefs.SetInt("Gold", GetGold);

                }
                if (TargetScoreStage == 50)
                {

                    float f = 160;


                    GoldText.text = ((int)f).ToString();


                    int GetGold = ObscuredPrefs.GetInt("Gold");

                    GetGold = GetGold + (int)f;

                    ObscuredPrefs.SetInt("Gold", GetGold);

                }
                if (TargetScoreStage == 60)
                {

                    float f = 320;


                    GoldText.text = ((int)f).ToString();


                    int GetGold = ObscuredPrefs.GetInt("Gold");

                    GetGold = GetGold + (int)f;

                    ObscuredPrefs.SetInt("Gold", GetGold);

                }
                if (TargetScoreStage == 70)
                {

                    float f = 640;


                    GoldText.text = ((int)f).ToString();


                    int GetGold = ObscuredPrefs.GetInt("Gold");

                    GetGold = GetGold + (int)f;

                    ObscuredPrefs.SetInt("Gold", GetGold);

                }
                if (TargetScoreStage == 80)
                {

                    float f = 1280;


                    GoldText.text = ((int)f).ToString();


                    int GetGold = ObscuredPrefs.GetInt("Gold");

                    GetGold = GetGold + (int)f;

                    ObscuredPrefs.SetInt("Gold", GetGold);

                }
                if (TargetScoreStage == 90)
                {

                    float f = 2560;


                    GoldText.text = ((int)f).ToString();


                    int GetGold = ObscuredPrefs.GetInt("Gold");

                    GetGold = GetGold + (int)f;

                    ObscuredPrefs.SetInt("Gold", GetGold);

                }
                if (TargetScoreStage == 100)
                {

                    float f = 5120;


                    GoldText.text = ((int)f).ToString();


                    int GetGold = ObscuredPrefs.GetInt("Gold");

                    GetGold = GetGold + (int)f;

                    ObscuredPrefs.SetInt("Gold", GetGold);

                }




            }

        }
        if (GameMode == 3)
        {

            // Arcade divides by 27, so 384 experience gives 14 gold before doubling.
            float GoldF = ExperienceInt / 27;

            if (ObscuredPrefs.GetInt("DoubleGold") == 1)
            {
                GoldF = GoldF * 2;
            }
            GoldText.text = ((int)GoldF).ToString();


            int GetGold = ObscuredPrefs.GetInt("Gold");

            GetGold = GetGold + (int)GoldF;

            ObscuredPrefs.SetInt("Gold", GetGold);




        }

        if (GameMode == 4)
        {

            // Expert divides by 22, so 384 experience gives 17 gold.
            float GoldF = ExperienceInt / 22;

            if (ObscuredPrefs.GetInt("DoubleGold") == 1)
            {
                GoldF = GoldF * 2;
            }
            GoldText.text = ((int)GoldF).ToString();


            int GetGold = ObscuredPrefs.GetInt("Gold");

            GetGold = GetGold + (int)GoldF;

            ObscuredPrefs.SetInt("Gold", GetGold);




        }




        // Every mode above 4, not only 5 to 8, uses the divisor 25, so 384 experience gives 15
        // gold.
        if (GameMode > 4)
        {

            float GoldF = ExperienceInt / 25 ;

            if (ObscuredPrefs.GetInt("DoubleGold") == 1)
            {
                GoldF = GoldF * 2;
            }
            GoldText.text = ((int)GoldF).ToString();


            int GetGold = ObscuredPrefs.GetInt("Gold");

            GetGold = GetGold + (int)GoldF;

            ObscuredPrefs.SetInt("Gold", GetGold);




        }


    }
}
