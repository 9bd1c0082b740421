/*
 * On the first contact with an "enemy"-tagged object before a shot starts, this stops swipe input,
 * starts the shoot timer, reports the tackle and plays PassivClip.
 */
using UnityEngine;

public class DefenderHit_Ball : MonoBehaviour {

	public GameObject Defender;
	public Animator PlayerAnim;
	public MouseSwipe MouseSwipeScript;
	public ShootScript ShootScript;
	public AudioClip PassivClip;

	public bool Once;

	void OnCollisionEnter(Collision collision) 
	{ 
		if (collision.gameObject.CompareTag ("enemy")&&!Once) 
		{
			Once = true;


			if (MouseSwipeScript.ShootStartedBool == false) {
				Debug.Log ("DEACTIVATE MOUSE SWIPE");
				ShootScript.StartTimerBool = true;
				MouseSwipeScript.enabled = false;
				Defender.GetComponent<DefendersScript>().SucessfullTackled();
				GetComponent<AudioSource> ().clip =PassivClip;
				GetComponent<AudioSource> ().Play ();
			}
		}
	}
}
