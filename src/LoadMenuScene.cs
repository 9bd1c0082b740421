/*
 * Shows LoadingScreen, saves the current scene as LastMenuScene and loads the named scene
 * asynchronously. LoadingScreen must be assigned, because it is not null-checked.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class LoadMenuScene : MonoBehaviour {

	public GameObject LoadingScreen;

	IEnumerator StartLoading(string LevelName)
	{
		
		AsyncOperation async = Application.LoadLevelAsync(LevelName);
		while (!async.isDone)
		{
			yield return async;
		}
	}

	public void LoadLevelFunc(string LevelName)
	{
		LoadingScreen.SetActive(true);
	
		CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetString("LastMenuScene", Application.loadedLevelName);
		StartCoroutine ("StartLoading", LevelName);
		
	}

}
