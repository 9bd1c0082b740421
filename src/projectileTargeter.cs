/*
 * Launches the ball along a swiped direction, predicts its ballistic path with markers and
 * schedules the goalkeeper's reaction. getBearing2 turns the ball, has DrawAimingTrajectory2
 * sample 150 points into the shared trajectoryPoints list, then gives the ball that same launch
 * velocity. When short raycasts along those points hit a collider tagged GoalAreas, the keeper
 * coroutine starts at once; when impact is at least 0.35 s away, Recalc repeats the search later
 * through DelayCalc instead. With no area hit, the first point whose z falls below the keeper's
 * triggers a look reaction. Update marks where the ball enters the goal mouth, and keys 2 to 4
 * trigger hand moves.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class projectileTargeter : MonoBehaviour
{

	/// <summary>
	/// When true, the keeper coroutine skips the save logic, plays PowerShootReaction and then
	/// clears this flag.
	/// </summary>
	public bool PowerShotBool2; public bool highTrajectory;
	public Vector3 targetPosition;
	public GameObject Ball;

	public bool angleNotFound;

	public float Prezision;

	/// <summary>
	/// Pitch offset in degrees, subtracted from the ball's x angle in getBearing2; AngleYSwipe
	/// below is added to its yaw along with 180.
	/// </summary>
	public float AngleSwipeHeight;
	public float AngleYSwipe;

	/// <summary>
	/// Saved Power value of the current player prefab times 0.006 (Power 50 gives 0.3); it shrinks
	/// the keeper's reach on both sides.
	/// </summary>
	float PowerF;

	/// <summary>
	/// Moved to the trajectory point just before the predicted impact or keeper crossing; the hand
	/// IK targets copy its position.
	/// </summary>
	public GameObject FinalTargetGO;

	/// <summary>
	/// Seconds from launch to the predicted impact: step index times the 0.011 s sample interval.
	/// </summary>
	public float DestinationTime;

	public GameObject GoalKeeperGO;

	/// <summary>
	/// Layers that the 0.5-unit raycasts along the predicted path can hit.
	/// </summary>
	public LayerMask myLayerMask;

	/// <summary>
	/// Stays true until a raycast finds a GoalAreas collider; PlayNotTargetReaction acts only while
	/// it is still true.
	/// </summary>
	public bool NoTargetFoundBool;
	bool DoNotJumpBool;

	public ShootScript Shoot_script;

	public MyInterActionSystem MyInterActionGoalKeeper;

	/// <summary>
	/// Marker objects: the launch preview puts one on every third sample, the in-flight redraw one
	/// per 0.033 s step.
	/// </summary>
	public GameObject[] ViewTrajecTory;

	Vector3 trajectoryPosition2;

	float TimerF;

	/// <summary>
	/// Vertical acceleration fed to ComputePositionAtTimeAhead; negative so points fall.
	/// </summary>
	public float gravity = -9.81f;

	/// <summary>
	/// Launch speed along the ball's forward axis, in units per second.
	/// </summary>
	public float initialVelocity2 = 25.5f;

	/// <summary>
	/// Marker that Update drops where the ball first passes between the posts and under the bar.
	/// </summary>
	public GameObject FinalTargetP;

	/// <summary>
	/// Goal mouth for Update: PillarRight must have the smaller x, and the ball counts only once
	/// its z is below PillarLeft's.
	/// </summary>
	public Transform PillarLeft,PillarRight,TopBorder;

	/// <summary>
	/// Update places FinalTargetP only while this is false and sets it true right after, so the
	/// marker is placed once.
	/// </summary>
	public bool CalcOnce;

	public GameObject GoalTriggerGO;

	/// <summary>
	/// Index of the matched area in GoalAreas, also used to read AnimationTime.
	/// </summary>
	int AreaInt;

    public GameObject LeftHandGO,RightHandGO,BothLeftHandGO,BothRightHandGO;

    /// <summary>
    /// Holds the computed reaction time, but the save branch sets it to 0 before any wait reads it.
    /// </summary>
    public float DelayTime;

    /// <summary>
    /// When true, the save animations skip most of the hand IK moves; rolled per shot from the
    /// keeper level.
    /// </summary>
    public bool IKoffBool;

	/// <summary>
	/// Set when the impact point is beyond the keeper's reach, so he looks instead of diving;
	/// cleared at the end of each reaction.
	/// </summary>
	bool NotJumpsBool;

	/// <summary>
	/// Keeper skill: a higher level lowers the chance of IK being off, shortens reaction time and
	/// widens reach.
	/// </summary>
	public int GoalKeeperlevelInt = 1;

    /// <summary>
    /// 150 predicted positions, 0.011 s apart; Start fills it so the draws can assign by index, and
    /// the in-flight redraw reads it back.
    /// </summary>
    public List<Vector3> trajectoryPoints = new List<Vector3>();

	public Rigidbody BallRigidbody;

	/// <summary>
	/// Goal area objects whose names are also Animator state names; index i lines up with
	/// AnimationTime[i].
	/// </summary>
	public List<GameObject> GoalAreas = new List<GameObject>();

    /// <summary>
    /// Seconds before impact at which each area's animation starts.
    /// </summary>
    public List<float> AnimationTime = new List<float>();

	public Animator GoalKeeperAnimC;

	/// <summary>
	/// Pre-sizes trajectoryPoints to the 150 slots the sampling loops index, then reads the
	/// player's Power stat.
	/// </summary>
	void Start()
	{
		for(int s = 0; s < 150; s++)
		{
	        trajectoryPoints.Add(Vector3.zero);
	    }

	    // The prefab is found by the name stored under CurrentPlayer; if none has that name,
	    // PlayerGO is null and reading its name below throws.
	    GameObject PlayerGO = Resources.Load("PlayerPrefabs/" + CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetString("CurrentPlayer")) as GameObject;

		// Reads the value tagged Power from an ES2 file named after the prefab.
		PowerF = ES2.Load<float>(PlayerGO.name + ".txt?tag=Power");
		PowerF = 0.006f*PowerF;
	}

	/// <summary>
	/// Aims and launches the ball; the returned rotation is this object's own, unchanged.
	/// </summary>
	public Quaternion getBearing2()
	{

		angleNotFound = false;
		Quaternion projectileBearing = this.transform.rotation;
		float range = Vector3.Distance(targetPosition, Ball.transform.position);
		// Zeroing the local angles first makes the swipe offsets apply relative to the parent
		// rather than on top of the previous shot; the extra 180 degrees of yaw turns forward half
		// a turn.
		Ball.transform.localEulerAngles = Vector3.zero;
		Ball.transform.eulerAngles = new Vector3(Ball.transform.eulerAngles.x - AngleSwipeHeight, Ball.transform.eulerAngles.y + AngleYSwipe + 180, Ball.transform.eulerAngles.z);
		

		Vector3 ShootDirection = Ball.transform.forward;

		// Must run after the rotation, since the prediction reads Ball.transform.forward; it also
		// sets the ball timer and keeper reaction before the ball moves.
		DrawAimingTrajectory2();
		BallRigidbody.velocity = ShootDirection * initialVelocity2;

		return projectileBearing;


	}

	/// <summary>
	/// Redraws the markers from the ball's current position and velocity during flight; returns
	/// this object's rotation.
	/// </summary>
	public Quaternion getBearingWhileFlying()
	{

		angleNotFound = false;
		Quaternion projectileBearing = this.transform.rotation;

		DrawAimingTrajectoryWhileFlying();
		return projectileBearing;


	}

	public void DisableTrajecView()
    {

    	for(int t = 0; t < ViewTrajecTory.Length; t ++)
    	{
    		ViewTrajecTory[t].SetActive(false);
    	}

    }

	/// <summary>
	/// Re-predicts from the ball's live state in 0.033 s steps, up to step 49, about 1.6 s ahead.
	/// </summary>
	void DrawAimingTrajectoryWhileFlying()
    {

    	NoTargetFoundBool = true;
    	DestinationTime = 0;
    	DoNotJumpBool = false;

      Vector3 _startVelocity = Ball.GetComponent<Rigidbody>().velocity;
      Vector3 startPosition = Ball.transform.position;


     		int disableInt = 0;
      // Finds the first sampled point (every third index) that is still ahead of the ball in z, so
      // markers for the part already flown are not placed again. Setting interval to 150 ends the
      // loop. The search stops 5 short of the end, so index interval + 5 stays in trajectoryPoints.
      for (int interval = 0; interval < trajectoryPoints.Count - 5; ++interval)
      {
      	if(interval%3==0)
      	{
      		if(Ball.transform.position.z < trajectoryPoints[interval + 5].z)
      		{disableInt = interval;
      			interval = 150;}
      	}
      }

      Debug.Log(disableInt);
      for (int interval = disableInt; interval < 50; ++interval)
      {
        // Step 30 is about 1 s ahead of the ball's current position.
        float timeAhead = 0.033f*interval;
        
        
					
         trajectoryPosition2 = ComputePositionAtTimeAhead(startPosition, _startVelocity, gravity, timeAhead);
					// The marker index equals the step here, and the last marker is never moved by
					// this loop.
					if(interval < ViewTrajecTory.Length - 1)
					{
         			ViewTrajecTory[interval].transform.position = trajectoryPosition2;
         		}
						
					
				if(interval > 5)
				{
				// The heading is the chord from the previous step, computed directly because
				// trajectoryPoints is not refreshed here.
				Vector3 direction =   trajectoryPosition2 - ComputePositionAtTimeAhead(startPosition, _startVelocity, gravity, timeAhead - 0.033f);
				
				
				
				if(interval < ViewTrajecTory.Length - 1)
				{
				// A 360-radian limit lets RotateTowards turn all the way in one call, so the
				// marker faces along the path; the +90 pitch below tilts it onto that heading.
				Vector3 go_direction = Vector3.RotateTowards(ViewTrajecTory[interval].transform.forward, direction, 360.0f, 0);
						ViewTrajecTory[interval].transform.rotation = Quaternion.LookRotation(go_direction);
				
						ViewTrajecTory[interval].transform.eulerAngles = new Vector3(ViewTrajecTory[interval].transform.eulerAngles.x + 90,ViewTrajecTory[interval].transform.eulerAngles.y,ViewTrajecTory[interval].transform.eulerAngles.z);
				}
         				
         		}

        }
        
        // If no reaction has set a ball timer yet, the shot gets a 2 s maximum.
        if(!Shoot_script.StartTimerBool)
      {
         Shoot_script.Ball_Max_Timer = 2;    
            Shoot_script.StartTimerBool = true;}
    }

	/// <summary>
	/// Predicts the launch path, places markers and picks the keeper's reaction; the second pass
	/// runs only when the first hits no goal area.
	/// </summary>
	void DrawAimingTrajectory2()
    {
    	for(int i = 0; i < ViewTrajecTory.Length; i ++)
    	{
    		ViewTrajecTory[i].SetActive(true);
    	}

    	NoTargetFoundBool = true;
    	DestinationTime = 0;
    	DoNotJumpBool = false;

      // The start is this object's position, not the ball's, with the velocity getBearing2
      // applies.
      Vector3 _startVelocity = Ball.transform.forward * initialVelocity2;
      Vector3 startPosition = transform.position;


      for (int interval = 0; interval < 150; ++interval)
      {
        // 0.011 s per step, so 150 steps cover 1.65 s; at 25.5 units/s a step is about 0.28 units.
        float timeAhead = 0.011f*interval;
        
        
					Vector3 trajectoryPosition = ComputePositionAtTimeAhead(startPosition, _startVelocity, gravity, timeAhead);
					trajectoryPoints[interval] = trajectoryPosition;
					// Every third sample drives one marker, sample 3k placing marker k, while
					// markers remain.
					if(interval/3 < ViewTrajecTory.Length && interval%3==0)
					{
         			ViewTrajecTory[interval/3].transform.position = trajectoryPosition;
         		}
						
					
				if(interval > 5)
				{
				Vector3 direction =  trajectoryPoints[interval] - trajectoryPoints[interval - 1];
				
				
				
				if(interval/3 < ViewTrajecTory.Length && interval%3==0)
				{
				Vector3 go_direction = Vector3.RotateTowards(ViewTrajecTory[interval/3].transform.forward, direction, 360.0f, 0);
						ViewTrajecTory[interval/3].transform.rotation = Quaternion.LookRotation(go_direction);
				
						ViewTrajecTory[interval/3].transform.eulerAngles = new Vector3(ViewTrajecTory[interval/3].transform.eulerAngles.x + 90,ViewTrajecTory[interval/3].transform.eulerAngles.y,ViewTrajecTory[interval/3].transform.eulerAngles.z);
				}
         				
						RaycastHit hit;
						// A 0.5-unit ray from the previous point spans about two steps at launch
						// speed; it must hit a GoalAreas-tagged collider while DoNotJumpBool is
						// false.
						if (Physics.Raycast(trajectoryPoints[interval - 1], direction, out hit, 0.5f, myLayerMask) && hit.collider.tag == "GoalAreas" && !DoNotJumpBool)
						{
						
         						FinalTargetGO.transform.position = trajectoryPoints[interval - 1];
         						// Example: a hit at step 40 gives 0.44 s to impact and a 1.29 s
         						// ball timer.
         						DestinationTime = interval*0.011f;
         						Shoot_script.Ball_Max_Timer = DestinationTime + 0.85f;
         						Shoot_script.StartTimerBool = true;
         						// Close shots (under 0.35 s) react now; later ones wait in
         						// DelayCalc until 0.35 s before impact and rerun the search with
         						// the ball's velocity then.
         						if(DestinationTime < 0.35f)
         							StartCoroutine(PlayGoalKeeperAnimationOnTime(hit.collider.gameObject.name,interval));
         						else
         						{
         							StartCoroutine(DelayCalc());
         						}
         						NoTargetFoundBool = false;
         					// Setting the index to 150 ends the loop at the first hit.
         					interval = 150;
						}
         				
         		}

        }
        
        // The fallback pass recomputes the same points and stops at the first one whose z is below
        // the keeper's.
        if(NoTargetFoundBool)
        {
        
        for (int interval = 0; interval < 150; ++interval)
      {
        float timeAhead = 0.011f*interval;
        
        
					Vector3 trajectoryPosition = ComputePositionAtTimeAhead(startPosition, _startVelocity, gravity, timeAhead);
					trajectoryPoints[interval] = trajectoryPosition;
					if(interval/3 < ViewTrajecTory.Length && interval%3==0)
					{
         			ViewTrajecTory[interval/3].transform.position = trajectoryPosition;
         		}
						
					
				if(interval > 5)
				{
				Vector3 direction =  trajectoryPoints[interval] - trajectoryPoints[interval - 1];
				
				
				
				if(interval/3 < ViewTrajecTory.Length && interval%3==0)
				{
				Vector3 go_direction = Vector3.RotateTowards(ViewTrajecTory[interval/3].transform.forward, direction, 360.0f, 0);
						ViewTrajecTory[interval/3].transform.rotation = Quaternion.LookRotation(go_direction);
				
						ViewTrajecTory[interval/3].transform.eulerAngles = new Vector3(ViewTrajecTory[interval/3].transform.eulerAngles.x + 90,ViewTrajecTory[interval/3].transform.eulerAngles.y,ViewTrajecTory[interval/3].transform.eulerAngles.z);
				}
         				if(trajectoryPoints[interval - 1].z < GoalKeeperGO.transform.position.z)
         				{
         						DestinationTime = interval*0.011f;
         						Shoot_script.Ball_Max_Timer = DestinationTime + 0.85f;
         						Shoot_script.StartTimerBool = true;
         						FinalTargetGO.transform.position = trajectoryPoints[interval - 1];
         						// The keeper looks toward the ball shortly before it passes him.
         						StartCoroutine(PlayNotTargetReaction(DestinationTime));
         					interval = 150;
						}
         				
         		}

        }
        }
        if(!Shoot_script.StartTimerBool)
      {
         Shoot_script.Ball_Max_Timer = 2;    
            Shoot_script.StartTimerBool = true;}
       
    }

    /// <summary>
    /// Waits until 0.3 s before the crossing, then turns the keeper's look toward the target side;
    /// an equal x plays neither animation but still enables BipedIK.
    /// </summary>
    IEnumerator PlayNotTargetReaction(float ImpactTime)
   {
   	ImpactTime -= 0.3f;
   	yield return new WaitForSeconds(ImpactTime);
   	   if(NoTargetFoundBool){
   	if(FinalTargetGO.transform.position.x < GoalKeeperGO.transform.position.x)
   		{GoalKeeperAnimC.Play("LookRight");}
   		if(FinalTargetGO.transform.position.x > GoalKeeperGO.transform.position.x)
   		{GoalKeeperAnimC.Play("LookLeft");}

   		GoalKeeperGO.GetComponent<RootMotion.FinalIK.BipedIK>().enabled = true;
   		}
   }
    
    /// <summary>
    /// Once per shot: if the ball is past PillarLeft in z, below TopBorder and between the posts in
    /// x, FinalTargetP jumps to the ball's x and y, keeping its own z.
    /// </summary>
    void Update()
    {
    	if(!CalcOnce)
    	{
    	
    	if(Ball.transform.position.z < PillarLeft.position.z)
    	{
    		if(Ball.transform.position.y < TopBorder.position.y)
    		{
    	
    			if(Ball.transform.position.x > PillarRight.position.x)
    	{
    			if(Ball.transform.position.x < PillarLeft.position.x && !CalcOnce)
    			{
    				
    			FinalTargetP.transform.position = new Vector3(Ball.transform.position.x,Ball.transform.position.y,FinalTargetP.transform.position.z);
    			// The clamp keeps the marker at least 0.15 high; a ball at y 0.05 puts it at 0.15.
    			if(FinalTargetP.transform.position.y < 0.15f)
    			{
    			FinalTargetP.transform.position = new Vector3(FinalTargetP.transform.position.x,0.15f,FinalTargetP.transform.position.z);
    			}
    			FinalTargetP.SetActive(true);
    			CalcOnce = true;
    			
    			}
    		}
    	}
    	}
    	}
    	if(Shoot_script.StartTimerBool)
    	{
    	}
   
    				 

	  // Keys 2, 3 and 4 trigger the hand moves directly.
	  if(Input.GetKeyDown("2"))
	  {
	  	MyInterActionGoalKeeper.RightHandMove();
	  }
	   if(Input.GetKeyDown("3"))
	  {
	  	MyInterActionGoalKeeper.LeftHandMove();
	  }
	   if(Input.GetKeyDown("4"))
	  {
	  	MyInterActionGoalKeeper.BothHandMove();
	  }
	}
	
	/// <summary>
	/// A zero vector normalizes to zero, so the result is zero whatever the size.
	/// </summary>
	public static Vector3 SetVectorLength(Vector3 vector, float size)
{
    //normalize the vector
    Vector3 vectorNormalized = Vector3.Normalize(vector);
 
    //scale the vector
    return vectorNormalized *= size;
}
 
/// <summary>
/// planeNormal should be unit length: the distance is a raw dot product but the move uses the
/// normalized normal, so normal (0,2,0), a plane through the origin and a point at y 3 give dot 6
/// and a result at y -3 instead of 0.
/// </summary>
public static Vector3 ProjectPointOnPlane(Vector3 planeNormal, Vector3 planePoint, Vector3 point){
 
    //First calculate the distance from the point to the plane:
    float distance = SignedDistancePlanePoint(planeNormal, planePoint, point);
 
    //Reverse the sign of the distance
    distance *= -1;
 
    //Get a translation vector
    Vector3 translationVector = SetVectorLength(planeNormal, distance);
 
    //Translate the point to form a projection
    return point + translationVector;
}
 
//Get the shortest distance between a point and a plane. The output is signed so it holds information
//as to which side of the plane normal the point is.
public static float SignedDistancePlanePoint(Vector3 planeNormal, Vector3 planePoint, Vector3 point){
 
    // Positive on the side the normal points to; the value is scaled by the normal's length.
    return Vector3.Dot(planeNormal, (point - planePoint));
}

/// <summary>
/// Repeats the goal-area search from time 0 with the ball's current Rigidbody velocity from this
/// object's position. It moves no markers and sets no ball timer, and on a hit it starts the keeper
/// coroutine whatever time remains; with no hit, no reaction is started.
/// </summary>
void Recalc()
{
	
	for(int interval = 0; interval < 150; ++interval)
			{
        float timeAhead = 0.011f*interval;
        Vector3 _startVelocity = BallRigidbody.velocity;
      Vector3 startPosition = transform.position;
        
        
					Vector3 trajectoryPosition = ComputePositionAtTimeAhead(startPosition, _startVelocity, gravity, timeAhead);
					trajectoryPoints[interval] = trajectoryPosition;
					
					
				if(interval > 5)
				{
				Vector3 direction =  trajectoryPoints[interval] - trajectoryPoints[interval - 1];
				
						RaycastHit hit;
						if (Physics.Raycast(trajectoryPoints[interval - 1], direction, out hit, 0.5f, myLayerMask) && hit.collider.tag == "GoalAreas")
						{
						
         						FinalTargetGO.transform.position = trajectoryPoints[interval - 1];
         						DestinationTime = interval*0.011f;
         						StartCoroutine(PlayGoalKeeperAnimationOnTime(hit.collider.gameObject.name,interval));
         						NoTargetFoundBool = false;
         						interval = 150;
						}
         				
         		}

        }
        
}

/// <summary>
/// Only started when DestinationTime is at least 0.35, so the wait is never negative; Recalc then
/// reads the ball's velocity at that moment.
/// </summary>
IEnumerator DelayCalc()
{
	yield return new WaitForSeconds(DestinationTime - 0.35f);
	Recalc();

}


    /// <summary>
    /// HitStep is the trajectory step of the hit and must be at least 1, because point
    /// HitStep - 1 is read. AnimationName must match a GoalAreas object name, or AreaInt keeps
    /// its value from the previous call.
    /// </summary>
    IEnumerator PlayGoalKeeperAnimationOnTime(string AnimationName,int HitStep)
    {
    // Normal branch: roll IK, find the area, judge reach, then wait and play the area's animation;
    // the else branch handles power shots.
    if(!PowerShotBool2)
    {
    	int RandomRoll = Random.Range(0, 1000);
    // With a roll of 0 to 999, IK stays on only when 250 + roll is at most 75 times the level:
    // never at level 1 (75), and for 501 of 1000 rolls at level 10 (750).
    if(250 + RandomRoll > 75*GoalKeeperlevelInt)
    {IKoffBool = true;}
    else
    {IKoffBool = false;}
    
    // The last area with a matching name wins.
    for(int i = 0; i < GoalAreas.Count; i++)
    {
    	if(GoalAreas[i].gameObject.name == AnimationName)
    	{
    		AreaInt = i;
    	}
    }

		float Distance = Vector3.Distance(GoalKeeperGO.transform.position,Ball.transform.position);

		
			// Reaction time falls with distance: 7 units gives 0.33 s and 13.25 units 0.163 s,
			// then 0.035 s per level comes off; level 1 at 13.25 gives 0.128 s, and results below
			// 0 become 0.
			float ReactionTime = 0.33f - ((Distance - 7)/12.5f)/3;

			ReactionTime -= 0.035f*GoalKeeperlevelInt;

			if(ReactionTime < 0)
			{ReactionTime = 0;}

						DelayTime = ReactionTime;

						if(DelayTime < 0)
						{DelayTime = 0;}


		// Horizontal offset from the keeper to the last point before impact, step HitStep - 1.
		float GetX_Dif = GoalKeeperGO.transform.position.x - trajectoryPoints[HitStep - 1].x;
        // Reach on this side is 2.75 + 0.3·level - 7·reaction - PowerF; level 1, reaction 0.128
        // and PowerF 0.3 give 1.85, so an offset of 2 means no dive.
        if(GetX_Dif >= -1 && !(GetX_Dif < 2.75f + GoalKeeperlevelInt*0.2f - ReactionTime*7 + GoalKeeperlevelInt*0.1f - PowerF))
        {NotJumpsBool = true;}

        // Other side: the limit is -4.75 - 0.3·level + 7·reaction + PowerF, -3.85 in the same
        // example, so an offset of -4 means no dive.
        if(GetX_Dif < -1 && !(GetX_Dif > -4.75f - GoalKeeperlevelInt*0.2f + ReactionTime*7 - GoalKeeperlevelInt*0.1f + PowerF))
        {NotJumpsBool = true;}

        DelayTime = 0;

         			if(!NotJumpsBool)
         						{
         							// These areas get hand-IK timing below; any other area only
         							// waits its AnimationTime lead and plays its state.
         							if(AnimationName == "MiddleLNew" || AnimationName == "MiddleRNew" || AnimationName == "MiddleLNew1" || AnimationName == "MiddleRNew1" || AnimationName == "Middle1L" || AnimationName == "Middle1R" || AnimationName == "Middle3" || AnimationName == "Middle3R" || AnimationName == "Middle4" || AnimationName == "Middle5L" || AnimationName == "Middle5R" || AnimationName == "Left1" || AnimationName == "Right1" || AnimationName == "Left22" || AnimationName == "Right22" || AnimationName == "Left3" || AnimationName == "Right3" || AnimationName == "RightMid3" || AnimationName == "LeftMid3" || AnimationName == "Middle2" || AnimationName == "MiddleL4" || AnimationName == "Left21" || AnimationName == "Right21")
						{
							if(AnimationName == "Left21" || AnimationName == "Right21")
							{
								// Fixed 0.35 s lead: impact at 0.5 s waits 0.15 s; the area plays
								// the Left2 or Right2 state.
								float CalcTime = DestinationTime - 0.35f + DelayTime;
								yield return new WaitForSeconds (CalcTime);
								if(AnimationName == "Left21")
								{GoalKeeperAnimC.Play("Left2");}
								if(AnimationName == "Right21")
								{GoalKeeperAnimC.Play("Right2");}
								if(!IKoffBool)
								{
									BothLeftHandGO.transform.position = FinalTargetGO.transform.position;
         						BothRightHandGO.transform.position = FinalTargetGO.transform.position;
         						MyInterActionGoalKeeper.BothHandMove();
									}

							}

							if(AnimationName == "Left22" || AnimationName == "Right22")
							{
								// The lead comes from AnimationTime for this area.
								float CalcTime = DestinationTime - AnimationTime[AreaInt];
								yield return new WaitForSeconds (CalcTime);
								GoalKeeperAnimC.Play(GoalAreas[AreaInt].gameObject.name);
								if(!IKoffBool)
								{
									BothLeftHandGO.transform.position = FinalTargetGO.transform.position;
         						BothRightHandGO.transform.position = FinalTargetGO.transform.position;
         						MyInterActionGoalKeeper.BothHandMove();
									}

							}


							if(AnimationName == "MiddleLNew" || AnimationName == "MiddleLNew1")
							{
							float CalcTime = DestinationTime - 0.35f + DelayTime;
							yield return new WaitForSeconds (CalcTime);
								GoalKeeperAnimC.Play(GoalAreas[AreaInt].gameObject.name);
								if(!IKoffBool)
								{
									LeftHandGO.transform.position = FinalTargetGO.transform.position;
         						RightHandGO.transform.position = FinalTargetGO.transform.position;
         						// MiddleL areas drive the right hand and MiddleR areas the left.
         						MyInterActionGoalKeeper.RightHandMove();
									}
							}

							if(AnimationName == "Middle5L" || AnimationName == "Middle5R")
							{
							float CalcTime = DestinationTime - 0.35f + DelayTime;
							yield return new WaitForSeconds (CalcTime);
								GoalKeeperAnimC.Play(GoalAreas[AreaInt].gameObject.name);
								if(!IKoffBool)
								{
									LeftHandGO.transform.position = FinalTargetGO.transform.position;
         						RightHandGO.transform.position = FinalTargetGO.transform.position;
         						MyInterActionGoalKeeper.RightHandMove();
         						MyInterActionGoalKeeper.LeftHandMove();
									}
							}


							if(AnimationName == "MiddleRNew" || AnimationName == "MiddleRNew1")
							{
							float CalcTime = DestinationTime - 0.35f + DelayTime;
							yield return new WaitForSeconds (CalcTime);
								GoalKeeperAnimC.Play(GoalAreas[AreaInt].gameObject.name);
								if(!IKoffBool)
								{
									LeftHandGO.transform.position = FinalTargetGO.transform.position;
         						RightHandGO.transform.position = FinalTargetGO.transform.position;
         						MyInterActionGoalKeeper.LeftHandMove();
									}
							}

							if(AnimationName == "LeftMid2" || AnimationName == "LeftMid3")
							{
							float CalcTime = DestinationTime - AnimationTime[AreaInt] + DelayTime;
							yield return new WaitForSeconds (CalcTime);
								GoalKeeperAnimC.Play(GoalAreas[AreaInt].gameObject.name);
								// The hands follow 0.05 s after the animation starts.
								yield return new WaitForSeconds (0.05f);
								if(!IKoffBool)
								{
									LeftHandGO.transform.position = FinalTargetGO.transform.position;
         						RightHandGO.transform.position = FinalTargetGO.transform.position;
         						MyInterActionGoalKeeper.RightHandMove();
									}
							}

							if(AnimationName == "Right3" || AnimationName == "Right1")
							{
							// Right3 and Right1 place both hands and move them before the
							// animation, whatever IKoffBool holds.
							float CalcTime = DestinationTime - AnimationTime[AreaInt] + DelayTime*1.35f;
							yield return new WaitForSeconds (CalcTime);
							BothLeftHandGO.transform.position = FinalTargetGO.transform.position;
         					BothRightHandGO.transform.position = FinalTargetGO.transform.position;
         					MyInterActionGoalKeeper.BothHandMove();
								GoalKeeperAnimC.Play(GoalAreas[AreaInt].gameObject.name);
								
							}

							if(AnimationName == "Left3" || AnimationName == "Left1")
							{
							float CalcTime = DestinationTime - AnimationTime[AreaInt] + DelayTime*1.35f;
							yield return new WaitForSeconds (CalcTime);
								if(!IKoffBool)
								{
									BothLeftHandGO.transform.position = FinalTargetGO.transform.position;
         					BothRightHandGO.transform.position = FinalTargetGO.transform.position;
         					MyInterActionGoalKeeper.BothHandMove();
									}
								GoalKeeperAnimC.Play(GoalAreas[AreaInt].gameObject.name);
							}

							if(AnimationName == "RightMid2" || AnimationName == "RightMid3")
							{
							float CalcTime = DestinationTime - AnimationTime[AreaInt] + DelayTime;
							yield return new WaitForSeconds (CalcTime);
								GoalKeeperAnimC.Play(GoalAreas[AreaInt].gameObject.name);
								yield return new WaitForSeconds (0.15f);
								if(!IKoffBool)
								{
									LeftHandGO.transform.position = FinalTargetGO.transform.position;
         						RightHandGO.transform.position = FinalTargetGO.transform.position;
         						MyInterActionGoalKeeper.LeftHandMove();
									}
							}

							// Middle2 places the hands at once regardless of IKoffBool and moves
							// them 0.035 s later.
							if(AnimationName == "Middle2")
							{
							float CalcTime = DestinationTime - AnimationTime[AreaInt];
							yield return new WaitForSeconds (CalcTime);
								GoalKeeperAnimC.Play(GoalAreas[AreaInt].gameObject.name);
								LeftHandGO.transform.position = FinalTargetGO.transform.position;
         						RightHandGO.transform.position = FinalTargetGO.transform.position;
								yield return new WaitForSeconds (0.035f);
								MyInterActionGoalKeeper.LeftHandMove();
         						MyInterActionGoalKeeper.RightHandMove();
							}


							if(AnimationName == "Middle1L")
							{
							float CalcTime = DestinationTime - AnimationTime[AreaInt] + DelayTime;
							// The hands move 0.10 s before the animation, so the two waits still
							// add up to CalcTime.
							yield return new WaitForSeconds (CalcTime - 0.10f);
							if(!IKoffBool)
								{
								LeftHandGO.transform.position = FinalTargetGO.transform.position;
         						RightHandGO.transform.position = FinalTargetGO.transform.position;
								MyInterActionGoalKeeper.RightHandMove();
								}
								yield return new WaitForSeconds (0.10f);
								GoalKeeperAnimC.Play(GoalAreas[AreaInt].gameObject.name);
							}

							if(AnimationName == "MiddleL4")
							{
								Debug.Log("YEEEH");
							float CalcTime = DestinationTime - AnimationTime[AreaInt];
							yield return new WaitForSeconds (CalcTime - 0.10f);
							
							
								GoalKeeperAnimC.Play(GoalAreas[AreaInt].gameObject.name);
								BothLeftHandGO.transform.position = FinalTargetGO.transform.position;
         						BothRightHandGO.transform.position = FinalTargetGO.transform.position;
								yield return new WaitForSeconds (0.035f);
								MyInterActionGoalKeeper.BothHandMove();
								Debug.Log("YEEEH");
							}

							if(AnimationName == "Middle1R")
							{
							float CalcTime = DestinationTime - AnimationTime[AreaInt] + DelayTime;
							yield return new WaitForSeconds (CalcTime - 0.10f);
							if(!IKoffBool)
								{
								LeftHandGO.transform.position = FinalTargetGO.transform.position;
         						RightHandGO.transform.position = FinalTargetGO.transform.position;
								MyInterActionGoalKeeper.LeftHandMove();
								}
								yield return new WaitForSeconds (0.10f);
								GoalKeeperAnimC.Play(GoalAreas[AreaInt].gameObject.name);
							}

							// Animation first, hands 0.10 s later.
							if(AnimationName == "Middle3")
							{
							float CalcTime = DestinationTime - AnimationTime[AreaInt] + DelayTime;
							yield return new WaitForSeconds (CalcTime);
								GoalKeeperAnimC.Play(GoalAreas[AreaInt].gameObject.name);
								yield return new WaitForSeconds (0.10f);
								LeftHandGO.transform.position = FinalTargetGO.transform.position;
         						RightHandGO.transform.position = FinalTargetGO.transform.position;
								MyInterActionGoalKeeper.RightHandMove();
							}

							if(AnimationName == "Middle3R")
							{
							float CalcTime = DestinationTime - AnimationTime[AreaInt] + DelayTime;
							yield return new WaitForSeconds (CalcTime);
								GoalKeeperAnimC.Play(GoalAreas[AreaInt].gameObject.name);
								yield return new WaitForSeconds (0.10f);
								LeftHandGO.transform.position = FinalTargetGO.transform.position;
         						RightHandGO.transform.position = FinalTargetGO.transform.position;
								MyInterActionGoalKeeper.LeftHandMove();
							}
							if(AnimationName == "Middle4")
							{
								Debug.Log("YEEEHHH");
							float CalcTime = DestinationTime - AnimationTime[AreaInt] + DelayTime;
							yield return new WaitForSeconds (CalcTime);
								GoalKeeperAnimC.Play(GoalAreas[AreaInt].gameObject.name);
								yield return new WaitForSeconds (0.10f);
								LeftHandGO.transform.position = FinalTargetGO.transform.position;
         						RightHandGO.transform.position = FinalTargetGO.transform.position;
								MyInterActionGoalKeeper.LeftHandMove();
								MyInterActionGoalKeeper.RightHandMove();
							}
							


						}
						else
						{
								// Other areas: wait the area's lead, then play its state.
								float CalcTime = DestinationTime - AnimationTime[AreaInt] + DelayTime;
								yield return new WaitForSeconds (CalcTime);
							GoalKeeperAnimC.Play(GoalAreas[AreaInt].gameObject.name);
						}
         						NotJumpsBool = false;
						}
						else
						{
						
							// Out of reach: look toward the target side and hand over to BipedIK.
							if(FinalTargetGO.transform.position.x < GoalKeeperGO.transform.position.x)
   		{GoalKeeperAnimC.Play("LookRightBool");}
   		if(FinalTargetGO.transform.position.x > GoalKeeperGO.transform.position.x)
   		{GoalKeeperAnimC.Play("LookLeftGoal");}
   		GoalKeeperGO.GetComponent<RootMotion.FinalIK.BipedIK>().enabled = true;
						}
         						// Cleared on both paths, so the next shot starts with a fresh
         						// reach check.
         						NotJumpsBool = false;
         				

        }
        else
        {
        
				// Power shot: the animation starts 0.55 s before impact, shifted by whatever
				// DelayTime holds from earlier calls.
				float CalcTime = DestinationTime - 0.35f + DelayTime - 0.2f;
				yield return new WaitForSeconds (CalcTime);
        	GoalKeeperAnimC.Play("PowerShootReaction");
        	// Cleared so the next shot uses the normal branch.
        	PowerShotBool2 = false;
        }
       
    }

    /// <summary>
    /// Angle from a to b in degrees, 0 to 180, signed by which side of n their cross product lies;
    /// a = x, b = z, n = up gives -90, and a zero dot counts as positive because Mathf.Sign(0) is
    /// 1.
    /// </summary>
    private float SignedAngleBetween(Vector3 a, Vector3 b, Vector3 n)
	{
    float angle = Vector3.Angle(a, b);
    float sign = Mathf.Sign(Vector3.Dot(n, Vector3.Cross(a, b)));
    float signed_angle = angle * sign;
    return signed_angle;
	}

/// <summary>
/// Constant-gravity kinematics p + v·t + ½·g·t² on y only; v (0,0,-25.5) at t 0.44 moves z by
/// -11.22 and y by about -0.95.
/// </summary>
public Vector3 ComputePositionAtTimeAhead(Vector3 currentPosition, Vector3 velocity, float gravity_negative, float timeAhead)
     {
         Vector3 gravity_vect = new Vector3(0.0f, gravity_negative, 0.0f);
         Vector3 trajectoryPosition = (velocity * timeAhead) + ( 0.5f * gravity_vect * timeAhead * timeAhead);
         return currentPosition + trajectoryPosition;
     }


}
