/*
 * Controls one defender during an attack. Each new attack puts it back at its stored spot and
 * rolls a move type. Update then counts toward a tackle while no shot is in progress, steps or
 * jumps once when a shot starts, and turns once toward the ball after the ball passes. The tackle
 * delay is recomputed from a baseline through the rage, hit-count and elapsed-time options. A
 * successful tackle pushes penalties into the shared StartScript.
 */
using UnityEngine;
using System.Collections;

public class DefendersScript : MonoBehaviour
{
	/// <summary>
	/// Move type for the current attack: 1 steps left, 2 steps right, 3 jumps. Update sets it to 0
	/// after the timed tackle, which stops the per-move logic until the next
	/// StartNewAttackDefender.
	/// </summary>
	public int Left_Right_Tackle;

	public MouseSwipe MouseSwipeScript;

	public float TackleDelayF;

	public bool AttackerBool;

	public bool StartAttackingBool;

	public Animator ThisAnim;

	public GameObject DefenderPos;

	private Vector3 StartPosDefender_LocalPos;

	public float DefenseF;

	public Transform Ball_GO;

	public int AgressionInt;

	/// <summary>
	/// Baseline that every recomputation of TackleDelayF starts from, so the options do not stack
	/// across attacks.
	/// </summary>
	private float Start_TackleF;
	public GameObject PlayerGO;

	float timerf;

	public bool GoLeftOnce,GoRightOnce;

	public bool LookOnceBool;

	private float DistanceToPlayer;

	public float DistanceStartTacklingF;
	//New Propertys
	//Game FreezeTime
	public bool FreezingBool2;

	//Player Slow Down
	public bool SlowDownPlayerBool;

	//Rage
	public bool RageBool;
	/// <summary>
	/// Counts timed tackles over the object's lifetime and is never reset in this class, so rage
	/// applies from the second tackle onward.
	/// </summary>
	int RageCounter;

	//GreatEnemy Not Flickering
	public bool  NotDisapearingBool;

	//Reduce Multiplikator
	public bool ReducingMultiplierBool;

	//Stone Mode
	public bool GetStrongerWhenYouHitBool;

	//Ice Mode
	public bool NotFreezable;

	//JustTime
	public bool StrongerOverTime;

	public bool MiunsMultiplierAppear;

	public bool RageBool2;

	public StartScript startscript;
	/// <summary>
	/// Timer value at start or at the last successful tackle; the StrongerOverTime ramp measures
	/// from it.
	/// </summary>
	float StartTimeF;

	void Start ()
	{
		// Captured before the object is deactivated, so every attack can restart the defender from
		// its placed position.
		StartPosDefender_LocalPos = transform.localPosition;
		gameObject.SetActive (false);
		Start_TackleF = TackleDelayF;
		StartTimeF = startscript.Timer;
	}

	public void CalcTackleValue (int Agression)
	{
		// Subtracts Agression percent of a second from the current delay, e.g. 1.5 s with 40 gives
		// 1.1 s. Repeated calls keep subtracting, and each result becomes the new baseline.
		TackleDelayF = TackleDelayF - 1 * Agression / 100f;
		Start_TackleF = TackleDelayF;
	}

	public void StartNewAttackDefender ()
	{
		timerf = 0;
		GoLeftOnce = false;
		LookOnceBool = false;
		GoRightOnce = false;
		transform.localPosition = StartPosDefender_LocalPos;
		gameObject.SetActive (true);
		GetComponent<LookAtScript> ().LookAtTargetDefender ();
		// Int Random.Range excludes its maximum, so this yields 1.499 to 3.498. Truncation gives
		// 1, 2 or 3, and 2 covers 1000 of the 2000 values, about twice as likely as each of the
		// others.
		float GetRandomTackleDirection = Random.Range (1499, 3499) / 1000f;
		Left_Right_Tackle = (int)GetRandomTackleDirection;

		if (Left_Right_Tackle == 0) {
			StartCoroutine (StartTackleDelay ());
		}
	}

	IEnumerator StartTackleDelay ()
	{
		// TackleDelayF is read when the coroutine starts, and the tackle is skipped if a shot
		// began during the wait.
		yield return new WaitForSeconds (TackleDelayF);
		if (!MouseSwipeScript.ShootStartedBool) {
			GetComponent<Animator> ().SetTrigger ("TackleBool");
		}
	}

	public void SucessfullTackled ()
	{
		//Freeze Ice Function
		if (FreezingBool2) {
			startscript.FreezePlayerBool = true;
		}

		//Slow down player
		if (SlowDownPlayerBool) {
			startscript.SlowDownPlayer = true;
		}

		//Only reduce min multiplier
		if (ReducingMultiplierBool) {
			// Takes 3 off the multiplier but not below zero, e.g. 2 becomes 0 and 5 becomes 2.
			startscript.MultiplierCounter = startscript.MultiplierCounter - 3;
			if (startscript.MultiplierCounter < 0) {
				startscript.MultiplierCounter = 0;
			}
			startscript.UpdateMultiplierCounter ();

		}

		//Just time mode
		StartTimeF = startscript.Timer;
	}

	void	Defender_Action ()
	{
		//Get step by step more powerfull
		if (GetStrongerWhenYouHitBool) {
			// Shortens by 0.03 s per hit shot, e.g. a base of 1.5 s after 10 hits gives 1.2 s.
			TackleDelayF = Start_TackleF - (startscript.TotalShootsHitted * 0.03f);
		}

		//New getting stronger
		if(StrongerOverTime){
			// Shortens by 0.0035 s per unit the Timer has moved below StartTimeF, e.g. 100 units
			// gives 0.35 s. When both options are on, this assignment wins.
			TackleDelayF = Start_TackleF - ((StartTimeF- startscript.Timer)*0.0035f) ;
			
		}
	}

	// Update is called once per frame
	void Update ()
	{
	
		// Runs every frame whatever the move type, so staying within DistanceStartTacklingF of the
		// player keeps firing the tackle trigger.
		DistanceToPlayer = Vector3.Distance (PlayerGO.transform.position, transform.position);
		if (DistanceToPlayer < DistanceStartTacklingF) {
			GetComponent<Animator> ().SetTrigger ("TackleBool");
		}

		if (Left_Right_Tackle == 1) {
			if (MouseSwipeScript.ShootStartedBool && !GoLeftOnce) {
				Defender_Action ();

				if(RageBool2){
					GetComponent<Animator> ().SetTrigger ("Slip");
				}else{
					GetComponent<Animator> ().SetTrigger ("StepLeft");
				}

				GoLeftOnce = true;
			}
			if (!MouseSwipeScript.ShootStartedBool) {
				timerf = timerf + Time.deltaTime;
				if (timerf > TackleDelayF) {
					if (!MouseSwipeScript.ShootStartedBool) {
						GetComponent<Animator> ().SetTrigger ("TackleBool");

						// From the second tackle on, rage sets the delay 0.2 s under the baseline
						// and speeds the animator to 1.1. Otherwise speed returns to 1, and the
						// delay returns to the baseline unless a ramp option sets it.
						RageCounter++;
						
						if (RageBool && RageCounter > 1) {
							TackleDelayF = Start_TackleF - 0.2f;
							GetComponent<Animator> ().speed = 1.1f;
						} else {
							if (!GetStrongerWhenYouHitBool && !StrongerOverTime) {
								TackleDelayF = Start_TackleF;
							}
							GetComponent<Animator> ().speed = 1.0f;

						}
						Defender_Action ();
					}
					Left_Right_Tackle = 0;
					timerf = 0;
				}
			}
			// Once the ball's z falls below the defender's, the defender turns once toward the
			// ball's x side. RageBool2 replaces these turns with Slip.
			if (Ball_GO.transform.position.z < transform.position.z && LookOnceBool == false) {
				if (Ball_GO.transform.position.x < transform.position.x) {
					if(RageBool2){
						GetComponent<Animator> ().SetTrigger ("Slip"); 
					}else{
					GetComponent<Animator> ().SetTrigger ("LookLeft"); 
					}

				} else {
					if(RageBool2){
						GetComponent<Animator> ().SetTrigger ("Slip");
					}else{
					GetComponent<Animator> ().SetTrigger ("LookRight"); 
					}
				}
				LookOnceBool = true;
			}
		}

		if (Left_Right_Tackle == 2) {

			if (MouseSwipeScript.ShootStartedBool && !GoRightOnce) {
				Defender_Action ();
				GetComponent<Animator> ().SetTrigger ("StepRight");

				GoRightOnce = true;
			}
			if (!MouseSwipeScript.ShootStartedBool) {
				timerf = timerf + Time.deltaTime;
				if (timerf > TackleDelayF) {
					if (!MouseSwipeScript.ShootStartedBool) {
						RageCounter++;

						if (RageBool && RageCounter > 1) {
							TackleDelayF = Start_TackleF - 0.2f;
							GetComponent<Animator> ().speed = 1.1f;
						} else {
							if (!GetStrongerWhenYouHitBool && !StrongerOverTime) {
								TackleDelayF = Start_TackleF;
							}
							GetComponent<Animator> ().speed = 1.0f;
						}
						Defender_Action ();
						GetComponent<Animator> ().SetTrigger ("TackleBool");
					}
					Left_Right_Tackle = 0;
					timerf = 0;
				}
			}
			if (Ball_GO.transform.position.z < transform.position.z && LookOnceBool == false) {
				if (Ball_GO.transform.position.x < transform.position.x) {
					if(RageBool2){
						GetComponent<Animator> ().SetTrigger ("Slip"); 
					}else{
					GetComponent<Animator> ().SetTrigger ("LookLeft"); 
					}
				} else {
					if(RageBool2){
						GetComponent<Animator> ().SetTrigger ("Slip");
					}else{
						GetComponent<Animator> ().SetTrigger ("LookRight"); 
					}
				}
				LookOnceBool = true;
			}

		}
		//New Tackle Slide (old - Jump)
		if (Left_Right_Tackle == 3) {
			
			if (MouseSwipeScript.ShootStartedBool && !GoRightOnce) {
				Defender_Action ();
				if(RageBool2){
					GetComponent<Animator> ().SetTrigger ("Slip");
				}else{
					GetComponent<Animator> ().SetTrigger ("Jump");

				}
				GoRightOnce = true;
			}
			if (!MouseSwipeScript.ShootStartedBool) {
				timerf = timerf + Time.deltaTime;
				if (timerf > TackleDelayF) {
					if (!MouseSwipeScript.ShootStartedBool) {
						RageCounter++;
						
						if (RageBool && RageCounter > 1) {
							TackleDelayF = Start_TackleF - 0.2f;
							GetComponent<Animator> ().speed = 1.1f;
						} else {
							if (!GetStrongerWhenYouHitBool && !StrongerOverTime) {
								TackleDelayF = Start_TackleF;
							}
							GetComponent<Animator> ().speed = 1.0f;
						}
						Defender_Action ();
						GetComponent<Animator> ().SetTrigger ("TackleBool");
					}
					Left_Right_Tackle = 0;
					timerf = 0;
				}
			}
			if (Ball_GO.transform.position.z < transform.position.z && LookOnceBool == false) {
				if (Ball_GO.transform.position.x < transform.position.x) {
					if(RageBool2){
						GetComponent<Animator> ().SetTrigger ("Slip"); 
					}else{
					GetComponent<Animator> ().SetTrigger ("LookLeft"); 
					}
				} else {
					if(RageBool2){
						GetComponent<Animator> ().SetTrigger ("Slip");
					}else{
					GetComponent<Animator> ().SetTrigger ("LookRight"); 
					}
				}
				LookOnceBool = true;
			}

		}
	}

	public void ResetAttacking ()
	{
		AttackerBool = false;
		ThisAnim.Play ("Idle");
		ThisAnim.SetBool ("AttackBool", false);
		// Local zero puts the defender at its parent's origin, not at the stored start spot.
		transform.localPosition = Vector3.zero;
		GetComponent<LookAtScript> ().enabled = true;

	}

	public void StartAttacking ()
	{
		StartAttackingBool = true;
		transform.localPosition = Vector3.zero;
		GetComponent<LookAtScript> ().enabled = true;
	}

	public void EndJumpBool ()
	{
		ThisAnim.SetBool ("JumpBool", false);
	}
}
