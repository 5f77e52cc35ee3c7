/*
 * Toggles crouching, either from a touch button registered with FPS_Input or, on non-mobile
 * platforms, from the "Crouch" input. Each toggle flips crouchControl. It then makes crouchMotor
 * or the last non-crouch motor active through FPS_Events.ChangeCharacterMotor, clears that motor's
 * move direction and swaps the button material. OnChangeCharacterMotor tracks that last motor.
 * OnEnable and OnDisable pair the button registration and the event subscription.
 */
using UnityEngine;

public class Btn_Crouch : MonoBehaviour
{
    /// <summary>
    /// Only OnChangeCharacterMotor sets this. A motor-change event must arrive before the first
    /// stand-up toggle, or the stand-up branch dereferences null.
    /// </summary>
    private O_CharacterMotor previousMotor;

    [System.Serializable]
    public class CrouchButton
    {
        public Material crouchingGraphic;
        public Material standingGraphic;
    }
    public CrouchButton crouchBtn = new CrouchButton();
    public FPS_Input.Button btnInfo = new FPS_Input.Button();
    public O_CrouchControl crouchControl = new O_CrouchControl();
    public O_CharacterMotor crouchMotor = new O_CharacterMotor();

    private Renderer rend;
    private MeshRenderer meshRend;

    private bool isComputerControlled;

    void Awake()
    {
        // True on every platform except iPhone and Android.
        isComputerControlled = Application.platform != RuntimePlatform.IPhonePlayer && 
            Application.platform != RuntimePlatform.Android ? true : false;

        btnInfo.OnTouchDown = OnTouchDown;
        btnInfo.OnTouchHold = OnTouchHold;
        btnInfo.OnTouchUp = OnTouchUp;
        rend = gameObject.renderer;
    }
    
    void Update()
    {
        // Runs every frame whether or not a toggle happened.
        crouchControl.UpdateCrouch();

        if (isComputerControlled && Input.GetButtonDown("Crouch"))
        {
            SwitchCrouch();
        }
    }

    void OnTouchDown(Touch touch)
    {
        SwitchCrouch();
    }

    void OnTouchHold(Touch touch)
    {
    }

    void OnTouchUp(Touch touch)
    {
    }

    void SwitchCrouch()
    {
        crouchControl.SwitchCrouch();

        if (crouchControl.isCrouching)
        {
            FPS_Events.ChangeCharacterMotor(crouchMotor);
            crouchMotor.inputMoveDirection = Vector3.zero;
            rend.material = crouchBtn.crouchingGraphic;
        }
        else
        {
            FPS_Events.ChangeCharacterMotor(previousMotor);
            previousMotor.inputMoveDirection = Vector3.zero;
            rend.material = crouchBtn.standingGraphic;
        }
    }

    /// <summary>
    /// Ignores switches to crouchMotor, so previousMotor keeps the standing motor to return to.
    /// </summary>
    void OnChangeCharacterMotor(O_CharacterMotor motor)
    {
        if (motor != crouchMotor)
        {
            previousMotor = motor;
        }
    }

    void OnEnable()
    {
        FPS_Input.AddButton(btnInfo);
        FPS_Events.OnChangeCharacterMotor += OnChangeCharacterMotor;
    }

    void OnDisable()
    {
        FPS_Input.RemoveButton(btnInfo);
        FPS_Events.OnChangeCharacterMotor -= OnChangeCharacterMotor;
    }
}
