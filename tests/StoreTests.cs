/*
 * Tests of the store: the weapon, defence, shop, settings and map tabs, coin spending and saved
 * purchases. Texts joins several labels with spaces so one assertion covers them all. Gun, Props
 * and store read the live managers on every call because a restart replaces them.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class StoreTests
{
	static string Texts(params string[] names) { return string.Join(" ", names.Select(Play.Text)); }
	static WeaponR Gun(int i) { return GameR.weaponManager.GetWeapon(i); }
	static PropManagerR Props { get { return GameR.propManager; } }
	static Store store { get { return Store.storeScript; } }

	[Fact]
	public void BuyTakesWhatTheCoinsPayForAndBuy2RefreshesTheCoinsLabelInstead()
	{
		Play.Start(() => PlayerPrefs.SetInt("coins", 300));
		// Buy2 buys as many as the coins allow: 300 coins buy 2 at 100, leaving 100.
		Assert.Equal(2, Shop.Buy2(2, 100));
		Assert.Equal("100", Play.Text("Coins"));
		// 100 coins buy 2 at 40 (floor of 100/40), leaving 20, and no message is shown.
		Assert.Equal(2, Shop.Buy2(5, 40));
		Assert.Equal("20", Play.Text("Coins"));
		Assert.False(Play.Shown("Message"));
		// 20 coins cannot buy one at 30, so the result is 0 and "Not enough coins" shows.
		Assert.Equal(0, Shop.Buy2(1, 30));
		Assert.Equal("Not enough coins", Play.Text("Message"));
		PlayerRManager.player.setCoins(250);
		// 250 coins buy 2 of 5 at 100, spending 200 and leaving 50.
		Assert.Equal(2, Shop.Buy(5, 100));
		Assert.Equal("Purchase successful: 200 coins spent", Play.Text("Message"));
		Assert.Equal(1, Shop.Buy(1, 50));
		Assert.Equal("Purchase successful: 50 coins spent", Play.Text("Message"));
		// With 0 coins left, a price of 10 buys nothing, and so does a price of 0.
		Assert.Equal(0, Shop.Buy(1, 10) + Shop.Buy(1, 0));
		Assert.Equal("Not enough coins", Play.Text("Message"));
		Assert.Equal(0, Play.Coins);
	}

	[Fact]
	public void WeaponTabShowsAWeaponBuysItWithCoinsEquipsAndBuysClips()
	{
		Play.Start(() => PlayerPrefs.SetInt("coins", 2180));
		Play.Do("click Play", "click Weapon", "click LW2");
		Assert.Equal("Pump Shotgun 120 0.9 3S 5 8 2000 200", Texts("WeaponName", "Power", "FireRate", "Reload", "Clips", "Capacity", "Price", "ClipPrice"));
		Assert.Equal(new[] { 0.4f, 0.074f, 0.2f, 0.133f }, store.infoSlider.Select(s => (float)System.Math.Round(s.value, 3)));
		Play.Do("click UnlockButton");
		Assert.True(Gun(1).active);
		// 2180 minus the 2000 price leaves 180.
		Assert.Equal(180, Play.Coins);
		Assert.True(Play.Shown("Equipped") && Play.Shown("BuyClipsButton") && !Play.Shown("PriceRow"));
		Play.Do("click LW1", "click EquipButton");
		Assert.Equal(0, PlayerRManager.player.curSelectedGun);
		Assert.True(Play.Shown("Equipped"));
		Play.Do("click BuyClipsButton", "click BuyClipsButton");
		Assert.Equal(19, Gun(0).clips);
		Assert.Equal("19", Play.Text("Clips"));
		Assert.Equal(0, Play.Coins);
	}

	[Fact]
	public void WeaponTabUnlocksNothingUnpaidAndSellsNoClipsForAWeaponNotOwned()
	{
		Play.Start(() => PlayerPrefs.SetInt("coins", 1999));
		Play.Do("click Play", "click Weapon", "click LW2", "click UnlockButton");
		Assert.False(Gun(1).active);
		Assert.Equal("Not enough coins", Play.Text("Message"));
		Play.Do("click LW3");
		Assert.Equal("$1.99", Play.Text("Price"));
		Assert.True(Play.Shown("addfree") && !Play.Shown("Gold") && !Play.Shown("BuyClipsButton"));
		Play.Do("click UnlockButton");
		Assert.Contains("purchase: product 0 at pos2, unpaid", Play.log.ToString());
		Assert.False(Gun(2).active || Play.Shown("Waiting"));
		// The clip button is hidden for a weapon not owned, so the click is simulated by setting
		// btnname and calling the response directly.
		BtnClick.btnname = "BuyClipsButton";
		store.WeaponBtnResponse();
		Assert.Equal(GameStringR.cantBuyBullet, Play.Text("Message"));
		Assert.Equal(5, Gun(2).clips);
		Assert.Equal(1999, Play.Coins);
		Assert.Equal(0, PlayerRManager.player.curSelectedGun);
	}

	[Fact]
	public void DefenceTabCountsKitsBuysThemUpgradesAndGivesTwoForAVideo()
	{
		Play.Start(() => PlayerPrefs.SetInt("coins", 1200));
		Play.Do("click Play", "click Defense", "click Reduce");
		// Reduce stops at 1 kit, and one kit costs 50.
		Assert.Equal("1 50", Texts("MedicalCount", "MedicalPrice"));
		Play.Do("click Add", "click Add", "click Reduce");
		// Add, Add, Reduce goes from 1 to 3 to 2 kits, priced 100.
		Assert.Equal("2 100", Texts("MedicalCount", "MedicalPrice"));
		Play.Do("click BuyM", "click Upgrade");
		// 1200 minus 100 for two kits is 1100, and the upgrade to defence 2 costs 1000, which
		// leaves 100.
		Assert.Equal("2 100", Texts("Medical", "Coins"));
		Assert.Equal("Defense:2 Upgrade to defense 3\nneeds 1500 coins", Texts("DefensePoint", "UpgradeNeed"));
		Play.Do("click Upgrade", "click FreeBuyM");
		// The 1500 needed for defence 3 is not there, so the level stays 2. The free video adds
		// two kits to the two bought, making 4.
		Assert.Equal(2, PlayerRManager.player.deflevel);
		Assert.Equal(4, Props.getMedical().count);
		Assert.Equal("You got 2 medical kits", Play.Text("Message"));
	}

	[Fact]
	public void SettingsSlidersSetTheirValuesAndTheTabShowsThemAgain()
	{
		Play.Start();
		Play.Do("click Play", "click Set", "slide Sensitivity 0.5", "slide SmoothSpeed 1");
		Assert.Equal(1.2f, GameR.sensitivityValue, 4);
		Assert.Equal(2.2f, GameR.smoothSpeed, 4);
		Assert.Equal("1.20 2.20", Texts("SensitivityValue", "SmoothSpeedValue"));
		Play.Do("click TabMap", "click Set");
		Assert.Equal("1.20 2.20", Texts("SensitivityValue", "SmoothSpeedValue"));
		Assert.Equal(0.5f, store.sensitivity.value, 4);
		Assert.Equal(1f, store.smoothSpeedSlider.value, 4);
	}

	[Fact]
	public void MapTabUnlocksMapsPastLimitLevelAndAsksTheDevice()
	{
		Play.Start(() => { PlayerPrefs.SetInt("modeLevel0", 3); PlayerPrefs.SetInt("modeLevel1", 11); PlayerPrefs.SetInt("modeLevel2", 10); });
		PlayerRManager.player.killCount = 7;
		Play.Do("click Play", "click Close");
		Assert.Equal("3 1", Texts("Rank1Score", "Rank4Score"));
		// Where keeps the order of the list. Only the masks of maps 2 and 3 show, and so only
		// those two maps are locked.
		Assert.Equal(new[] { "Map02Mask", "Map03Mask" }, new[] { "Map02Mask", "Map03Mask", "Map04Mask", "Rank2Score" }.Where(Play.Shown));
		Play.Do("click Map2");
		Assert.Equal("Wild Canyon is locked: pass level 10 of its mode first", Play.Text("Message"));
		Play.Do("click Map3");
		Assert.Contains("Death Block is locked", Play.Text("Message"));
		Assert.False(Play.Shown("LevelScreen"));
		Play.Do("click Map4");
		Assert.Equal((4, GameState.LEVEL), (GameR.mapManager.curMapIndex, GameR.gameState));
		Play.Do("click Map1", "click Rank2", "click ACHV", "click Task");
		Assert.Equal(1, GameR.mapManager.curMapIndex);
		// The leaderboard and achievements lines carry the level 11 from modeLevel1, and the
		// quests line carries the kill count of 7 set above.
		Assert.Contains("leaderboard 2, level 11\ndevice: achievements, level 11\ndevice: quests, kills 7", Play.log.ToString());
	}

	[Fact]
	public void TabsSwitchBackGoesToTheMapOrExitsOnAndroidAndVideosGive500Coins()
	{
		Play.Start();
		Play.Do("click Play", "click Close");
		string[] tabs = { "WeaponTab", "ShopTab", "DefenseTab", "SetTab", "MapTab" };
		foreach (var (b, s, t) in new[] { ("Weapon", "WEAPON", 0), ("Shop", "SHOP", 1), ("Defense", "DEFENSE", 2), ("Set", "SET", 3), ("TabMap", "MAP", 4) })
		{
			Play.Do("click " + b);
			Assert.Equal(s, GameR.gameState.ToString());
			Assert.Equal(tabs[t], tabs.Single(Play.Shown));
		}
		Play.Do("click GetFreeCoins", "click Back", "click Shop", "click WatchAdButton", "platform Android", "click Back");
		// 1000 starting coins plus 500 from GetFreeCoins and 500 from the shop's video gives 2000.
		Assert.Equal(2000, Play.Coins);
		Assert.True(Play.Shown("MapTab") && !Play.Shown("ExitDialog"));
		// On Android, Back from the shop returns to the map, and Back on the map goes to EXIT.
		Play.Do("click Back");
		Assert.Equal(GameState.EXIT, GameR.gameState);
	}

	[Fact]
	public void ShopBundlesAddAndSelectTheirPropsOnlyWhenPaid()
	{
		Play.Start(() => PlayerPrefs.SetInt("coins", 50000));
		Play.Do("click Play", "click Close", "click Shop");
		foreach (var (n, i) in new[] { (1, 2), (2, 1), (4, 0), (3, 0) })
		{
			Play.Do("click buy" + n);
			Assert.Equal((i, i, i), (Props.curSelectedGrenade, Props.curSelectedGlove, Props.curSelectedArmor));
		}
		Play.Do("click buy1", "click buy2", "click buy3", "click buy4");
		Assert.Equal("Not enough coins", Play.Text("Message"));
		var counts = Enumerable.Range(0, 3).SelectMany(k => new[] { Props.getGrenade(k), Props.getGlove(k), Props.getArmor(k) }).Append(Props.getDecoy()).Append(Props.getMedical());
		// The counts come in this order: grenade, glove and armour for kinds 0 to 2, then decoy
		// and medical.
		Assert.Equal("15 7 7 10 5 5 10 5 5 17 35", string.Join(" ", counts.Select(p => p.count)));
		Assert.Equal(0, Play.Coins);
	}

	[Fact]
	public void PurchasesSurviveARestart()
	{
		Play.Start(() => PlayerPrefs.SetInt("coins", 18600));
		Play.Do("click Play", "click Close", "click Weapon", "click LW2", "click UnlockButton", "click BuyClipsButton",
			"click Defense", "click BuyM", "click Upgrade", "click Shop", "click buy2");
		// PlayerPrefs are not cleared, so replacing the player and weapon manager and reloading
		// the menu acts as a restart that reads the saved values.
		PlayerRManager.player = new PlayerR();
		GameR.weaponManager = null;
		Host.LoadScene("menu");
		Host.Run(0.5f);
		Assert.Equal("350", Play.Text("Coins"));
		// The shotgun's Clips label showed 5 before any purchase, so one clip purchase gives 10.
		// Unlocking also equipped it as gun 1.
		Assert.Equal((true, 1, 10), (Gun(1).active, PlayerRManager.player.curSelectedGun, Gun(1).clips));
		Assert.Equal((1, 2), (Props.curSelectedArmor, PlayerRManager.player.deflevel));
		Assert.Equal((11, 10), (Props.getMedical().count, Props.getGrenade(1).count));
	}
}
