using UnityEngine;
using System.Collections;

public class SeqCrowd : MonoBehaviour {

	public Texture[] SeqCrowd2;
	int CrowdCounter;

	void Start () {
		StartCoroutine(StartRandomDelay());
	}

	/// <summary>
	/// The delay lies between 0 and 1 second, so that copies of the crowd change frames out of
	/// step.
	/// </summary>
	IEnumerator StartRandomDelay()
	{
		float rnd = Random.Range(0f, 100f)/100f;
		yield return new WaitForSeconds(rnd);
		StartCoroutine(SeqLoop());
	}

	IEnumerator SeqLoop()
	{
		yield return new WaitForSeconds(0.1f);

		// Wraps back to the first texture after the last one.
		if(CrowdCounter > SeqCrowd2.Length - 1) CrowdCounter = 0;
		GetComponent<MeshRenderer>().material.mainTexture = SeqCrowd2[CrowdCounter]; CrowdCounter ++;

		StartCoroutine(SeqLoop());
	}
}
