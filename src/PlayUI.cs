using UnityEngine;

/// <summary>
/// The play scene's coins label.
/// </summary>
public class PlayUI : MonoBehaviour {
	public static PlayUI playUIScript;
	public UILabel coins;

	void Awake () {
		playUIScript = this;
	}

	void Start () {
		updatePlayData();
	}

	public void updatePlayData () {
		coins.text = "" + PlayerRManager.player.coins;
	}
}
