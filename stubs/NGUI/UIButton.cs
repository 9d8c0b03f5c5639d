// Replaces NGUI's UIButton: a click is sent to the target's method, with current set meanwhile.
using UnityEngine;

public class UIButton : MonoBehaviour
{
	public static UIButton current;
	public GameObject target;
	public string functionName;

	void OnClick ()
	{
		current = this;
		target.SendMessage(functionName);
		current = null;
	}
}
