using UnityEngine;

public class TimerTeste : MonoBehaviour {

	private int ctd;

	void Start()
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
		ctd++;
		// This fires once, because ctd keeps counting past 200.
		if(ctd == 200)
		{
			gameObject.AddComponent("CharacterController");
		}
	}
}
