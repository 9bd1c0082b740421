using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The "+N" that flies to the score: at the end of its animation (the clip's event) the points are
/// added to the score shown.
/// </summary>
public class SendPointsBack : MonoBehaviour {

	public int Points;
	public Text ScoreText;

	public void AddPointsToScore () {
		int Shown;
		int.TryParse(ScoreText.text, out Shown);
		ScoreText.text = (Shown + Points).ToString();
	}
}
