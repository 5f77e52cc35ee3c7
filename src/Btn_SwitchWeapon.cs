/*
 * Switches weapons from the desktop Switch Weapon button or from a touch. Both go through
 * SwitchWeaponBtn, which ignores requests that arrive within a cooldown and records the resulting
 * weapon index. Start forces weapon 0 when play begins.
 */
using System;
using UnityEngine;

public class Btn_SwitchWeapon : MonoBehaviour
{
	[Serializable]
	public class SwitchWeaponBtn
	{
		public Material standingMat;
		public Material crouchMat;
		private int weaponIndex;
		/// <summary>
		/// Time.time of the last accepted switch. It starts at 0, so with the default 1 s cooldown
		/// any request made before Time.time passes 1 is ignored.
		/// </summary>
		private float timeBeforeTouchCounter;
		public float timeBeforeTouchAgain = 1; //in seconds, .5 = 500 mili. seconds

		public int WeaponIndex
		{
			get
			{
				return weaponIndex;
			}
		}

		public void SwitchWeapon(int index)
		{
			// The comparison is strict, so a request exactly timeBeforeTouchAgain after the last
			// one is still rejected.
			if(Time.time - timeBeforeTouchCounter > timeBeforeTouchAgain)
			{
				FPS_Weapons.SwitchWeapon(index);
				weaponIndex = index;

				timeBeforeTouchCounter = Time.time;

			}
		}

		public void SwitchWeapon()
		{
			if(Time.time - timeBeforeTouchCounter > timeBeforeTouchAgain)
			{
				FPS_Weapons.SwitchWeapon();
				// After cycling, the index is read back from FPS_Weapons, since the next weapon is
				// chosen there.
				weaponIndex = FPS_Weapons.GetCurrentWeapon().index;

				timeBeforeTouchCounter = Time.time;
				
			}
		}

	}
	
	public FPS_Input.Button btnInfo = new FPS_Input.Button();
	public Btn_SwitchWeapon.SwitchWeaponBtn switchBtn = new Btn_SwitchWeapon.SwitchWeaponBtn();
	bool isComputerControlled;

	public void Awake ()
	{
		isComputerControlled = Application.platform != RuntimePlatform.IPhonePlayer && Application.platform != RuntimePlatform.Android ? true : false;

		btnInfo.OnTouchDown = OnTouchDown;
		btnInfo.OnTouchHold = OnTouchHold;
		btnInfo.OnTouchUp = OnTouchUp;
	}

	void Start ()
	{
		FPS_Weapons.ForceSwitchWeapon(0);
	}
	
	public void Update()
	{
		if (isComputerControlled) 
		{
			// GetButtonDown reports once per press, so holding the key does not keep cycling.
			if(Input.GetButtonDown("Switch Weapon"))
			{
				switchBtn.SwitchWeapon();
			}
		}
	}
	
	void OnTouchDown (Touch touch)
	{
		switchBtn.SwitchWeapon();
	}
	
	void OnTouchHold (Touch touch)
	{
		
	}
	
	void OnTouchUp (Touch touch)
	{
		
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
