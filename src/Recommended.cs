using UnityEngine;

/// <summary>
/// The recommendation panel of the store.
/// </summary>
public class Recommended : MonoBehaviour {
	public static Recommended instance;
	public GameObject recommendObj;

	void Awake () {
		instance = this;
	}

	public void ShowRecommend (bool bShow) {
		recommendObj.SetActive(bShow);
	}
}
