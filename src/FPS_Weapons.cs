using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The weapons of the loaded level. Switching leaves only the chosen weapon's object active.
/// </summary>
public static class FPS_Weapons
{
	private static List<M_Weapon> weapons = new List<M_Weapon>();
	private static M_Weapon currentWeapon;

	public static void AddWeapon (M_Weapon weapon)
	{
		weapons.Add(weapon);
	}

	public static void RemoveWeapon (M_Weapon weapon)
	{
		weapons.Remove(weapon);
		if (currentWeapon == weapon)
		{
			currentWeapon = null;
		}
	}

	/// <summary>
	/// Null when no weapon has been chosen.
	/// </summary>
	public static M_Weapon GetCurrentWeapon ()
	{
		return currentWeapon;
	}

	public static void SwitchWeapon (int index)
	{
		if (currentWeapon == null || currentWeapon.index != index)
		{
			ForceSwitchWeapon(index);
		}
	}

	/// <summary>
	/// The one after the current weapon, back to the first after the last.
	/// </summary>
	public static void SwitchWeapon ()
	{
		ForceSwitchWeapon(weapons[(weapons.IndexOf(currentWeapon) + 1) % weapons.Count].index);
	}

	public static void ForceSwitchWeapon (int index)
	{
		foreach (M_Weapon weapon in weapons)
		{
			weapon.gameObject.SetActive(weapon.index == index);
			if (weapon.index == index)
			{
				currentWeapon = weapon;
			}
		}
	}
}
