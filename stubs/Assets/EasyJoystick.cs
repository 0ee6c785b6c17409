// Stand-in for the on-screen joystick asset: whether it takes input, and the speed it moves the player at.
using UnityEngine;

public class EasyJoystick : MonoBehaviour
{
	public bool enable = true;
	public Vector2 speed;
}
