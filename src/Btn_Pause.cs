/*
 * Toggles game pause from the desktop Pause button or from an on-screen touch. pause sets the
 * static isPaused flag, sets Time.timeScale to 0 or 1, shows or hides pauseBackground and swaps
 * this object's renderer material. Awake calls it with false so play starts unpaused, which needs
 * pauseBackground and a renderer in place. Both toggles read Time.timeScale, not isPaused, to
 * decide which way to switch.
 */
using System;
using UnityEngine;

public class Btn_Pause : MonoBehaviour
{
	[Serializable]
	public class PauseButtonProperties
	{
		public MeshRenderer meshRend;
		public float dragDivider = 2.5f;
	}

	/// <summary>
	/// Frame countdown for the keyboard toggle, decremented once per LateUpdate.
	/// </summary>
	private int ctdSafePause;
	/// <summary>
	/// Static, so every instance shares the same flag.
	/// </summary>
	public static bool isPaused = false;
	public GameObject pauseBackground;
	public Material matUnpaused;
	public Material matPaused;

	public FPS_Input.Button btnInfo = new FPS_Input.Button();
	public Btn_Pause.PauseButtonProperties btn = new Btn_Pause.PauseButtonProperties();
	bool isComputerControlled;
	
	private void Reset ()
	{
		btn.meshRend = gameObject.GetComponent<MeshRenderer>();
	}

	public void Awake ()
	{
		isComputerControlled = Application.platform != RuntimePlatform.IPhonePlayer && Application.platform != RuntimePlatform.Android ? true : false;

		btnInfo.OnTouchDown = OnTouchDown;
		btnInfo.OnTouchHold = OnTouchHold;
		btnInfo.OnTouchUp = OnTouchUp;

		pause(false);
	}
	
	void Start()
	{


	}

	public void pause (bool isPaused_)
	{
		isPaused = isPaused_;

		if(isPaused)
		{
			// Update and LateUpdate still run at timeScale 0, so the keyboard check can unpause.
			Time.timeScale = 0;

			pauseBackground.SetActive(true);
			renderer.material = matPaused;
		}else{
			Time.timeScale = 1;

			pauseBackground.SetActive(false);
			renderer.material = matUnpaused;
		}
	}

	void LateUpdate ()
	{
		// A toggle happens only when the count is below 10, and it then resets the count to 30. A
		// held key therefore toggles again after 21 frames.
		ctdSafePause--;
		if (isComputerControlled && Input.GetButton ("Pause")) 
		{
			try
			{
				if(ctdSafePause < 10)
				{
					ctdSafePause = 30;
					Debug.Log("Pausing...");
					if(Time.timeScale == 0)
					{
						pause(false);
					}else{
						pause (true);
					}
				}
			}catch
			{
			}
		}
	}
	
	void OnTouchDown (Touch touch)
	{
		try
		{
			if(Time.timeScale == 0)
			{
				pause(false);
			}else{
				pause (true);
			}
		}catch
		{
		}
	}
	
	void OnTouchHold (Touch touch)
	{

	}
	
	void OnTouchUp (Touch touch)
	{
		
	}
	
	void OnEnable ()
	{
		FPS_Input.AddButton(btnInfo);
	}

	void OnDisable ()
	{
		FPS_Input.RemoveButton(btnInfo);
	}
}
