/*
 * Holds the UI references and numeric score for one leaderboard row.
 */
using UnityEngine;
using UnityEngine.UI;

public class LeaderBoardElement : MonoBehaviour {

	public Image PlayerImage;
	
	public Text PlayerName_Text;
	
	public Text PlayerScore_Text;
	
	public long ScoreInt;
	
}
