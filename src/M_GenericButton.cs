/*
 * Base component for buttons tied to an agent. It holds the shared ButtonInfo and declares empty
 * virtual hooks for touch, keyboard and mouse events for subclasses to override. Awake marks the
 * button disabled when the agent or collider is missing. The platform switch methods hide the mesh
 * under computer control and show it under mobile control. SetButtonInfoVariables fills the fields
 * from the hierarchy when run from Reset or the context menu.
 */
using System;
using UnityEngine;

public class M_GenericButton : MonoBehaviour
{
	private O_GeneralInfo info;
	
	[Serializable]
	public class ButtonInfo
	{
		public Collider colBtn;
		public M_GenericAgent agent;

		[HideInInspector]
		public bool isComputerControlled;
		public string buttonName;
		public MeshRenderer meshRend;
		[HideInInspector]
		public int fingerId = 1111;
		public bool isEnabled = true;


	}
	public M_GenericButton.ButtonInfo btnInfo = new M_GenericButton.ButtonInfo();

	public virtual void Reset ()
	{
		SetButtonInfoVariables();
	}
	
	public virtual void Awake ()
	{
		// Built before the check because the log message reads info.obj.name.
		info = new O_GeneralInfo (this);

		// Only isEnabled is cleared; the component and its mesh stay active.
		if(btnInfo.agent == null || btnInfo.colBtn == null)
		{
			btnInfo.isEnabled = false;
			Debug.Log("Button Disabled Because of Invalid Fields: " + info.obj.name);
		}
	}
	
	//TOUCH EVENTS
	//VIRTUAL VOIDS
	public virtual void OnTouchDown (Touch touch)
	{
		
	}
	
	public virtual void OnTouchHold (Touch touch)
	{
		
	}
	
	public virtual void OnTouchUp (Touch touch)
	{
		
	}
	
	//VIRTUAL VOIDS (METHODS)
	public virtual void DownInformation (Touch touch)
	{
		
	}
	
	public virtual void HoldInformation (Touch touch)
	{
		
	}
	
	public virtual void UpInformation (Touch touch)
	{
		
	}

	public virtual void DisableBtn ()
	{
		btnInfo.isEnabled = false;
		// meshRend is used without a null check here, so it must be assigned before DisableBtn or
		// EnableBtn is called.
		btnInfo.meshRend.enabled = false;
	}

	public virtual void EnableBtn ()
	{
		btnInfo.isEnabled = true;
		btnInfo.meshRend.enabled = true;
	}
	
	//KEYBOARD EVENTS
	//VIRTUAL VOIDS
	public virtual void OnKeyboardDown ()
	{
		
	}
	
	public virtual void OnKeyboardHold ()
	{
		
	}
	
	public virtual void OnKeyboardUp ()
	{
		
	}
	
	//VIRTUAL VOIDS (METHODS)
	public virtual void KeyboardDownInfo (string buttonName)
	{
		
	}
	
	public virtual void KeyboardHoldInfo (string buttonName)
	{
		
	}
	
	public virtual void KeyboardUpInfo (string buttonName)
	{
		
	}

	//MOUSE EVENTS
	public virtual void MouseMoveInfo (Vector3 mouseMovement)
	{
		
	}
	
	public virtual void MouseClickDown (int mouseClick)
	{
		
	}
	
	public virtual void MouseClickHold (int mouseClick)
	{
		
	}
	
	public virtual void MouseClickUp (int mouseClick)
	{
		
	}

	//PLATFORM EVENTS
	public virtual void SwitchToComputerControlled ()
	{
		btnInfo.isComputerControlled = true;

		// The null check lets buttons without a renderer still switch platform.
		if(btnInfo.meshRend != null)
		{
			btnInfo.meshRend.enabled = false;
		}
	}
	
	public virtual void SwitchToMobileControlled ()
	{
		btnInfo.isComputerControlled = false;

		if(btnInfo.meshRend != null)
		{
			btnInfo.meshRend.enabled = true;
		}
	}

	//BUTTON EVENTS
	[ContextMenu("Set Button Info Variables")]
	public void SetButtonInfoVariables ()
	{
		// The agent is taken from the root of the hierarchy, not from this object.
		btnInfo.agent = transform.root.GetComponent<M_GenericAgent>();

		// A BoxCollider is added before collider is read, so colBtn always receives a collider.
		if(collider == null)
		{
			gameObject.AddComponent<BoxCollider>();
		}

		btnInfo.colBtn = collider;
		btnInfo.meshRend = gameObject.GetComponent<MeshRenderer>();
	}

}
