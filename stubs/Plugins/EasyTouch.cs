// Stand-in for EasyTouch's virtual joystick and buttons: the static events that the scripts listen to,
// raised for the host's touches. Down, Press (every frame while held) and Up carry the button's name.
using UnityEngine;

public class MovingJoystick {
	public Vector2 joystickAxis;
}

public class EasyJoystick : MonoBehaviour {
	public delegate void JoystickMoveHandler(MovingJoystick move);
	public delegate void JoystickMoveEndHandler(MovingJoystick move);
	public static event JoystickMoveHandler On_JoystickMove;
	public static event JoystickMoveEndHandler On_JoystickMoveEnd;

	public Vector2 JoystickPositionOffset;
	Vector2 axis;

	/// <summary>For the host: the stick is pushed to (x, y); (0, 0) lets it go.</summary>
	public void Move(Vector2 value) {
		axis = value;
		if (value.x == 0 && value.y == 0 && On_JoystickMoveEnd != null) {
			On_JoystickMoveEnd(new MovingJoystick());
		}
	}

	void Update() {
		if ((axis.x != 0 || axis.y != 0) && On_JoystickMove != null) {
			On_JoystickMove(new MovingJoystick { joystickAxis = axis });
		}
	}
}

public class EasyButton : MonoBehaviour {
	public delegate void ButtonDownHandler(string buttonName);
	public delegate void ButtonPressHandler(string buttonName);
	public delegate void ButtonUpHandler(string buttonName);
	public static event ButtonDownHandler On_ButtonDown;
	public static event ButtonPressHandler On_ButtonPress;
	public static event ButtonUpHandler On_ButtonUp;

	public Vector2 Offset;
	bool touched, justTouched;

	/// <summary>For the host: a finger goes down on the button; Down is raised on the next frame.</summary>
	public void Down() { touched = justTouched = true; }

	/// <summary>For the host: the finger is lifted.</summary>
	public void Up() {
		touched = false;
		if (On_ButtonUp != null) On_ButtonUp(name);
	}

	void Update() {
		if (justTouched && On_ButtonDown != null) On_ButtonDown(name);
		justTouched = false;
		if (touched && On_ButtonPress != null) On_ButtonPress(name);
	}
}
