/*
 * Turns touches into page changes for SnapScript. A short flick moves one page left or right. A
 * longer touch moves one page only if the drag exceeds MinDrag, and always hands easing back to
 * SnapScript through DraggingBool2. Escape shows the exit object, and all of Update is paused
 * while DontWork is set, which SnapScript does during its snaps.
 */
using UnityEngine;

public class TouchScript : MonoBehaviour
{
    Vector2 SwipeDirection;
    float minDistanceY;
    float minDistanceX;
    public GameObject ExitGO;
    public RectTransform UI_Rect_TOP;
    public RectTransform UI_Rect_Bottom;
    float MinDrag;
    float SwipeTimer;
    Touch touch;
    Vector2 StartVector2;
    Vector2 TouchPosV2;
    Vector2 EndVector2;
    public SnapScript My_ScrollScript;
    public int OldInt;
    bool StartBool;
    float TimerF;
    public bool DontWork;

    void Start()
    {       
        // The thresholds scale with the screen: at 1080 by 1920 pixels, MinDrag is about 421.9 and
        // minDistanceX is 24.
        MinDrag = Screen.width / 2.56f;
        minDistanceX = Screen.height / 80f;
    }

    public void Exit()
    {
        Application.Quit();
    }

    /// <summary>
    /// A unit direction with x beyond ±0.65 and y within ±0.64 lies within about 40 degrees of
    /// horizontal. Moving the finger rightward lowers the page index and moving it leftward raises
    /// it, clamped to the element range.
    /// </summary>
    void SwipingLeftRight_Func()
    {
        // EndVector2 holds absolute distances by now, so this tests for more than minDistanceX
        // pixels of horizontal travel.
        if (EndVector2.x > minDistanceX && SwipeDirection.x > 0.65f  && SwipeDirection.y < 0.64f && SwipeDirection.y > -0.64f && StartBool)
        {
            My_ScrollScript.SwipeLeftBool = true;
            My_ScrollScript.smallestInt = My_ScrollScript.smallestInt - 1;
            if (My_ScrollScript.smallestInt < 0)
            {
                My_ScrollScript.smallestInt = 0;
            }

        }

        if (EndVector2.x > minDistanceX && SwipeDirection.y < 0.64f && SwipeDirection.y > -0.64f  && SwipeDirection.x < -0.65f && StartBool)
        {
            My_ScrollScript.SwipeRightBool = true;
            My_ScrollScript.smallestInt = My_ScrollScript.smallestInt + 1;

            if (My_ScrollScript.smallestInt > My_ScrollScript.UI_Elements.Length - 1)
            {
                My_ScrollScript.smallestInt = My_ScrollScript.UI_Elements.Length - 1;
            }
        }
    
    }

    void Update()
    {
        if (!DontWork)
        {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            ExitGO.SetActive(true);
        }

        // With no touches, StartBool drops so the timer below resets to 0.
        if (Input.touchCount == 0)
        {
            StartBool = false;
        }

        if (StartBool)
        {
            // TimerF measures how long the current touch has lasted. It starts counting on the
            // frame after the touch begins.
            TimerF += Time.deltaTime;
        }
        else
        {
            TimerF = 0;
        }

        // All touches share the same start and end fields, so with several fingers each one
        // processed overwrites the previous one's values.
        if (Input.touchCount > 0)
        {
            for (int i = 0; i < Input.touchCount; i++)
            {
                if (Input.GetTouch(i).phase == TouchPhase.Began)
                {
                    // A new touch stops any swipe easing in progress and resets the gesture state.
                    My_ScrollScript.SwipeLeftBool = false;
                    My_ScrollScript.SwipeRightBool = false;
                    StartBool = true;
                    EndVector2 = Vector2.zero;
                    SwipeDirection = Vector2.zero;
                    TouchPosV2 = Input.GetTouch(i).position;
                    StartVector2 = Input.GetTouch(i).position;
                }

                if (Input.GetTouch(i).phase == TouchPhase.Moved)
                {
                    TouchPosV2 = Input.GetTouch(i).position;

                    EndVector2 = TouchPosV2 - StartVector2;
                }

                if (Input.GetTouch(i).phase == TouchPhase.Ended)
                {
                    // Ended reuses the last Moved position. A touch that ends without moving gives
                    // a zero vector, which normalizes to zero, so no direction test passes.
                    EndVector2 = TouchPosV2 - StartVector2;

                    SwipeDirection = EndVector2;
                    SwipeDirection.Normalize();

                    // EndVector2 becomes absolute distance here, while SwipeDirection keeps the
                    // sign.
                    if (EndVector2.x < 0)
                    {
                        EndVector2 = new Vector2(EndVector2.x * -1, EndVector2.y);
                    }

                    if (EndVector2.y < 0)
                    {
                        EndVector2 = new Vector2(EndVector2.x, EndVector2.y * -1);
                    }

                    // Touches shorter than 0.3 seconds count as flicks and need only minDistanceX
                    // of horizontal travel.
                    if (TimerF < 0.3f)
                    {
                        My_ScrollScript.DraggingBool2 = false;
                        SwipingLeftRight_Func();
                    }
                    else
                    {
                        // Longer touches change page only when the total drag exceeds MinDrag.
                        // Either way DraggingBool2 is set, so SnapScript eases to smallestInt
                        // whether or not it changed.
                        if (EndVector2.magnitude > MinDrag)
                        {
                            if (SwipeDirection.x > 0.65f && SwipeDirection.y < 0.64f && SwipeDirection.y > -0.64f)
                            {
                                My_ScrollScript.smallestInt = My_ScrollScript.smallestInt - 1;
                                if (My_ScrollScript.smallestInt < 0)
                                {
                                    My_ScrollScript.smallestInt = 0;
                                }
                            }

                            if (EndVector2.x > minDistanceX && SwipeDirection.y < 0.64f && SwipeDirection.y > -0.64f && SwipeDirection.x < -0.65f)
                            {
                                My_ScrollScript.SwipeRightBool = true;
                                My_ScrollScript.smallestInt = My_ScrollScript.smallestInt + 1;


                                // A long drag forward is clamped to the last element.
                                if (My_ScrollScript.smallestInt > My_ScrollScript.UI_Elements.Length - 1)
                                {
                                    My_ScrollScript.smallestInt = My_ScrollScript.UI_Elements.Length - 1;
                                }
                            }
                        }

                        My_ScrollScript.DraggingBool2 = true;
                    }

                    // Clearing StartBool ends the gesture, so the flick check ignores later Ended
                    // phases of other fingers in the same frame.
                    StartBool = false;
                }
            }
        }
    }
    }
}
