using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;
using Facebook.Unity;

/// <summary>
/// The friends page: a friend's entry (SendRequest) opens the challenge panel for that friend, and
/// the panels that follow a challenge (waiting, cancelled, ready) are shown from SendRequest.
/// The player signed in with Facebook is kept as "FacebookID" and "MyFBname" before the page reads them.
/// </summary>
public class MyFacebook : MonoBehaviour {

	public DeactivateMainSwiping swiping;
	public GameObject ChallangeFriendGO;
	public Text ChallangeFriendNameText;
	public GameObject WaitForFriendToJoin;
	public GameObject FriendCancledGameGO;
	public GameObject WeCouldStartAMatchGO;
	public string MyFBId;
	public string FaceBookChallangeFriendID;
	public string FriendThatIChallange_ID { get; set; }

	void Awake () {
		FB.Init(LogIn);
	}

	void LogIn () {
		FB.LogInWithReadPermissions(new List<string> { "public_profile" }, OnLogIn);
	}

	void OnLogIn (ILoginResult result) {
		if (FB.IsLoggedIn) FB.API("/me?fields=id,name", HttpMethod.GET, KeepPlayer);
	}

	void KeepPlayer (IGraphResult result) {
		if (string.IsNullOrEmpty(result.Error)) {
			ObscuredPrefs.SetString("FacebookID", result.ResultDictionary["id"].ToString());
			ObscuredPrefs.SetString("MyFBname", result.ResultDictionary["name"].ToString());
		}
	}

	void Start () {
		MyFBId = ObscuredPrefs.GetString("FacebookID");
	}

	public void OpenChallangeFriend2 (GameObject FriendGO) {
		SendRequest Friend = FriendGO.GetComponent<SendRequest>();
		FaceBookChallangeFriendID = Friend.FB_ID;
		ChallangeFriendNameText.text = Friend.FB_Name;
		ChallangeFriendGO.SetActive(true);
	}

	public void ClickSound () {
		GetComponent<PlaySingleSound>().PlaySound();
	}
}
