/*
 * Sets the START trigger on the assigned Animator whenever Start_Animation is called.
 */
using UnityEngine;

public class StartAnimation : MonoBehaviour
{
    public Animator AnimationController;

    public void Start_Animation()
    {
        AnimationController.SetTrigger("START");
    }
}
