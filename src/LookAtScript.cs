/*
 * Turns this object about the vertical axis toward LookAtGO. RotationGO serves as a helper that
 * looks straight at the target. Its yaw is copied here with pitch and roll dropped, plus
 * OutrotationF in the direct mode.
 */
using UnityEngine;

public class LookAtScript : MonoBehaviour {

    public GameObject LookAtGO;
    public GameObject RotationGO;

    public bool LookBool;
    public bool LookAtDirectBool;
    public float OutrotationF;

    void Awake() {

        if (LookAtDirectBool ) {

            // Example: a helper yaw of 90 and an OutrotationF of 30 give this object a yaw of 120.
            RotationGO.transform.LookAt(LookAtGO.transform.position);
            gameObject.transform.eulerAngles = new Vector3(0, RotationGO.transform.eulerAngles.y + OutrotationF, 0);
        }

    }

    public void LookAtTargetDefender() {

        if (LookAtDirectBool) {

            RotationGO.transform.LookAt(LookAtGO.transform.position);
            gameObject.transform.eulerAngles = new Vector3(0, RotationGO.transform.eulerAngles.y + OutrotationF, 0);
        }

    }

    public void LookAtFunction()
    {
        // The target point is taken at this object's own height so the turn stays level; the extra
        // 180 degrees then leaves the object's back toward the target.
        Vector3 relativePos = new Vector3(LookAtGO.transform.position.x, transform.position.y, LookAtGO.transform.position.z);
        gameObject.transform.LookAt(relativePos);
        transform.eulerAngles = new Vector3(transform.eulerAngles.x, transform.eulerAngles.y - 180, transform.eulerAngles.z);
        
    }
    void Update()
    {
        // Runs every frame while LookBool is set, without the OutrotationF offset.
        if (LookBool)
        {
            RotationGO.transform.LookAt(LookAtGO.transform.position);
            gameObject.transform.eulerAngles = new Vector3(0, RotationGO.transform.eulerAngles.y, 0);
        }
    }
}
