/*
 * Plays one of three net animations when an object on layer 10 enters the trigger or hits the
 * collider, chosen by its x position relative to the goal. Both handlers use the same thresholds.
 */
using UnityEngine;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;
using CodeStage.AntiCheat.Storage;


public class GoalHitTrigger : MonoBehaviour {

    public GameObject NetGO;
    public bool LeftBool;
    public bool RightBool;
    public bool MiddleBool;




	void OnTriggerEnter (Collider other)
    {

        if (other.gameObject.layer == 10)
        {
            // More than 1 unit to the left of the goal plays "RightNet", more than 1 unit to the
            // right plays "LeftNet", and strictly within 1 unit plays "MiddleNet". For example,
            // with the goal at x = 0: -2 gives "RightNet", 0.5 gives "MiddleNet", and exactly ±1
            // plays nothing.
            if (other.transform.position.x < this.transform.position.x - 1)
            {
                NetGO.GetComponent<Animator>().Play("RightNet");
            }

            if (other.transform.position.x > this.transform.position.x + 1)
            {
                NetGO.GetComponent<Animator>().Play("LeftNet");
            }

            if (other.transform.position.x > this.transform.position.x - 1)
            {
                if (other.transform.position.x < this.transform.position.x + 1)
                {
                    NetGO.GetComponent<Animator>().Play("MiddleNet");
                }
            }

        }
    }



    void OnCollisionEnter(Collision collision)
    {

        // This repeats the trigger's selection for physical collisions, so contact of either kind
        // moves the net the same way.
        if (collision.gameObject.layer == 10)
        {
            if (collision.transform.position.x < this.transform.position.x - 1)
            {
                NetGO.GetComponent<Animator>().Play("RightNet");
            }

            if (collision.transform.position.x > this.transform.position.x + 1)
            {
                NetGO.GetComponent<Animator>().Play("LeftNet");
            }

            if (collision.transform.position.x > this.transform.position.x - 1)
            {
                if (collision.transform.position.x < this.transform.position.x + 1)
                {
                    NetGO.GetComponent<Animator>().Play("MiddleNet");
                }
            }

        }
   }

}
