/*
 * Slows the ball when it enters this trigger, cutting its horizontal speed, and plays a sound.
 */
using UnityEngine;

public class SlowDownGoalKeeper : MonoBehaviour
{
    public float StrengthSlowDownF;
    public GameObject PlayerGO;
    public PlaySingleSound Single;

    private void OnTriggerEnter(Collider other)
    {
        Vector3 offset = PlayerGO.transform.position - transform.position;

        if (other.gameObject.layer == 10 &&other.gameObject.name == "Ball")
        {
            // Worked example: with velocity (6, 2, 20) and StrengthSlowDownF 2 the result is (3,
            // 2, 14). The y speed is kept, 4 is added to z after the division, and
            // StrengthSlowDownF must be nonzero.
            other.gameObject.GetComponent<Rigidbody>().velocity = new Vector3 (other.gameObject.GetComponent<Rigidbody>().velocity.x / StrengthSlowDownF,
                                                                                other.gameObject.GetComponent<Rigidbody>().velocity.y,
                                                                                other.gameObject.GetComponent<Rigidbody>().velocity.z / StrengthSlowDownF + 4);
            Single.PlaySound();
        }    
	}
}
