/*
 * Slows bodies on physics layer 10 that touch this object. Entering its trigger keeps a tenth of
 * their horizontal velocity and sets a vertical speed of 4 downward, while a solid collision
 * divides every velocity component by 15.
 */
using UnityEngine;

public class NetImpact : MonoBehaviour {

	void OnTriggerEnter(Collider other)
	{
		if(other.gameObject.layer == 10)
		{
			other.gameObject.GetComponent<Rigidbody>().velocity = new Vector3(other.gameObject.GetComponent<Rigidbody>().velocity.x/10, -4, other.gameObject.GetComponent<Rigidbody>().velocity.z/10);
		}
	}

	void OnCollisionEnter(Collision collision)
	{
		if(collision.gameObject.layer == 10)
		{
			collision.gameObject.GetComponent<Rigidbody>().velocity = new Vector3(collision.gameObject.GetComponent<Rigidbody>().velocity.x / 15, collision.gameObject.GetComponent<Rigidbody>().velocity.y / 15, collision.gameObject.GetComponent<Rigidbody>().velocity.z / 15);
		}
	}
}
