/*
 * Pressing the 2 key starts the ball's Trick state and a player animation state in the same frame.
 */
using UnityEngine;

public class AwesomeAnimation : MonoBehaviour {

	public GameObject PlayerGO;
	public GameObject BallGO;


	void Start () 
	{
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (Input.GetKeyDown ("2")) 
		{
			BallGO.GetComponent<Animator> ().Play("Trick");
			PlayerGO.GetComponent<Animator> ().Play("mixamo.com 0");
		}
	}
}
