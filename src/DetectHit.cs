/*
 * On the first contact with an enemy-tagged object, plays the tackled animation and the passive
 * clip. If no shot has started, it also disables swiping and sets the shoot timer flag. Once is
 * never cleared in this class.
 */
using UnityEngine;

public class DetectHit : MonoBehaviour
{



	public Animator PlayerAnim;

	public MouseSwipe MouseSwipeScript;

	public ShootScript ShootScript;

	public AudioClip PassivClip;

	public bool Once;

	void OnTriggerEnter (Collider other)
	{
		if (other.CompareTag ("enemy") && Once == false) {
			PlayerAnim.SetTrigger ("GetTackled");
			Once = true;
			gameObject.GetComponent<AudioSource> ().clip = PassivClip;
			gameObject.GetComponent<AudioSource> ().Play ();
			if (!MouseSwipeScript.ShootStartedBool) {
				MouseSwipeScript.enabled = false;
				ShootScript.StartTimerBool = true;


			}
		}
	}
}
