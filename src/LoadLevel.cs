/*
 * Menu buttons that choose a mode, check sign-in or connection, and switch scenes. Most routes end
 * in LoadLevelFunc, which stores the current and target scene names and then loads EmptyScene.
 * Several handlers need other components on this object: GameModeSelection, PlaySingleSound,
 * LoadMenuScene and ShowGameObject.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using CodeStage.AntiCheat.ObscuredTypes;

public class LoadLevel : MonoBehaviour {

	public GameObject LoadingScreen;
	public GameObject LoadingCircle;

	public GameObject SelectionBallGO;
	public GameObject LockedGO;
	public GameObject PopUpGO;

	public bool Connected_Bool;
	public GameObject PleaseConnectGO;

	public bool CommercialBool;
	public GameObject CommercialGO;
	
    public bool MultiPlayer_Selection;

    public void MinusGoldIfPlaying() {
        int Goldint = ObscuredPrefs.GetInt("Gold");
        Goldint -= ObscuredPrefs.GetInt("EntyFee");
        ObscuredPrefs.SetInt("Gold", Goldint);


    }
	/// <summary>
	/// Mode 2 at a location above 3 plays a sound and shows PopUpGO instead of starting. Otherwise
	/// the mode is saved and SelectionScene loads through LoadMenuScene, unless LockedGO is
	/// visible, in which case only the sound plays.
	/// </summary>
	public void GameMode(int GameModeInt)
	{
		if(GameModeInt == 2 && GetComponent<GameModeSelection>().LocationInt > 3){
			GetComponent<PlaySingleSound>().PlaySound();
			PopUpGO.SetActive(true);
		}
		else {
			if(LockedGO.activeSelf == false){
				 
				CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("GameMode", GameModeInt);
				GetComponent<LoadMenuScene>().LoadLevelFunc("SelectionScene");
			}
			else {
				GetComponent<PlaySingleSound>().PlaySound();
			}
		}
	}
    /// <summary>
    /// Connected_Bool gates the load; when it is false, PleaseConnectGO is shown and no scene
    /// changes.
    /// </summary>
    public void MultiPlayer(string Level_Name){

        if (Connected_Bool == true) {
            LoadLevelFunc(Level_Name);
        }
        else {
            PleaseConnectGO.SetActive(true);
        }
    }

	public void LoadLevelFunc(string LevelName)
	{
		if(LoadingScreen){
			LoadingScreen.SetActive(true);}

		
		Time.timeScale = 1;
		if(CommercialBool == true){
			CommercialGO.GetComponent<CommercialOn>().ShowFullscreen();}
		// Both names are stored before the synchronous load of EmptyScene, so they are already in
		// the prefs when that scene starts.
		ObscuredPrefs.SetString("LastMenuScene", Application.loadedLevelName);
		ObscuredPrefs.SetString("SceneTOSwitch", LevelName);
		Application.LoadLevel("EmptyScene");

	}
	/// <summary>
	/// CH_T_Play is 0 here, 1 in PlayTournament and 2 in PlayChallange. All three go to Level2 when
	/// the persistent Ingame_Login reports LoggedIN, else to PreloadScene, and they load nothing if
	/// no object named GPlay_Login exists.
	/// </summary>
	public void PlayBtnMainMenu()
	{
		GameObject GPlay_Login = GameObject.Find ("GPlay_Login");

        ObscuredPrefs.SetInt("Home", 0);
		ObscuredPrefs.SetInt("CH_T_Play", 0);
		if (GPlay_Login) {
			if (GPlay_Login.GetComponent<Ingame_Login>().LoggedIN == true) {
				LoadLevelFunc("Level2");
			} else {
				LoadLevelFunc("PreloadScene");
			}
		}

	}
	public void PlayTournament()
	{
		GameObject GPlay_Login = GameObject.Find ("GPlay_Login");

		ObscuredPrefs.SetInt("CH_T_Play", 1);
		ObscuredPrefs.SetInt("Home", 0);
		if (GPlay_Login) {
			if (GPlay_Login.GetComponent<Ingame_Login>().LoggedIN == true) {
				LoadLevelFunc("Level2");
			} else {
				LoadLevelFunc("PreloadScene");
			}
		}
	}
	public void PlayChallange()
	{
		GameObject GPlay_Login = GameObject.Find ("GPlay_Login");
		ObscuredPrefs.SetInt("CH_T_Play", 2);
		ObscuredPrefs.SetInt("Home", 0);
		if (GPlay_Login) {
			if (GPlay_Login.GetComponent<Ingame_Login>().LoggedIN == true) {
				LoadLevelFunc("Level2");
			} else {
				LoadLevelFunc("PreloadScene");
			}
		}
	}
    /// <summary>
    /// Practice sets Home to 1 and skips the sign-in check.
    /// </summary>
    public void PlayPractice() {

		ObscuredPrefs.SetInt("CH_T_Play", 0);
        ObscuredPrefs.SetInt("Home", 1);
                LoadLevelFunc("Practice");
    }

	/// <summary>
	/// Nothing happens unless the selection ball reports HaveBoolTrue. Single player then loads
	/// Level1; multiplayer stores GameMode 100 and loads Level2.
	/// </summary>
	public void LoadLevelCheckBall()
	{
		
		if(SelectionBallGO.GetComponent<SelectionBall>().HaveBoolTrue == true)
		{
			GetComponent<ShowGameObject>().Show();

            if (MultiPlayer_Selection == false)
            {
                
                LoadLevelFunc("Level1");
                return;
            }
            else
            {
                GetComponent<ShowGameObject>().Show();
                ObscuredPrefs.SetInt("GameMode", 100);
                LoadLevelFunc("Level2");
                return;
            }
		}
	
	}
}
