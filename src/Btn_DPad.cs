/*
 * Drives player movement from the desktop keyboard axes or from an on-screen touch stick, and both
 * paths report through FPS_Events.InputMovementVector. Awake wires the three touch callbacks into
 * btnInfo, and OnEnable/OnDisable register that button with FPS_Input for down, hold and up
 * events. The stick measures how far the finger has moved from where it first landed, and a
 * graphic follows the finger while it is held.
 */
using System;
using UnityEngine;

public class Btn_DPad : MonoBehaviour
{
	[Serializable]
	public class DPadBtn
	{
		public Transform joystickGraphic;
		public float radiusForDPad;
	}
	
	public FPS_Input.Button btnInfo = new FPS_Input.Button();
	public Btn_DPad.DPadBtn dPadBtn = new Btn_DPad.DPadBtn();

	private Vector3 fingerDown;
	bool isComputerControlled;
	private Vector3 inputVec;
	
	public void Reset ()
	{



	}

	public void Awake ()
	{
		// Any platform other than iPhone and Android counts as computer controlled, so Update
		// polls the keyboard axes there.
		isComputerControlled = Application.platform != RuntimePlatform.IPhonePlayer && Application.platform != RuntimePlatform.Android ? true : false;

		btnInfo.OnTouchDown = OnTouchDown;
		btnInfo.OnTouchHold = OnTouchHold;
		btnInfo.OnTouchUp = OnTouchUp;
	}
	
	void Start()
	{


	}
	
	void Update()
	{
		if (isComputerControlled) 
		{
			inputVec = new Vector3(Input.GetAxis("Horizontal"), 0, Input.GetAxis("Vertical"));

			FPS_Events.InputMovementVector(inputVec);
		}
	}

	void OnEnable ()
	{
		FPS_Input.AddButton(btnInfo);
	}

	void OnDisable ()
	{
		FPS_Input.RemoveButton(btnInfo);
	}
	
	public void OnTouchDown (Touch touch)
	{
		btnInfo.fingerId = touch.fingerId;
		// Stored as the stick's centre, so later hold offsets are measured from this point and not
		// from the button's own position.
		fingerDown = new Vector3(touch.position.x, touch.position.y, 0);
		dPadBtn.joystickGraphic.gameObject.SetActive(true);
	}

	public void OnTouchHold (Touch touch)
	{
		// The offset is divided by radiusForDPad and clamped to -1..1, and screen y feeds the z
		// axis. For example, with a radius of 100 and the finger 150 px right and 50 px up, the
		// result is (1, 0, 0.5).
		FPS_Events.InputMovementVector( new Vector3(Mathf.Clamp((touch.position.x - fingerDown.x) /dPadBtn.radiusForDPad, -1, 1), 0, Mathf.Clamp((touch.position.y - fingerDown.y)/dPadBtn.radiusForDPad, -1, 1)) );
		dPadBtn.joystickGraphic.position = btnInfo.guiCam.ScreenToWorldPoint (new Vector3(touch.position.x, touch.position.y, 50f));
	}

	public void OnTouchUp (Touch touch)
	{
		// Sends a zero vector so the last held direction is replaced when the finger lifts.
		FPS_Events.InputMovementVector(Vector3.zero );

		btnInfo.fingerId = 1111;
		dPadBtn.joystickGraphic.gameObject.SetActive(false);
	}
}
