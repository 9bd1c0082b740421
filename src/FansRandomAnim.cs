/*
 * Gives each crowd member a random start-up variant that sets the animator speed, the starting
 * clip, or both, then plays a reaction clip when flagged. StartingBool plays the reaction tied to
 * the start-up choice once IntervallTime seconds have passed, then clears itself; StartBool plays
 * a freshly chosen reaction on the next frame and clears itself. Both flags are one-shot and must
 * be set again from elsewhere to repeat.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine.UI;
public class FansRandomAnim : MonoBehaviour {

	int RandomAnimtation;
	public Animator FanAnimC;

	float timer;
	public float IntervallTime;

	public bool StartingBool;
	public bool StartBool;
	void Start () {
	
		FanAnimC = GetComponent<Animator> ();

		// The int overload of Random.Range excludes its upper bound, so this picks 1 to 5; the
		// same number later selects the delayed reaction.
		RandomAnimtation = UnityEngine.Random.Range (1, 6);
		if(RandomAnimtation ==1){
			FanAnimC.speed = 0.65f;
			FanAnimC.Play ("Idle2");
		}
		if(RandomAnimtation ==2){
			FanAnimC.speed = 0.9f;

		}
		if(RandomAnimtation ==3){
			FanAnimC.speed = 0.7f;

		}
		if(RandomAnimtation ==4){
			FanAnimC.Play ("Idle2");
			FanAnimC.speed = 0.8f;

		}
		if(RandomAnimtation ==5){
			FanAnimC.Play ("HandsUp");

		}
		if(RandomAnimtation ==6){
			FanAnimC.speed = 0.6f;

		}
	}




	void Update () {
		if(StartingBool == true){
			timer += Time.deltaTime;
			if(timer > IntervallTime){

				if(RandomAnimtation ==1){
					FanAnimC.Play ("ArmWave");
				}
				if(RandomAnimtation ==2){
					FanAnimC.Play ("Yelling");
				}
				if(RandomAnimtation ==3){
					FanAnimC.Play ("HandsUp");

				}
				if(RandomAnimtation ==4){
					FanAnimC.Play ("Clapping");

				}
				if(RandomAnimtation ==5){
					FanAnimC.Play ("HandsUp");
				}
				if(RandomAnimtation ==6){
					FanAnimC.Play ("ArmWave");
				}
				StartingBool = false;
				timer = 0;
			}
		}
		if(StartBool == true){
			RandomAnimtation = UnityEngine.Random.Range (1, 4);
			if(RandomAnimtation ==1){
				FanAnimC.Play ("ArmWave");
			}
			if(RandomAnimtation ==2){
				FanAnimC.Play ("Yelling");
			}
			if(RandomAnimtation ==3){
				FanAnimC.Play ("HandsUp");

			}
			if(RandomAnimtation ==4){
				FanAnimC.Play ("Clapping");

			}
			StartBool = false;

		}

	}
}
