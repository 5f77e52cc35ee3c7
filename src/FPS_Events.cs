using UnityEngine;

/// <summary>
/// Carries the player's input and motor changes from the buttons to the agent. Raising an event
/// that nobody listens to does nothing.
/// </summary>
public static class FPS_Events
{
	public delegate void CharacterMotorEvent (O_CharacterMotor motor);
	public delegate void VectorEvent (Vector3 vector);

	public static event CharacterMotorEvent OnChangeCharacterMotor;
	public static event VectorEvent OnInputMovementVector;
	public static event VectorEvent OnInputRotationVector;

	public static void ChangeCharacterMotor (O_CharacterMotor motor)
	{
		if (OnChangeCharacterMotor != null)
		{
			OnChangeCharacterMotor(motor);
		}
	}

	public static void InputMovementVector (Vector3 movement)
	{
		if (OnInputMovementVector != null)
		{
			OnInputMovementVector(movement);
		}
	}

	public static void InputRotationVector (Vector3 rotation)
	{
		if (OnInputRotationVector != null)
		{
			OnInputRotationVector(rotation);
		}
	}
}
