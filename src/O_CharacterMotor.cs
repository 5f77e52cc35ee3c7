using UnityEngine;

/// <summary>
/// Walks and jumps whatever Transform its agent hands it each frame.
/// </summary>
[System.Serializable]
public class O_CharacterMotor
{
	[System.Serializable]
	public class Movement
	{
		public float maxForwardSpeed = 6;
		public float gravity = 20;
	}

	[System.Serializable]
	public class Jumping
	{
		public float jumpSpeed = 8;
	}

	public Movement movement = new Movement();
	public Jumping jumping = new Jumping();
	/// <summary>
	/// x sideways, z forward, each from -1 to 1.
	/// </summary>
	public Vector3 inputMoveDirection;
	public bool inputJump;

	private bool grounded = true;
	private float verticalSpeed;
	private float groundHeight;

	public void UpdateMotor (Transform body)
	{
		Vector3 pos = body.position + Quaternion.Euler(0, body.eulerAngles.y, 0) * inputMoveDirection * (movement.maxForwardSpeed * Time.deltaTime);

		if (grounded && inputJump)
		{
			grounded = false;
			groundHeight = pos.y;
			verticalSpeed = jumping.jumpSpeed;
		}

		if (!grounded)
		{
			// The engine stand-in has no terrain, so the ground is the height the jump began at.
			verticalSpeed -= movement.gravity * Time.deltaTime;
			pos.y += verticalSpeed * Time.deltaTime;
			if (pos.y <= groundHeight)
			{
				pos.y = groundHeight;
				grounded = true;
			}
		}

		body.position = pos;
	}
}
