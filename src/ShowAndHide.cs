/*
 * Shows one set of GameObjects and hides another, and can put a player object back at its starting
 * local position. The starting position is read once in Start, so resets return it to where it was
 * when the scene began. A timed variant shows the Show set and hides that same set after a delay.
 * Separate methods turn the linked scroll rect on and off.
 */
using System.Collections;
using UnityEngine;
using System.Collections.Generic;

public class ShowAndHide : MonoBehaviour
{
    public GameObject[] Show;
    public GameObject[] Hide;
    public GameObject PlayerGO;
    public SecondScrollRect scrollRectToDisable;

    /// <summary>
    /// Only assigned in Start when PlayerGO is set, so both reset paths depend on Start having run
    /// first.
    /// </summary>
    Vector3 StartPos;

    void Start()
    {
        if (PlayerGO)
        {
            StartPos = PlayerGO.transform.localPosition;
        }
    }

    public void ShowAndHideFunc()
    {
        for (int i = 0; i < Show.Length; i++)
        {
            Show[i].SetActive(true);
        }
        for (int i = 0; i < Hide.Length; i++)
        {
            Hide[i].SetActive(false);
        }
        if (PlayerGO)
        {
            PlayerGO.transform.localPosition = StartPos;
        }
    }

    public void ResetPos()
    {
        if (PlayerGO)
        {
            PlayerGO.transform.localPosition = StartPos;
        }
    }

    public void ShowGameObjects_Timer(float TimerF)
    {
        for (int i = 0; i < Show.Length; i++)
        {
            Show[i].SetActive(true);
        }
        // Each call starts its own coroutine, so overlapping calls each hide the Show set when
        // their own delay ends.
        StartCoroutine(DelayHideTheShowGOS(TimerF));
    }

    IEnumerator DelayHideTheShowGOS(float TimerF)
    {
        // For example, TimerF 2 waits two seconds of scaled game time before hiding.
        yield return new WaitForSeconds(TimerF);

        for (int i = 0; i < Show.Length; i++)
        {
            Show[i].SetActive(false);
        }
    }
    public void EnableScrollRect()
    {
        scrollRectToDisable.enabled = true;
    }

    public void Disabel_ScrollRect()
    {
        scrollRectToDisable.enabled = false;
    }
}
