/*
 * Turns a mouse or touch drag into a shot and then into curve on the ball in flight. Before a
 * shot, a press must begin inside AimingRect, and a release farther than 20% of the screen height
 * from it sets the shot angle on projectileTargeter and calls ShootScript.Shoot. Once
 * ShootScript.startTimer is true, holding and dragging adds sideways and downward force to the
 * ball until its hit count passes 1. Start converts the player's saved Curve and Lob stats into
 * the force factors used there.
 */
using UnityEngine;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;

public class MouseSwipe : MonoBehaviour
{
    private Vector2 firstPressPos;
    private Vector2 secondPressPos;
    private Vector2 currentSwipe;
    public GameObject Ball;
    private float PrezisionInt;
    public float Prezision;
    public float LobFloat;
    public bool TutorialBool;
    public float DiffAngle;
    public float DiffAngle2;
    public float swipeAngle;
    public Vector3 StartVectorBall;
    public Vector2 DifVector2;
    public int smallestInt;
    public Vector2 v2;
    private bool PressedBool;
    public float dif2;
    public float SwipeHeight;
    public float SwipeSpeed2;
    private bool GetStartPoint;
    private Vector2 StartPoint;
    private bool EndBool;
    public bool ShootStartedBool;
    public bool No_SwipeBool;
    public Image AimingRect;
    private Vector2 StartSwipeV2;

    void Start()
    {
        GameObject PlayerPrefab = Resources.Load("PlayerPrefabs/" + ObscuredPrefs.GetString("CurrentPlayer")) as GameObject;
        PrezisionInt = ES2.Load<float>(PlayerPrefab.name + ".txt?tag=Curve");
        Debug.Log("Curve Saved: " + PrezisionInt.ToString());
        if (TutorialBool)
        {
            PrezisionInt = 80;
        }
        
        // Maps the stat linearly to a force factor: a stat of 80 gives 0.2 + 0.028 × 80 = 2.44.
        Prezision = 0.2f + (0.028f * PrezisionInt);

        //ES2 = Load Lob
        LobFloat = ES2.Load<float>(PlayerPrefab.name + ".txt?tag=Lob");
        Debug.Log("LobSaved: " + LobFloat.ToString());
        LobFloat = 0.2f + (0.028f * LobFloat);
        if (TutorialBool)
        {
            // The tutorial uses fixed values. They are applied after the log line, so the log
            // shows the saved stat, not the one used.
            LobFloat = 3.8f;
        }
        StartVectorBall = Ball.transform.position;


    }

    void Update()
    {
        Swipe();
    }

    public void Swipe()
    {
        if (GetComponent<ShootScript>().startTimer == false)
        {

            if (Input.GetMouseButtonDown(0))
            {
                // Builds a rect centred on the aim image's position with its sizeDelta as width
                // and height, and compares it with the pointer position.
                Rect SwipeRect = new Rect(AimingRect.rectTransform.position.x - AimingRect.rectTransform.sizeDelta.x / 2, AimingRect.rectTransform.position.y - AimingRect.rectTransform.sizeDelta.y / 2, AimingRect.rectTransform.sizeDelta.x, AimingRect.rectTransform.sizeDelta.y);
                if (SwipeRect.Contains(Input.mousePosition))
                {
                    No_SwipeBool = false;
                    PressedBool = true;
                    // The shot origin is the aim rect's centre x at screen bottom (y = 0), not the
                    // touch point. The angle is measured from there.
                    firstPressPos = new Vector2(AimingRect.rectTransform.position.x, 0);
                    StartSwipeV2 = Input.mousePosition;
                }
                
            }
            if (Input.GetMouseButtonUp(0) && No_SwipeBool == false && PressedBool == true)
            {
                secondPressPos = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
                // This length uses the real touch point and decides whether the release counts as
                // a shot at all.
                SwipeHeight = Vector2.Distance(StartSwipeV2, secondPressPos) / Screen.height;
                PressedBool = false;


                // Swipes shorter than 20% of the screen height end the press without a shot, so taps
                // do not shoot.
                if (SwipeHeight > 0.2f)
                {
                    Vector2 VectorSpeed = secondPressPos - firstPressPos / 2;
                    VectorSpeed *= 10;

                    No_SwipeBool = true;

                    GetStartPoint = false;
                    PressedBool = false;
                    // After the threshold check, the length is recomputed from the fixed shot
                    // origin.
                    SwipeHeight = Vector2.Distance(firstPressPos, secondPressPos) / Screen.height;

                    currentSwipe = new Vector2(secondPressPos.x - firstPressPos.x, secondPressPos.y - firstPressPos.y);
                    currentSwipe.Normalize();
                    v2 = secondPressPos - firstPressPos;

                    //Calc Angle to shoot Ball in that direction
                    swipeAngle = Mathf.Atan2(v2.x, v2.y) * Mathf.Rad2Deg;
                    Ball.GetComponent<projectileTargeter>().AngleYSwipe = swipeAngle;

                    GetComponent<ShootScript>().Shoot();
                    // Switches Swipe to the in-flight branch on the next frame.
                    GetComponent<ShootScript>().startTimer = true;
                }

            }


        }
        else
        {

            if (Input.GetMouseButtonDown(0) && GetStartPoint == false)
            {
                StartPoint = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
                GetStartPoint = true;

            }

            

            // Curve applies only while a press is held after the shot, the shot has started, and
            // the ball has been hit at most once.
            if (GetStartPoint == true && ShootStartedBool == true && Ball.GetComponent<HitScript>().HitCounterInt <= 1)
            {
                Vector2 CurrentPoint = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
                // The direction runs from the current pointer back to the press point, so dragging
                // right gives a negative x.
                Vector2 dif = StartPoint - CurrentPoint;
                dif.Normalize();
                // Force scales with the ball's forward speed: a z velocity of -25 gives Dista = 1,
                // and a slower ball curves less.
                float Dista = (Ball.GetComponent<Rigidbody>().velocity.z) / 25.0f;
                Dista = Dista * -1.0f;


                {
                    // Only a downward drag (positive dif.y) adds vertical force, scaled by
                    // LobFloat. Upward drags curve the ball only sideways. Multiplying by
                    // deltaTime × 120 makes the push per frame equal 1 unit at 120 frames per
                    // second.
                    if (dif.y > 0)
                    {
                        Ball.GetComponent<Rigidbody>().AddForce(new Vector3(dif.x * Prezision * Time.deltaTime * 120, dif.y * -1 * LobFloat * Time.deltaTime * 120, 0) * Dista);
                    }
                    else
                    {
                        Ball.GetComponent<Rigidbody>().AddForce(new Vector3(dif.x * Prezision * Time.deltaTime * 120, 0 * LobFloat * Time.deltaTime * 120, 0) * Dista);
                    }
                }

            }

            if (Input.GetMouseButtonUp(0))
            {
                GetStartPoint = false;
            }
        }


    }
}
