/*
 * Publishes one pointer as statics for the button scripts: state (BEGAN, MOVING or ENDED) and pos
 * in screen pixels. On Android it follows the first touch. Elsewhere it follows mouse button 0,
 * where state is MOVING on every frame between press and release.
 */
using UnityEngine;

public class TGTouchManager : MonoBehaviour
{
    public static float posX;
    public static float posY;
    public static Vector3 pos;
	public static int STATE_BEGAN = 1;
	public static int STATE_MOVING = 2;
	public static int STATE_ENDED = 3;
	public static int state = STATE_ENDED;
    private bool mouseMoving;
    
	void Start () 
	{
        pos = new Vector3(0,0,0);
		state = STATE_ENDED;
	}

	void Update () 
	{
        if (Application.platform == RuntimePlatform.Android)
        {
            // With no touches, state and pos keep their last values.
            if (Input.touchCount == 0)
                return;

            Touch touch = Input.touches[0];

            // A Stationary touch matches no branch, so the previous state stays.
            if (touch.phase == TouchPhase.Began)
            {
                state = STATE_BEGAN;
            }
            else if (touch.phase == TouchPhase.Moved)
            {
                state = STATE_MOVING;
            }
            else if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)
            {
                state = STATE_ENDED;
            }

            posX = touch.position.x;
            posY = touch.position.y;
            pos.x = touch.position.x;
            pos.y = touch.position.y;
            pos.z = 0;
        }
        else
        {
            if (Input.GetMouseButtonDown(0))
            {
                state = STATE_BEGAN;
                mouseMoving = true;
            }
            else if (Input.GetMouseButtonUp(0))
            {
                state = STATE_ENDED;
                mouseMoving = false;
            }
            else if (mouseMoving)
            {
                state = STATE_MOVING;
            }

            // Off Android, posX and posY hold the mouse-axis movement, not the pixel coordinates
            // they hold on Android.
            posX = Input.GetAxis("Mouse X");
            posY = Input.GetAxis("Mouse Y");
            pos = Input.mousePosition;
        }
	}
}
