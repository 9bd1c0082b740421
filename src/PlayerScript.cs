using UnityEngine;

/// <summary>
/// The shooter. StartShootAnimation plays the kick; the kick clip's event at the contact,
/// KickBall, launches the ball through ShootScript.RealShoot.
/// </summary>
public class PlayerScript : MonoBehaviour {

	public ShootScript shootScript;

	public void StartShootAnimation () {
		GetComponent<Animator>().Play("Shoot");
	}

	public void KickBall () {
		shootScript.RealShoot();
	}
}
