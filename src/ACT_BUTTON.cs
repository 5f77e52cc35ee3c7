/*
 * Base class for tappable 3D buttons. Each frame it reads the static pointer state and position
 * that TGTouchManager publishes. It casts a ray through that position from every enabled camera.
 * When the nearest hit is this object, it calls the subclass hook for the current phase. Start and
 * LateUpdate also read the PlayerPrefs flags MISSION_1 to MISSION_4 into the static
 * unlockedMission, which all subclasses share, and hide lockerScreen once idMission is within it.
 */
using UnityEngine;

public abstract class ACT_BUTTON : MonoBehaviour
{
    /// <summary>
    /// Static, so it keeps its value across instances and scene loads and is never lowered here.
    /// </summary>
    public static int unlockedMission = 1;
    public GameObject lockerScreen;
    public int idMission;
    RaycastHit hit;
    Ray ray;
    public int clickCount = 0;
	void Start () 
	{
        // The loop runs upward, so the highest set flag wins: with MISSION_1 and MISSION_3 set to
        // 1, unlockedMission becomes 3.
        for (int i = 0; i < 4; i++)
        {
            if (PlayerPrefs.GetInt("MISSION_" + (i + 1)) == 1)
            {
                unlockedMission = i + 1;
            }
        }

        if (idMission <= unlockedMission)
        {
            lockerScreen.SetActive(false);
        }
        // Forces the shared state to ENDED so that a BEGAN still set from earlier does not fire
        // onBegan on this object's first Update.
        TGTouchManager.state = TGTouchManager.STATE_ENDED;
	}
    void LateUpdate() 
    {
        for (int i = 0; i < 4; i++)
        {
            if (PlayerPrefs.GetInt("MISSION_" + (i + 1)) == 1)
            {
                unlockedMission = i + 1;
            }
        }

        if (idMission <= unlockedMission)
        {
            lockerScreen.SetActive(false);
        }
    }
	void Update () 
    {
        // State is a level, not an event: a hook fires on every frame its state holds and the
        // pointer is over this object.
        if (TGTouchManager.state == TGTouchManager.STATE_BEGAN)
        {
            foreach (Camera camera in Camera.allCameras)
            {
                if (camera.enabled)
                {
                    ray = camera.ScreenPointToRay(TGTouchManager.pos);
                    
                    // Raycast reports only the nearest collider, so a button behind another
                    // collider never fires. If several enabled cameras hit it, the hook runs once
                    // per camera.
                    if (Physics.Raycast(ray, out hit) && hit.collider.gameObject == gameObject)
                    {
                        onBegan();
                    }
                }
            }
        }
        else if (TGTouchManager.state == TGTouchManager.STATE_MOVING)
        {
            foreach (Camera camera in Camera.allCameras)
            {
                if (camera.enabled)
                {
                    ray = camera.ScreenPointToRay(TGTouchManager.pos);
                    
                    if (Physics.Raycast(ray, out hit) && hit.collider.gameObject == gameObject)
                    {
                        onMoving();
                    }
                }
            }
        }
        else if (TGTouchManager.state == TGTouchManager.STATE_ENDED)
        {
            foreach (Camera camera in Camera.allCameras)
            {
                if (camera.enabled)
                {
                    ray = camera.ScreenPointToRay(TGTouchManager.pos);

                    if (Physics.Raycast(ray, out hit) && hit.collider.gameObject == gameObject)
                    {
                        onEnded();
                    }
                }
            }
        }
    }

    /// <summary>
    /// Hooks that subclasses fill in for the began, moving and ended phases.
    /// </summary>
    public abstract void onBegan();
    public abstract void onMoving();
    public abstract void onEnded();
}
