// Replaces NGUI's UISlider: a value whose change is sent to the handler's method.
using UnityEngine;

public class UISlider : MonoBehaviour
{
	public GameObject eventReceiver;
	public string functionName;
	float mValue;

	public float value
	{
		get { return mValue; }
		set
		{
			if (mValue == value) return;
			mValue = value;
			// The store's stat bars have no handler.
			if (eventReceiver != null) eventReceiver.SendMessage(functionName);
		}
	}
}
