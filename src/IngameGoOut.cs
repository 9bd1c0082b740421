/*
 * Ends a round. It compares the score in the StartScript on GameLogicGO with the stored best for
 * the current game mode and keeps the higher one, then loads the main menu asynchronously and
 * marks the tutorial done. All values go through ObscuredPrefs under the same keys the rest of the
 * game reads.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class IngameGoOut : MonoBehaviour {

    public GameObject GameLogicGO;
    public GameObject LoadingScreen;

    /// <summary>
    /// Coroutine that polls an asynchronous scene load and logs its progress. Yielding the
    /// AsyncOperation suspends it until the load completes, so the loop body normally runs once.
    /// </summary>
    IEnumerator StartLoading(string LevelName)
    {

        AsyncOperation async = Application.LoadLevelAsync(LevelName);
		while (!async.isDone)
        {
            Debug.Log(async.progress);
            yield return async;
        }
    }

    /// <summary>
    /// Modes 1 and 2 overwrite their best on any higher score. Modes 3 to 8 also require a nonzero
    /// score, which only matters if a stored best is below zero. Example in mode 3: stored 120 and
    /// score 150 saves 150, while score 100 leaves 120. Any other mode value, such as 100, saves
    /// nothing.
    /// </summary>
    public void GoOutIngame()
    {
        int CurrentScoreInt = GameLogicGO.GetComponent<StartScript>().ScoreInt;

        int GameModeInt = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("GameMode");

        if (GameModeInt == 1)
        {
            int HighscoreTimeAttackInt = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("HighscoreTimeAttack"); 
            if (CurrentScoreInt > HighscoreTimeAttackInt)
            {
                CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("HighscoreTimeAttack", CurrentScoreInt);
            }
        }

        if (GameModeInt == 2)
        {
            int HighscoreTargetInt = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("HighscoreTarget");
            if (CurrentScoreInt > HighscoreTargetInt)
            {
                CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("HighscoreTarget", CurrentScoreInt);
            }
        }

        if (GameModeInt == 3)
        {
            int HighscoreArcadeInt = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("HighscoreArcade");
            if (CurrentScoreInt > HighscoreArcadeInt && CurrentScoreInt != 0)
            {
                CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("HighscoreArcade", CurrentScoreInt);
            }
        }
        if (GameModeInt == 4)
        {
            int HighscoreExpertInt = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("HighscoreExpert");
            if (CurrentScoreInt > HighscoreExpertInt && CurrentScoreInt != 0)
            {
                CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("HighscoreExpert", CurrentScoreInt);
            }
        }
        if (GameModeInt == 5)
        {
            int HighscoreBarricadeInt = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("HighscoreBarricade");
            if (CurrentScoreInt > HighscoreBarricadeInt && CurrentScoreInt != 0)
            {
                CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("HighscoreBarricade", CurrentScoreInt);
            }
        }

        if (GameModeInt == 6)
        {
            int HighscorePolesChallengeInt = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("HighscorePolesChallenge");
            if (CurrentScoreInt > HighscorePolesChallengeInt && CurrentScoreInt != 0)
            {
                CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("HighscorePolesChallenge", CurrentScoreInt);
            }
        }

        if (GameModeInt == 7)
        {
            int HighscoreCardBordChallengeInt = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("HighscoreCardBordChallenge");
            if (CurrentScoreInt > HighscoreCardBordChallengeInt && CurrentScoreInt != 0)
            {
                CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("HighscoreCardBordChallenge", CurrentScoreInt);
            }
        }
        if (GameModeInt == 8)
        {
            int HighscoreWallChallengeInt = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("HighscoreWallChallenge");
            if (CurrentScoreInt > HighscoreWallChallengeInt && CurrentScoreInt != 0)
            {
                CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("HighscoreWallChallenge", CurrentScoreInt);
            }
        }

        // The load is asynchronous, so the tutorial flag below is still written in this frame,
        // before the menu replaces this scene.
        LoadLevelFunc("MainMenu");
        CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("TutorialDone", 1);
    }

    public void LoadLevelFunc(string LevelName)
    {
        // timeScale survives a scene change, so it is set back to normal speed here in case the
        // round was paused or slowed.
        Time.timeScale = 1;
		StartCoroutine("StartLoading", LevelName);

    }

}
