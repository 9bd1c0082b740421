/*
 * Loads the cheering clip into this object's AudioSource and plays it when asked.
 */
using UnityEngine;

public class FanSoundGO : MonoBehaviour
{

	public AudioClip Cheering;

	public AudioClip Boo;

	public void CheeringSoundFunc ()
	{
		gameObject.GetComponent<AudioSource> ().clip = Cheering;
		gameObject.GetComponent<AudioSource> ().Play ();
	}

	public void BooSoundFunc ()
	{
		
	}
}
