using UnityEngine;

/// <summary>
/// Sets the goalkeeper's level, which decides how fast and how far he reaches for the ball. A
/// change made with DownGradeBool set is a downgrade and shows the downgrade effect once.
/// </summary>
public class GoalKeeperLevelUp : MonoBehaviour {

	public projectileTargeter projectileTargeterScript;
	public bool DownGradeBool;
	public GameObject LevelUpEffectGO;
	public GameObject DownGradeEffectGO;

	public void LevelGoalKeeperUp (int GoalKeeperLevel) {
		projectileTargeterScript.GoalKeeperlevelInt = GoalKeeperLevel;
		if (DownGradeBool) {
			DownGradeEffectGO.SetActive(true);
			DownGradeBool = false;
		} else {
			LevelUpEffectGO.SetActive(true);
		}
	}
}
