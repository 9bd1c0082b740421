/*
 * Awake stores the card object's starting position, rotation and scale, and StartOpeningCard2 puts
 * them back before showing the object and firing the "START" trigger, so every replay begins from
 * that stored pose.
 */
using UnityEngine;
using UnityEngine.UI;

public class CardOpening : MonoBehaviour {

    public Animator AnimC;
    public GameObject CardAnimationGO;
    public Vector3 CardPos;
    public Vector3 CardRot;
    public Vector3 CardSacle;

    void Awake()
    {
        CardPos = CardAnimationGO.transform.position;
        CardRot = CardAnimationGO.transform.eulerAngles;
        CardSacle = CardAnimationGO.transform.localScale;
    }

    public void StartOpeningCard2()
    {
        CardAnimationGO.transform.position = CardPos;
        CardAnimationGO.transform.eulerAngles = CardRot;
        CardAnimationGO.transform.localScale = CardSacle;

        CardAnimationGO.SetActive(true);
        AnimC.SetTrigger("START");

    }

}
