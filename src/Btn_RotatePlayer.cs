/*
 * Turns the player view. On desktop the mouse axes are scaled by sensitivity, and on touch the
 * finger drag is scaled to screen size and frame time. Both paths send the result through
 * FPS_Events.InputRotationVector. Awake wires the touch handlers, and the button is registered
 * with FPS_Input while enabled.
 */
using System;
using UnityEngine;

public class Btn_RotatePlayer : MonoBehaviour
{
	[Serializable]
	public class RotatePlayerBtn
	{
		public float rotatePlayerDivider = 3;
		public float mouseSensitivityX = 15;
		public float mouseSensitivityY = 15;
	}
	
	public FPS_Input.Button btnInfo = new FPS_Input.Button();
	public Btn_RotatePlayer.RotatePlayerBtn rotatePlayerBtn = new Btn_RotatePlayer.RotatePlayerBtn();
	bool isComputerControlled;
	
	public void Reset ()
	{
		
		
		
	}
	
	public void Awake ()
	{
		isComputerControlled = Application.platform != RuntimePlatform.IPhonePlayer && Application.platform != RuntimePlatform.Android ? true : false;

		btnInfo.OnTouchDown = OnTouchDown;
		btnInfo.OnTouchHold = OnTouchHold;
		btnInfo.OnTouchUp = OnTouchUp;
	}
	
	void Update()
	{
		if (isComputerControlled) 
		{
			float x = Input.GetAxis("Mouse X") * rotatePlayerBtn.mouseSensitivityX;
			float y = Input.GetAxis("Mouse Y") * rotatePlayerBtn.mouseSensitivityY;

			FPS_Events.InputRotationVector(new Vector3(x, y, 0) );
		}
	}
	
	public void OnTouchDown (Touch touch)
	{
		
	}
	
	public void OnTouchHold (Touch touch)
	{
		float referenceScreenWidth = 1300;
		// The divisor grows with the screen measured against 1300 px wide and 1300/1.5 ≈ 867 px
		// high, so an equal fraction of the screen turns alike. For example, a width of 2600 with
		// divider 3 gives 6, and a 12 px drag yields 2.
		float x = touch.deltaPosition.x /(rotatePlayerBtn.rotatePlayerDivider * (Screen.width /referenceScreenWidth) );
		float y = touch.deltaPosition.y /(rotatePlayerBtn.rotatePlayerDivider * (Screen.height /(referenceScreenWidth /1.5f)) );

		float turnSpeedMults = 26;

		// Scaled by 26 and Time.deltaTime, a factor the mouse path in Update does not apply.
		FPS_Events.InputRotationVector(new Vector3(x * turnSpeedMults * Time.deltaTime, y * turnSpeedMults * Time.deltaTime, 0));
	}
	
	public void OnTouchUp (Touch touch)
	{
		// Sends zero so the view stops turning once the finger lifts.
		FPS_Events.InputRotationVector(Vector3.zero);
	}
	
	void OnEnable ()
	{
		FPS_Input.AddButton(btnInfo);
	}

	void OnDisable ()
	{
		FPS_Input.RemoveButton(btnInfo);
	}
}
