// Stand-in for the Easy Touch library: the touch button and joystick that the scripts listen to.
// The engine's part raises a touch through Press and Move.
using System;
using UnityEngine;

public class EasyButton : MonoBehaviour
{
	public string buttonName;
	public static event Action<string> On_ButtonDown;

	public void Press()
	{
		if (On_ButtonDown != null) On_ButtonDown(buttonName);
	}
}

public class EasyJoystick : MonoBehaviour
{
	public string joystickName;
	public static event Action<MovingJoystick> On_JoystickMove;

	public void Move(Vector2 axis)
	{
		if (On_JoystickMove != null) On_JoystickMove(new MovingJoystick { joystickName = joystickName, joystickAxis = axis });
	}
}

public class MovingJoystick
{
	public string joystickName;
	public Vector2 joystickAxis;
}
