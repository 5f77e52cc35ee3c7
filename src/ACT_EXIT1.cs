/*
 * Quits the application when a touch or click begins over this object's collider. It copies
 * ACT_BUTTON's per-camera raycast dispatch instead of inheriting it, so it has no mission-lock
 * logic.
 */
using UnityEngine;

public class ACT_EXIT1 : MonoBehaviour
{
    RaycastHit hit;
    Ray ray;
	public int clickCount = 0;
	void Start () 
	{
	}

	void Update ()
    {
        if (TGTouchManager.state == TGTouchManager.STATE_BEGAN)
        {
            foreach (Camera camera in Camera.allCameras)
            {
                if (camera.enabled)
                {
                    ray = camera.ScreenPointToRay(TGTouchManager.pos);
                    
                    // Only the nearest hit counts, so any collider in front of this object blocks
                    // it.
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

    public void onBegan()
    {
        // Application.Quit has no effect when run inside the Unity editor.
        Application.Quit();
    }
    public void onMoving()
    {

    }
    public void onEnded()
    {

    }
}
