using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

/// <summary>
/// Pushes the ball with a randomized wind while it stays inside this trigger. Start reads the game
/// mode and deactivates the object unless the mode is 100 or a target-score run at stage 50 or
/// higher. ChangeDircetions picks one of four stored direction vectors and a strength based on the
/// stage, the mode, StrengthM and the WindBreaker upgrades. OnTriggerStay applies that choice on
/// every physics step.
/// </summary>
public class WindScript : MonoBehaviour
{

    public Vector3 DirWind0;

    public Vector3 DirWind1;

    public Vector3 DirWind2;

    public Vector3 DirWind3;

    public float Strength;


    public GameObject BallGO;

    public bool WindOnBool;

    private bool IntervallBool;

    public int Directions;

    /// <summary>
    /// Set only in Start. ChangeDircetions reads it, so calling that method before Start treats the
    /// mode as 0.
    /// </summary>
    private int GameMode;

    public float StrengthM;

	// Use this for initialization
	void Start ()
    {

        GameMode = ObscuredPrefs.GetInt("GameMode");

        if (GameMode != 100)
        {
            if (GameMode != 2)
            {

                gameObject.SetActive(false);

            }
            else
            {
                int TargetScoreStage = ObscuredPrefs.GetInt("TargetScoreStage");

                if (TargetScoreStage < 50)
                {

                    gameObject.SetActive(false);

                }
                


            }

        }
	
	}

    /// <summary>
    /// Only the object referenced by BallGO is pushed, and only while WindOnBool is true. The force
    /// acts along the rigidbody's local axes, and a Directions value outside 0 to 3 applies no
    /// force.
    /// </summary>
    private void OnTriggerStay(Collider other)
    {

        if (other.gameObject == BallGO)
        {
            if (WindOnBool)
            {

                if (Directions == 0)
                    other.attachedRigidbody.AddRelativeForce(DirWind0 * Strength);
                if (Directions == 1)
                    other.attachedRigidbody.AddRelativeForce(DirWind1 * Strength);
                if (Directions == 2)
                    other.attachedRigidbody.AddRelativeForce(DirWind2 * Strength);
                if (Directions == 3)
                    other.attachedRigidbody.AddRelativeForce(DirWind3 * Strength);
            }
        }

    }

    public void ChangeDircetions()
    {

        int TargetScoreStage = ObscuredPrefs.GetInt("TargetScoreStage");

        // Stages 50 to 69 use directions 0 and 1 with strength 0.1 to 0.45. Every other stage,
        // including those below 50, uses directions 2 and 3 with strength 0.2 to 0.8. Each
        // direction of a pair has even odds.
        if (TargetScoreStage >= 50 && TargetScoreStage < 70)
        {
            float fwidnDirection = Random.Range(0f, 1000f);

            if (fwidnDirection < 500f)
            {

                Directions = 0;
                float fWindStrenth = Random.Range(100f, 450f);
                fWindStrenth = fWindStrenth / 1000;
                Strength = fWindStrenth;

            }
            else
            {

                Directions = 1;
                float fWindStrenth = Random.Range(100f, 450f);
                fWindStrenth = fWindStrenth / 1000;
                Strength = fWindStrenth;

            }
        }
        else
        {
            float fwidnDirection = Random.Range(0f, 1000f);

            if (fwidnDirection < 500f)
            {

                Directions = 2;
                float fWindStrenth = Random.Range(200f, 800f);
                fWindStrenth = fWindStrenth / 1000;
                Strength = fWindStrenth;

            }
            else
            {

                Directions = 3;
                float fWindStrenth = Random.Range(200f, 800f);
                fWindStrenth = fWindStrenth / 1000;
                Strength = fWindStrenth;

            }
        }


        if (GameMode != 100)
        {
            if (ObscuredPrefs.GetInt("WindBreaker") == 1)
            {

                // WindBreaker cuts strength to 40 percent, so 0.5 becomes 0.2.
                Strength = Strength / 2.5f;

            }
        }

        if (GameMode != 100)
        {
            // Modes 1, 3 and 4 discard the stage-based choice and redraw with a range scaled by 1
            // plus StrengthM: StrengthM 0.5 gives 300 to 675, so 0.3 to 0.675. The breakers are
            // applied again because the redraw overwrote the earlier reduction.
            if (GameMode == 1 || GameMode == 3 || GameMode == 4)
            {

                float fwidnDirection = Random.Range(0f, 1000f);

                if (fwidnDirection < 500f)
                {

                    Directions = 2;
                    float fWindStrenth = Random.Range(200f + (200f * StrengthM), 450f + (450f * StrengthM));
                    fWindStrenth = fWindStrenth / 1000;
                    Strength = fWindStrenth;

                }
                else
                {

                    Directions = 3;
                    float fWindStrenth = Random.Range(200f + (200f * StrengthM), 450f + (450f * StrengthM));
                    fWindStrenth = fWindStrenth / 1000;
                    Strength = fWindStrenth;

                }


                if (ObscuredPrefs.GetInt("WindBreaker") == 1)
                {

                    Strength = Strength / 2.5f;

                }

                if (ObscuredPrefs.GetInt("StrongWindBreaker") == 1)
                {

                    Strength = 0;

                }


            }
        }


        if (GameMode != 100)
        {
            // StrongWindBreaker turns the wind off in every mode except 100, which ignores both
            // upgrades.
            if (ObscuredPrefs.GetInt("StrongWindBreaker") == 1)
            {

                Strength = 0;

            }
        }


   

    }
}
