// Stand-in for the on-screen Joystick plug-in: position is set by whoever drives it (host or test).
using UnityEngine;

public class Joystick : MonoBehaviour
{
	public Vector2 position;
}
