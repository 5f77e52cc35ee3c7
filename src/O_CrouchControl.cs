using UnityEngine;

/// <summary>
/// Lowers the player's view while crouching and raises it again when standing.
/// </summary>
[System.Serializable]
public class O_CrouchControl
{
	public Transform view;
	public float standingHeight = 1.6f;
	public float crouchingHeight = 0.8f;
	/// <summary>
	/// Height change per second.
	/// </summary>
	public float speed = 4;
	public bool isCrouching;

	public void SwitchCrouch ()
	{
		isCrouching = !isCrouching;
	}

	public void UpdateCrouch ()
	{
		Vector3 pos = view.localPosition;
		pos.y = Mathf.MoveTowards(pos.y, isCrouching ? crouchingHeight : standingHeight, speed * Time.deltaTime);
		view.localPosition = pos;
	}
}
