using UnityEngine;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;

/// <summary>
/// The friends page: a friend's entry (SendRequest) opens the challenge panel for that friend, and
/// the panels that follow a challenge (waiting, cancelled, ready) are shown from SendRequest.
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
