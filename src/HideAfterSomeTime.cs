/*
 * Deactivates its GameObject after HideDelay seconds of active time, then resets the timer.
 */
using UnityEngine;

public class HideAfterSomeTime : MonoBehaviour {

	float Timer;
	public float	HideDelay = 2.5f;

	void Update () {
		Timer += Time.deltaTime;
		if(Timer > HideDelay){
			Timer = 0;
			this.gameObject.SetActive(false);
		}
	}
}
