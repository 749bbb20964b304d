/*
 * Drives a fighter's Mecanim Animator from player input or from named action calls. Start caches
 * the sibling playerCombat and playerStatus, finds the InputMngr and KeyComboMngr, and hides HUD
 * objects according to the control mode. Each LateUpdate that the fighter is alive and not being
 * hit, a human fighter reads the joystick and consumes one-shot button presses, tries the combo
 * sequences first and falls back to single punches, then every flag is pushed into Animator
 * parameters. Attack, Impact and Covered raise flags directly, and Invoke-delayed calls to
 * SetAllToFalse and DisableHit lower them shortly afterwards, so most flags act as short pulses.
 */
using UnityEngine;

public class playerAnimationMecanim : MonoBehaviour
{
    /// <summary>
    /// When true, LateUpdate reads no input and only forwards the flags raised by Attack, Impact,
    /// Covered and Uncovered.
    /// </summary>
    public bool isIA;

    AnimationState cover;
    AnimationState uncover;
    /// <summary>
    /// Mirrors guard for a human fighter. Impact reads it to choose between hit and hitGuarded and
    /// then clears it.
    /// </summary>
    bool isCovered;
    /// <summary>
    /// Set by Dead. While it is true, LateUpdate zeroes the movement and action parameters and
    /// Impact does nothing.
    /// </summary>
    bool isDead;

    Animator anim;
    AnimatorStateInfo currentBaseState;

    /// <summary>
    /// Filled from joystick Y (speed) and X (direction) for a human fighter and sent as the "Speed"
    /// and "Direction" parameters.
    /// </summary>
    public float speed;
    public float direction;

	/// <summary>
	/// In standard mode, jab, upperCut and hook hold the raw button result. Only their Left/Right
	/// variants are sent to the Animator.
	/// </summary>
	[HideInInspector]
    public bool jab;
    [HideInInspector]
    public bool jabLeft;
    [HideInInspector]
    public bool jabRight;

    [HideInInspector]
    public bool upperCut;
    [HideInInspector]
    public bool upperCutLeft;
    [HideInInspector]
    public bool upperCutRight;

    [HideInInspector]
    public bool hook;
    [HideInInspector]
    public bool hookLeft;
    [HideInInspector]
    public bool hookRight;

    [HideInInspector]
    public bool guard;

    /// <summary>
    /// Sets 1 to 3 are checked in standard mode and sets 4 to 6, whose names carry the I/D side
    /// suffix, in pro mode. Set n (or n+3) raises comboN when KeyComboMngr.Check accepts it.
    /// </summary>
    string[] comboKeys1 = {"Jab", "UpperCut", "Hook", "Guard"};
    string[] comboKeys2 = { "UpperCut", "UpperCut", "Jab" };
    string[] comboKeys3 = { "Hook", "UpperCut", "Guard", "Hook" };
    string[] comboKeys4 = { "JabI", "UpperCutD", "HookI", "Guard" };
    string[] comboKeys5 = { "UpperCutI", "UpperCutD", "JabI", "JabD", "Guard" };
    string[] comboKeys6 = { "HookI", "UpperCutI", "Guard", "HookD", "UpperCutD" };
    [HideInInspector]
    public bool combo1;
    [HideInInspector]
    public bool combo2;
    [HideInInspector]
    public bool combo3;
    [HideInInspector]
    public bool hit;
    [HideInInspector]
    public bool hitGuarded;
    [HideInInspector]
    public bool winner;
    [HideInInspector]
    public bool looser;

    /// <summary>
    /// Recomputed in Start from the control mode, so a value entered in the Inspector is
    /// overwritten.
    /// </summary>
    public bool _proController;

    /// <summary>
    /// Copied to anim.speed on every live frame. At 1 the clips play at normal rate.
    /// </summary>
    float animSpeed = 1f;

    public InputMngr myInputManager;
    playerCombat myPlayerCombat;
    playerStatus myPlayerStatus;
    KeyComboMngr myComboMngr;

    public GameObject BloodSplatter;

    /// <summary>
    /// Looks the object up by the name "InputManager". If no such object exists, the GetComponent
    /// call throws a NullReferenceException.
    /// </summary>
    public void SetInputManager()
    {
        myInputManager = GameObject.Find("InputManager").GetComponent<InputMngr>();
    }

    void Start()
    {

        SetInputManager();

        myPlayerCombat = GetComponent<playerCombat>();
        myPlayerStatus = GetComponent<playerStatus>();
        myComboMngr = FindObjectOfType<KeyComboMngr>();

        // Equivalent to !getControlMode(): a false control mode selects the pro controller.
        _proController = (GameManager.getPtr().getControlMode()) ? false : true;

        // Hides the HUD that belongs to the mode not in use.
        if (_proController) {
            transform.Find("HUDStandard").gameObject.SetActive(false);
        } else {
            transform.Find("HUDPro").gameObject.SetActive(false);
        }
    
        // An AI fighter also hides the HUD of the current mode. Together with the step above, both
        // HUDs end up inactive. For example, in standard mode HUDPro is hidden above and
        // HUDStandard here.
        if(isIA){
            string hud = "HUDStandard";
            if(!GameManager.getPtr().getControlMode()){ hud = "HUDPro"; }
            transform.Find(hud).gameObject.SetActive(false);
        }

        SetAllToFalse();

        anim = GetComponent<Animator>();

        // When a second layer exists, it is given full weight so its animations play at full
        // strength.
        if (anim.layerCount == 2)
        {
            anim.SetLayerWeight(1, 1);
        }

    }

    void LateUpdate()
    {
        // KeyComboMngr may not exist yet when Start runs, so the lookup is retried on every frame
        // until it succeeds.
        if (myComboMngr == null) { myComboMngr = FindObjectOfType<KeyComboMngr>(); }
        if (!isDead)
        {
            // While a hit pulse is up, attack and guard flags are cleared and no input is read, so
            // a struck fighter cannot punch during those frames.
            if (hit || hitGuarded)
            {
                SetAllToFalse();
            }
            else
            {
                if (!isIA){
                    direction = GetHorizontalAxis();
                    speed = GetVerticalAxis();
                    guard = GetInputGuard();
                    isCovered = guard;

                    // The combos are reset on every frame, so a match reaches the Animator for a
                    // single frame.
                    combo1 = false;
                    combo2 = false;
                    combo3 = false;
                    // Combos need CanAct and more than half stamina. At a stamina of 0.4, a
                    // matching sequence is ignored and the single-punch path runs instead.
                    if (myPlayerCombat.CanAct() && myPlayerStatus.getStaminaRelative() > 0.5f)
                    {
                        if(_proController) { 
                            combo1 = myComboMngr.Check(comboKeys4);
                            combo2 = myComboMngr.Check(comboKeys5);
                            combo3 = myComboMngr.Check(comboKeys6);
                        }else{
                            combo1 = myComboMngr.Check(comboKeys1);
                            combo2 = myComboMngr.Check(comboKeys2);
                            combo3 = myComboMngr.Check(comboKeys3);
                        }
                    }

                    // Single punches are read only when no combo matched. On a combo,
                    // SetAllToFalse clears the punch and guard flags so the combo plays on its
                    // own.
                    if (!combo1 && !combo2 && !combo3)
                    {

                        if(_proController){

                            // In pro mode, each punch type has a left and a right button. The
                            // getter returns 1 for left, 2 for right and 0 for none.
                            int inputType = GetInputJabPro();
                            switch (inputType)
                            {
                                case 0: jabLeft = false; jabRight = false; break;
                                case 1: jabLeft = true; jabRight = false; break;
                                case 2: jabLeft = false; jabRight = true; break;
                                default: jabLeft = false; jabRight = false; break;
                            }

                            inputType = GetInputUpperCutPro();
                            switch (inputType)
                            {
                                case 0: upperCutLeft = false; upperCutRight = false; break;
                                case 1: upperCutLeft = true; upperCutRight = false; break;
                                case 2: upperCutLeft = false; upperCutRight = true; break;
                                default: upperCutLeft = false; upperCutRight = false; break;
                            }

                            inputType = GetInputHookPro();
                            switch (inputType)
                            {
                                case 0: hookLeft = false; hookRight = false; break;
                                case 1: hookLeft = true; hookRight = false; break;
                                case 2: hookLeft = false; hookRight = true; break;
                                default: hookLeft = false; hookRight = false; break;
                            }

                        }else{

                            jab = GetInputJab();
                            jabLeft = false;
                            jabRight = false;
                            // One random 0 or 1 per frame picks the side for all three punch
                            // types. For example, with rand 1 and jab pressed, jabRight is set,
                            // and an uppercut in the same frame is also a right.
                            int rand = Random.Range(0, 2);
                            if (jab)
                            {                
                                jabLeft = (rand == 0) ? true : false;
                                jabRight = (rand == 0) ? false : true;
                            }

                            upperCut = GetInputUpperCut();
                            upperCutLeft = false;
                            upperCutRight = false;
                            if (upperCut)
                            {
                                upperCutLeft = (rand == 0) ? true : false;
                                upperCutRight = (rand == 0) ? false : true;
                            }

                            hook = GetInputHook();
                            hookLeft = false;
                            hookRight = false;
                            if (hook)
                            {
                                hookLeft = (rand == 0) ? true : false;
                                hookRight = (rand == 0) ? false : true;
                            }

                        }

                    }
                    else
                    {
                        SetAllToFalse();
                    }
                }
            }

            //Set the model animator properties
            anim.SetFloat("Speed", speed);
            anim.SetFloat("Direction", direction);
            anim.SetBool("JabLeft", jabLeft);
            anim.SetBool("JabRight", jabRight);
            anim.SetBool("UpperCutLeft", upperCutLeft);
            anim.SetBool("UpperCutRight", upperCutRight);
            anim.SetBool("HookLeft", hookLeft);
            anim.SetBool("HookRight", hookRight);
            anim.SetBool("Guard", guard);
            anim.SetBool("Combo1", combo1);
            anim.SetBool("Combo2", combo2);
            anim.SetBool("Combo3", combo3);
            anim.SetBool("Hit", hit);
            anim.SetBool("HitGuarded", hitGuarded);
            anim.SetBool("Winner", winner);
            anim.SetBool("Looser", looser);
            anim.speed = animSpeed;

            // Base-layer state info is captured after the parameters are set.
            currentBaseState = anim.GetCurrentAnimatorStateInfo(0);

            // An AI fighter's combo from Attack reaches the Animator once, as the player's own do.
            if (isIA) { combo1 = false; combo2 = false; combo3 = false; }
        }
        else
        {
				// On death, movement and actions are forced off, but Winner and Looser are still
				// forwarded so the end-of-fight flags keep reaching the Animator.
				direction = 0f;
				speed = 0f;
            anim.SetFloat("Speed", 0f);
            anim.SetFloat("Direction", 0f);
            anim.SetBool("JabLeft", false);
            anim.SetBool("JabRight", false);
            anim.SetBool("UpperCutLeft", false);
            anim.SetBool("UpperCutRight", false);
            anim.SetBool("HookLeft", false);
            anim.SetBool("HookRight", false);
            anim.SetBool("Guard", false);
            anim.SetBool("Combo1", false);
            anim.SetBool("Combo2", false);
            anim.SetBool("Combo3", false);
            anim.SetBool("Hit", false);
            anim.SetBool("HitGuarded", false);
            anim.SetBool("Winner", winner);
            anim.SetBool("Looser", looser);
        }
        
    }


    //Controllers Methods
    private float GetHorizontalAxis()
    {
        return myInputManager.joystickValueX;
    }

    private float GetVerticalAxis()
    {
        return myInputManager.joystickValueY;
    }

    /// <summary>
    /// Reads standard button 3's down flag and clears it, so one press yields one jab. When CanAct
    /// is false, the flag is left as it is.
    /// </summary>
    private bool GetInputJab(){
        bool jab1 = false;
        if (myPlayerCombat.CanAct())
        {
            jab1 = myInputManager.buttonState[3].down;
            if(jab1){ 
                myInputManager.buttonState[3].down = false;
            }
        }
        return jab1;
    }
    /// <summary>
    /// Button 5 means left and button 6 right, and left wins if both are down. Reading either press
    /// clears both, so pressing both at once gives a single left jab.
    /// </summary>
    private int GetInputJabPro(){
        int jab1 = 0; 
        if (myPlayerCombat.CanAct())
        {
            jab1 = (myInputManager.buttonStatePro[5].down) ? 1 : 0;
            if(jab1 == 0){         
                jab1 = (myInputManager.buttonStatePro[6].down) ? 2 : 0;
            }
            if(jab1 > 0)
            {
                myInputManager.buttonStatePro[5].down = false;
                myInputManager.buttonStatePro[6].down = false;
            }
        }
        return jab1;
    }

    private bool GetInputUpperCut(){
        bool upper1 = false;
        if (myPlayerCombat.CanAct())
        {
            upper1 = myInputManager.buttonState[2].down;
            if(upper1){ 
                myInputManager.buttonState[2].down = false;
            }
        }
        return upper1;
    }
    /// <summary>
    /// Uses the same scheme as the pro jab getter, with button 3 for left and button 4 for right.
    /// </summary>
    private int GetInputUpperCutPro(){
        int upper = 0;
        if (myPlayerCombat.CanAct())
        {
            upper = (myInputManager.buttonStatePro[3].down) ? 1 : 0;
            if(upper == 0){         
                upper = (myInputManager.buttonStatePro[4].down) ? 2 : 0;
            }
            if(upper > 0)
            {                
                myInputManager.buttonStatePro[3].down = false;
                myInputManager.buttonStatePro[4].down = false;
            }
        }
        return upper;
    }

    private bool GetInputHook(){
        bool hook1 = false;
        if (myPlayerCombat.CanAct())
        {
            hook1 = myInputManager.buttonState[1].down;
            if(hook1){ 
                myInputManager.buttonState[1].down = false;
            }
        }
        return hook1;
    }
    /// <summary>
    /// Uses the same scheme as the pro jab getter, with button 1 for left and button 2 for right.
    /// </summary>
    private int GetInputHookPro(){
        int hook1 = 0;
        if (myPlayerCombat.CanAct())
        {
            hook1 = (myInputManager.buttonStatePro[1].down) ? 1 : 0;
            if(hook1 == 0){         
                hook1 = (myInputManager.buttonStatePro[2].down) ? 2 : 0;
            }
            if(hook1 > 0)
            {
                myInputManager.buttonStatePro[1].down = false;
                myInputManager.buttonStatePro[2].down = false;
            }
        }
        return hook1;
    }

    /// <summary>
    /// Guard uses the held state (press) of button 0 from either the standard or the pro array.
    /// While guard is held, both down flags are cleared.
    /// </summary>
    private bool GetInputGuard(){
        bool guard1 = false;
        if (myPlayerCombat.CanAct())
        {
            guard1 = myInputManager.buttonState[0].press; 
            if(!guard1){
                guard1 = myInputManager.buttonStatePro[0].press; 
            }
            if(guard1){
                myInputManager.buttonState[0].down = false;
                myInputManager.buttonStatePro[0].down = false;
            }
        }
        return guard1;
    }

    //Actions Methods
    void Attack(string attackType)
    {
        // The chosen flag stays up for 0.1 s before the delayed clear. Jab always uses the left
        // side and Hook the right. SetAllToFalse does not reset combo flags; LateUpdate does.
        SetAllToFalse();
        Invoke("SetAllToFalse", 0.1f);
        // Names other than the listed cases set nothing, but the flags are still cleared and the
        // delayed clear is still scheduled.
        switch (attackType)
        {
            case "Jab":
                jabLeft = true;
                break;
            case "Hook":
                hookRight = true;
                break;
            case "UpperCutLeft":
                upperCutLeft = true;
                break;
            case "UpperCutRight":
                upperCutRight = true;
                break;
            case "Combo1":
                combo1 = true;
                break;
            case "Combo2":
                combo2 = true;
                break;
            case "Combo3":
                combo3 = true;
                break;

            default:
                break;
        }
    }
    /// <summary>
    /// A hit counts as guarded only when isCovered is set. When CanAct is false, both hit and
    /// hitGuarded stay false, although the splatter may still spawn.
    /// </summary>
    void Impact(string hitType)
    {
        if (!isDead)
        {
            hit = false;
            hitGuarded = false;
            if (myPlayerCombat.CanAct())
            {
                hit = (isCovered) ? false : true;
                hitGuarded = (isCovered) ? true : false;
            }
            // Cleared after every impact, so one guard absorbs one hit. A held guard sets it again
            // on the next LateUpdate.
            isCovered = false;

            // hitEffect gives a 50% chance of blood, and hitSide picks whether the splatter faces +90
            // or -90 degrees.
            int hitSide = Random.Range(0, 2);
            int hitEffect = Random.Range(0, 2);

			//Variation
            if (hitEffect == 0)
            {
                GameObject splatter = (GameObject)Instantiate(BloodSplatter, transform.position, Quaternion.identity);
                splatter.transform.parent = transform;
                splatter.transform.localPosition = new Vector3(0f, 0.8f, 0.15f);
                if (hitSide == 0)
                {
                    splatter.transform.localEulerAngles = new Vector3(0f, 90f, 0f);
                }
                else
                {
                    splatter.transform.localEulerAngles = new Vector3(0f, -90f, 0f);
                }
				// Red stays at 1 while green and blue follow the life fraction. At full life the
				// tint is white, and at 0.25 it becomes (1, 0.25, 0.25), with alpha fixed at 0.05.
				float lifeRelative = myPlayerStatus.getLifeRelative();
				splatter.GetComponent<ParticleRenderer>().material.color = new Color(1f,lifeRelative,lifeRelative,0.05f);
            }
            // Ends the hit pulse after 0.05 s, which releases the input lockout in LateUpdate.
            Invoke("DisableHit", 0.05f);
        }
    }

    void DisableHit(){
        hit = false;
        hitGuarded = false;
    }

    /// <summary>
    /// Leaves the combo, hit, winner and looser flags untouched, as well as the standard-mode jab,
    /// upperCut and hook values.
    /// </summary>
    public void SetAllToFalse()
    {
        jabLeft = false;
        jabRight = false;
        hookLeft = false;
        hookRight = false;
        upperCutLeft = false;
        upperCutRight = false;
        guard = false;
        isCovered = false;
    }

    /// <summary>
    /// Raises guard for slightly less than the given delay. For example, a delay of 0.5 schedules
    /// the clear after 0.45 s. Calls made while already covered are ignored, so no second timer is
    /// started.
    /// </summary>
    void Covered(float delay)
    {
        if (!isCovered)
        {
            Invoke("SetAllToFalse", delay - 0.05f);
            guard = true;
            isCovered = true;
        }
    }

    /// <summary>
    /// Drops guard at once. A SetAllToFalse already scheduled by Covered still runs later.
    /// </summary>
    void Uncovered()
    {
        if (isCovered)
        {
            guard = false;
            isCovered = false;
        }
    }

    void Dead(bool dead)
    {
        isDead = dead;
    }

    /// <summary>
    /// Only writes the button name to the console.
    /// </summary>
    void On_ButtonPress(string buttonName)
    {
        Debug.Log(buttonName);
    }

}
