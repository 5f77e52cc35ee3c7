using UnityEngine;

/// <summary>
/// What a component tells about the object that it sits on.
/// </summary>
public class O_GeneralInfo
{
	public GameObject obj;

	public O_GeneralInfo (MonoBehaviour behaviour)
	{
		obj = behaviour.gameObject;
	}
}
