/*
 * A MonoBehaviour whose Start and Update bodies are empty, so it does no work.
 */
using UnityEngine;

public class StartNextAnimation : MonoBehaviour {

	void Start () {
	
	}
	
	void Update () {
	
	}
}
