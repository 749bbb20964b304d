/*
 * Records recent inputs as a sequence of names so callers can test combos with Check. Touch
 * buttons, joystick pushes past 0.8 on an axis, and the keys A, D, W, S, R, E, T and F each write
 * one name at currentIndex and advance it. LateUpdate clears the sequence after more than
 * allowedTimeBetweenButtons seconds without input, or when it is full. As in InputMngr, the first
 * LateUpdate only picks standard or pro button names from the control mode.
 */
using UnityEngine;


public class KeyComboMngr : MonoBehaviour
{
	
	/// <summary>
	/// Number of stored names, which is also the next slot to write.
	/// </summary>
	int currentIndex = 0;
	/// <summary>
	/// Time of the last accepted input, used for the timeout in LateUpdate.
	/// </summary>
	float timeLastButtonPressed = 0;
	/// <summary>
	/// Holds at most ten entries; when it is full, the next input or LateUpdate clears it and starts over.
	/// </summary>
	public string[] keyPressed = new string[10];
	public float allowedTimeBetweenButtons = 0.5f;
		
	private bool _proController = false;
	private bool isInitialized = false;
	private float joystickValueXPrev = 0f;
	private float joystickValueYPrev = 0f;
	
	void ResetKeyPressedButtons()
	{
		for (int i = 0; i < keyPressed.Length; i++)
		{
			keyPressed[i] = string.Empty;
		}
	}
	
	/// <summary>
	/// Returns true only if at least one input is stored and each combo entry equals the stored
	/// name in the same slot from 0 on. A match clears the buffer, so the combo fires once. A combo
	/// longer than ten entries throws.
	/// </summary>
	public bool Check(string[] combo)
	{
		bool comboComplete = false;
		
		if (currentIndex > 0)
		{
			comboComplete = true;
			
			// After Left, Right, Jab, the combo {"Left","Right"} matches because only the first
			// two slots are compared, while {"Right","Jab"} fails because matching starts at slot
			// 0.
			for (int i = 0; i < combo.Length; i++)
			{
				if (combo[i] != keyPressed[i])
				{
					comboComplete = false;
				}
			}
		}		
			
		if (comboComplete)
		{
			currentIndex = 0;
			ResetKeyPressedButtons();
		}		
		
		return comboComplete;
	}	
	
	void Start()
	{
		currentIndex = 0;
		timeLastButtonPressed = 0;
		// Unused slots hold empty strings, so a combo longer than the input fails at the first
		// empty slot.
		ResetKeyPressedButtons();
	}
	
	
	private void OnEnable() 
	{
		EasyJoystick.On_JoystickMove += new EasyJoystick.JoystickMoveHandler(On_JoystickMove); 
		EasyJoystick.On_JoystickMoveEnd += new EasyJoystick.JoystickMoveEndHandler(On_JoystickMoveEnd); 
		
		EasyButton.On_ButtonDown += new EasyButton.ButtonDownHandler(On_ButtonDown);
	}
	
	private void OnDisable() 
	{
		EasyJoystick.On_JoystickMove -= new EasyJoystick.JoystickMoveHandler(On_JoystickMove); 
		EasyJoystick.On_JoystickMoveEnd -= new EasyJoystick.JoystickMoveEndHandler(On_JoystickMoveEnd); 
		
		EasyButton.On_ButtonDown -= new EasyButton.ButtonDownHandler(On_ButtonDown);
	}
	
	private void OnDestroy()
	{
		EasyJoystick.On_JoystickMove -= new EasyJoystick.JoystickMoveHandler(On_JoystickMove); 
		EasyJoystick.On_JoystickMoveEnd -= new EasyJoystick.JoystickMoveEndHandler(On_JoystickMoveEnd); 
		
		EasyButton.On_ButtonDown -= new EasyButton.ButtonDownHandler(On_ButtonDown);
	}
	
	void On_ButtonDown(string buttonName)
	{
		bool buttonPressCorrect = false;
		
		// An input can come before the next LateUpdate, so a full buffer is cleared here too.
		if (currentIndex == keyPressed.Length)
		{
			currentIndex = 0;
			ResetKeyPressedButtons();
		}
		
		if(_proController == false)
		{
			switch (buttonName)
			{
				case "ButtonGuard":
					// currentIndex is below ten here; a full buffer was cleared above.
					keyPressed[currentIndex] = "Guard";
					buttonPressCorrect = true;		
					break;
				case "ButtonHook":
					keyPressed[currentIndex] = "Hook";
					buttonPressCorrect = true;		
					break;
				case "ButtonUpperCut":
					keyPressed[currentIndex] = "UpperCut";
					buttonPressCorrect = true;		
					break;
				case "ButtonJab":
					keyPressed[currentIndex] = "Jab";
					buttonPressCorrect = true;		
					break;
				default:
					break;
			}			
		}
		else
		{
			switch (buttonName)
			{
				case "ButtonGuard":
					keyPressed[currentIndex] = "Guard";
					buttonPressCorrect = true;		
					break;
				case "ButtonHookI":
					keyPressed[currentIndex] = "HookI";
					buttonPressCorrect = true;		
					break;
				case "ButtonHookD":
					keyPressed[currentIndex] = "HookD";
					buttonPressCorrect = true;		
					break;
				case "ButtonUpperCutI":
					keyPressed[currentIndex] = "UpperCutI";
					buttonPressCorrect = true;		
					break;
				case "ButtonUpperCutD":
					keyPressed[currentIndex] = "UpperCutD";
					buttonPressCorrect = true;		
					break;
				case "ButtonJabI":
					keyPressed[currentIndex] = "JabI";
					buttonPressCorrect = true;		
					break;
				case "ButtonJabD":
					keyPressed[currentIndex] = "JabD";
					buttonPressCorrect = true;		
					break;
				default:
					break;
			}
		}
			
		// Unknown button names leave both the index and the timer unchanged.
		if (buttonPressCorrect)
		{
			timeLastButtonPressed = Time.time;
			currentIndex++;
		}
	}
	
	void On_JoystickMove (MovingJoystick move)
	{
		bool joyButtonPressed = false;
		
		// An input can come before the next LateUpdate, so a full buffer is cleared here too.
		if (currentIndex == keyPressed.Length)
		{
			currentIndex = 0;
			ResetKeyPressedButtons();
		}
		
		// A name is stored only when the axis crosses the threshold, so holding the stick gives
		// one entry. For example, x values of 0.5, 0.9 and 0.95 store a single "Right".
		if( (move.joystickAxis.x > 0.8f) && (joystickValueXPrev < 0.8f))
		{
			keyPressed[currentIndex] = "Right";
			joyButtonPressed = true;
		}
		
		if( (move.joystickAxis.x < -0.8f) && (joystickValueXPrev > -0.8f))
		{
			keyPressed[currentIndex] = "Left";
			joyButtonPressed = true;
		}
		
		// If both axes cross in one event, the Up or Down name overwrites Left or Right in the
		// same slot and the index advances once.
		if( (move.joystickAxis.y > 0.8f) && (joystickValueYPrev < 0.8f))
		{
			keyPressed[currentIndex] = "Up";
			joyButtonPressed = true;
		}
		
		if( (move.joystickAxis.y < -0.8f) && (joystickValueYPrev > -0.8f))
		{
			keyPressed[currentIndex] = "Down";
			joyButtonPressed = true;
		}
		
		joystickValueXPrev = move.joystickAxis.x;
		joystickValueYPrev = move.joystickAxis.y;
		
		if (joyButtonPressed)
		{
			timeLastButtonPressed = Time.time;
			currentIndex++;		
		}
	}
	
	void On_JoystickMoveEnd (MovingJoystick move)
	{
		// Resetting the previous axes lets the next push register as a new crossing, and it
		// restarts the gap timer.
		joystickValueXPrev = move.joystickAxis.x;
		joystickValueYPrev = move.joystickAxis.y;
		
		timeLastButtonPressed = Time.time;
	}
		
	void LateUpdate() 
	{		
		if(!isInitialized)
		{
			if(GameManager.getPtr().getControlMode())
			{
				_proController = false;
			}
			else
			{
				_proController = true;
			}
			isInitialized = true;
			Debug.Log("ComboMngr Inicializado.");
			// The first frame only selects the layout and reads no keys.
			return;
		}
		
		bool buttonPressCorrect = false;
		// && binds tighter than ||, so the buffer clears either after a timeout with at least one
		// entry or when it is full. With a 0.5 s limit and the last input at 2.0 s, it clears at
		// any time after 2.5 s.
		if (Time.time > timeLastButtonPressed + allowedTimeBetweenButtons && currentIndex > 0 || currentIndex == keyPressed.Length)
		{
			currentIndex = 0;
			ResetKeyPressedButtons();
		}		
		
		// Keys pressed in the same frame overwrite one slot and advance once; F is checked last,
		// so it wins.
		if (Input.GetKeyDown(KeyCode.A))
		{
			keyPressed[currentIndex]="Left";
			buttonPressCorrect = true;
		}
		
		if (Input.GetKeyDown(KeyCode.D))
		{
			keyPressed[currentIndex]="Right";
			buttonPressCorrect = true;
		}
		
		if (Input.GetKeyDown(KeyCode.W))
		{
			keyPressed[currentIndex]="Up";
			buttonPressCorrect = true;
		}	
		
		if (Input.GetKeyDown(KeyCode.S))
		{
			keyPressed[currentIndex]="Down";
			buttonPressCorrect = true;
		}
		
		if (Input.GetKeyDown(KeyCode.R))
		{
			keyPressed[currentIndex]="Jab";
			buttonPressCorrect = true;
		}
		
		if (Input.GetKeyDown(KeyCode.E))
		{
			keyPressed[currentIndex]="UpperCut";
			buttonPressCorrect = true;
		}
		
		if (Input.GetKeyDown(KeyCode.T))
		{
			keyPressed[currentIndex]="Hook";
			buttonPressCorrect = true;
		}
		
		if (Input.GetKeyDown(KeyCode.F))
		{
			keyPressed[currentIndex]="Guard";
			buttonPressCorrect = true;
		}
		
		if (buttonPressCorrect)
		{
			timeLastButtonPressed = Time.time;
			currentIndex++;
		}
	}	
}
