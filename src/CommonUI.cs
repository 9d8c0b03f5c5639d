using UnityEngine;

/// <summary>
/// The menu scene's coins label.
/// </summary>
public class CommonUI : MonoBehaviour {
	public static CommonUI commonUIScript;
	public UILabel coins;

	void Awake () {
		commonUIScript = this;
	}

	void Start () {
		UpdateCommon();
	}

	public void UpdateCommon () {
		coins.text = "" + PlayerRManager.player.coins;
	}
}
