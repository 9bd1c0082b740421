/*
 * On hitting a layer-10 object, cuts its x velocity to a fifth and sets z to a twentieth plus 5,
 * keeping y.
 */
using UnityEngine;

public class BounceBackScript : MonoBehaviour {
	public GameObject PlayerGO;


void OnCollisionEnter(Collision collision){
	if(collision.gameObject.layer == 10){

				collision.gameObject.GetComponent<Rigidbody>().velocity = new Vector3(collision.gameObject.GetComponent<Rigidbody>().velocity.x/5, collision.gameObject.GetComponent<Rigidbody>().velocity.y, collision.gameObject.GetComponent<Rigidbody>().velocity.z/20 + 5);

	}
}
}
