using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Hands the touches to the registered on-screen buttons. A touch that begins on a free button
/// belongs to it until the finger lifts.
/// </summary>
public class FPS_Input : MonoBehaviour
{
	public delegate void TouchEvent (Touch touch);

	[System.Serializable]
	public class Button
	{
		public Camera guiCam;
		public Collider colBtn;
		/// <summary>
		/// The finger that holds the button, 1111 when none does.
		/// </summary>
		public int fingerId = 1111;
		public TouchEvent OnTouchDown;
		public TouchEvent OnTouchHold;
		public TouchEvent OnTouchUp;
	}

	private static List<Button> buttons = new List<Button>();

	public static void AddButton (Button btn)
	{
		buttons.Add(btn);
	}

	public static void RemoveButton (Button btn)
	{
		buttons.Remove(btn);
	}

	void Update ()
	{
		foreach (Touch touch in Input.touches)
		{
			foreach (Button btn in buttons.ToArray())
			{
				RaycastHit hit;
				if (touch.phase == TouchPhase.Began)
				{
					// Only the button whose collider is nearest under the finger, seen from its own
					// camera, takes the touch.
					if (btn.fingerId == 1111 && Physics.Raycast(btn.guiCam.ScreenPointToRay(touch.position), out hit) && hit.collider == btn.colBtn)
					{
						btn.fingerId = touch.fingerId;
						btn.OnTouchDown(touch);
					}
				}
				else if (btn.fingerId == touch.fingerId)
				{
					if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)
					{
						btn.fingerId = 1111;
						btn.OnTouchUp(touch);
					}
					else
					{
						btn.OnTouchHold(touch);
					}
				}
			}
		}
	}
}
