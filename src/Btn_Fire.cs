/*
 * Fires the current weapon from the desktop Fire1 button or from a touch on an on-screen button,
 * and a held touch also aims. Awake wires the touch handlers into btnInfo, and the button is
 * registered with FPS_Input while enabled. Each fire call sits in an empty catch, so any exception
 * from FPS_Weapons is ignored for that frame.
 */
using System;
using UnityEngine;

public class Btn_Fire : MonoBehaviour
{
	[Serializable]
	public class FireButtonProperties
	{
		public MeshRenderer meshRend;
		public float dragDivider = 2.5f;
	}

	public FPS_Input.Button btnInfo = new FPS_Input.Button();
	public Btn_Fire.FireButtonProperties fireBtn = new Btn_Fire.FireButtonProperties();
	bool isComputerControlled;
	
	private void Reset ()
	{
		fireBtn.meshRend = gameObject.GetComponent<MeshRenderer>();
	}

	public void Awake ()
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
		// Fire is called on every frame that Fire1 is held, not just on the press.
		if (isComputerControlled && Input.GetButton ("Fire1")) 
		{
			try
			{
				FPS_Weapons.GetCurrentWeapon().Fire();
			}catch
			{
			}
		}
	}
	
	void OnTouchDown (Touch touch)
	{
		try
		{
			FPS_Weapons.GetCurrentWeapon().Fire();
		}catch
		{
		}
	}
	
	void OnTouchHold (Touch touch)
	{
		try
		{
			FPS_Weapons.GetCurrentWeapon().Fire();

			// The drag delta is divided by dragDivider, so a 5 px move with the default 2.5
			// rotates by 2. The rotation is in the same try as Fire, so an exception from Fire
			// skips it too.
			FPS_Events.InputRotationVector(new Vector3(touch.deltaPosition.x /fireBtn.dragDivider, touch.deltaPosition.y /fireBtn.dragDivider, 0));
		}catch
		{
		}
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
