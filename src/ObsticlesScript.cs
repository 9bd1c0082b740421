/*
 * Spawns obstacle prefabs from Resources under Obsticles, where ObistclesLevel3 picks both the
 * numbered variant (for example Wall3) and the spawn point at index level − 1 in the matching
 * array. CreateObsticle2 removes the previous obstacle and runs TimeMode. Before StartScript's
 * Timer reaches 45, TimeMode starts a defender attack; afterwards it randomly places a pillar,
 * wall or box. Barrier, Poles, Boxes and Walls each roll their own level and place one obstacle.
 * Placed obstacles, except the box of choice 4, slide toward the goal's middle by a tenth of the
 * ball's distance from it.
 */
using UnityEngine;

public class ObsticlesScript : MonoBehaviour {

	public GameObject PlayerGO;
	public GameObject CreatedGO;
	public GameObject BallGO;
	public GameObject MiddlePointGoalGO;
	/// <summary>
	/// These are spawn points indexed by level − 1, so WallsPos, BoxPos and Pillars need nine
	/// entries for levels up to 9 and Concrete needs three.
	/// </summary>
	public GameObject[] WallsPos, BoxPos, Pillars, Concrete;

	/// <summary>
	/// At 0, TimeMode places nothing and starts no defender attack. Above 9, TimeMode clamps it to
	/// 9 once Timer reaches 45.
	/// </summary>
	public int ObistclesLevel3;
	private int ChooseObsticleInt;
	private int GameMode;
	/// <summary>
	/// Grows by 0.25 each time TimeMode finds the level above 9, so four such calls raise it by 1.
	/// It is bucketed into ChooseObsticleInteger.
	/// </summary>
	public float DifCounter;
	private GameObject OldWallGO;
	private int ChooseObsticleInteger;
	public GameObject[] DefenderGO;
	/// <summary>
	/// NoObsticlesOnceBool skips one TimeMode call and is cleared at its end.
	/// DefenderNotDisapearing2 allows spawning even during a power shot and clears that skip.
	/// </summary>
	public bool NoObsticlesOnceBool, DefenderNotDisapearing2;

	// Use this for initialization
	void Start () {
	
	}

	public void CreateObsticle2()

	{
		if (OldWallGO)
		{
			OldWallGO.SetActive(false);
		}
		// The previous obstacle is removed before TimeMode may place a new one.
		if (CreatedGO)
		{
			Destroy(CreatedGO);
		}

			TimeMode();
	}

	private void TimeMode()
	{
		// The first defender is hidden on every call, even when nothing is spawned.
		DefenderGO[0].SetActive(false);
		if (DefenderNotDisapearing2) {
			NoObsticlesOnceBool = false;
		}
		// && binds tighter than ||. The test passes when there is no power shot, the level is
		// nonzero and there is no one-shot skip, or when DefenderNotDisapearing2 is set and the
		// level is nonzero.
		if (BallGO.GetComponent<projectileTargeter>().PowerShotBool2 == false && ObistclesLevel3 != 0 && NoObsticlesOnceBool == false || DefenderNotDisapearing2 && ObistclesLevel3 != 0) {
			if (gameObject.GetComponent<StartScript> ().Timer >= 45) {
				if (ObistclesLevel3 > 9) {
					ObistclesLevel3 = 9;
					DifCounter = DifCounter + 0.25f;
				}
				
				// Range with int arguments returns 0 to 9999. 0–2500 picks a pillar, 2501–5000 a
				// wall, 5001–7500 a box and 7501–9999 choice 4, each close to a quarter.
				int RandomChance = UnityEngine.Random.Range (0, 10000);
				if (RandomChance <= 2500) {
					ChooseObsticleInt = 1;
				}
				if (RandomChance > 2500 && RandomChance <= 5000) {
					ChooseObsticleInt = 2;
				}
				if (RandomChance > 5000 && RandomChance <= 7500) {
					ChooseObsticleInt = 3;
				}
				if (RandomChance > 7500 && RandomChance <= 10000) {
					ChooseObsticleInt = 4;
					
					// Above level 3, choice 4 is always rerolled into pillar, wall, box or 5 at
					// about a quarter each. A pillar then comes up about 31% of the time (25% +
					// 25% × 25%), and choice 4 never remains.
					if (ObistclesLevel3 > 3) {
						int RandomChance2 = UnityEngine.Random.Range (0, 10000);
						if (RandomChance2 <= 2500) {
							ChooseObsticleInt = 1;
						}
						if (RandomChance2 > 2500 && RandomChance2 <= 5000) {
							ChooseObsticleInt = 2;
						}
						if (RandomChance2 > 5000 && RandomChance2 <= 7500) {
							ChooseObsticleInt = 3;
						}
						if (RandomChance2 > 7500) {
							ChooseObsticleInt = 5;
						}
					}
				}
				if (RandomChance > 10000) {
					ChooseObsticleInt = 10;
				}
			}
			else{
				// Before Timer reaches 45 no obstacle is placed; choice 10 starts a defender
				// attack instead.
				ChooseObsticleInt = 10;
			}
			if (ChooseObsticleInt == 1) {
				CreatedGO = Instantiate (Resources.Load ("Obsticles/Pillar" + ObistclesLevel3.ToString ())as GameObject, Pillars [ObistclesLevel3 - 1].transform.position, Pillars [ObistclesLevel3 - 1].transform.rotation);
				// DifCounter is bucketed into whole steps 1 to 8 by rounding up: 2.25 gives 3, and
				// anything above 7 gives 8. At 0 the previous value is kept.
				if (DifCounter != 0) {
					if (DifCounter <= 1) {
						ChooseObsticleInteger = 1;
					}
					if (DifCounter > 1 && DifCounter <= 2) {
						ChooseObsticleInteger = 2;
					}
					if (DifCounter > 2 && DifCounter <= 3) {
						ChooseObsticleInteger = 3;
					}
					if (DifCounter > 3 && DifCounter <= 4) {
						ChooseObsticleInteger = 4;
					}
					if (DifCounter > 4 && DifCounter <= 5) {
						ChooseObsticleInteger = 5;
					}
					if (DifCounter > 5 && DifCounter <= 6) {
						ChooseObsticleInteger = 6;
					}
					if (DifCounter > 6 && DifCounter <= 7) {
						ChooseObsticleInteger = 7;
					}
					if (DifCounter > 7) {
						ChooseObsticleInteger = 8;
					}

				}
			}
			if (ChooseObsticleInt == 2) {
				// Choice 2 uses the wall prefab and WallsPos. The same DifCounter bucketing
				// repeats for every type.
				CreatedGO = Instantiate (Resources.Load ("Obsticles/Wall" + ObistclesLevel3.ToString ())as GameObject, WallsPos [ObistclesLevel3 - 1].transform.position, WallsPos [ObistclesLevel3 - 1].transform.rotation);
				if (DifCounter != 0) {
					if (DifCounter <= 1) {
						ChooseObsticleInteger = 1;
					}
					if (DifCounter > 1 && DifCounter <= 2) {
						ChooseObsticleInteger = 2;
					}
					if (DifCounter > 2 && DifCounter <= 3) {
						ChooseObsticleInteger = 3;
					}
					if (DifCounter > 3 && DifCounter <= 4) {
						ChooseObsticleInteger = 4;
					}
					if (DifCounter > 4 && DifCounter <= 5) {
						ChooseObsticleInteger = 5;
					}
					if (DifCounter > 5 && DifCounter <= 6) {
						ChooseObsticleInteger = 6;
					}
					if (DifCounter > 6 && DifCounter <= 7) {
						ChooseObsticleInteger = 7;
					}
					if (DifCounter > 7) {
						ChooseObsticleInteger = 8;
					}
				}
			}
			if (ChooseObsticleInt == 3) {
				CreatedGO = Instantiate (Resources.Load ("Obsticles/Box" + ObistclesLevel3.ToString ())as GameObject, BoxPos [ObistclesLevel3 - 1].transform.position, BoxPos [ObistclesLevel3 - 1].transform.rotation);
				if (DifCounter != 0) {
					if (DifCounter <= 1) {
						ChooseObsticleInteger = 1;
					}
					if (DifCounter > 1 && DifCounter <= 2) {
						ChooseObsticleInteger = 2;
					}
					if (DifCounter > 2 && DifCounter <= 3) {
						ChooseObsticleInteger = 3;
					}
					if (DifCounter > 3 && DifCounter <= 4) {
						ChooseObsticleInteger = 4;
					}
					if (DifCounter > 4 && DifCounter <= 5) {
						ChooseObsticleInteger = 5;
					}
					if (DifCounter > 5 && DifCounter <= 6) {
						ChooseObsticleInteger = 6;
					}
					if (DifCounter > 6 && DifCounter <= 7) {
						ChooseObsticleInteger = 7;
					}
					if (DifCounter > 7) {
						ChooseObsticleInteger = 8;
					}
				}
			}
			// Choice 4 uses the same box prefab and spawn point as choice 3, but it is not slid
			// toward the goal below.
			if (ChooseObsticleInt == 4) {
				CreatedGO = Instantiate (Resources.Load ("Obsticles/Box" + ObistclesLevel3.ToString ())as GameObject, BoxPos [ObistclesLevel3 - 1].transform.position, BoxPos [ObistclesLevel3 - 1].transform.rotation);
				if (DifCounter != 0) {
					if (DifCounter <= 1) {
						ChooseObsticleInteger = 1;
					}
					if (DifCounter > 1 && DifCounter <= 2) {
						ChooseObsticleInteger = 2;
					}
					if (DifCounter > 2 && DifCounter <= 3) {
						ChooseObsticleInteger = 3;
					}
					if (DifCounter > 3 && DifCounter <= 4) {
						ChooseObsticleInteger = 4;
					}
					if (DifCounter > 4 && DifCounter <= 5) {
						ChooseObsticleInteger = 5;
					}
					if (DifCounter > 5 && DifCounter <= 6) {
						ChooseObsticleInteger = 6;
					}
					if (DifCounter > 6 && DifCounter <= 7) {
						ChooseObsticleInteger = 7;
					}
					if (DifCounter > 7) {
						ChooseObsticleInteger = 8;
					}
				}
			}
			if (ChooseObsticleInt == 5) {
				// Choice 5 places a wall only when GameMode is 2; otherwise nothing new is
				// created.
				if (GameMode == 2) {
					CreatedGO = Instantiate (Resources.Load ("Obsticles/Wall" + ObistclesLevel3.ToString ())as GameObject, WallsPos [ObistclesLevel3 - 1].transform.position, WallsPos [ObistclesLevel3 - 1].transform.rotation);
						if (DifCounter != 0) {
						if (DifCounter <= 1) {
							ChooseObsticleInteger = 1;
						}
						if (DifCounter > 1 && DifCounter <= 2) {
							ChooseObsticleInteger = 2;
						}
						if (DifCounter > 2 && DifCounter <= 3) {
							ChooseObsticleInteger = 3;
						}
						if (DifCounter > 3 && DifCounter <= 4) {
							ChooseObsticleInteger = 4;
						}
						if (DifCounter > 4 && DifCounter <= 5) {
							ChooseObsticleInteger = 5;
							}
						if (DifCounter > 5 && DifCounter <= 6) {
							ChooseObsticleInteger = 6;
							}
						if (DifCounter > 6 && DifCounter <= 7) {
							ChooseObsticleInteger = 7;
							}
						if (DifCounter > 7) {
							ChooseObsticleInteger = 8;
							}
						}

				}
			}
			if (ChooseObsticleInt == 10) {
				// Choice 10 hands the turn to the first defender through StartNewAttackDefender
				// instead of spawning an obstacle.
				DefenderGO[0].GetComponent<DefendersScript>().StartNewAttackDefender();
			}
			if (CreatedGO) {
				
				// The vector to the goal's middle is flattened onto the ground plane, so the shift
				// below never changes height.
				Vector3 DirectionToGoal = MiddlePointGoalGO.transform.position - CreatedGO.transform.position;
				DirectionToGoal = new Vector3 (DirectionToGoal.x, 0, DirectionToGoal.z);
				float randomx = UnityEngine.Random.Range (1, 1500);
				randomx = randomx / 1000;
				float randomz = UnityEngine.Random.Range (1, 1500);
				randomz = randomz / 1000;
				float DistanceBallMiddle = Vector3.Distance (BallGO.transform.position, MiddlePointGoalGO.transform.position);

				if (ChooseObsticleInt != 4) {
					// The shift equals a tenth of the ball's distance to the goal middle: a ball
					// 20 units away moves the obstacle 2 units toward the goal.
					CreatedGO.transform.position = CreatedGO.transform.position + DirectionToGoal.normalized * 1 * DistanceBallMiddle / 10;
					
				}

			}
			
		}
		// This is cleared whether or not anything spawned, so a set skip flag covers exactly one
		// call.
		NoObsticlesOnceBool = false;
		
	}
	/// <summary>
	/// Places one concrete block of level 1 to 3 unless the ball's power shot flag is set. It
	/// overwrites ObistclesLevel3, which later TimeMode calls read.
	/// </summary>
	private void Barrier()
	{
		if (BallGO.GetComponent<projectileTargeter>().PowerShotBool2 == false) {
			// Range(501, 3499) yields 501–3498, and dividing by 1000 and truncating gives 0 to 3.
			// After the clamp, 501–1999 end at level 1, 2000–2999 at 2 and 3000–3498 at 3.
			int RandomChance2 = UnityEngine.Random.Range (501, 3499);
			float Chance = RandomChance2 / 1000f;
			ObistclesLevel3 = (int)Chance;


			if (ObistclesLevel3 < 1) {
				ObistclesLevel3 = 1;
			}
			
			if (ObistclesLevel3 > 3) {
				ObistclesLevel3 = 3;
			}
			
			CreatedGO = Instantiate (Resources.Load ("Obsticles/Concrete" + ObistclesLevel3.ToString ())as GameObject, Concrete [ObistclesLevel3 - 1].transform.position, Concrete [ObistclesLevel3 - 1].transform.rotation);

			Vector3 DirectionToGoal = MiddlePointGoalGO.transform.position - CreatedGO.transform.position;
			DirectionToGoal = new Vector3 (DirectionToGoal.x, 0, DirectionToGoal.z);
			float DistanceBallMiddle = Vector3.Distance (BallGO.transform.position, MiddlePointGoalGO.transform.position);
			CreatedGO.transform.position = CreatedGO.transform.position + DirectionToGoal.normalized * 1 * DistanceBallMiddle / 10; 

			
		}
	}
	
	/// <summary>
	/// Same steps as Barrier, with pillars. Range(501, 9499) truncates to 0 to 9, so 501–1999
	/// become level 1 and 9000–9498 level 9. Level 1 is about half again as likely as levels 2 to
	/// 8, and level 9 half as likely.
	/// </summary>
	private void Poles()
	{
		if (BallGO.GetComponent<projectileTargeter>().PowerShotBool2 == false) {
			int RandomChance2 = UnityEngine.Random.Range (501, 9499);
			float Chance = RandomChance2 / 1000f;
			ObistclesLevel3 = (int)Chance;

			
			if (ObistclesLevel3 < 1) {
				ObistclesLevel3 = 1;
			}
			
			if (ObistclesLevel3 > 9) {
				ObistclesLevel3 = 9;
			}
			
			CreatedGO = Instantiate (Resources.Load ("Obsticles/Pillar" + ObistclesLevel3.ToString ())as GameObject, Pillars [ObistclesLevel3 - 1].transform.position, Pillars [ObistclesLevel3 - 1].transform.rotation);

			Vector3 DirectionToGoal = MiddlePointGoalGO.transform.position - CreatedGO.transform.position;
			DirectionToGoal = new Vector3 (DirectionToGoal.x, 0, DirectionToGoal.z);
			float DistanceBallMiddle = Vector3.Distance (BallGO.transform.position, MiddlePointGoalGO.transform.position);
			CreatedGO.transform.position = CreatedGO.transform.position + DirectionToGoal.normalized * 1 * DistanceBallMiddle / 10;

			
		}
	}
	/// <summary>
	/// Same as Poles, but with box prefabs at BoxPos.
	/// </summary>
	private void Boxes()
	{
		if (BallGO.GetComponent<projectileTargeter>().PowerShotBool2 == false) {
			int RandomChance2 = UnityEngine.Random.Range (501, 9499);
			float Chance = RandomChance2 / 1000f;
			ObistclesLevel3 = (int)Chance;

			
			if (ObistclesLevel3 < 1) {
				ObistclesLevel3 = 1;
			}
			
			if (ObistclesLevel3 > 9) {
				ObistclesLevel3 = 9;
			}
			
			CreatedGO = Instantiate (Resources.Load ("Obsticles/Box" + ObistclesLevel3.ToString ())as GameObject, BoxPos [ObistclesLevel3 - 1].transform.position, BoxPos [ObistclesLevel3 - 1].transform.rotation);

			Vector3 DirectionToGoal = MiddlePointGoalGO.transform.position - CreatedGO.transform.position;
			DirectionToGoal = new Vector3 (DirectionToGoal.x, 0, DirectionToGoal.z);
			float DistanceBallMiddle = Vector3.Distance (BallGO.transform.position, MiddlePointGoalGO.transform.position);
			CreatedGO.transform.position = CreatedGO.transform.position + DirectionToGoal.normalized * 1 * DistanceBallMiddle / 10;

			
		}
	}
	
	/// <summary>
	/// Same as Poles, but with wall prefabs at WallsPos.
	/// </summary>
	private void Walls()
	{
		if (BallGO.GetComponent<projectileTargeter>().PowerShotBool2 == false) {
			int RandomChance2 = UnityEngine.Random.Range (501, 9499);
			float Chance = RandomChance2 / 1000f;
			ObistclesLevel3 = (int)Chance;

			
			if (ObistclesLevel3 < 1) {
				ObistclesLevel3 = 1;
			}
			
			if (ObistclesLevel3 > 9) {
				ObistclesLevel3 = 9;
			}
			
			CreatedGO = Instantiate (Resources.Load ("Obsticles/Wall" + ObistclesLevel3.ToString ())as GameObject, WallsPos [ObistclesLevel3 - 1].transform.position, WallsPos [ObistclesLevel3 - 1].transform.rotation);

			Vector3 DirectionToGoal = MiddlePointGoalGO.transform.position - CreatedGO.transform.position;
			DirectionToGoal = new Vector3 (DirectionToGoal.x, 0, DirectionToGoal.z);
			float DistanceBallMiddle = Vector3.Distance (BallGO.transform.position, MiddlePointGoalGO.transform.position);
			CreatedGO.transform.position = CreatedGO.transform.position + DirectionToGoal.normalized * 1 * DistanceBallMiddle / 10;

			
		}
	}
}
