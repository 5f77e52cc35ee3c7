/*
 * Registers a touch button with FPS_Input while enabled and routes its down, hold and up events
 * into empty handlers, so touching it has no effect here.
 */
using UnityEngine;

public class Btn_EnterVehicle : MonoBehaviour
{
	public FPS_Input.Button btnInfo = new FPS_Input.Button();
	
	private void Awake ()
	{
		btnInfo.OnTouchDown = OnTouchDown;
		btnInfo.OnTouchHold = OnTouchHold;
		btnInfo.OnTouchUp = OnTouchUp;
	}
	
	void Update()
	{
		
	}
	
	void OnTouchDown (Touch touch)
	{
		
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
