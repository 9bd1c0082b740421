/*
 * Locks swiping by snapping to a window and disabling the snap script and every listed ScrollRect.
 * ActivateScrolling re-enables them.
 */
using UnityEngine;

public class DeactivateMainSwiping : MonoBehaviour
{
	public SnapScript scnapScript;
	public UnityEngine.UI.ScrollRect[] scrollrect;
	int TestCounter;

	// Use this for initialization
	void Start ()
	{
	
	}

	public void DeactivateScrolling(int SnapWindowInt)
	{ 
		scnapScript.enabled = false;
		scnapScript.SnapNowWindow(SnapWindowInt);
		scnapScript.DraggingBool2 = false;

		for (int i = 0; i < scrollrect.Length; i++)
		{
			scrollrect [i].enabled = false;
		}
	}

	public void DeactivateScrollingLikeSwipe(int SnapWindowInt)
	{
		// Unlike DeactivateScrolling, this only starts the transition and leaves scrolling
		// enabled.
		scnapScript.SmoothTransitionLikeSwipe(SnapWindowInt);
	}

	public void ActivateScrolling()
	{
		for (int i = 0; i < scrollrect.Length; i++)
		{
			scrollrect [i].enabled = true;
		}

		scnapScript.enabled = true;
	}
}
