using UnityEngine;

/// <summary>
/// The loading screen of the first start; after its wait it hides and opens the main menu.
/// </summary>
public class Loading : MonoBehaviour {
	public static Loading loadScript;
	public GameObject loadingObj;
	public float waitTime = 2f;

	void Awake () {
		loadScript = this;
	}

	public void ShowLoading (bool bShow) {
		loadingObj.SetActive(bShow);
		if (bShow)
			Invoke("LoadingDone", waitTime);
	}

	void LoadingDone () {
		loadingObj.SetActive(false);
		Menu.menuScript.ShowMenu(true);
	}
}
