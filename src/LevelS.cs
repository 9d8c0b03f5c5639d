using UnityEngine;

/// <summary>
/// The level screen of the chosen map; its Play starts the match.
/// </summary>
public class LevelS : MonoBehaviour {
	public static LevelS levelScript;
	public GameObject levelObj;

	void Awake () {
		levelScript = this;
	}

	public void ShowLevelS (bool bShow) {
		if (bShow)
			GameR.SetGameState(GameState.LEVEL);
		levelObj.SetActive(bShow);
	}

	public void LevelBtnResponse () {
		if ("Play".Equals(BtnClick.btnname))
			Store.storeScript.PLayGame();
	}
}
