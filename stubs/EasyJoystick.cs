// Stand-in for Easy Touch's joystick: its value is set by the start.
using UnityEngine;

public class EasyJoystick : MonoBehaviour {
	public Vector2 JoystickValue;
}
