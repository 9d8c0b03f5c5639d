using UnityEngine;

/// <summary>
/// The movement joystick; touches left of xLeftJoyStick belong to it, not to the look.
/// </summary>
public class MoveR : MonoBehaviour {
	public float xLeftJoyStick = 200f;
}
