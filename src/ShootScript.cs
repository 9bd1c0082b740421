/*
 * Drives a single kick in a swipe-to-shoot football scene. Shoot starts the kicker's run-up at a
 * speed taken from FakePowerShot. RealShoot turns the finished swipe into a launch speed and angle
 * for the projectile targeter and changes the game time scale. StartNewBall puts ball, kicker and
 * goalkeeper back for the next attempt. Power-shot, target and freeze flags set elsewhere are read
 * here, and most are cleared once used so each affects one ball, while Update forces StartNewBall
 * when a ball runs longer than Ball_Max_Timer.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using CodeStage.AntiCheat.ObscuredTypes;



public class ShootScript : MonoBehaviour {

public DefenderHit_Ball Ball_GO;
public DetectHit Player_Hips_GO;

public StartScript StartScript_Script;

public List <GameObject> AllAvaibleChars = new List<GameObject>();

public List <GameObject> trajectoryPoints = new List<GameObject>();

	public GameObject[] TargetPos;

	public float Speed ;
	public GameObject Ball;
	public Vector3 StartPos ;
	public projectileTargeter ProjecTileTarget;
	public MouseSwipe MouseSwipeScript;



	Animator PlayerAnimC;

	public float PowerOfShoot ;


	public bool TutorialBool;

 /// <summary>
 /// Shot power that scales the kicker's animation speed in Shoot and the game time scale in
 /// RealShoot.
 /// </summary>
 public float FakePowerShot ;

	bool SlowMotionBool;
	GameObject TargetedGO;

 public GameObject PlayerGO;

 public bool LeftBool;

 /// <summary>
 /// Base animator speed computed in Shoot; RealShoot adds the power-shot, super-power-shot or rage
 /// bonus on top of it, so Shoot has to run before RealShoot.
 /// </summary>
 float SpeedUp ;

 public float SpeedBonus;

 public GameObject VisualBallGO;

 float SpeedF ;

 public GameObject CamGO;

 public float SwipeBonusSpeed;
 public float SwipeBonusHeight;

public bool RageShooting;

public GameObject GoalMiddlePointGO;

/// <summary>
/// Distance term for the launch speed: one unit for every 6 units of ball-to-goal distance beyond
/// 9.
/// </summary>
float PowerDown;

public bool ShowCurving; 

public GameObject ShowCurvingGO;

public GameObject  SphereInstantiateGO;

public bool startTimer;

public float timer;


public GameObject BallGO;
public GameObject TargetGO2;

public bool ChallangeRandomizeBool;

public GameObject GoalTriggerGO;


public GameObject RandomSpawnGO;

public GameObject GoalKeeperGO;

public GameObject PlayerBallGO;




public GameObject AreasGO;



public bool ActivateMovableTargetBool;
public bool ActivateMovableTargetBool2;


public bool PowerShotBool;



public bool SuperPowerShotBool;


public GameObject GlowGameObject;

public GameObject SuperPowerShotParticleGO;

public GameObject MainTargetGO_2;
public GameObject MovableGO_2;

public GameObject MainTargetGO;
public GameObject MovableGO;


public int OldScoreInt;


public GameObject Miss_GO;


/// <summary>
/// Cleared by RealShoot; if it is still false when StartNewBall runs, that shot is counted as a
/// miss and the flag is set so it is counted only once.
/// </summary>
public bool DontCalcMiss;

public Matchmaker match_maker_script;

/// <summary>
/// Misses since the last crying sound; it goes back to 0 when it reaches 3.
/// </summary>
int MissCounter;

public GameObject FreezeUI_GO;

public bool DontCalcMultiplier;

public GameObject DefenderGO;
public bool SlowDownGoalKeeper;

public bool FreezeGoalKeeperBool ;

public bool ActivateDefenderFreezeBool;
public bool ActivateGoalKeeperFreezeBool;

/// <summary>
/// Seconds of scaled game time a ball may run after StartTimerBool is set before Update forces the
/// next ball.
/// </summary>
public float Ball_Max_Timer;
public bool StartTimerBool;


	// Use this for initialization
	void Start () {

 // The saved character index selects from AllAvaibleChars, and any value above 1 falls back to the
 // first entry.
 int PlayerIDInt = ObscuredPrefs.GetInt("YourPlayer");

	if (PlayerIDInt <= 1)
	{

						PlayerGO = AllAvaibleChars[PlayerIDInt];
	}
	else
	{
			PlayerGO = AllAvaibleChars[0];
	}





// The ball's position at startup is the spot ResetGame returns it to.
StartPos = Ball.transform.position;
PlayerAnimC = PlayerGO.GetComponent<Animator>();

// The current player's prefab name builds the ES2 key used to load its saved power.
GameObject PlayerPrefab =  Resources.Load("PlayerPrefabs/" + ObscuredPrefs.GetString("CurrentPlayer") ) as GameObject ;

FakePowerShot = ES2.Load<float>(PlayerPrefab.name + ".txt?tag=Power");

FakePowerShot = 100f;

Debug.Log("Power Saved: " + PowerOfShoot );


	}

	/// <summary>
	/// Zeroes the total started and hit shot counters and the new score on StartScript_Script.
	/// </summary>
	public void RematchFunc()
	{
		StartScript_Script.TotalShootsStarted = 0;
		StartScript_Script.TotalShootsHitted = 0;
		StartScript_Script.NewScoreInt = 0;
	}


/// <summary>
/// Starts the run-up. The animator speed works out to 0.875 + 0.002 × FakePowerShot, so a power of
/// 100 gives 1.075.
/// </summary>
public void Shoot()
{
				PlayerGO.GetComponent<PlayerScript>().StartShootAnimation();

				SpeedUp = 0.875f + 0.004f * FakePowerShot;
				SpeedUp = SpeedUp - 0.002f * FakePowerShot;
				
				PlayerAnimC.SetFloat("Speed",  SpeedUp);

}



/// <summary>
/// WaitForSeconds counts scaled time, so at the 0.4 tutorial time scale the half second lasts 1.25
/// real seconds before normal speed returns and the curve hint is hidden.
/// </summary>
IEnumerator  Delay()
{
yield return new WaitForSeconds(0.5f);

		 Time.timeScale = 1;

ShowCurvingGO.SetActive(false);
}



/// <summary>
/// Launches the ball from the finished swipe. It counts the shot as started, sets the time scale,
/// converts swipe height and goal distance into the speed and angle given to ProjecTileTarget, then
/// starts the ball animation, camera follow and trail.
/// </summary>
public void RealShoot()
{
		DontCalcMiss = false;


	MouseSwipeScript.ShootStartedBool = true;





StartScript_Script.Shoots_Started++;
StartScript_Script.TotalShootsStarted++;




	MouseSwipeScript.SwipeSpeed2 = 0;


float DistF = Vector3.Distance(Ball.transform.position, GoalMiddlePointGO.transform.position );

  


 // A power of 100 gives a time scale of 1.1, and a power of 0 gives 0.9.
 Time.timeScale = 0.9f + (FakePowerShot  * 0.002f);


if ( TutorialBool )
{
// The tutorial curve hint replaces that with a 0.4 slow motion, which Delay undoes.
if (ShowCurving == true)
{
		ShowCurvingGO.SetActive(true);

 Time.timeScale = 0.4f;
 StartCoroutine(Delay());

}
}



	// Keeper animator speeds of 0 or 0.4 are left alone. Any other speed becomes the inverse of
	// the time scale, for example 1 / 1.1 ≈ 0.91, so the keeper moves at its usual on-screen pace.
	if ( (GoalKeeperGO.GetComponent<Animator>().speed != 0) && (GoalKeeperGO.GetComponent<Animator>().speed != 0.4f) )
	{
GoalKeeperGO.GetComponent<Animator>().speed = 1/ Time.timeScale;
		
	}
	





// A ball 15 units from the goal middle gives (15 - 9) / 6 = 1, and a ball closer than 9 units
// gives a negative value that lowers the speed.
PowerDown = 1 * ( ( DistF - 9)  /  6 ) ;


// Above a swipe height of 0.75 the speed falls as the swipe gets higher. Height 1 with PowerDown 1
// gives 12.7 + 1 + 0.9 - 3.5 = 11.1, against 13.7 for any height at or below 0.75.
if (MouseSwipeScript.SwipeHeight > 0.75f)
{
				SpeedF = 12.7f  + PowerDown + 0.9f - MouseSwipeScript.SwipeHeight * 3.5f  ;

}

if (MouseSwipeScript.SwipeHeight <= 0.75f)
{
				SpeedF = 12.7f   + PowerDown;

}


	// The angle grows with swipe height times SwipeBonusHeight, and above a height of 0.75 that
	// bonus is scaled by 1.1.
	float AngleBonusHeight = 3.5f + MouseSwipeScript.SwipeHeight * SwipeBonusHeight  ;
	if (MouseSwipeScript.SwipeHeight <= 0.75f)
	{
		AngleBonusHeight = 3.5f + MouseSwipeScript.SwipeHeight * SwipeBonusHeight  ;
	}
		if (MouseSwipeScript.SwipeHeight > 0.75f)
	{
		AngleBonusHeight = 3.5f + MouseSwipeScript.SwipeHeight * SwipeBonusHeight * 1.1f  ;
	}


		// The power-shot and super-power-shot flags are used once here and cleared, while rage
		// stays set and adds its bonus to every shot.
		if (PowerShotBool == true)
	{
		PlayerAnimC.SetFloat("Speed",  0.2f + SpeedUp);
		PowerShotBool = false;
	}

	if (SuperPowerShotBool == true)
	{
		PlayerAnimC.SetFloat("Speed",  0.35f + SpeedUp);
		SuperPowerShotBool = false;
	}





	if (RageShooting == true)
	{
		PlayerAnimC.SetFloat("Speed",    0.15f + SpeedUp);
	}



 	// The speed and angle are written to the targeter before getBearing2 runs on it.
 	ProjecTileTarget.initialVelocity2 =       SpeedF    ;

	ProjecTileTarget.AngleSwipeHeight = AngleBonusHeight ;


	VisualBallGO.GetComponent<Animator>().Play("BallAnimation");

	ProjecTileTarget.getBearing2();

	CamGO.GetComponent<ReplayCams>().FollowBool = true;
	Ball.GetComponent<TrailRenderer>().time = 0.5f;
			Ball.GetComponent<TrailRenderer>().enabled = true;



}









/// <summary>
/// Returns the ball to StartPos at rest with normal time and sets No_SwipeBool on the MouseSwipe
/// component. It also resets the timer and the replay camera.
/// </summary>
public void ResetGame()
{

	
	 Time.timeScale = 1;

	GetComponent<MouseSwipe>().No_SwipeBool = true;
	

					Ball.transform.eulerAngles = Vector3.zero;
					// The body is made kinematic while its velocity is cleared, and it is released
					// again at the end.
					Ball.GetComponent<Rigidbody>().isKinematic = true;
					Ball.GetComponent<Rigidbody>().velocity = Vector3.zero;
					// The trail is switched off and its time zeroed before the ball is moved, so
					// no streak is drawn from the old spot to StartPos; it is turned back on
					// afterwards.
					Ball.GetComponent<TrailRenderer>().enabled = false;	
					Ball.GetComponent<TrailRenderer>().time = 0;
					Ball.transform.position = StartPos;
					Ball.GetComponent<TrailRenderer>().enabled = true;

					Ball.GetComponent<TrailRenderer>().time = 0.6f;
					Ball.GetComponent<Rigidbody>().isKinematic = false;

startTimer = false;StartTimerBool = false;timer = 0;


CamGO.GetComponent<ReplayCams>().ResetCam();

 	CamGO.GetComponent<ReplayCams>().FollowBool = false;

 Time.timeScale = 1;
 VisualBallGO.GetComponent<Animator>().Play("NoAnimation");




}









public void PlayMissAnimation()
{
	Miss_GO.GetComponent<Animator>().SetTrigger("START");

}



/// <summary>
/// Sets up the next attempt. It records a miss when one is due and applies the pending power-shot,
/// target and freeze flags. It then repositions ball, kicker and goalkeeper, resets time, timer and
/// camera, and enables swiping last.
/// </summary>
public void StartNewBall()
{




ProjecTileTarget.DisableTrajecView();



	StartScript_Script.NewBallFunction();





// RealShoot clears DontCalcMiss, so unless it was set during the shot the ball is recorded as a
// miss here, once per shot.
if (DontCalcMiss == false)
{
  	match_maker_script.MissingInt2 = 1;
		DontCalcMiss = true;
		MissCounter++;
	
}




// Every third miss plays the crying sound and restarts the count.
if (MissCounter == 3)
{
						StartScript_Script.LoughingSoundsGO.GetComponent<PlayerSounds>().PlayCrying_Me();
						MissCounter = 0;
}





ProjecTileTarget.CalcOnce = false;
ProjecTileTarget.FinalTargetP.SetActive(false);






BallGO.GetComponent<HitScript>().HitCounterInt = 0;




		MouseSwipeScript.ShootStartedBool = false;


if (PowerShotBool == true)
{
	PlayerGO.GetComponent<ShootSoundScript>().PowerShotBool = true;

	ProjecTileTarget.PowerShotBool2 = true;
	GlowGameObject.SetActive(true);

}

if ( SuperPowerShotBool == true)
{

	DefenderGO.GetComponent<DefendersScript>().RageBool2 = true;

	SuperPowerShotParticleGO.SetActive(true);
}
else
{
	DefenderGO.GetComponent<DefendersScript>().RageBool2 = false;
}

// With neither power flag set, every power effect is switched off.
if ((PowerShotBool == false) && (SuperPowerShotBool == false) )
{
	PlayerGO.GetComponent<ShootSoundScript>().PowerShotBool = false;
	GlowGameObject.SetActive(false);
	SuperPowerShotParticleGO.SetActive(false);
	ProjecTileTarget.PowerShotBool2 = false;
}



	// A pending movable-target flag creates a random multiplier once; without it the main target
	// is hidden.
	if (ActivateMovableTargetBool2 == true)
	{
	
			MovableGO.GetComponent<MultiplierScript>().CreateRandomMultiplier();

				ActivateMovableTargetBool2 = false;


	}
	else
	{
		 MainTargetGO.SetActive(false);
	}
	




		if (ActivateMovableTargetBool == true)
	{
	
			MovableGO_2.GetComponent<MultiplierScript>().CreateRandomMultiplier();

				ActivateMovableTargetBool = false;


	}
	else
	{
		 MainTargetGO_2.SetActive(false);
	}


	


	StartScript_Script.ExtraPoint = 1;




StartTimerBool = false;



StartScript_Script.ResetGoal();




// The keeper's IK is switched off and its idle pose restored before it is moved.
GoalKeeperGO.GetComponent<RootMotion.FinalIK.BipedIK>().enabled = false;
GoalKeeperGO.GetComponent<Animator>().Play("Idle");



AreasGO.SetActive(true);


		BallGO.transform.localPosition = new Vector3(0.497f,0.124f,0.77f);

		PlayerGO.transform.localPosition = new Vector3(0.34f,0.02f,-1.26f);

 PlayerGO.transform.LookAt(TargetGO2.transform.position);




		GoalTriggerGO.SetActive(true);

StartScript_Script.CalcShootHitted();
		
		Time.timeScale =1;

				
		startTimer = false; 	StartTimerBool = false; timer = 0;


CamGO.GetComponent<ReplayCams>().ResetCam();

 	CamGO.GetComponent<ReplayCams>().FollowBool = false;

		VisualBallGO.GetComponent<Animator>().Play("NoAnimation");


		if (ChallangeRandomizeBool == true)
	{
	GetComponent<RandomPositions>().RandomizePositions2();
				ChallangeRandomizeBool = false;
	}



// The kicker's controller is reloaded and set to the pass pose with root motion off while the
// spawn position is worked out, then enabled with root motion on.
PlayerAnimC.runtimeAnimatorController = Resources.Load("New Animator Controller 1") as RuntimeAnimatorController;
PlayerAnimC.Play("soccer_pass");
PlayerAnimC.applyRootMotion = false;
RandomSpawnGO.GetComponent<RandomSpawnPosition>().CalcRandomSpawnPos();


PlayerAnimC.enabled = true;
PlayerAnimC.applyRootMotion = true;




// The animator is disabled while the keeper's rotation is zeroed and is then re-enabled.
GoalKeeperGO.GetComponent<Animator>().enabled = false;
GoalKeeperGO.transform.eulerAngles = Vector3.zero;

GoalKeeperGO.GetComponent<Animator>().enabled = true;




// The unit direction from the keeper's current spot to the ball places the keeper one unit from
// the fixed point (-1.05, 0.022, -10) toward the ball, and the keeper is then turned to face the
// kicker.
Vector3 offsetPos = (BallGO.transform.position )  - GoalKeeperGO.transform.position ;


offsetPos = offsetPos.normalized;
GoalKeeperGO.transform.position = new Vector3(-1.05f, 0.022f, -10f) +offsetPos   ;

GoalKeeperGO.transform.LookAt(PlayerGO.transform.position);




		// The ball is set back on its spot after the spawn and keeper moves.
		BallGO.transform.localPosition = new Vector3(0.497f,0.124f,0.77f);

	// A pending defender freeze puts up the ice block once; without it the block is removed.
	if (ActivateDefenderFreezeBool == true)
	{
			StartScript_Script.ActivateIceBlock();
			ActivateDefenderFreezeBool = false;

	}
	else
	{
				StartScript_Script.DeactivateIceBlock();
	}

	// The two keeper flags choose one action. Both set freezes, only the freeze flag freezes, only
	// the slow flag slows, and neither resets the keeper. Each flag that is used is cleared, so
	// the later checks do not act on it again.
	if ((SlowDownGoalKeeper == true ) && (ActivateGoalKeeperFreezeBool == true) )
	{
				StartScript_Script.FreezeGoalKeeper();
			ActivateGoalKeeperFreezeBool = false;
			SlowDownGoalKeeper = false;
	}

	else if ((SlowDownGoalKeeper == false ) && (ActivateGoalKeeperFreezeBool == false) )
	{
				StartScript_Script.ResetGoalKeeper();
					
	}

		if ((SlowDownGoalKeeper == false ) && (ActivateGoalKeeperFreezeBool == true) )
	{
			StartScript_Script.FreezeGoalKeeper();

			ActivateGoalKeeperFreezeBool = false;
					
	}

			if ((SlowDownGoalKeeper == true ) && (ActivateGoalKeeperFreezeBool == false) )
	{
				StartScript_Script.SlowDownGoalkeeper();
					SlowDownGoalKeeper  = false;
	}



	// The flags are consumed by now, so the freeze UI follows the ice blocks they put up.
	if ((StartScript_Script.IceBlockGO.activeSelf == true ) || (StartScript_Script.IceBlockGO_Goalkeeper.activeSelf == true) )
	{
		FreezeUI_GO.SetActive(true);
	}
	else
	{
		FreezeUI_GO.SetActive(false);
	}



	// After positioning, the hit guards on the ball and hips are re-armed and swiping is enabled.
	StartScript_Script.NewBallFunction_After_positioning();

	this.Ball_GO.Once = false;
	this.Player_Hips_GO.Once = false;

	MouseSwipeScript.enabled = true;

	GetComponent<ObsticlesScript>().CreateObsticle2();


}




	/// <summary>
	/// Only recalculates the hit count on StartScript_Script and resets nothing else.
	/// </summary>
	public void StartNewBallDelay()
{
		StartScript_Script.CalcShootHitted();
}

	// Update is called once per frame
	void Update () 
	{

// The timer adds scaled delta time, so slow motion stretches the limit. StartNewBall clears
// StartTimerBool and the timer, so the limit triggers once per run.
if (StartTimerBool == true)
{
timer += Time.deltaTime;




if (timer > Ball_Max_Timer)
{
			StartNewBall();
}


}

	}

}
