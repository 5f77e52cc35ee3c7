/*
 * Raises the agent motor's maxForwardSpeed to newSprintSpeed while a touch is held on this button
 * and restores it on release.
 */
using UnityEngine;

public class Btn_Sprint : MonoBehaviour
{
	public M_Agent_Regular agent;
	public float newSprintSpeed;
	float oldSpeed;
	public FPS_Input.Button btnInfo = new FPS_Input.Button();

	private void Awake ()
	{
		btnInfo.OnTouchDown = OnTouchDown;
		btnInfo.OnTouchHold = OnTouchHold;
		btnInfo.OnTouchUp = OnTouchUp;

		// Cached in Awake, so agent must already be assigned, and any later change to
		// maxForwardSpeed is overwritten on touch up.
		oldSpeed = agent.motor.movement.maxForwardSpeed;
	}
	
	void Update()
	{
		
	}
	
	void OnTouchDown (Touch touch)
	{
		agent.motor.movement.maxForwardSpeed = newSprintSpeed;
	}
	
	void OnTouchHold (Touch touch)
	{
		
	}
	
	void OnTouchUp (Touch touch)
	{
		agent.motor.movement.maxForwardSpeed = oldSpeed;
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
