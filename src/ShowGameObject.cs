/*
 * Swaps two sets of scene objects, hiding one list and showing the other, either at once or after
 * HideDelay. It can also stop game time or set it back to normal.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ShowGameObject : MonoBehaviour {

	public GameObject[] ShowGameObjectGO;
		public GameObject[] HideGameObjectsGO;


public float HideDelay;


public bool TriggerBool;
public GameObject TriggerGO;
	
	

/// <summary>
/// Null entries in the hide list are skipped, but entries in the show list are not checked.
/// </summary>
public void Show ()
{



	for (int i = 0; i<  HideGameObjectsGO.Length; i++) 
	{
		
		if (HideGameObjectsGO[i])
		{
			HideGameObjectsGO[i].SetActive(false);
		}
	
	}

	for (int i = 0; i<  ShowGameObjectGO.Length; i++)
	{
		
 ShowGameObjectGO[i].SetActive(true);
  
	}


}


/// <summary>
/// Fires the trigger animation when TriggerBool is set, then runs the same hide-then-show swap
/// after HideDelay seconds.
/// </summary>
public void HideDelayFunc()
{


	if  (TriggerBool ==true)
	{
			TriggerGO.GetComponent<Animator>().SetTrigger("Trigger");
	}


 	StartCoroutine(HideDel(HideDelay));
}

/// <summary>
/// The wait counts scaled time, so it does not finish while TimeFreeze holds the time scale at 0.
/// </summary>
IEnumerator  HideDel(float t)
{
yield return new WaitForSeconds(t);


	for (int i = 0; i<  HideGameObjectsGO.Length; i++) 
	{
		
		if (HideGameObjectsGO[i])
		{
			HideGameObjectsGO[i].SetActive(false);
		}
		
	
	}

	for (int i = 0; i<  ShowGameObjectGO.Length; i++)
	{
		
 ShowGameObjectGO[i].SetActive(true);
  
	}

}




public void TimeFreeze()
{
Time.timeScale = 0;

}




public void NoTimeFreeze()
{
	Time.timeScale = 1;
}


}
