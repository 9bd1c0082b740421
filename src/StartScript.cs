/*
 * Runs one timed match of a shooting game. Awake records the start poses, StartGame2 enables input
 * and starts the countdown, and Update ends the match through EndGameFunction_MultiPlayer once
 * Timer falls below zero. CreatePrefabs loads both players' prefabs and turns each ability that a
 * player's level has unlocked into a flag. ScoreFunc runs on each score: it advances one counter
 * per ability, fires any ability whose interval is reached, and sets a particle flag for it.
 * NewBallFunction then hides every effect particle, shows only the flagged ones, and applies
 * one-ball changes such as a doubled multiplier. Most effects are handed on by setting fields on
 * sibling components such as ShootScript, MouseSwipe, ObsticlesScript and DefendersScript, or on
 * the Matchmaker object.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine.SceneManagement;


/// <summary>
/// Holds all match state on one GameObject and looks up sibling components with GetComponent on
/// each use, so it expects ShootScript, MouseSwipe, ObsticlesScript, GoalKeeperLevelUp and
/// MultiplayerAI on that same GameObject.
/// </summary>
public class StartScript : MonoBehaviour {

	/// <summary>
	/// When true, Update never runs the countdown, Awake skips the score, timer, pose and
	/// multiplier setup, and ScoreFunc takes the short tutorial branch.
	/// </summary>
	public bool TutorialBool;
	/// <summary>
	/// Position of Player_1_2_GO captured in Awake; EndGameFunction_MultiPlayer moves the object
	/// back to it.
	/// </summary>
	public Vector3 Pos_PLAYER1_2_Ball_V3;
	public Transform Player_1_2_GO;

	public List<GameObject> AllAvaibleChars = new List<GameObject>();
	public List<GameObject> SpawnPoints = new List<GameObject>();
	public List<GameObject> TargetPoints = new List<GameObject>();
	public List<GameObject> HitBOX = new List<GameObject>();
	public List<GameObject> RemovedHitBox = new List<GameObject>();
	public List<GameObject> RemovedSpawnPoints = new List<GameObject>();
	public List<GameObject> RemovedTargetPoints = new List<GameObject>();
	/// <summary>
	/// In the tutorial branch of ScoreFunc this must be true for Step3 to run when the tutorial
	/// counter is 1, and it is cleared after each tutorial score.
	/// </summary>
	public bool CornerHittedBool;
	public GameObject StartBtnGO;
	public Text TimerText,ExtraBallText,ScoreText;
	public GameObject BallGO;
	void Awake () {
		// Start poses are stored before play so EndGameFunction_MultiPlayer can put both start
		// figures back even after animations have moved them.
		Pos_PLAYER1_2_Ball_V3 = Player_1_2_GO.position;

		if (!TutorialBool) {
			ScoreText.text = "0";
			TimerText.text = Timer.ToString ();
			Player1StartPos = Player1_Start.transform.position;
			Player1StartRotation = Player1_Start.transform.eulerAngles;
			
			Player2StartPos = Player2_Start.transform.position;
			Player2StartRotation = Player2_Start.transform.eulerAngles;
			
			MultiPlayer = 1;
			MultiPlayerText.text = "x" + MultiPlayer.ToString ();
		}
		// Also runs in the tutorial; level 1 gives goalkeeper level 1 and, after the clamp,
		// obstacle level 1.
		MultiplayerGoalKeeper (1);
	}

	public int Avaible_Balls_Int;
	public GameObject ExtraBallImage;
	public GameObject RotationBallGO;
	public GameObject ExitBtnGO;
	/// <summary>
	/// Resets the displayed score, the countdown to 60 and the multiplier to x1; StartBool is left
	/// as it is, so the countdown only runs if something else sets it.
	/// </summary>
	public void RematchFunction2()
	{
		ScoreText.text = "0";
		Timer = 60;
		
		TimerText.text = Timer.ToString ();
		
		MultiPlayer = 1;
		MultiPlayerText.text = "x" + MultiPlayer.ToString ();
	}
	
	
	
	public bool MultiplayerMatchBool;
	public GameObject Player1_Prefab,Player2_Prefab;
	public GameObject Player1_Start,Player2_Start;
	
	
	public Vector3 Player1StartPos,Player2StartPos;
	public Vector3 Player1StartRotation,Player2StartRotation;
	
	
	/// <summary>
	/// Sets the goalkeeper to Level and the obstacle level to one below it, never under 1. Example:
	/// Level 1 gives 0, which is clamped to 1; Level 4 gives 3. GoalKeeperLevelUp receives the same
	/// level and the label shows it.
	/// </summary>
	public void MultiplayerGoalKeeper(int Level)
	{
		GetComponent<ObsticlesScript> ().ObistclesLevel3 = Level - 1;
		if(GetComponent<ObsticlesScript> ().ObistclesLevel3<=0)
		{
			GetComponent<ObsticlesScript> ().ObistclesLevel3 = 1;
		}
		GoalKeeperLevel = Level;
		GoalKeeperLevel_Text.text = GoalKeeperLevel.ToString ();
		gameObject.GetComponent<GoalKeeperLevelUp>().LevelGoalKeeperUp(GoalKeeperLevel);
	}
	
	
	
	
	/// <summary>
	/// Player 1's running score, compared with the opponent's total in ScoreFunc and in
	/// EndGameFunction_MultiPlayer.
	/// </summary>
	public int ScoreInt;
	
	public GameObject TargetGO;
	private int SpawnPointsInt;
	public float Prezision;
	
	/// <summary>
	/// Per-run shot counts that CalcShootHitted clears whenever they differ; the Total pair is
	/// never cleared here and feeds the win board.
	/// </summary>
	public int Shoots_Started,ShootsHitted;
	/// <summary>
	/// MultiPlayer is the score multiplier shown as xN; MultiplierCounter counts goals toward the
	/// next multiplier step and is also the number of lit MultiPlayerProgress markers.
	/// </summary>
	public int MultiPlayer,MultiplierCounter;
	public GameObject IceTimeGO;
	public GameObject[] MultiPlayerProgress;
	public Text MultiPlayerText;


	/// <summary>
	/// Sets StartBool so Update runs the countdown, and enables the swipe and shoot components,
	/// which DelayControlBack and the end of the match also toggle.
	/// </summary>
	public void StartGame2()
	{
		MultiPlayer = 1;
		MultiPlayerText.text = "x" + MultiPlayer.ToString ();
		
		
		
		
		ScoreText.text = "0";
		StartBool = true;
		GetComponent<MouseSwipe> ().enabled = true;
		GetComponent<ShootScript> ().enabled = true;

		// The AI opponent is started only when the Matchmaker reports a single-player match.
		if(MatchMakerGO.GetComponent<Matchmaker>().StartSinglePlayerbool2)
		{
			GetComponent<MultiplayerAI>().StartMultiplayer_AI_Bool2 = true;
		}
	}

	public int TotalShootsStarted,TotalShootsHitted;
	
	
	/// <summary>
	/// Clears both per-run counters as soon as the hit count stops matching the start count; while
	/// every started shot is hit, the two keep growing together.
	/// </summary>
	public void CalcShootHitted()
	{
		if (ShootsHitted != Shoots_Started) {
			Shoots_Started = 0;
			ShootsHitted = 0;
		}
	}
	public int RandomInteger;
	private GameObject OldRandomGO;
	
	/// <summary>
	/// Re-enables every goal trigger; ScoreFunc disables them all on a full score, so a ball cannot
	/// score again until this runs.
	/// </summary>
	public void ResetGoal()
	{
		for(int a=0;a<AllGoalTriggers.Length;a++)
		{
			AllGoalTriggers[a].SetActive(true);
		}
	}
	
	/// <summary>
	/// Player 1's prefab name comes from the stored CurrentPlayer value and player 2's from the
	/// argument; both prefabs need a PlayerInfo component, whose card sprites fill the portraits.
	/// </summary>
	public void CreatePrefabs(string Player2_Prefab_Name,int Player2Level_Int)
	{
		Player1_Prefab = Resources.Load ("PlayerPrefabs/" + ObscuredPrefs.GetString ("CurrentPlayer")) as GameObject;
		Player2_Prefab = Resources.Load ("PlayerPrefabs/" + Player2_Prefab_Name) as GameObject;
		
		Player1_PortraitImg.sprite = Player1_Prefab.GetComponent<PlayerInfo> ().CardSprite;
		Player2_PortraitImg.sprite = Player2_Prefab.GetComponent<PlayerInfo> ().CardSprite;
		
		
		
		
		
		
		//Check what Player 1 has
		Player1LevelInt = ES2.Load<int> (Player1_Prefab.name + ".txt?tag=CurrentLevel");
		// Player 1's level is read from saved data keyed by the prefab name, while player 2's
		// level is used exactly as passed in.
		Player2LevelInt = Player2Level_Int;
		
		
		
		// Each player 1 ability turns on only when the prefab enables it and the saved level has
		// reached its unlock level; for example, an unlock level of 5 needs a level of 5 or more.
		// These calls only set flags, and ScoreFunc decides later when each one fires.
		if(Player1_Prefab.GetComponent<PlayerInfo>().Fireball_Bool && Player1LevelInt>= Player1_Prefab.GetComponent<PlayerInfo>().Fireball_UnlockedLevel)
		{
			Z_Activate_FireBall();
		}
		if(Player1_Prefab.GetComponent<PlayerInfo>().Multiplier_IncreasedBool && Player1LevelInt>= Player1_Prefab.GetComponent<PlayerInfo>().Multiplier_Increased_UnlockedLevel)
		{
			z_IncreaseMultiplierCounter();
		}
		if(Player1_Prefab.GetComponent<PlayerInfo>().Multiplier_Decreased_Bool && Player1LevelInt>= Player1_Prefab.GetComponent<PlayerInfo>().Multiplier_Decreased_UnlockedLevel)
		{
			Z_Decreaseultiplier();
		}
		if(Player1_Prefab.GetComponent<PlayerInfo>().Freeze_Defender_Bool && Player1LevelInt>= Player1_Prefab.GetComponent<PlayerInfo>().Freeze_Defender_UnlockedLevel)
		{
			Z_Activate_FreezeDefender();
		}
		if(Player1_Prefab.GetComponent<PlayerInfo>().Freeze_GoalKeeper_Bool && Player1LevelInt>= Player1_Prefab.GetComponent<PlayerInfo>().Freeze_GoalKeeper_UnlockedLevel)
		{
			Z_Activate_FreezeGoalKeeper();
		}
		if(Player1_Prefab.GetComponent<PlayerInfo>().Remove_Obsticles_Bool && Player1LevelInt>= Player1_Prefab.GetComponent<PlayerInfo>().Remove_Obsticles_UnlockedLevel)
		{
			Z_DestroyGameObjects();
		}
		if(Player1_Prefab.GetComponent<PlayerInfo>().Rage_Bool && Player1LevelInt>= Player1_Prefab.GetComponent<PlayerInfo>().Rage_UnlockedLevel)
		{
			Z_Activate_Rage();
		}
		if(Player1_Prefab.GetComponent<PlayerInfo>().Multiplier_SingleShot_Bool && Player1LevelInt>= Player1_Prefab.GetComponent<PlayerInfo>().Multiplier_SingleShot_UnlockedLevel)
		{
			z_DoubleMultiplier_Counter();
		}
		if(Player1_Prefab.GetComponent<PlayerInfo>().Upgrade_GoalKeeper_Opponend_Bool && Player1LevelInt>= Player1_Prefab.GetComponent<PlayerInfo>().Upgrade_GoalKeeper_Opponend_UnlockedLevel)
		{
			GoalKeeperOpponendUpgrade();
		}
		if(Player1_Prefab.GetComponent<PlayerInfo>().Downgrade_GoalKeeper_Bool && Player1LevelInt>= Player1_Prefab.GetComponent<PlayerInfo>().Downgrade_GoalKeeper_UnlockedLevel)
		{
			// Sets the flag directly, the same effect as calling Z_DownGradeGoalKeeper.
			GoalKeeperDownGradeBool = true;
		}
		if(Player1_Prefab.GetComponent<PlayerInfo>().RandomBall_Bool && Player1LevelInt>= Player1_Prefab.GetComponent<PlayerInfo>().RandomBall_UnlockedLevel)
		{
			// Adds one more ability picked at random, on top of any already set.
			Z_RandomBall();
		}
		if(Player1_Prefab.GetComponent<PlayerInfo>().Slow_Down_Bool && Player1LevelInt>= Player1_Prefab.GetComponent<PlayerInfo>().Slow_Down_UnlockedLevel)
		{
			Z_SlowDownDefender();
		}
		
		
		
		//Now you need to check what Player 2 has
		if(Player2_Prefab.GetComponent<PlayerInfo>().DefenderFreezeBool && Player2LevelInt>=Player2_Prefab.GetComponent<PlayerInfo>().DefenderFreeze_UnlockedLevel)
		{
			// Player 2's abilities do not use score counters; they go straight onto the defender's
			// DefendersScript, onto ObsticlesScript, or onto DefenderNotFreezeBool.
			z_Defender_Freeze2();
		}
		if(Player2_Prefab.GetComponent<PlayerInfo>().RageDefenderBool && Player2LevelInt>=Player2_Prefab.GetComponent<PlayerInfo>().RageDefender_UnlockedLevel)
		{
			z_Defender_Rage();
		}
		if(Player2_Prefab.GetComponent<PlayerInfo>().NotDisapearingBool && Player2LevelInt>=Player2_Prefab.GetComponent<PlayerInfo>().NotDisapearing_UnlockLevel)
		{
			z_Defender_NotDisapearing();
		}
		if(Player2_Prefab.GetComponent<PlayerInfo>().NotFreezableBool && Player2LevelInt>=Player2_Prefab.GetComponent<PlayerInfo>().NotFreezable_UnlockedLevel)
		{
			z_Defender_NotFreezable();
		}
		if(Player2_Prefab.GetComponent<PlayerInfo>().ReducingMultiplier_Defender_Bool && Player2LevelInt>=Player2_Prefab.GetComponent<PlayerInfo>().ReducingMultiplier_Defender_UnlockedLevel)
		{
			z_Defender_ReducingMultiplier();
		}
		if(Player2_Prefab.GetComponent<PlayerInfo>().StrongerOverTime_Defender_Bool && Player2LevelInt>=Player2_Prefab.GetComponent<PlayerInfo>().StrongerOverTime_Defender_UnlockedLevel)
		{
			z_Defender_StrongerOverTime();
		}
		if(Player2_Prefab.GetComponent<PlayerInfo>().Defender_Minus_MultiplierBool && Player2LevelInt>=Player2_Prefab.GetComponent<PlayerInfo>().Defender_Minus_Multiplier_UnlockLevel)
		{
			z_Defender_MinusMultiplier();
		}
	}
	
	
	
	
	/// <summary>
	/// The Z_ and z_ methods only raise flags; ScoreFunc reads each flag and fires the effect every
	/// few scores.
	/// </summary>
	public void Z_Activate_FireBall()
	{
		FireBallBool = true;
	}
	
	public void Z_Activate_FreezeDefender()
	{
		FreezeDefenderBool = true;
	}
	
	public void Z_Activate_FreezeGoalKeeper()
	{
		FreezeGoalKeeperBool = true;
	}
	
	
	/// <summary>
	/// RageBool makes ScoreFunc start StartRage every fifth score and stops NewBallFunction from
	/// hiding the rage particle.
	/// </summary>
	public void Z_Activate_Rage()
	{
		Debug.Log("RageBool");
		RageBool = true;
	}
	
	
	
	
	public void Z_DownGradeGoalKeeper ()
	{
		GoalKeeperDownGradeBool = true;
	}
	
	
	/// <summary>
	/// ScoreFunc reads this flag, fires the super shot every seventh score, and clears it again on
	/// the next score.
	/// </summary>
	public void Z_SuperFireball()
	{
		SuperFireball = true;
	}
	
	public void z_SlowDown_Opponend()
	{
		SlowDownOpponendBool = true;
	}
	
	
	
	#region SetBoolForNextBall
	
	/// <summary>
	/// These set flags on the defender's DefendersScript, so DefenderGO must be assigned before
	/// CreatePrefabs runs.
	/// </summary>
	public void z_Defender_Freeze2()
	{
		DefenderGO.GetComponent<DefendersScript> ().FreezingBool2 = true;
	}
	
	public void z_Defender_SlowDownPlayer()
	{
		DefenderGO.GetComponent<DefendersScript> ().SlowDownPlayerBool = true;
	}
	
	public void z_Defender_Rage()
	{
		DefenderGO.GetComponent<DefendersScript> ().RageBool = true;
	}
	
	/// <summary>
	/// Unlike its neighbours, this one goes to ObsticlesScript on this GameObject rather than to
	/// the defender.
	/// </summary>
	public void z_Defender_NotDisapearing()
	{
		GetComponent<ObsticlesScript> ().DefenderNotDisapearing2 = true;
	}
	
	public void z_Defender_ReducingMultiplier()
	{
		DefenderGO.GetComponent<DefendersScript> ().ReducingMultiplierBool = true;
	}
	
	public void z_Defender_GetStrongerWhenYouHit()
	{
		DefenderGO.GetComponent<DefendersScript> ().GetStrongerWhenYouHitBool = true;
	}
	
	/// <summary>
	/// Makes ActivateIceBlock and DeactivateIceBlock do nothing, so this class can neither freeze
	/// nor unfreeze the defender.
	/// </summary>
	public void z_Defender_NotFreezable()
	{
		DefenderNotFreezeBool = true;
	}

	public void z_Defender_StrongerOverTime()
	{
		DefenderGO.GetComponent<DefendersScript> ().StrongerOverTime = true;
	}
	
	public void z_Defender_MinusMultiplier()
	{
		DefenderGO.GetComponent<DefendersScript> ().MiunsMultiplierAppear = true;
	}
	
	
	
	
	
	
	
	
	/// <summary>
	/// Only raises a flag; ScoreFunc turns it into GetGoalkeeperUpgradeInt = 1 every seventh score,
	/// for other code to read.
	/// </summary>
	public void GoalKeeperOpponendUpgrade()
	{
		UpgradeOpponendGoalkeeperBool = true;
	}
	
	#endregion

	
	
	
	
	
	
	
	
	
	
	
	
	
	/// <summary>
	/// Each ability pairs a flag with a counter; the counter counts scores, and ScoreFunc fires the
	/// ability when the counter reaches its interval and the flag is set.
	/// </summary>
	public bool SuperFireball;
	public int SuperFireballcounter;
	
	public bool FireBallBool;
	private int PowerShotcounter;
	public bool FreezeDefenderBool;
	private int FreezeDefendercounter;
	public bool FreezeGoalKeeperBool;
	private int FreezeGoalKeeperCounter;
	public bool SlowDownOpponendBool;
	private int SlowDownOpponendCounter;
	public bool SlowDownPlayer;
	private bool DefenderNotFreezeBool;
	public bool RageBool;
	
	private int RageCounter;
	
	public bool GoalKeeperDownGradeBool;
	private int GoalKeeperDownGradeCounter;
	
	public bool UpgradeOpponendGoalkeeperBool;
	private int GoalkeeperUpgradeCounter;
	public int GetGoalkeeperUpgradeInt;
	
	public GameObject IceBlockGO,IceBlockGO_Goalkeeper;
	
	
	public GameObject GoalKeeperGO;
	/// <summary>
	/// Freezes the defender by showing the ice block and stopping its animator; DeactivateIceBlock
	/// undoes both. Both are skipped while the opponent's not-freezable ability is on.
	/// </summary>
	public void ActivateIceBlock()
	{
		if(!DefenderNotFreezeBool)
		{
			IceBlockGO.SetActive(true);
			DefenderGO.GetComponent<Animator>().speed = 0;
		}
	}
	public void DeactivateIceBlock()
	{
		if(!DefenderNotFreezeBool)
		{
			IceBlockGO.SetActive(false);
			DefenderGO.GetComponent<Animator>().speed = 1;
		}
	}
	/// <summary>
	/// Stops the goalkeeper's animation, turns off its FinalIK InteractionSystem and sets
	/// NotNowBool on MyInterActionSystem; ResetGoalKeeper restores all three.
	/// </summary>
	public void FreezeGoalKeeper()
	{
		IceBlockGO_Goalkeeper.SetActive(true);
		GoalKeeperGO.GetComponent<Animator> ().speed = 0;
		GoalKeeperGO.GetComponent<RootMotion.FinalIK.InteractionSystem> ().enabled = false;
		GoalKeeperGO.GetComponent<MyInterActionSystem> ().NotNowBool = true;
	}
	public void ResetGoalKeeper()
	{
		IceBlockGO_Goalkeeper.SetActive(false);
		GoalKeeperGO.GetComponent<Animator> ().speed = 1;
		GoalKeeperGO.GetComponent<RootMotion.FinalIK.InteractionSystem> ().enabled = true;
		GoalKeeperGO.GetComponent<MyInterActionSystem> ().NotNowBool = false;
	}
	/// <summary>
	/// An animator speed of 0.4 runs the goalkeeper's animation at 40 percent;
	/// ResetSlowDownGoalKeeper sets it back to 1.
	/// </summary>
	public void SlowDownGoalkeeper()
	{
		
		GoalKeeperGO.GetComponent<Animator> ().speed = 0.4f;
	}
	public void ResetSlowDownGoalKeeper()
	{
		
		GoalKeeperGO.GetComponent<Animator> ().speed = 1;
	}
	
	
	
	
	
	
	
	
	
	/// <summary>
	/// Second group of ability flags and score counters. The private Bool and ParticleGO pairs
	/// below are one-ball particle requests that ScoreFunc sets and NewBallFunction consumes.
	/// </summary>
	public bool IncraseMultiplierCounterBool;
	private int IncraseMultiplierCounter;
	
	public bool DoubleMultiplier_CounterBool;
	private int DoubleMultiplier_Counter;
	
	public bool Decreaseultiplier_CounterBool;
	private int Decreaseultiplier_Counter;
	
	public bool DestroyGameObjects_Bool;
	private int DestroyGameObjectsr_Counter;
	
	public bool SlowDownDefender_Bool;
	private int SlowDownDefender_Counter;
	
	private bool MultiplierIncreasedBool;
	public GameObject MultiplierIncreasedParticleGO;
	
	private bool MultiplierDecreasedBool;
	public GameObject MultiplierDecreasedParticleGO;
	
	private bool RemoveObsticlesBool;
	public GameObject RemoveObstilcesParticleGO;
	
	private bool SlowDownDefenderBool;
	public GameObject SlowDownDefenderParticleGO;
	
	private bool Rage_Bool;
public GameObject Rage_ParticleGO;

	private bool Multiplier_SingleShot_Bool;
	public GameObject Multiplier_SingleShot_ParticleGO;
	
	private bool GoalKeeperWeaker_Bool;
	public GameObject GoalKeeperWeaker_ParticleGO;
	
	private bool GoalkeeperStronger_Bool;
	public GameObject GoalkeeperStronger_ParticleGO;
	
	private bool SlowDownOpponent_Bool;
	public GameObject SlowDownOpponent_ParticleGO;
	
	private bool FreezeParticelBool;
	public GameObject FreezeParticleGO;
	
	public void z_IncreaseMultiplierCounter()
	{
		IncraseMultiplierCounterBool = true;
	}
	
	public void z_DoubleMultiplier_Counter()
	{
		DoubleMultiplier_CounterBool = true;
	}
	
	public void Z_Decreaseultiplier()
	{
		Decreaseultiplier_CounterBool = true;
	}
	
	public void Z_DestroyGameObjects()
	{
		DestroyGameObjects_Bool = true;
	}
	
	public void Z_SlowDownDefender()
	{
		SlowDownDefender_Bool = true;
	}
	/// <summary>
	/// Random.Range with integer bounds excludes the upper bound, so RandomAbility runs from 0 to
	/// 10, and each of the 11 values sets one ability flag. A flag that is already set stays set,
	/// so picking it again adds nothing.
	/// </summary>
	public void Z_RandomBall()
	{
		int RandomAbility = Random.Range (0, 11);
		if(RandomAbility==0)
		{
			Z_Activate_FireBall();
		}
		if(RandomAbility==1)
		{
			Z_Activate_FreezeDefender();
		}
		if(RandomAbility==2)
		{
			Z_Activate_FreezeGoalKeeper();
		}
		if(RandomAbility==3)
		{
			Z_SlowDownDefender();
		}
		if(RandomAbility==4)
		{
			Z_Activate_Rage();
		}
		if(RandomAbility==5)
		{
			Z_DownGradeGoalKeeper();
		}
		if(RandomAbility==6)
		{
			z_IncreaseMultiplierCounter();
		}
		if(RandomAbility==7)
		{
			z_DoubleMultiplier_Counter();
		}
		if(RandomAbility==8)
		{
			Z_Decreaseultiplier();
		}
		if(RandomAbility==9)
		{
			Z_DestroyGameObjects();
		}
		if(RandomAbility==10)
		{
			z_SlowDown_Opponend();
		}
	}
	/// <summary>
	/// Raises swipe precision and lob to 1 + 0.035 * (20 + 25) = 2.575 and shot power to 1.3 for
	/// eight seconds. It then sets precision and lob to 1 + 0.035 * 20 = 1.7 and power to 0.26,
	/// which are fixed values and not the ones held before rage began.
	/// </summary>
	private IEnumerator StartRage() {
		Debug.Log("START RAGE");
		float PrezisionInt = 20f;		
		float Prezision = 1f + (0.035f * (PrezisionInt + 25f));
		
		float LoadLobSaved = 20f;
		float LobFloat = 1f + (0.035f * (LoadLobSaved + 25f));
		
		GetComponent<MouseSwipe>().Prezision = Prezision;
		GetComponent<MouseSwipe>().LobFloat = LobFloat;
		
		float PowerOfShoot = 1.3f;
		GetComponent<ShootScript>().PowerOfShoot = PowerOfShoot;
		
		GetComponent<ShootScript>().RageShooting = true;

		DefenderGO.GetComponent<DefendersScript>().RageBool2 = true;
		// WaitForSeconds uses scaled time, so a lowered Time.timeScale stretches the rage.
		yield return new WaitForSeconds(8);
		
		Debug.Log("END RAGE");
		PrezisionInt = 20f;		
		Prezision = 1f + (0.035f * (PrezisionInt ));
		
		LoadLobSaved = 20f;
		LobFloat = 1f + (0.035f * (LoadLobSaved ));
		
		GetComponent<MouseSwipe>().Prezision = Prezision;
		GetComponent<MouseSwipe>().LobFloat = LobFloat;
		
		PowerOfShoot = 0.26f;
		GetComponent<ShootScript>().PowerOfShoot = PowerOfShoot;
		
		GetComponent<ShootScript>().RageShooting = false;

		// Hides the rage particle here, because NewBallFunction leaves it on while RageBool is
		// set.
		Rage_ParticleGO.SetActive(false);
		DefenderGO.GetComponent<DefendersScript>().RageBool2 = false;


	}
	
	public bool FreezePlayerBool;
	public GameObject FreezePlayerIceGO;
	public GameObject Player;
	/// <summary>
	/// Waits 0.05 seconds, then freezes the player's animation and shows the ice for 0.75 seconds.
	/// </summary>
	private IEnumerator FreezePlayer() {
		
		
		yield return new WaitForSeconds(0.05f);
		FreezePlayerIceGO.SetActive(true);
		Player.GetComponent<Animator>().speed = 0;
		yield return new WaitForSeconds(0.75f);
		Player.GetComponent<Animator>().speed = 1;
		FreezePlayerIceGO.SetActive(false);
	}
	
	/// <summary>
	/// Applies player-side effects for the coming ball: a one-time freeze and a one-ball slowdown
	/// to 0.8 speed. Each flag is cleared once used, and without the slowdown the speed is set back
	/// to 1.
	/// </summary>
	public void NewBallFunction_After_positioning()
	{
		if (FreezePlayerBool) {
		
			StartCoroutine(FreezePlayer());
			FreezePlayerBool = false;
		}
		if(SlowDownPlayer)
		{
			Player.GetComponent<Animator>().speed = 0.8f;
			SlowDownPlayer = false;
		}
		else
		{
			Player.GetComponent<Animator>().speed = 1f;
		}
	}
	
	
	
	
	/// <summary>
	/// First hides every effect particle so the last ball's effects disappear, then shows each
	/// particle whose flag ScoreFunc set and clears that flag, so each one stays visible until the
	/// next call.
	/// </summary>
	public void NewBallFunction()
	{
		if (MultiplierIncreasedParticleGO.activeSelf) {
			MultiplierIncreasedParticleGO.SetActive(false);
		}
		if (MultiplierDecreasedParticleGO.activeSelf) {
			MultiplierDecreasedParticleGO.SetActive(false);
		}
		if (RemoveObstilcesParticleGO.activeSelf) {
			RemoveObstilcesParticleGO.SetActive(false);
		}
		if (SlowDownDefenderParticleGO.activeSelf) {
			SlowDownDefenderParticleGO.SetActive(false);
		}
		// The rage particle stays up while RageBool is set; StartRage hides it when rage ends.
		if (Rage_ParticleGO.activeSelf&&!RageBool) {
			Rage_ParticleGO.SetActive(false);
		}
		if (Multiplier_SingleShot_ParticleGO.activeSelf) {
			Multiplier_SingleShot_ParticleGO.SetActive(false);
		}
		if (GoalKeeperWeaker_ParticleGO.activeSelf) {
			GoalKeeperWeaker_ParticleGO.SetActive(false);
		}
		if (GoalkeeperStronger_ParticleGO.activeSelf) {
			GoalkeeperStronger_ParticleGO.SetActive(false);
		}
		if (SlowDownOpponent_ParticleGO.activeSelf) {
			SlowDownOpponent_ParticleGO.SetActive(false);
		}
		if (FreezeParticleGO.activeSelf) {
			FreezeParticleGO.SetActive(false);
		}
		
		if (FreezeParticelBool) {
			FreezeParticleGO.SetActive(true);
			FreezeParticelBool = false;
		}
		
		if (FreezeParticelBool) {
			FreezeParticleGO.SetActive(true);
			FreezeParticelBool = false;
		}
		
		if (MultiplierIncreasedBool) {
			MultiplierIncreasedParticleGO.SetActive(true);
			MultiplierIncreasedBool = false;
		}
		
		if (MultiplierDecreasedBool) {
			MultiplierDecreasedParticleGO.SetActive(true);
			MultiplierDecreasedBool = false;
		}
		
		if (RemoveObsticlesBool) {
			RemoveObstilcesParticleGO.SetActive(true);
			RemoveObsticlesBool = false;
		}
		
		if (SlowDownDefenderBool) {
			SlowDownDefenderParticleGO.SetActive(true);
			SlowDownDefenderBool = false;
		}
		
		if (Rage_Bool) {
			Rage_ParticleGO.SetActive(true);
			Rage_Bool = false;
		}
		
		if (Multiplier_SingleShot_Bool) {
			Multiplier_SingleShot_ParticleGO.SetActive(true);
			Multiplier_SingleShot_Bool = false;
		}
		
		if (GoalKeeperWeaker_Bool) {
			GoalKeeperWeaker_ParticleGO.SetActive(true);
			GoalKeeperWeaker_Bool = false;
		}
		
		if (GoalkeeperStronger_Bool) {
			GoalkeeperStronger_ParticleGO.SetActive(true);
			GoalkeeperStronger_Bool = false;
		}
		
		if (SlowDownOpponent_Bool) {
			SlowDownOpponent_ParticleGO.SetActive(true);
			SlowDownOpponent_Bool = false;
		}
		
		// A slowdown sent from outside plays an angry sound and slows player 1 to 0.7 for this
		// ball; otherwise the speed is set back to 1.
		if (Slow_Down_Over_Server_Player_Bool) {
			LoughingSoundsGO.GetComponent<PlayerSounds>().PlayAngry_Me();
			Slow_Down_Over_Server_Player_Bool = false;
			Player.GetComponent<Animator> ().speed = 0.7f;
		} else {
			Player.GetComponent<Animator> ().speed = 1f;
		}
		
		// The double multiplier lasts one ball: the current value is saved and doubled, and on the
		// next call CalcDoubleMultiplierOnce restores it. Example: x3 becomes x6 for one ball,
		// then x3 again.
		if(Calc_DoubleMultiplier)
		{
			DummyExtraMultiplierOnceInt = MultiPlayer;
			MultiPlayer = MultiPlayer*2;
			Calc_DoubleMultiplier = true;
			MultiPlayerText.text = "x" + MultiPlayer.ToString ();
			Calc_DoubleMultiplier = false;
			CalcDoubleMultiplierOnce = true;
		}
		else if(CalcDoubleMultiplierOnce)
		{
			MultiPlayer = DummyExtraMultiplierOnceInt;
			MultiPlayerText.text = "x" + MultiPlayer.ToString ();
			CalcDoubleMultiplierOnce = false;
		}
		
		// A decrease raised outside this class lowers the multiplier by one and plays the angry
		// sound.
		if(DecreaseMultiplierCounterBool_OverServer)
		{
			LoughingSoundsGO.GetComponent<PlayerSounds>().PlayAngry_Me();	
			MultiPlayer -= 1;
			DecreaseMultiplierCounterBool_OverServer = false;
		}
	}
	
	/// <summary>
	/// Lights the first MultiplierCounter progress markers and turns off the rest, so
	/// MultiplierCounter must not exceed the array length.
	/// </summary>
	public void UpdateMultiplierCounter()
	{
		for (int a=0; a < MultiPlayerProgress.Length; a++) {
			MultiPlayerProgress[a].SetActive(false);
		}
		
		for(int a=0; a<MultiplierCounter;a++)
		{
			MultiPlayerProgress[a].SetActive(true);
		}
	}
	
	/// <summary>
	/// Extra factor in the points formula; the default of 1 leaves points unchanged.
	/// </summary>
	public int ExtraPoint=1;
	/// <summary>
	/// Starts at 1, so the first movable target comes on the second score and then on every third
	/// score after the reset to 0.
	/// </summary>
	private int ExtraPointsCounter=1;
	public bool Calc_DoubleMultiplier;
	public int DummyExtraMultiplierOnceInt;
	private bool CalcDoubleMultiplierOnce;
	/// <summary>
	/// Neither flag is set in this class; NewBallFunction consumes each one once.
	/// </summary>
	public bool Slow_Down_Over_Server_Player_Bool;
	public bool DecreaseMultiplierCounterBool_OverServer;
	
	
	
	private int ExtraPointsCounter2=0;
	public GameObject[] GoalTargetsGO;
	
	/// <summary>
	/// Outside the tutorial it advances every ability counter, fires the abilities that are due,
	/// steps the multiplier, scores by shot distance and asks ShootScript for the next ball. In the
	/// tutorial it only awards fixed points and advances the tutorial steps, ignoring repeats for
	/// 0.75 seconds.
	/// </summary>
	public void ScoreFunc()
	{
		
		if (!TutorialBool) {
			
			ExtraPointsCounter ++;
			ExtraPointsCounter2 ++;
			// With the reset, the first movable target fires on the second score and then every
			// third score: the counter goes 2, 3, reset to 0, then 1, 2, 3 and fires again.
			if (ExtraPointsCounter %3==0&&ExtraPointsCounter!=0) {
				GetComponent<ShootScript>().ActivateMovableTargetBool = true;
				ExtraPointsCounter = 0;
			}
			
			// Every second score sets the second movable target flag.
			if (ExtraPointsCounter2 %2==0&&ExtraPointsCounter2!=0) {
				GetComponent<ShootScript>().ActivateMovableTargetBool2 = true;
				ExtraPointsCounter2 = 0;
			}
			
			
			
			// Each counter counts scores whether or not its ability is on; a counter is reset only
			// when its ability fires.
			SuperFireballcounter++;
			PowerShotcounter++;
			FreezeDefendercounter++;
			FreezeGoalKeeperCounter++;
			SlowDownDefender_Counter++;
			RageCounter++;
			JoyCounter ++;
			GoalKeeperDownGradeCounter++;
			GoalkeeperUpgradeCounter++;
			IncraseMultiplierCounter++;
			DoubleMultiplier_Counter ++;
			Decreaseultiplier_Counter ++;
			DestroyGameObjectsr_Counter ++;
			SlowDownOpponendCounter ++;
			
			// Plays a joy sound on every fourth score.
			if(JoyCounter==4)
			{
				LoughingSoundsGO.GetComponent<PlayerSounds>().PlayJoy_Me();
				JoyCounter = 0;
			}
			
			// A 1500-point lead plays a sound once, and the two flags stop it repeating until the
			// lead changes side. Example: a score of 3000 against 1500 gives 1500 <= 1500, so the
			// sound plays; it plays again only after the opponent has led by 1500.
			if (MatchMakerGO.GetComponent<MultiPlayer_Opponent>().Player2TotalScore <= ScoreInt-(1500) && !Player1OverPlayer2Bool) {
				Player1OverPlayer2Bool = true;
				Player2OverPlayer1Bool = false;
				LoughingSoundsGO.GetComponent<PlayerSounds>().PlayJoy_Me();
			}
			
			if (MatchMakerGO.GetComponent<MultiPlayer_Opponent>().Player2TotalScore-(1500) >= ScoreInt && !Player2OverPlayer1Bool) {
				LoughingSoundsGO.GetComponent<PlayerSounds>().PlayJoy();
				Player2OverPlayer1Bool = true;
				Player1OverPlayer2Bool = false;
			
			
			}
			
			
			
			// Fireball every seventh score: it asks ShootScript for a power shot and sets
			// LoughingInt on the Matchmaker.
			if (PowerShotcounter % 7 == 0 && PowerShotcounter != 0&&FireBallBool) {
				MatchMakerGO.GetComponent<Matchmaker>().LoughingInt = 3;
				GetComponent<ShootScript> ().PowerShotBool = true;
				PowerShotcounter = 0;
			}
			// The else branch clears the super shot on every other score, so it lasts only until
			// the next score.
			if (SuperFireballcounter % 7 == 0 && SuperFireballcounter != 0&&SuperFireball) {
				GetComponent<ShootScript> ().SuperPowerShotBool = true;
				SuperFireballcounter = 0;
			} else {
				GetComponent<ShootScript> ().SuperPowerShotBool = false;
			}
			
			// Defender and goalkeeper freezes fire every fourth score, and both request the same
			// freeze particle.
			if (FreezeDefendercounter % 4 == 0 && FreezeDefendercounter != 0&&FreezeDefenderBool) {
				GetComponent<ShootScript> ().ActivateDefenderFreezeBool = true;
				FreezeDefendercounter = 0;
				FreezeParticelBool = true;
			}
			
			if (FreezeGoalKeeperCounter % 4 == 0 && FreezeGoalKeeperCounter != 0&&FreezeGoalKeeperBool) {
				GetComponent<ShootScript> ().ActivateGoalKeeperFreezeBool = true;
				FreezeGoalKeeperCounter = 0;
				FreezeParticelBool = true;
			}
			
			// Rage fires every fifth score and runs for eight seconds inside StartRage.
			if(RageCounter % 5 == 0 && RageCounter != 0&&RageBool)
			{
				Rage_Bool = true;
				StartCoroutine(StartRage());
				RageCounter = 0;
			}
			
			// Every seventh score the downgrade lowers the goalkeeper level by one and reapplies
			// it through MultiplayerGoalKeeper, which puts the obstacle level one below. Example:
			// level 3 becomes 2, and the obstacle level becomes 1.
			if(GoalKeeperDownGradeCounter % 7 == 0 && GoalKeeperDownGradeCounter != 0&&GoalKeeperDownGradeBool)
			{
				GoalKeeperWeaker_Bool = true;
				GetComponent<GoalKeeperLevelUp>().DownGradeBool = true;
				GoalKeeperLevel = GoalKeeperLevel - 1;
				MultiplayerGoalKeeper(GoalKeeperLevel);
				GoalKeeperDownGradeCounter = 0;
				
			}
			
			// Upgrading the opponent's goalkeeper only sets GetGoalkeeperUpgradeInt to 1 for other
			// code to read.
			if(GoalkeeperUpgradeCounter % 7 == 0 && GoalkeeperUpgradeCounter != 0&&UpgradeOpponendGoalkeeperBool)
			{
				GoalkeeperStronger_Bool = true;
				GetGoalkeeperUpgradeInt = 1;	
				GoalkeeperUpgradeCounter = 0;
			}
			
			
			
			
			// This extra step comes before the normal step below, so it can trigger the rollover.
			// Example: MultiplierCounter 4 becomes 5 here and 6 below, which is over 5 and raises
			// the multiplier.
			if(IncraseMultiplierCounter % 3 == 0 && IncraseMultiplierCounter != 0&&IncraseMultiplierCounterBool)
			{
				MultiplierIncreasedBool = true;
				MultiplierCounter ++;
				IncraseMultiplierCounter = 0;
				
			}
			
			// Every eleventh score sets MultiplierDecreaseInt2 on the Matchmaker; the local
			// multiplier does not change here.
			if(Decreaseultiplier_Counter % 11 == 0 && Decreaseultiplier_Counter != 0&&Decreaseultiplier_CounterBool)
			{
				MultiplierDecreasedBool = true;
				Decreaseultiplier_Counter = 0;
				MatchMakerGO.GetComponent<Matchmaker>().MultiplierDecreaseInt2 = 1;
			}
			
			// Every sixth score tells ObsticlesScript to skip obstacles once.
			if(DestroyGameObjectsr_Counter % 6 == 0 && DestroyGameObjectsr_Counter != 0&&DestroyGameObjects_Bool)
			{
				RemoveObsticlesBool = true;
				GetComponent<ObsticlesScript>().NoObsticlesOnceBool = true;
				DestroyGameObjectsr_Counter = 0;
				
			}
			
			// The animator's SlowDownBool is true only on the score that fires it; every other
			// score sets it false, so each slowdown lasts until the next score.
			if(SlowDownDefender_Counter % 2 == 0 && SlowDownDefender_Counter != 0&&SlowDownDefender_Bool)
			{
				SlowDownDefenderBool = true;
				DefenderGO.GetComponent<Animator>().SetBool("SlowDownBool",true);
				GetComponent<ShootScript>().SlowDownGoalKeeper = true;
				
				SlowDownDefender_Counter = 0;
			}
			else
			{
				DefenderGO.GetComponent<Animator>().SetBool("SlowDownBool",false);
			}
			
			// Every fourth score sets SlowDownOpponendInt on the Matchmaker.
			if(SlowDownOpponendCounter % 4 == 0 && SlowDownOpponendCounter != 0&&SlowDownOpponendBool)
			{
				SlowDownOpponent_Bool = true;
				MatchMakerGO.GetComponent<Matchmaker>().SlowDownOpponendInt = 1;
				SlowDownOpponendCounter = 0;
			}
			
			
			
			
			
			
			
			
			
			
			
			
			






			
			// All goal triggers are turned off so the same ball cannot score again; ResetGoal
			// turns them back on.
			for (int b=0; b<AllGoalTriggers.Length; b++) {
				AllGoalTriggers[b].SetActive(false);
			}
			ShootsHitted ++;
			MultiplierCounter ++;
			
			TotalShootsHitted ++;
			CalcShootHitted ();
			
			// When MultiplierCounter passes 5 it drops to 0, and the multiplier and goalkeeper
			// level each rise by one. Example: the sixth counted goal at x2 gives x3. The rollover
			// is skipped while a double multiplier is queued, so the counter can keep rising
			// meanwhile.
			if (!Calc_DoubleMultiplier) {
				if (MultiplierCounter > 5) {
					MultiplierCounter = 0;
					MultiPlayer++;
					MultiPlayerText.text = "x" + MultiPlayer.ToString ();
					
					GoalKeeperLevel++;
					// Above level 10 the number still rises, but the label, goalkeeper and
					// obstacle level stop updating. Here the obstacle level equals the goalkeeper
					// level, not one below it as in MultiplayerGoalKeeper.
					if(GoalKeeperLevel<=10)
					{
						GoalKeeperLevel_Text.text = GoalKeeperLevel.ToString ();
						gameObject.GetComponent<GoalKeeperLevelUp>().LevelGoalKeeperUp(GoalKeeperLevel);
						
						GetComponent<ObsticlesScript> ().ObistclesLevel3 = GoalKeeperLevel;
						
						if(GetComponent<ObsticlesScript> ().ObistclesLevel3<=0)
						{
							GetComponent<ObsticlesScript> ().ObistclesLevel3 = 1;
						}
					}
					
				}
			}
			
			
			
			
			// Every twelfth score queues the one-ball double multiplier that NewBallFunction
			// applies.
			if(DoubleMultiplier_Counter % 12 == 0 && DoubleMultiplier_Counter != 0&&DoubleMultiplier_CounterBool )
			{
				Multiplier_SingleShot_Bool = true;
				DoubleMultiplier_Counter = 0;
				Calc_DoubleMultiplier = true;
				
			}
			
			
			
			
			
			
			
			
			// Same marker refresh as UpdateMultiplierCounter, so MultiPlayerProgress needs at
			// least MultiplierCounter entries.
			for (int a=0; a < MultiPlayerProgress.Length; a++) {
				MultiPlayerProgress[a].SetActive(false);
			}
			
			for(int a=0; a<MultiplierCounter;a++)
			{
				MultiPlayerProgress[a].SetActive(true);
			}
			
			
			TargetGO.SetActive (true);
			
			// Distance is measured from the player to the first goal trigger. Up to 8 gives 25
			// base points, over 8 and under 15 gives 50, and 15 or more gives 75; NewScoreInt
			// gains 1, 2 or 3. Example: x2 with both factors 1 at distance 10 gives 2 * 50 * 1 * 1
			// = 100.
			float Distance = Vector3.Distance(Player.transform.position,AllGoalTriggers[0].transform.position);
			
			
			if(Distance <= 8f)
			{
				PointsInt = MultiPlayer * 25 * MultiplikatorInt * ExtraPoint;
				NewScoreInt ++;
			}
			if(Distance > 8f &&Distance<15f)
			{
				PointsInt = MultiPlayer * 50 * MultiplikatorInt * ExtraPoint;
				NewScoreInt = NewScoreInt+2;
			}
			if(Distance >= 15f)
			{
				PointsInt = MultiPlayer * 75 * MultiplikatorInt * ExtraPoint;
				NewScoreInt = NewScoreInt+3;
			}
			

			ExtraMultiplier = ExtraPoint * MultiplikatorInt;
			EarnedPointsGO.GetComponent<SendPointsBack>().Points = PointsInt;
			EarnedPointsGO.GetComponent<Text>().text = "+"+PointsInt.ToString();
			EarnedPointsGO.GetComponent<Animator>().Play("PointsEarnedAnimation");
			ScoreInt += PointsInt;
			
			// Time scale goes back to 1 before the next ball is requested, which ends any slow
			// motion.
			GetComponent<ShootScript> ().DontCalcMiss = true;
			Time.timeScale = 1f;
			GetComponent<ShootScript> ().StartNewBallDelay ();	
			
		} else {
			// notScoreAgain ignores further tutorial scores until DelayScoreAgain clears it 0.75
			// seconds later.
			if(!notScoreAgain)
			{
				TargetGO.SetActive (true);
				ScoreInt += PointsInt;
				Time.timeScale = 1f;
				GetComponent<ShootScript> ().StartNewBallDelay ();	
				PointsInt = MultiPlayer * 75 * MultiplikatorInt*ExtraPoint;
				EarnedPointsGO.GetComponent<SendPointsBack>().Points = PointsInt;
				EarnedPointsGO.GetComponent<Text>().text = "+"+PointsInt.ToString();
				EarnedPointsGO.GetComponent<Animator>().Play("PointsEarnedAnimation");
				
				// TutorialCounterInt2 chooses the tutorial step; Step3 also needs the corner hit
				// flag.
				if(TutorialScript.TutorialCounterInt2==5)
				{
					TutorialScript.Step7();
				}
				if(TutorialScript.TutorialCounterInt2==4)
				{
					TutorialScript.Step6();
				}
				if(TutorialScript.TutorialCounterInt2==3)
				{
					TutorialScript.Step5();
				}
				if(TutorialScript.TutorialCounterInt2==2)
				{
					TutorialScript.Step4();
				}
				
				if(CornerHittedBool&&TutorialScript.TutorialCounterInt2==1)
				{
					TutorialScript.Step3();
					Debug.Log("Step3");
				}
				if(TutorialScript.TutorialCounterInt2==0)
				{
					TutorialScript.Step2();
				}
				
				CornerHittedBool = false;
				
				
				notScoreAgain = true;
				StartCoroutine(DelayScoreAgain());
			}
		}
	}
	
	private int PointsInt;
	
	public int ExtraBallInt;
	private bool notScoreAgain;
	public TutorialScript TutorialScript;
	private IEnumerator DelayScoreAgain()
	{
		yield return new WaitForSeconds(0.75f);
		notScoreAgain = false;
	}
	public int NewScoreInt;
	/// <summary>
	/// LeftBool is false when the ball is to the right of the target on x, and true otherwise,
	/// including when the two are level.
	/// </summary>
	public void PositionPlayer()
	{
		if(BallGO.transform.position.x>TargetGO.transform.position.x)
		{
			GetComponent<ShootScript>().LeftBool = false;
		}
		else
		{
			GetComponent<ShootScript>().LeftBool = true;
		}
	}
	
	public GameObject EarnedPointsGO;
	public GameObject ExtraEarnedPointsGO;
	
	
	/// <summary>
	/// Shows a bonus of 75 times the multiplier and passes it to SendPointsBack without changing
	/// ScoreInt. Example: x4 shows +300.
	/// </summary>
	public void ExtraScoreFunc()
	{
		
		int ExtraPoints = 75* MultiPlayer;
		ExtraEarnedPointsGO.GetComponent<Text>().text = "+"+ExtraPoints.ToString();
		ExtraEarnedPointsGO.GetComponent<SendPointsBack>().Points = ExtraPoints;
		ExtraEarnedPointsGO.GetComponent<Animator>().Play("ExtraPointsEarned");
	}
	
	public GameObject WinBoard_MultiPlayerGO_Border,WinBoard_MultiPlayerGO;
	public void StartWinboard()
	{
		StartCoroutine(DelayWinBoard());
	}
	private int ExtraBallCounter;
	/// <summary>
	/// Waits 1.3 seconds, then shows the win board, fills in the final score and the total shot
	/// counts, and starts it.
	/// </summary>
	private IEnumerator DelayWinBoard()
	{
		
		yield return new WaitForSeconds(1.3f);
		WinBoard_MultiPlayerGO_Border.SetActive(true);
		WinBoard_MultiPlayerGO.SetActive(true);
		WinBoard_MultiPlayerGO.GetComponent<MultiPlayer_winBoard>().TotalScoreInt2 = ScoreInt;
		WinBoard_MultiPlayerGO.GetComponent<MultiPlayer_winBoard>().TotalShotsInt = TotalShootsStarted;
		WinBoard_MultiPlayerGO.GetComponent<MultiPlayer_winBoard>().HitShotsInt = TotalShootsHitted;
		WinBoard_MultiPlayerGO.GetComponent<MultiPlayer_winBoard>().StartWinBoard();
	}
	
	
	
	/// <summary>
	/// All four extra-time and extra-ball answers reset time scale to 1 and hand control back after
	/// 0.5 seconds through DelayControlBack. Accepting extra time sets Timer to 10, and refusing
	/// sets it to 0.
	/// </summary>
	public void GetExtraTime()
	{
		Timer = 10;
		Time.timeScale = 1;
		StartCoroutine(DelayControlBack());
	}
	/// <summary>
	/// The remaining ball count is written into TimerText.
	/// </summary>
	public void GetExtraBall()
	{
		Avaible_Balls_Int = 1;
		TimerText.text = Avaible_Balls_Int.ToString ();
		Time.timeScale = 1;
		StartCoroutine(DelayControlBack());
	}
	public void DontGotExtraTime()
	{
		Timer = 0;
		Time.timeScale = 1;
		StartCoroutine(DelayControlBack());
	}
	public void DontGotExtraBall()
	{
		Avaible_Balls_Int = 0;
		Time.timeScale = 1;
		StartCoroutine(DelayControlBack());
	}
	
	private IEnumerator DelayControlBack()
	{
		yield return new WaitForSeconds(0.5f);
		GetComponent<MouseSwipe> ().enabled = true;
		GetComponent<ShootScript> ().enabled = true;
		
	}
	
	
	public bool StartBool;
	public float Timer;
	/// <summary>
	/// While the match runs outside the tutorial, Timer falls by real time, because dividing scaled
	/// deltaTime by the time scale undoes any slowdown. Example: at timeScale 0.5, a frame of 0.01
	/// scaled seconds removes 0.02. At time scale 0 the timer stops.
	/// </summary>
	void Update () {	
		
		
		
		if(StartBool && !TutorialBool)
		{
			if(Time.timeScale == 1)
			{
				Timer -= Time.deltaTime;
			}
			else if(Time.timeScale > 0)
			{
				Timer -= Time.deltaTime * 1/Time.timeScale;
			}
			TimerText.text = Timer.ToString("0");
		}
		// EndGameFunction_MultiPlayer clears StartBool, so the match ends only once.
		if(Timer<0 && StartBool)
		{
			EndGameFunction_MultiPlayer();
		}
	}
	
	public GameObject MatchMakerGO,CommercialGO,DefenderGO;
	public GameObject ASKExtraTimeBorderGO,ASKExtraBallBorderGO;
	public bool GotOnceExtraStuff = false;
	public UnityTestAd testAds;
	public bool GotItBool;
	
	public GameObject UI_Effects_GO;
	public MultiplayerSounds multiplayerSoundScript;
	
	
	public GameObject IngameBorderGO;
	public bool ENDOFGAME = false;
	
	public GameObject PodestGO,TournamentSounds;
	private bool CelebrationBool = false;
	public Transform TournamentWinningPos;
	public GameObject MainCamGO,IngameCamGO;
	
	/// <summary>
	/// Stops the AI, input and in-game UI, puts both start figures back in their Awake poses, and
	/// plays win or loss animations by comparing ScoreInt with the opponent total on the win board.
	/// It then switches to the main camera and plays its end or tournament animation.
	/// </summary>
	private void EndGameFunction_MultiPlayer()
	{
		ExitBtnGO.SetActive(false);


		GetComponent<MultiplayerAI> ().StartMultiplayer_AI_Bool2 = false;
		GetComponent<MultiplayerAI> ().enabled = false;
		
		IngameBorderGO.SetActive(false);
		Time.timeScale = 1;
		UI_Effects_GO.SetActive(false);

		// Rebind resets each animator to its default state before the figures are moved back.
		Player1_Start.GetComponent<Animator>().enabled = false;
		Player2_Start.GetComponent<Animator>().enabled = false;
		
		Player1_Start.GetComponent<Animator>().Rebind();
		Player2_Start.GetComponent<Animator>().Rebind();


		Player1_Start.SetActive(false);
		Player2_Start.SetActive(false);

		// Puts the object back at the position captured in Awake.
		Player_1_2_GO.position = Pos_PLAYER1_2_Ball_V3;

		RotationBallGO.GetComponent<Animator> ().Play ("NoAnimation");
		ENDOFGAME = true;
		StartBool = false;
		

		
		DefenderGO.SetActive(false);

		
		
		Player1_Start.transform.position = Player1StartPos;
		Player1_Start.transform.eulerAngles = Player1StartRotation;
		
		Player2_Start.transform.position = Player2StartPos;
		Player2_Start.transform.eulerAngles = Player2StartRotation;
		
		Player1_Start.SetActive(true);
		Player2_Start.SetActive(true);
		Player1_Start.SetActive(true);
		
		Player1_Start.GetComponent<Animator>().enabled = true;
		Player2_Start.GetComponent<Animator>().enabled = true;
		
		
		
		
		// A win means ScoreInt is above the opponent total held by the win board.
		if (ScoreInt > WinBoard_MultiPlayerGO.GetComponent<MultiPlayer_winBoard>().TotalScoreInt_Player22) {
			Player.GetComponent<Animator>().Play("VictoryJump2");
			MatchMakerGO.GetComponent<MultiPlayer_Opponent>().Player2_GO.GetComponent<Animator>().Play("DefeatAnimation");
			
			// In tournament mode the stored stage is read and raised by one locally, and only a
			// result of 6 starts the celebration; the new stage is not saved here.
			if (ObscuredPrefs.GetInt ("CH_T_Play") == 1) {
				int SelectedTournament = ObscuredPrefs.GetInt ("GetLastSelectedTournament");
				int TournamentStage = ObscuredPrefs.GetInt ("TournamentStage" + SelectedTournament.ToString ());
				TournamentStage ++;
				if (TournamentStage == 6) {
					Player.GetComponent<Animator>().Play("Cheering");
					CelebrationBool = true;
				}
			}
			
			
			
			if (ObscuredPrefs.GetInt ("CH_T_Play") == 2) {
				int SelectedChallange = ObscuredPrefs.GetInt ("GetLastSelectedChallange");
				int ChallangeStage = ObscuredPrefs.GetInt ("ChallangeStage" + SelectedChallange.ToString ());

				// In challenge mode a stored stage of 10 starts the celebration.
				if (ChallangeStage == 10) {
					Player.GetComponent<Animator>().Play("Cheering");
					CelebrationBool = true;
				}
			}
			
			// The normal win sound is skipped when the celebration runs.
			if(!CelebrationBool)
			{
				multiplayerSoundScript.EndSound2(true);
			}
			
			
			
		} else {
			// After a loss the end sound plays only when CH_T_Play is 0; modes 1 and 2 show
			// TournamentSounds with YouWonBool false.
			if (ObscuredPrefs.GetInt ("CH_T_Play") == 0) {
				multiplayerSoundScript.EndSound2(false);
			}
			Player.GetComponent<Animator>().Play("DefeatAnimation");
			MatchMakerGO.GetComponent<MultiPlayer_Opponent>().Player2_GO.GetComponent<Animator>().Play("VictoryJump2");
			
			
			
			if (ObscuredPrefs.GetInt ("CH_T_Play") == 1) {
				TournamentSounds.SetActive(true);
				TournamentSounds.GetComponent<TournamentSound>().YouWonBool = false;
			}
			if (ObscuredPrefs.GetInt ("CH_T_Play") == 2) {
				TournamentSounds.SetActive(true);
				TournamentSounds.GetComponent<TournamentSound>().YouWonBool = false;
			}
			
			
			


		}
		
		// A tie first runs the loss branch above, then this replays the victory jump for player 1
		// over the defeat animation.
		if (ScoreInt == WinBoard_MultiPlayerGO.GetComponent<MultiPlayer_winBoard>().TotalScoreInt_Player22) {
			Player.GetComponent<Animator>().Play("VictoryJump2");
			
			Player.GetComponent<Animator>().Play("VictoryJump2");
		}
		IngameCamGO.SetActive(false);
		MainCamGO.SetActive(true);
		
		
		MainCamGO.GetComponent<Animator>().enabled = true;
		
		// The celebration moves player 1 to the podium pose, hides player 2 and plays the
		// tournament camera animation.
		if (CelebrationBool) {
			Player1_Start.transform.position = TournamentWinningPos.position;
			Player1_Start.transform.eulerAngles = TournamentWinningPos.eulerAngles;
			
			TournamentSounds.GetComponent<TournamentSound>().YouWonBool = true;
			TournamentSounds.SetActive(true);
			PodestGO.SetActive(true);
			Player2_Start.SetActive(false);
			MainCamGO.GetComponent<Animator>().Play("TournamentWinning");
		}
		else
		{
			MainCamGO.GetComponent<Animator>().Play("EndAnimation_MultiPlayer");
		}
		
		
		for (int a=0; a < MultiPlayerProgress.Length; a++) {
			MultiPlayerProgress[a].SetActive(false);
		}
		
		MatchMakerGO.GetComponent<Matchmaker>().WasPlaying = false;
		
		
		GetComponent<MouseSwipe> ().enabled = false;
		GetComponent<ShootScript> ().enabled = false;
		
		// ResetGame runs after both input components have been disabled.
		GetComponent<ShootScript> ().ResetGame ();
		
		IceTimeGO.GetComponent<GameSounds>().PlayEndSoundF();
		
		// Hides any obstacle that ObsticlesScript has created.
		if(GetComponent<ObsticlesScript> ().CreatedGO)
		{
			GetComponent<ObsticlesScript> ().CreatedGO.SetActive(false);
		}
	}
	#region ScoreAndExtraBallFunction
	
	public Text Player2_Score_Text;
	public GameObject Player2BorderGO,Player1BorderGO;
	public int GoalKeeperLevel;
	public Text GoalKeeperLevel_Text;
	/// <summary>
	/// Goal triggers switched on and off as a group; element 0 is also the distance reference in
	/// ScoreFunc.
	/// </summary>
	public GameObject[] AllGoalTriggers;
	/// <summary>
	/// Factor in the points formula next to the multiplier; ExtraMultiplier stores it multiplied by
	/// ExtraPoint.
	/// </summary>
	public int MultiplikatorInt;
	public int ExtraMultiplier;
	private int ExtrBallInt;
	
	private bool Player1OverPlayer2Bool = false;
	private bool Player2OverPlayer1Bool = false;
	
	
	#endregion
	
	
	private int Player1LevelInt,Player2LevelInt;
	
	public Image Player1_PortraitImg,Player2_PortraitImg;
	public GameObject LoughingSoundsGO;
	private int JoyCounter;
	
}
