using UnityEngine;

/// <summary>
/// A weapon of the level, listed with FPS_Weapons for as long as it exists.
/// </summary>
public class M_Weapon : MonoBehaviour
{
	public int index;
	public int ammo = 30;
	/// <summary>
	/// Seconds between two shots.
	/// </summary>
	public float fireInterval = 0.2f;
	private float nextFire;

	void Awake ()
	{
		FPS_Weapons.AddWeapon(this);
	}

	void OnDestroy ()
	{
		FPS_Weapons.RemoveWeapon(this);
	}

	/// <summary>
	/// One shot per fire interval while ammo lasts, each taking one round.
	/// </summary>
	public void Fire ()
	{
		if (ammo > 0 && Time.time >= nextFire)
		{
			ammo--;
			nextFire = Time.time + fireInterval;
		}
	}
}
