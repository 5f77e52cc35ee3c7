/*
 * Sets the jump input of whichever character motor FPS_Events last announced, using the desktop
 * Jump button or a held on-screen touch. The motor reference arrives through
 * OnChangeCharacterMotor, which is subscribed only while the component is enabled. Until that
 * event fires, InputJump does nothing.
 */
using System;
using UnityEngine;

public class Btn_Jump : MonoBehaviour
{
	[Serializable]
	public class JumpButton
	{
		public MeshRenderer renderer;
	}
	
	public Btn_Jump.JumpButton jumpBtn = new Btn_Jump.JumpButton();
	public FPS_Input.Button btnInfo = new FPS_Input.Button();
	O_CharacterMotor currentMotor;
	bool isComputerControlled;
	
	void Awake ()
	{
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
			// False is written on every frame the key is up, so releasing it clears the motor's
			// jump flag.
			if(Input.GetButton("Jump"))
			{
				InputJump(true);
			}else{
				InputJump(false);
			}
		}
	}

	void InputJump (bool jump)
	{
		// currentMotor stays null until OnChangeCharacterMotor has been raised at least once.
		if(currentMotor != null)
		{
			currentMotor.inputJump = jump;
		}
	}
	
	void OnTouchDown (Touch touch)
	{
		InputJump(true);
		btnInfo.fingerId = touch.fingerId;
	}
	
	void OnTouchHold (Touch touch)
	{	
		InputJump(true);
	}
	
	void OnTouchUp (Touch touch)
	{
		InputJump(false);
		btnInfo.fingerId = 1111;
	}

	void OnChangeMotor (O_CharacterMotor motor)
	{
		currentMotor = motor;
	}

	void OnEnable ()
	{
		FPS_Input.AddButton(btnInfo);
		FPS_Events.OnChangeCharacterMotor += OnChangeMotor;
	}

	void OnDisable ()
	{
		FPS_Input.RemoveButton(btnInfo);
		// Clears the flag on disable, because once the button is removed no touch up will arrive
		// to reset it.
		InputJump(false);
		FPS_Events.OnChangeCharacterMotor -= OnChangeMotor;
	}
}
