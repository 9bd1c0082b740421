/*
 * Sets up a player panel and starts a quick multiplayer match once the login object reports being
 * logged in. Awake fills the card image and both name texts from saved preferences. Update polls
 * the login state each frame and calls StartMultiPlayer a single time. StartMultiPlayer hands
 * control to the match starter and then deactivates this object, which ends the polling.
 */
using UnityEngine;
using UnityEngine.UI;

public class SwipeUI : MonoBehaviour {
	public Vector2 startPos;
	public Vector2 EndPos;
	public Vector2 direction;
	public bool directionChosen;
	private float SwipeXLength;
	private float SwipeYLength;
	private GameObject LoginGO;
	public Text MyNameText;
	public Text MyName_ScoreBoardText;
	public string PlayerNameString;

	public Image MyCardImg;
	public GameObject MultiPlayerGO;
	public GameObject SoundGO;
	public bool NoInputsBool;
	public GameObject RelogGO;
	public GameObject NotEnoughGoldGO;

	public GameObject GroundGO;
	private Texture TextrueWalls;
	private Texture TextrueWalls_NRM;
	private int DificultyTotal;
	public StartScript startscript;
	private bool StartMGameOnce;

	private void Awake(){
		LoginGO = GameObject.Find("GPlay_Login");
		// The saved CurrentPlayer value names a prefab under PlayerPrefabs in Resources; if
		// nothing loads, go is null and the next line throws.
		GameObject go = Resources.Load("PlayerPrefabs/"+CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetString("CurrentPlayer")) as GameObject;
		MyCardImg.sprite = go.GetComponent<PlayerInfo> ().CardSprite;
		MyNameText.text = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetString("GplayName");
		MyName_ScoreBoardText.text = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetString("GplayName");



	}

	public void StartMultiPlayer(){
		SoundGO.GetComponent<PlaySingleSound>().PlaySound();
		MultiPlayerGO.GetComponent<MultiPlayer_Start>().StartQuickmatch();
		gameObject.GetComponent<ShowGameObject>().Show();
		gameObject.SetActive(false);





	}



	// Update is called once per frame
	void Update () {

		if(LoginGO) {
			if(LoginGO.GetComponent<Ingame_Login>().LoggedIN){
				if(StartMGameOnce == false){
					StartMGameOnce = true;

					StartMultiPlayer();
				}





				}
			}

	}
}
