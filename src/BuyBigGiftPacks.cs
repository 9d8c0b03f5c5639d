using UnityEngine;

/// <summary>
/// The gift offers; position tells billing where the offer was opened from.
/// </summary>
public class BuyBigGiftPacks : MonoBehaviour {
	public enum AwardType { AwardType01, AwardType02, AwardType03 }

	public static BuyBigGiftPacks instance;
	public static string position;
	public GameObject[] awards;

	void Awake () {
		instance = this;
	}

	public void ShowAward (AwardType type) {
		for (int i = 0; i < awards.Length; i++)
			awards[i].SetActive(i == (int)type);
	}

	public void GiftBtnResponse () {
		if ("Close".Equals(BtnClick.btnname))
			for (int i = 0; i < awards.Length; i++)
				awards[i].SetActive(false);
	}
}
