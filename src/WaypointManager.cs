using UnityEngine;

/// <summary>
/// Sits on each object tagged "Minimap Waypoint"; the minimap shows it only while visible.
/// </summary>
public class WaypointManager : MonoBehaviour
{
	public bool visible = true;
}
