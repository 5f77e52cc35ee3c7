using UnityEngine;

/// <summary>
/// Base of the agents that on-screen buttons drive; M_GenericButton finds it on its root.
/// </summary>
public class M_GenericAgent : MonoBehaviour
{
}
