/*
 * Fills four high score labels at start from saved integers, choosing either the challenge keys or
 * the regular mode keys according to the ChallangeScene flag.
 */
using UnityEngine;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;
using System.Security.Cryptography;
using UnityEngine.SocialPlatforms;


public class UIHighScore : MonoBehaviour {
	public bool ChallangeScene;
	public Text TimeAttackHighScoreText;
	public Text TargetScoreHighScoreText;
	public Text ArcadeModeHighScoreText;
	public Text ExpertMode_HighScoreText;


	// Use this for initialization
	void Start () {
		// In challenge scenes the labels keep their mode names but show other scores: TimeAttack
		// shows Barricade, TargetScore shows PolesChallenge, ArcadeMode shows CardBordChallenge
		// and ExpertMode shows WallChallenge.
		if(ChallangeScene) {
			TimeAttackHighScoreText.text = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("HighscoreBarricade").ToString(string.Empty);
			TargetScoreHighScoreText.text = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("HighscorePolesChallenge").ToString(string.Empty);
			ArcadeModeHighScoreText.text = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("HighscoreCardBordChallenge").ToString(string.Empty);
			ExpertMode_HighScoreText.text = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("HighscoreWallChallenge").ToString(string.Empty);


		}else {
			// Outside challenge scenes, each label shows the score saved under its own mode's key.
			TimeAttackHighScoreText.text = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("HighscoreTimeAttack").ToString(string.Empty);
			TargetScoreHighScoreText.text = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("HighscoreTarget").ToString(string.Empty);
			ArcadeModeHighScoreText.text = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("HighscoreArcade").ToString(string.Empty);
			ExpertMode_HighScoreText.text = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("HighscoreExpert").ToString(string.Empty);
		}
	
	}

}
