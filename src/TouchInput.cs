/*
 * Orbits the main camera by touch or mouse. It tracks one finger that began in the upper
 * two-thirds of the screen, found by fingerId, and turns its per-frame movement into yaw and
 * pitch. OnMouseDrag adds yaw from the distance between the current mouse position and the press
 * point. Update writes the combined angles to MainCam every frame.
 */
using UnityEngine;

public class TouchInput : MonoBehaviour
{
    float XrotationSpeed = 1f;
    float YrotationSpeed = 1f;
    public Camera MainCam;
    public float rotationY;
    public float rotationX;
    /// <summary>
    /// A copy of the tracked touch, refreshed at the end of Update; the rotation and end checks
    /// read the previous frame's copy, so they lag one frame.
    /// </summary>
    Touch _touch;  //Store the tracked touch for this class.
    public static bool IsButtonPressed = false;


    public int touchIndex;
    /// <summary>
    /// -1 means no finger is tracked; Update sets it when a touch begins and resets it when that
    /// touch ends or is cancelled.
    /// </summary>
    public int fingerId = -1;

    bool switchedBikeCamera;

    void Start()
    {


    }
    bool mouseDonw;
    float offsetX;
    float offsetY;

    public void Update()
    {
        Debug.Log(XrotationSpeed);
        Touch[] myTouches = Input.touches;
        // Set every frame, so the field initialisers of 1 are never used.
        XrotationSpeed = 0.06f;
        YrotationSpeed = 0.06f;

        if (Input.touchCount > 0)
        {


            // Only a touch in its Began phase can be picked up, so a finger already down is
            // ignored until a new touch starts.
            if (fingerId == -1)
            {
                Debug.Log("get first touch");
                for (int i = 0; i < myTouches.Length; i++)
                {
                    Touch t = myTouches[i];
                    if (t.phase == TouchPhase.Began)
                    {
                        Debug.Log(t.position + " |-| " + Screen.height);
                        // Screen y counts from the bottom, so touches starting in the bottom third
                        // are never tracked.
                        if (t.position.y > Screen.height / 3)
                        {
                            touchIndex = i;
                            _touch = t;
                            fingerId = _touch.fingerId;
                            Debug.Log("Touch Begin, Settig Fingerid:" + fingerId);
                            break;
                        }
                    }
                }

            }

            //If touchID has previously been set, rotate the camera while that touch moves.
            if (fingerId > -1 && fingerId == _touch.fingerId && _touch.phase == TouchPhase.Moved)
            {
                // 0.06 degrees per pixel: 100 px of horizontal movement adds 6 degrees of yaw.
                if (_touch.position.y > Screen.height / 3)
                {
                    rotationX += _touch.deltaPosition.x * XrotationSpeed;
                    rotationY += _touch.deltaPosition.y * YrotationSpeed;

                    MainCam.transform.localEulerAngles = new Vector3(-rotationY, rotationX, 0);
                }
            }
        }


        //If touch (fingerId) has ended...
        if (fingerId > -1 && fingerId == _touch.fingerId)
        {
            // Clearing fingerId lets the next Began touch be tracked.
            if (_touch.phase == TouchPhase.Ended || _touch.phase == TouchPhase.Canceled)
            {
                Debug.Log("Touch Ended, Unsettig Fingerid:" + fingerId);


                fingerId = -1;
            }
        }

        //Only record the information from the connected touch. Touch data will be removed, when finger are off the display.
        if (fingerId > -1)
        {
            // Finds the tracked finger by id, because its index in Input.touches can change
            // between frames.
            for (int i = 0; i < myTouches.Length; i++)
            {
                if (myTouches[i].fingerId == fingerId)
                {
                    _touch = myTouches[i];
                    break;
                }
            }
        }

        OnMouseDrag();
        // Applied every frame, so mouse changes take effect even without touches.
        MainCam.transform.localEulerAngles = new Vector3(-rotationY, rotationX, 0);




    }

    void OnMouseDrag()
    {

        XrotationSpeed = 0.06f;
        YrotationSpeed = 0.06f;


        if (Input.GetMouseButtonDown(0))
        {
            mouseDonw = true;
            // Offsets hold the press point rather than the last position, so while the button is
            // held yaw grows each frame by the distance from that point: 100 px right adds 6
            // degrees per frame.
            offsetX = Input.mousePosition.x;
            offsetY = Input.mousePosition.y;
        }

        if (Input.GetMouseButtonUp(0))
        {
            mouseDonw = false;
            offsetX = 0;
            offsetY = 0;
        }

        if (mouseDonw)
        {
            rotationX += (Input.mousePosition.x - offsetX) * XrotationSpeed;
            rotationY += (Input.mousePosition.y - offsetY) * YrotationSpeed;

            // Clamping to 0..0 forces pitch to zero while the mouse is held, including pitch added
            // by touch; yaw is limited to ±40.
            rotationY = Mathf.Clamp(rotationY, 0, 0);
            rotationX = Mathf.Clamp(rotationX, -40, 40);
        }

    }


}
