/*
 * A trigger zone that cuts the speed of any object on layer 10 entering it, and expects that
 * object to carry a Rigidbody.
 */
using UnityEngine;

public class SlowDown : MonoBehaviour {


	void OnTriggerEnter(Collider other)
{

	if (other.gameObject.layer == 10)
	{
	// Each axis is divided separately, so a velocity of (10, 6, 30) becomes (0.5, 0.4, 1).
	other.gameObject.GetComponent<Rigidbody>().velocity = new Vector3( other.gameObject.GetComponent<Rigidbody>().velocity.x / 20, other.gameObject.GetComponent<Rigidbody>().velocity.y / 15, other.gameObject.GetComponent<Rigidbody>().velocity.z / 30 );
	}

}






}
