/*
 * Shows Targets one at a time: every 0.4 seconds all are hidden and the next is shown, wrapping
 * back to the first after the last.
 */
using UnityEngine;

public class TargetJumps : MonoBehaviour {
	private	int CounterInt;
	public GameObject[] Targets;
	private float Timer;


	// Update is called once per frame
	void Update () {
		if(CounterInt < Targets.Length) {
			Timer += Time.deltaTime;
			if(Timer > 0.4f) {
				for (int i = 0; i < Targets.Length; i++) {
					Targets[i].SetActive(false);
				}
				Targets[CounterInt].SetActive(true);
				Timer = 0;
				CounterInt ++;
			}


		} else {
			CounterInt = 0;
		}
	}
}
