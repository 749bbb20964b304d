using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class InputMngr : MonoBehaviour {

	/// <summary>
	/// press is set by the press event and down by the down event; the up event clears both.
	/// </summary>
	[System.Serializable]
	public class ButtonState
	{
		public bool press = false;
		public bool down = false;
		public string name;
	}	
	
	public bool readKeyboard = false;	
	public float joystickValueX = 0f;
	public float joystickValueY = 0f;	
	/// <summary>
	/// Standard slots are 0 guard, 1 hook, 2 uppercut and 3 jab. The array needs at least four
	/// entries or the indexing below throws.
	/// </summary>
	public ButtonState[] buttonState;
	public ButtonState[] buttonStatePro;
	
	/// <summary>
	/// Set only in the first Update, so events before that fill the standard array.
	/// </summary>
	private bool _proController = false;
	private bool isInitialized = false;
	public float disableTime=0.1f;
	
	private void OnEnable() 
	{
		EasyJoystick.On_JoystickMove += new EasyJoystick.JoystickMoveHandler(On_JoystickMove); 
		EasyJoystick.On_JoystickMoveEnd += new EasyJoystick.JoystickMoveEndHandler(On_JoystickMoveEnd); 
		
		EasyButton.On_ButtonPress += new EasyButton.ButtonPressHandler(On_ButtonPress);
		EasyButton.On_ButtonUp += new EasyButton.ButtonUpHandler(On_ButtonUp);
		EasyButton.On_ButtonDown += new EasyButton.ButtonDownHandler(On_ButtonDown);
	}
	
	private void OnDisable() 
	{
		// C# delegates compare by target and method, so removing a new delegate built from the
		// same method removes the one added in OnEnable.
		EasyJoystick.On_JoystickMove -= new EasyJoystick.JoystickMoveHandler(On_JoystickMove); 
		EasyJoystick.On_JoystickMoveEnd -= new EasyJoystick.JoystickMoveEndHandler(On_JoystickMoveEnd); 
		
		EasyButton.On_ButtonPress -= new EasyButton.ButtonPressHandler(On_ButtonPress);
		EasyButton.On_ButtonUp -= new EasyButton.ButtonUpHandler(On_ButtonUp);
		EasyButton.On_ButtonDown -= new EasyButton.ButtonDownHandler(On_ButtonDown);
	}
	
	private void OnDestroy()
	{
		// This repeats the removal in OnDisable; removing a handler that is not subscribed does
		// nothing.
		EasyJoystick.On_JoystickMove -= new EasyJoystick.JoystickMoveHandler(On_JoystickMove); 
		EasyJoystick.On_JoystickMoveEnd -= new EasyJoystick.JoystickMoveEndHandler(On_JoystickMoveEnd); 
		
		EasyButton.On_ButtonPress -= new EasyButton.ButtonPressHandler(On_ButtonPress);
		EasyButton.On_ButtonUp -= new EasyButton.ButtonUpHandler(On_ButtonUp);
		EasyButton.On_ButtonDown -= new EasyButton.ButtonDownHandler(On_ButtonDown);
	}
	
	void Start () {
	  
		if(GameObject.FindGameObjectWithTag("Player")!=null)
		{
			// Skipped when no Player-tagged object exists.
			GameObject.FindGameObjectWithTag("Player").GetComponent<playerAnimationMecanim>().SetInputManager();
		}
	}
	
	void Update () {
		
		if(!isInitialized)
		{
			// getControlMode true selects the standard layout. KeyComboMngr and the pause HUD use
			// the same mapping.
			if(GameManager.getPtr().getControlMode())
			{
				_proController = false;
			}
			else
			{
				_proController = true;
			}
			isInitialized = true;
			Debug.Log("InputMngr Inicializado.");
			// Returning here means keyboard reading starts on the second frame.
			return;
		}
		
		if(readKeyboard)
		{
			joystickValueX = Input.GetAxis("Horizontal");
			joystickValueY = Input.GetAxis("Vertical");
			
			// GetKeyDown is true only in the frame the key goes down, while GetKey is true every
			// held frame. Both replace whatever the touch events wrote.
			buttonState[0].down = Input.GetKeyDown(KeyCode.F);
			buttonState[0].press = Input.GetKey(KeyCode.F);
			
			buttonState[1].down = Input.GetKeyDown(KeyCode.T);
			buttonState[1].press = Input.GetKey(KeyCode.T);
			
			buttonState[2].down = Input.GetKeyDown(KeyCode.E);
			buttonState[2].press = Input.GetKey(KeyCode.E);
			
			buttonState[3].down = Input.GetKeyDown(KeyCode.R);
			buttonState[3].press = Input.GetKey(KeyCode.R);
		}

	}
	
	void On_ButtonDown(string buttonName)
	{	
		if(_proController == false)
		{
			// Names from the other layout are ignored; for example, "ButtonHookI" does nothing in
			// standard mode.
			switch (buttonName)
			{
				case "ButtonGuard":
					// down stays true until the matching up event or a keyboard read clears it;
					// nothing resets it each frame.
					buttonState[0].down = true;
					break;
				case "ButtonHook":
					buttonState[1].down = true;
					break;
				case "ButtonUpperCut":
					buttonState[2].down = true;
					break;
				case "ButtonJab":
					buttonState[3].down = true;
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
					buttonStatePro[0].down = true;
					break;
				case "ButtonHookI":
					buttonStatePro[1].down = true;
					break;
				case "ButtonHookD":
					buttonStatePro[2].down = true;
					break;
				case "ButtonUpperCutI":
					buttonStatePro[3].down = true;
					break;
				case "ButtonUpperCutD":
					buttonStatePro[4].down = true;
					break;
				case "ButtonJabI":
					buttonStatePro[5].down = true;
					break;
				case "ButtonJabD":
					buttonStatePro[6].down = true;
					break;
				default:
					break;
			}
		}
	}
	
	void On_ButtonUp (string buttonName)
	{
		if(_proController == false)
		{
			switch (buttonName)
			{
				case "ButtonGuard":
					buttonState[0].press = false;
					buttonState[0].down = false;
					break;
				case "ButtonHook":
					buttonState[1].press = false;
					buttonState[1].down = false;
					break;
				case "ButtonUpperCut":
					buttonState[2].press = false;
					buttonState[2].down = false;
					break;
				case "ButtonJab":
					buttonState[3].press = false;
					buttonState[3].down = false;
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
					buttonStatePro[0].press = false;
					buttonStatePro[0].down = false;
					break;
				case "ButtonHookI":
					buttonStatePro[1].press = false;
					buttonStatePro[1].down = false;
					break;
				case "ButtonHookD":
					buttonStatePro[2].press = false;
					buttonStatePro[2].down = false;
					break;
				case "ButtonUpperCutI":
					buttonStatePro[3].press = false;
					buttonStatePro[3].down = false;
					break;
				case "ButtonUpperCutD":
					buttonStatePro[4].press = false;
					buttonStatePro[4].down = false;
					break;
				case "ButtonJabI":
					buttonStatePro[5].press = false;
					buttonStatePro[5].down = false;
					break;
				case "ButtonJabD":
					buttonStatePro[6].press = false;
					buttonStatePro[6].down = false;
					break;
				default:
					break;
			}	
		}	
	}
			
	void On_ButtonPress (string buttonName)
	{
		if(_proController == false)
		{
			switch (buttonName)
			{
				case "ButtonGuard":
					buttonState[0].press = true;
					break;
				case "ButtonHook":
					buttonState[1].press = true;
					break;
				case "ButtonUpperCut":
					buttonState[2].press = true;
					break;
				case "ButtonJab":
					buttonState[3].press = true;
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
					buttonStatePro[0].press = true;
					break;
				case "ButtonHookI":
					buttonStatePro[1].press = true;
					break;
				case "ButtonHookD":
					buttonStatePro[2].press = true;
					break;
				case "ButtonUpperCutI":
					buttonStatePro[3].press = true;
					break;
				case "ButtonUpperCutD":
					buttonStatePro[4].press = true;
					break;
				case "ButtonJabI":
					buttonStatePro[5].press = true;
					break;
				case "ButtonJabD":
					buttonStatePro[6].press = true;
					break;
				default:
					break;
			}
		}
	}
	
	void On_JoystickMove (MovingJoystick move)
	{
		// Copies the latest stick position on each move event.
		joystickValueX = move.joystickAxis.x;
		joystickValueY = move.joystickAxis.y;	
	}
	
	void On_JoystickMoveEnd (MovingJoystick move)
	{
		// Also copies the axes at release, so the fields do not keep the last move value.
		joystickValueX = move.joystickAxis.x;
		joystickValueY = move.joystickAxis.y;
	}

	
	/// <summary>
	/// When run as a coroutine, it clears a standard slot's down flag after disableTime seconds.
	/// </summary>
	IEnumerator DisableButtonDown(int index)
	{
		yield return new WaitForSeconds(disableTime);
		buttonState[index].down = false;
	}
}
