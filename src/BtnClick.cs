using UnityEngine;

/// <summary>
/// Put on each button before its UIButton: records the clicked button's name for the handlers.
/// </summary>
public class BtnClick : MonoBehaviour {
	public static string btnname;

	void OnClick () {
		btnname = gameObject.name;
	}
}
