using UnityEngine;

/// <summary>
/// The waiting overlay shown while billing answers.
/// </summary>
public class LoadData : MonoBehaviour {
	public static LoadData Instance;
	public GameObject loadDataObj;

	void Awake () {
		Instance = this;
	}

	public void ShowLoadData () {
		loadDataObj.SetActive(true);
	}

	public void HideLoadData () {
		loadDataObj.SetActive(false);
	}
}
