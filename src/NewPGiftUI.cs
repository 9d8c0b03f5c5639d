using UnityEngine;

/// <summary>
/// The new player's gift panel.
/// </summary>
public class NewPGiftUI : MonoBehaviour {
	public static NewPGiftUI newpGiftUIScript;
	public GameObject giftObj;

	void Awake () {
		newpGiftUIScript = this;
	}

	public void ShowNewPGiftUI (bool bShow) {
		giftObj.SetActive(bShow);
	}

	/// <summary>The panel's Close button.</summary>
	public void GiftBtnResponse () {
		ShowNewPGiftUI(false);
	}
}
