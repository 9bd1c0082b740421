/*
 * Simulates a computer opponent in multiplayer: while StartMultiplayer_AI_Bool2 is true, Update
 * calls Calc_Score every IntervallF seconds plus a random delay of up to 1.25 seconds. Each call
 * rolls a hit against HitPercentage, advances a streak multiplier, picks a bonus multiplier, and
 * then either sends running totals to UpdateScore2 or plays the miss animation. Start sets both
 * multipliers to 1 and derives HitPercentage from the FirstEasyPacks count.
 */
using UnityEngine;

public class MultiplayerAI : MonoBehaviour
{
    public bool StartMultiplayer_AI_Bool2;
    /// <summary>
    /// Base number of seconds between simulated shots.
    /// </summary>
    public float IntervallF;

    public MultiPlayer_Opponent multiplayer_opponent_script;

    public int Shoots_Started;
    public int Shoots_Hitted;
    float RndHumanTimerF;

    /// <summary>
    /// Counts hits since the last multiplier step; misses do not reset it.
    /// </summary>
    public int MultiplierCounter;
    public int Multiplier;

    /// <summary>
    /// Chance of a hit on the 0 to 100 scale that the rolls use.
    /// </summary>
    public float HitPercentage;


    public int ExtraMultiplier;
    /// <summary>
    /// Target123 grows by 2 on every call, hit or miss, and is passed first to UpdateScore2;
    /// ExtraMCounter tracks the bonus step, from 1 to 6.
    /// </summary>
    public int Target123,ExtraMCounter;
    /// <summary>
    /// Hit count after the previous call, used to tell whether this call hit.
    /// </summary>
    int oldHitted;

    /// <summary>
    /// Armed when an even hit count is reached and cleared by the bonus roll that uses it.
    /// </summary>
    public bool ExtreMBool;


    public GameObject Miss_GO;
    /// <summary>
    /// Hit count at the end of the previous call, so bonus steps run only on a call that added a
    /// hit.
    /// </summary>
    public int DidYouHittedInt;


    float AI_Timer;



    /// <summary>
    /// For example, 2 easy packs give 75 - 12 = 63 percent and 0 packs give 75; the cap of 80 can
    /// apply only when the stored count is negative.
    /// </summary>
    void Start()
    {
        ExtraMultiplier = 1;
        Multiplier = 1;

        //difficulty factor
        int EasyPacks = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("FirstEasyPacks");
        EasyPacks *= 6;
        HitPercentage = 75 - EasyPacks;
        if (HitPercentage > 80)
        {
            HitPercentage = 80;
        }
    }
    void Calc_Score()
    {
        ExtraMultiplier = 1;

        // Int Random.Range excludes 10000, so RandomF runs from 0 to 99.99 in steps of 0.01, and a
        // hit needs a value below HitPercentage.
        float RandomF = Random.Range(0, 10000) / 100.0f;
        if (RandomF < HitPercentage)
        {
            Shoots_Started++;
            Shoots_Hitted++;

            MultiplierCounter++;
            // Every fifth hit raises Multiplier by one and restarts the count.
            if (MultiplierCounter < 5)
            {
                
            }
            else
            {
                Multiplier++;
                MultiplierCounter = 0;

            }


        }
        else
        {
            Shoots_Started++;
        }


        //extra

        if (Shoots_Hitted % 2 == 0 &Shoots_Hitted != 0 & DidYouHittedInt < Shoots_Hitted)
        {
			ExtreMBool = true;
			ExtraMCounter++;
		}
      
       

        // Each armed step rolls against HitPercentage again: steps 1, 2, 4 and 6 give x2, step 3
        // gives x5 and step 5 gives x10, and step 6 resets ExtraMCounter so the cycle starts over.
        if (DidYouHittedInt < Shoots_Hitted)
        {
            if (ExtraMCounter == 1 && ExtreMBool == true)
            {
                ExtreMBool = false;
                float RandomE = Random.Range(0, 10000) / 100.0f;
                if (RandomE < HitPercentage)
                {

                    ExtraMultiplier = 2;
                }
            }
            if (ExtraMCounter == 2 && ExtreMBool == true)
            {
                ExtreMBool = false;
                float RandomE = Random.Range(0, 10000) / 100.0f;
                if (RandomE < HitPercentage)
                {

                    ExtraMultiplier = 2;

                }

            }
            if (ExtraMCounter == 3 && ExtreMBool == true)
            {
                ExtreMBool = false;
                float RandomE = Random.Range(0, 10000) / 100.0f;
                if (RandomE < HitPercentage)
                {

                    ExtraMultiplier = 5;

                }

            }
            if (ExtraMCounter == 4 && ExtreMBool == true)
            {
                ExtreMBool = false;

                float RandomE = Random.Range(0, 10000) / 100.0f;
                if (RandomE < HitPercentage)
                {
                    ExtraMultiplier = 2;
                }

            }
            if (ExtraMCounter == 5 && ExtreMBool == true)
            {
                ExtreMBool = false;

                float RandomE = Random.Range(0, 10000) / 100.0f;
                if (RandomE < HitPercentage)
                {

                    ExtraMultiplier = 10;

                }

            }

			if (ExtraMCounter == 6 && ExtreMBool == true)
			{
				ExtreMBool = false;

				float RandomE = Random.Range(0, 10000) / 100.0f;
				if (RandomE < HitPercentage)
				{

					ExtraMultiplier = 2;

				}
				ExtraMCounter = 0;
			}

        }
        // Recorded after the bonus check so the next call compares against this call's hits.
        DidYouHittedInt = Shoots_Hitted;
        if (ExtraMultiplier < 1)
        {
            ExtraMultiplier = 1;
        }
        Target123 = Target123 + 2;

        //new version 1.2
        int randomX = Random.Range(0, 300);

        if (randomX >= 0 && randomX < 200)
        {
            ExtraMultiplier = ExtraMultiplier;
        }
        // randomX runs from 0 to 299: 200 values keep the bonus, 50 double it and 50 triple it,
        // e.g. x5 with randomX 260 becomes 15.
        if (randomX >= 200 && randomX < 250)
        {
            ExtraMultiplier = ExtraMultiplier * 2;
        }
        if (randomX >= 250 && randomX < 300)
        {
            ExtraMultiplier = ExtraMultiplier * 3;
        }

        // Any value above 10 is replaced by a random 10 to 14, since the int upper bound is
        // excluded.
        if (ExtraMultiplier > 10)
        {
            ExtraMultiplier = Random.Range(10, 15);
        }



        // Scores are sent only when this call hit; a miss sets the START trigger on Miss_GO's
        // Animator instead.
        if (Shoots_Hitted > oldHitted)
        {
            multiplayer_opponent_script.UpdateScore2(Target123, Shoots_Started, Shoots_Hitted, Multiplier, MultiplierCounter, ExtraMultiplier);
        }
        else
        {
            Miss_GO.GetComponent<Animator>().SetTrigger("START");
        }
        oldHitted = Shoots_Hitted;


        // New extra delay of 0 to 1.25 seconds for the next interval.
        RndHumanTimerF = Random.Range(0f, 125f)/100.0f;
    }


    /// <summary>
    /// The timer resets after each shot, so with IntervallF 2 and a delay of 0.5 the next shot
    /// comes just after 2.5 seconds.
    /// </summary>
    void Update()
    {
        if (StartMultiplayer_AI_Bool2)
        {
            AI_Timer += Time.deltaTime;
            if (AI_Timer > IntervallF+RndHumanTimerF)
            {
                Calc_Score();
                AI_Timer = 0;
            }
        }
    }
}
