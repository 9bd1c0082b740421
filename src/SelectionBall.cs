using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;

/// <summary>
/// Ball selection: swipes through the SuperBall prefabs. A ball the player has ("Ball" + its
/// TextureName set to 1, as "Ball00" for the first ball) becomes the current ball and writes its
/// settings; HaveBoolTrue tells LoadLevel whether the ball shown can be played.
/// </summary>
public class SelectionBall : MonoBehaviour {

	public List<GameObject> AllAvaibleBalls = new List<GameObject>();
	public int YourBallInt;
	public bool HaveBoolTrue;

	public Text BallNameText;
	public GameObject LockedGO;
	public Material BallMaterial;

	void Start () {
		if (AllAvaibleBalls.Count == 0) {
			foreach (Object ball in Resources.LoadAll("SuperBalls")) {
				AllAvaibleBalls.Add(ball as GameObject);
			}
		}
		YourBallInt = ObscuredPrefs.GetInt("YourCurrentBall");
		ShowBall();
	}

	public void SwipeLeft () {
		YourBallInt--;
		if (YourBallInt < 0) {
			YourBallInt = AllAvaibleBalls.Count - 1;
		}
		ShowBall();
	}

	public void SwipeRight () {
		YourBallInt++;
		if (YourBallInt > AllAvaibleBalls.Count - 1) {
			YourBallInt = 0;
		}
		ShowBall();
	}

	void ShowBall () {
		SuperBall ball = AllAvaibleBalls[YourBallInt].GetComponent<SuperBall>();
		HaveBoolTrue = ObscuredPrefs.GetInt("Ball" + ball.TextureName) == 1;
		BallNameText.text = ball.BallName;
		LockedGO.SetActive(!HaveBoolTrue);
		BallMaterial.SetTexture("_MainTex", Resources.Load("Balls/" + ball.TextureName) as Texture);
		if (HaveBoolTrue) {
			ObscuredPrefs.SetInt("YourCurrentBall", YourBallInt);
			ball.CreateBall();
		}
	}
}
