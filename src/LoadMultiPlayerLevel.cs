/*
 * Loads a scene asynchronously for multiplayer, showing LoadingScreen if it is set and resetting
 * time to normal speed. GameMode becomes 100; because the load is asynchronous, this write happens
 * before the new scene replaces the current one.
 */
using UnityEngine;
using System.Collections;

public class LoadMultiPlayerLevel : MonoBehaviour
{

    public GameObject LoadingScreen;

    public void LoadLevelFunc(string LevelName)
    {
        if (LoadingScreen)
        {
            LoadingScreen.SetActive(true);
        }

        Time.timeScale = 1;
        StartCoroutine("StartLoading", LevelName);
        CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("GameMode", 100);
    }

    IEnumerator StartLoading(string LevelName)
    {

        AsyncOperation async = Application.LoadLevelAsync(LevelName);
        while (!async.isDone)
        {
            Debug.Log(async.progress);
            yield return async;
        }
    }

}
