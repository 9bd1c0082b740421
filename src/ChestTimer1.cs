using System;
using UnityEngine;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;

/// <summary>
/// The free-pack timer. While EndOFTimer is 0 it counts down to the end time kept in "ChestTimer";
/// when that time has come, EndOFTimer and CLAIMPACK become 1 and the free pack can be claimed.
/// PACKCANBEOPEND is 1 while a claimed pack waits to be opened.
/// </summary>
public class ChestTimer1 : MonoBehaviour {

	public Text TimerText;
	public int HoursToFreePack = 4;
	private DateTime TimerEndTimestamp;

	void Start () {
		RefreshStart();
		InvokeRepeating("TimerUpdate", 1, 1);
	}

	/// <summary>
	/// Reads the flags again. A running timer keeps its stored end time; one that has none yet
	/// starts now.
	/// </summary>
	public void RefreshStart () {
		if (ObscuredPrefs.GetInt("EndOFTimer") == 0) {
			long raw = Convert.ToInt64(ObscuredPrefs.GetString("ChestTimer", "0"));
			if (raw == 0) {
				TimerEndTimestamp = UnbiasedTime.Instance.Now().AddHours(HoursToFreePack);
				ObscuredPrefs.SetString("ChestTimer", TimerEndTimestamp.ToBinary().ToString());
			} else {
				TimerEndTimestamp = DateTime.FromBinary(raw);
			}
		}
		TimerUpdate();
	}

	void TimerUpdate () {
		if (ObscuredPrefs.GetInt("EndOFTimer") == 0 && UnbiasedTime.Instance.Now() >= TimerEndTimestamp) {
			ObscuredPrefs.SetInt("EndOFTimer", 1);
			ObscuredPrefs.SetInt("CLAIMPACK", 1);
			ObscuredPrefs.SetString("ChestTimer", "0");
		}
		if (ObscuredPrefs.GetInt("PACKCANBEOPEND") == 1) {
			TimerText.text = "OPEN";
		} else if (ObscuredPrefs.GetInt("CLAIMPACK") == 1) {
			TimerText.text = "CLAIM";
		} else {
			TimeSpan left = TimerEndTimestamp - UnbiasedTime.Instance.Now();
			TimerText.text = string.Format("{0:D2}:{1:D2}:{2:D2}", (int)left.TotalHours, left.Minutes, left.Seconds);
		}
	}
}
