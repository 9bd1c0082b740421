using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

/// <summary>
/// Keeps the player's experience points in "Experience", the total from which Level_Function works
/// out the level.
/// </summary>
public class ExperienceScript : MonoBehaviour {

	public void AddExperience2(int ExperienceInt) {
		int Experience = ObscuredPrefs.GetInt("Experience");
		ObscuredPrefs.SetInt("Experience", Experience + ExperienceInt);
	}
}
