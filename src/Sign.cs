using UnityEngine;
using System;

/// <summary>
/// The daily sign-in dialog: one reward a day for seven days. signedDayIndex counts the days
/// signed, signDate keeps the last one.
/// </summary>
public class Sign : MonoBehaviour {
	public UILabel awardLabel;
	public int[] dayCoins = { 100, 200, 300, 400, 500, 600, 1000 };

	public void Show () {
		gameObject.SetActive(true);
		int day = PlayerPrefs.GetInt("signedDayIndex", 0) + 1;
		awardLabel.text = CanSign() ? "Day " + day + ": " + dayCoins[day - 1] + " coins" : "Come back in " + GetRemainDayTime();
	}

	bool CanSign () {
		int signed = PlayerPrefs.GetInt("signedDayIndex", -1);
		return signed == -1 || (signed < 7 && DifferDays() > 0);
	}

	public void SignBtnResponse () {
		if ("Claim".Equals(BtnClick.btnname) && CanSign()) {
			int day = PlayerPrefs.GetInt("signedDayIndex", 0) + 1;
			PlayerRManager.player.setCoins(PlayerRManager.player.coins + dayCoins[day - 1]);
			PlayerPrefs.SetInt("signedDayIndex", day);
			PlayerPrefs.SetString("signDate", DateTime.Today.ToString("yyyy-MM-dd"));
			if (day == 7)
				Store.storeScript.signBtn.SetActive(false);
			else
				Store.storeScript.SetSign();
			Store.storeScript.UpdateStore();
		}
		gameObject.SetActive(false);
	}

	/// <summary>
	/// Whole days since the last sign-in.
	/// </summary>
	public static int DifferDays () {
		return (DateTime.Today - DateTime.Parse(PlayerPrefs.GetString("signDate", "2000-01-01"))).Days;
	}

	/// <summary>
	/// Time left today, as hh:mm:ss.
	/// </summary>
	public static string GetRemainDayTime () {
		return (DateTime.Today.AddDays(1) - DateTime.Now).ToString(@"hh\:mm\:ss");
	}
}
