/*
 * Saves the current scene's name under LastMenuScene in ObscuredPrefs whenever this object starts.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

using CodeStage.AntiCheat.ObscuredTypes;
    

public class SaveMainScenes : MonoBehaviour {


    // Use this for initialization
    void Start () 
	{
        ObscuredPrefs.SetString("LastMenuScene", Application.loadedLevelName);

    }



}
