// Replaces NGUI's UICamera: the touch state the game reads; the host sets hoveredObject.
using UnityEngine;

public class UICamera : MonoBehaviour
{
	public enum ClickNotification { None, Always, BasedOnDelta }

	public class MouseOrTouch
	{
		public ClickNotification clickNotification;
	}

	public static Vector3 lastWorldPosition;
	public static RaycastHit lastHit;
	public static GameObject hoveredObject;
	public static MouseOrTouch currentTouch = new MouseOrTouch();
}
