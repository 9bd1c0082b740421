/*
 * Starts FinalIK hand interactions. Each public method does nothing while NotNowBool is set;
 * otherwise it resumes all paused interactions, then starts an interaction for every effector in
 * one configured array toward that array's target. RightHandMove and LeftHandMove use the first
 * set of fields. BothHandMove uses the second set and starts the left effectors before the right
 * ones.
 */
using UnityEngine;
using RootMotion.FinalIK;
public class MyInterActionSystem : MonoBehaviour {
[Tooltip("The object to interact to")] [SerializeField] InteractionObject RightHandTarget;
[Tooltip("The object to interact to")] [SerializeField] InteractionObject LeftHandTarget;
[Tooltip("The effectors_Right_Hand to interact with")] [SerializeField] FullBodyBipedEffector[] effectors_Right_Hand;
[Tooltip("The effectors_Right_Hand to interact with")] [SerializeField] FullBodyBipedEffector[] effectors_Left_Hand;
public InteractionSystem interactionSystem;
    /// <summary>
    /// While this is true, all three move methods return without doing anything.
    /// </summary>
    public bool NotNowBool;
    /// <summary>
    /// These targets and effector arrays are read only by BothHandMove.
    /// </summary>
    [SerializeField] InteractionObject RightHandTarget2;
    [Tooltip("The object to interact to")] [SerializeField] InteractionObject LeftHandTarget2;
    [Tooltip("The effectors_Right_Hand to interact with")] [SerializeField] FullBodyBipedEffector[] effectors_Right_Hand2;
    [Tooltip("The effectors_Right_Hand to interact with")] [SerializeField] FullBodyBipedEffector[] effectors_Left_Hand2;
    void Awake ()
    {
        
    }
    
    public void RightHandMove()
    {
        if(NotNowBool==false)
        {
            // Resuming first lets interactions that were paused earlier continue alongside the new
            // ones.
            interactionSystem.ResumeAll();
            foreach(FullBodyBipedEffector fbe in effectors_Right_Hand)
            {
                // The true argument allows this call to interrupt an interaction already running
                // on the same effector.
                interactionSystem.StartInteraction(fbe, RightHandTarget, true);
            }
        }
    }
    public void LeftHandMove()
    {
        if (NotNowBool == false)
        {
            interactionSystem.ResumeAll();
            foreach (FullBodyBipedEffector fbe in effectors_Left_Hand)
            {
                interactionSystem.StartInteraction(fbe, LeftHandTarget, true);
            }
        }
    }
    public void BothHandMove()
    {
        if (NotNowBool == false)
        {
            interactionSystem.ResumeAll();
            // If this array is empty, the left hand is skipped and the right-hand loop still runs.
            foreach (FullBodyBipedEffector fbe in effectors_Left_Hand2)
            {
                interactionSystem.StartInteraction(fbe, LeftHandTarget2, true);
            }
            foreach (FullBodyBipedEffector fbe in effectors_Right_Hand2)
            {
                interactionSystem.StartInteraction(fbe, RightHandTarget2, true);
            }
        }
    }
    

 
}
