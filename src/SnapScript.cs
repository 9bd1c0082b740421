/*
 * Snaps a scrollbar between evenly spaced page positions by easing it each frame toward the page
 * index held in smallestInt. TouchScript sets that index and the swipe flags from gestures.
 * SnapNowWindow jumps straight to a page and SmoothTransitionLikeSwipe eases to one. Both block
 * touch input through TouchScript.DontWork and restore it a quarter second later.
 */
using UnityEngine.UI;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;

public class SnapScript : MonoBehaviour
{
    public GameObject[] UI_Elements;
    public Scrollbar scrollbar_Var;
    public List<float> MySnapSteps = new List<float>();
    public List<float> MyTransitionSteps = new List<float>();
    public int smallestInt;
    public bool SwipeRightBool;
    public bool SwipeLeftBool;
    public float SpeedF;
    public bool DraggingBool2;
    bool SnapIt;
    public TouchScript touchScript;

    void Start()
    {
        // With five elements the snap steps are 0, 0.25, 0.5, 0.75 and 1. At least two elements
        // are needed to avoid dividing by zero.
        float StepCount = 1.0f / (UI_Elements.Length - 1);
        float TransitionStep = 1.0f / (UI_Elements.Length + 1);

        for (int j = 0; j < UI_Elements.Length; j++)
        {
            MySnapSteps.Add(j * StepCount);
        }

        float TransitionPos = 0.0f;

        for (int t = 0; t < UI_Elements.Length; t++)
        {
            TransitionPos += TransitionStep;
            MyTransitionSteps.Add(TransitionPos);
        }

        // The start page is index 2 or 3 depending on the saved flag, so UI_Elements needs at
        // least four entries.
        if (ObscuredPrefs.GetInt("CH_T_Play") == 0)
        {
            smallestInt = 2;
            scrollbar_Var.value = MySnapSteps[smallestInt];
        }
        else
        {
            smallestInt = 3;
            scrollbar_Var.value = MySnapSteps[smallestInt];
        }
    }

    public void SmoothTransitionLikeSwipe(int PageInt)
    {
        if (touchScript)
        {
            touchScript.DontWork = true;
        }

        smallestInt = PageInt;

        DraggingBool2 = true;
        SwipeLeftBool = false;
        SwipeRightBool = false;

        StartCoroutine(Delay());
    }

    /// <summary>
    /// Clears SnapIt so Update resumes easing, and re-enables touch.
    /// </summary>
    IEnumerator Delay()
    {
        yield return new WaitForSeconds(0.25f);
        SnapIt = false;

        if (touchScript)
        {
            touchScript.DontWork = false;
        } 
    }

    public void SnapNowWindow(int SnapPageInt)
    {
        if (touchScript)
        {
            touchScript.DontWork = true;
        }

        // SnapIt keeps Update from easing the value away from the jumped position until Delay
        // clears it.
        SnapIt = true;

        scrollbar_Var.value = MySnapSteps[SnapPageInt];
        smallestInt = SnapPageInt;

        StartCoroutine(Delay());
    }

    void Update()
    {
        if (!SnapIt)
        {
            if (SwipeLeftBool)
            {
                // Each frame moves the value by a Time.deltaTime * SpeedF fraction of the
                // remaining gap. From 0 toward 0.5, with deltaTime 0.02 and SpeedF 10, it reaches
                // 0.1. The swipe flags stay set until a new touch or SmoothTransitionLikeSwipe
                // clears them.
                scrollbar_Var.value = Mathf.Lerp(scrollbar_Var.value, MySnapSteps[smallestInt], Time.deltaTime * SpeedF);
            }

            if (SwipeRightBool)
            {
                scrollbar_Var.value = Mathf.Lerp(scrollbar_Var.value, MySnapSteps[smallestInt], Time.deltaTime * SpeedF);
            }

            if (DraggingBool2)            
            {
                scrollbar_Var.value = Mathf.Lerp(scrollbar_Var.value, MySnapSteps[smallestInt], Time.deltaTime * SpeedF);

                // Within 0.005 of the target the ease ends, the value is set exactly and
                // DraggingBool2 is cleared.
                if (scrollbar_Var.value > MySnapSteps[smallestInt] - 0.005f && scrollbar_Var.value < MySnapSteps[smallestInt] + 0.005f)
                {
                    DraggingBool2 = false;
                    scrollbar_Var.value = MySnapSteps[smallestInt];
                }
            }
        }
    }
}
