/*
 * Sets this object's Animator to normal playback speed at start.
 */
using UnityEngine;

public class SetAnimatorSpeedDif : MonoBehaviour {


	void Start () {
		GetComponent<Animator>().speed = 1;
	}
	

}
