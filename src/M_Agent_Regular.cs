using UnityEngine;

/// <summary>
/// The player. It drives whichever motor was announced last with the input that FPS_Events
/// carries.
/// </summary>
public class M_Agent_Regular : M_GenericAgent
{
	public O_CharacterMotor motor = new O_CharacterMotor();
	private O_CharacterMotor currentMotor;

	void Start ()
	{
		// Announced here, after every button has subscribed in OnEnable.
		FPS_Events.ChangeCharacterMotor(motor);
	}

	void Update ()
	{
		currentMotor.UpdateMotor(transform);
	}

	void OnChangeCharacterMotor (O_CharacterMotor newMotor)
	{
		currentMotor = newMotor;
	}

	void OnInputMovementVector (Vector3 movement)
	{
		currentMotor.inputMoveDirection = movement;
	}

	/// <summary>
	/// x turns the yaw about the world's up, y the pitch about the agent's own side, in degrees;
	/// a positive y looks up.
	/// </summary>
	void OnInputRotationVector (Vector3 rotation)
	{
		transform.rotation = Quaternion.Euler(0, rotation.x, 0) * transform.rotation * Quaternion.Euler(-rotation.y, 0, 0);
	}

	void OnEnable ()
	{
		FPS_Events.OnChangeCharacterMotor += OnChangeCharacterMotor;
		FPS_Events.OnInputMovementVector += OnInputMovementVector;
		FPS_Events.OnInputRotationVector += OnInputRotationVector;
	}

	void OnDisable ()
	{
		FPS_Events.OnChangeCharacterMotor -= OnChangeCharacterMotor;
		FPS_Events.OnInputMovementVector -= OnInputMovementVector;
		FPS_Events.OnInputRotationVector -= OnInputRotationVector;
	}
}
