/*
 * A M_GenericButton subclass that overrides the touch, keyboard, mouse and enable/disable hooks
 * with empty bodies, so it takes input events without reacting to them. Reset, Awake and the two
 * control-mode switches forward to the base class. This keeps whatever setup the base class does
 * there.
 */
using UnityEngine;

public class Btn_BlankSheet : M_GenericButton
{
    public override void Reset()
    {
        base.Reset();
    }

    public override void Awake()
    {
        base.Awake();
    }

    public override void OnTouchDown(Touch touch)
    {
    }

    public override void OnTouchHold(Touch touch)
    {
    }

    public override void OnTouchUp(Touch touch)
    {
    }

    public override void DownInformation(Touch touch)
    {
    }

    public override void HoldInformation(Touch touch)
    {
    }

    public override void UpInformation(Touch touch)
    {
    }

    //Switching functions
    public override void DisableBtn()
    {
    }

    public override void EnableBtn()
    {
    }

    public override void OnKeyboardDown()
    {
    }

    public override void OnKeyboardHold()
    {
    }

    public override void OnKeyboardUp()
    {
    }

    public override void KeyboardDownInfo(string buttonName)
    {
    }

    public override void KeyboardHoldInfo(string buttonName)
    {
    }

    public override void KeyboardUpInfo(string buttonName)
    {
    }

    public override void MouseMoveInfo(Vector3 mouseMovement)
    {
    }

    public override void MouseClickDown(int mouseClick)
    {
    }

    public override void MouseClickHold(int mouseClick)
    {
    }

    public override void MouseClickUp(int mouseClick)
    {
    }

    /// <summary>
    /// Forwarding to the base keeps the base class's mode switch working even though every input
    /// hook here is empty.
    /// </summary>
    public override void SwitchToComputerControlled()
    {
        base.SwitchToComputerControlled();
    }

    public override void SwitchToMobileControlled()
    {
        base.SwitchToMobileControlled();
    }
}
