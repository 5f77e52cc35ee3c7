using UnityEngine;

public class RemoveHelper : MonoBehaviour {

	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// GameObject.Find skips inactive objects, so each helper is disabled once, including
		// helpers that appear later.
		GameObject toRemove = GameObject.Find ("M_SpawnerHelper");

		if (toRemove != null) {
			toRemove.SetActive (false);
		}
	}
}
