/*
 * Tests of the loading screen, level screen, daily sign-in, coin shop, gift offers and billing
 * wait panel. Start(signed) seeds a sign-in count dated yesterday, so a claim is due today, and
 * then opens the map tab from the menu. PaymentTool.paid decides whether a purchase goes through
 * and is reset by each Play.Start.
 */
using System;
using UnityEngine;
using Xunit;

public class PanelTests
{
	static void Start(int signed = 0)
	{
		Play.Start(() =>
		{
			if (signed == 0) return;
			PlayerPrefs.SetInt("signedDayIndex", signed);
			// The yyyy-MM-dd form of yesterday's date lets today count as the next sign-in day.
			PlayerPrefs.SetString("signDate", DateTime.Today.AddDays(-1).ToString("yyyy-MM-dd"));
		});
		Play.Do("click MenuUI/Play");
	}

	[Fact]
	public void LoadingGivesWayToTheMenuAtTheFirstStart()
	{
		Play.Start();
		// Play.Start's own menu load is already over, so clearing the flag again makes this load
		// act as a first start, which shows Loading for about two seconds.
		Menu.bStarted = false;
		Play.Do("load menu");
		Assert.True(Play.Shown("Loading"));
		Assert.False(Play.Shown("MenuUI"));
		Play.Do("wait 2");
		Assert.False(Play.Shown("Loading"));
		Assert.True(Play.Shown("MenuUI"));
		Assert.Equal(GameState.MENU, GameR.gameState);
	}

	[Fact]
	public void UnlockedMapOpensLevelScreenWhosePlayLoadsTheMapAtItsBestLevel()
	{
		Play.Start(() => { PlayerPrefs.SetInt("modeLevel0", 7); PlayerPrefs.SetInt("modeLevel1", 11); PlayerPrefs.SetInt("modeLevel2", 10); });
		Play.Do("click MenuUI/Play", "click Map2");
		Assert.False(Play.Shown("LevelScreen"));
		Play.Do("click Map1");
		Assert.Equal(GameState.LEVEL, GameR.gameState);
		Play.Find("LevelScreen/Play").SendMessage("OnClick");
		Assert.True(Play.Shown("LoadingOverlay"));
		// Map1's level comes from modeLevel0, which the prefs set to 7.
		Assert.Equal(7, GangsterManagerS.curSelectLevel);
		Play.Do("wait 0");
		Assert.Equal(1, Application.loadedLevel);
		Assert.Equal(GameState.PLAY, GameR.gameState);
		Play.Start();
		// A preset level is kept when Map4's level screen plays: scene 4 loads and curSelectLevel
		// stays 3.
		GangsterManagerS.curSelectLevel = 3;
		Play.Do("click MenuUI/Play", "click Map4", "click LevelScreen/Play");
		Assert.Equal(4, Application.loadedLevel);
		Assert.Equal(3, GangsterManagerS.curSelectLevel);
	}

	[Fact]
	public void SignInGrantsTheDaysCoinsOnceADay()
	{
		Start();
		Assert.Equal("Day 1: 100 coins", Play.Text("Award"));
		Assert.True(Play.Shown("SignBtn1") && Play.Shown("CanSign"));
		Play.Do("click Claim", "click SignBtn2", "click Claim");
		// 1000 starting coins plus 100 for day 1 gives 1100, and the second Claim and SignBtn2 add
		// nothing.
		Assert.Equal(1100, Play.Coins);
		Assert.Equal(1, PlayerPrefs.GetInt("signedDayIndex"));
		Assert.Equal(DateTime.Today.ToString("yyyy-MM-dd"), PlayerPrefs.GetString("signDate"));
		Assert.False(Play.Shown("SignBtn1") || Play.Shown("CanSign"));
		Assert.Matches(@"^\d\d:\d\d:\d\d$", Play.Text("RemainTime"));
		Assert.Equal("Tomorrow: 200 coins", Play.Text("NextAward"));
	}

	[Fact]
	public void SeventhDayHidesTheSignButton()
	{
		Start(6);
		Assert.True(Play.Shown("SignBtn7") && Play.Shown("CanSign"));
		Play.Do("click Claim", "click TabMap");
		// With six days already signed, day 7 pays 1000 on top of the 1000 starting coins.
		Assert.Equal(2000, Play.Coins);
		Assert.False(Play.Shown("SignRow"));
	}

	[Fact]
	public void CoinShopBuysOnlyWhenPaidCloseRestoresTheStateInMenuAndPlayAndCoinLabelsFollow()
	{
		Start();
		Play.Do("click StoreUI/GetFreeCoins", "click AddCoins", "click item1/buy");
		Assert.Equal(GameState.SHOPCOINS, GameR.gameState);
		// An unpaid purchase is only logged and leaves the state in SHOPCOINS.
		Assert.Contains("purchase: product 1 at pos3, unpaid", Play.log.ToString());
		PaymentTool.paid = true;
		Play.Do("click item3/buy");
		// The paid item3 adds 6500 to the 1000 starting coins, giving 7500.
		Assert.Equal("7500", Play.Text("Coins"));
		Play.Do("click CoinShop/Close");
		Assert.Equal(GameState.MAP, GameR.gameState);
		Assert.False(Play.Shown("CoinShop"));
		Play.Do("click NewPlayerGift/Close", "click Close", "click Shop", "click buy4");
		Assert.False(Play.Shown("NewPlayerGift"));
		// buy4 takes 5000 of the 7500 coins, leaving 2500.
		Assert.Equal("2500 5", Play.Text("Coins") + " " + Play.Text("Medical"));
		Play.Do("click TabMap", "click Map4", "click LevelScreen/Play", "wait 3");
		Assert.Equal("2500", Play.Text("PlayCoins"));
		Play.Do("click AddCoins", "click item3/buy", "click CoinShop/Close");
		Assert.Equal("8500", Play.Text("PlayCoins"));
		Assert.Equal(GameState.PLAY, GameR.gameState);
		Assert.True(Play.Shown("NewPlayerGift"));
	}

	[Fact]
	public void GiftButtonsOpenTheOfferOfTheirType()
	{
		Start();
		Store s = Store.storeScript;
		// Each gift button is paired with the offer it opens, and each button is turned on first
		// so it can be clicked.
		foreach (var (b, o) in new[] { (s.bigGiftBtn01Obj, "Offer01"), (s.bigGiftBtn02Obj, "Offer03"), (s.BigGiftPacksBtn4Obj, "Offer01"), (s.BigGiftPacksBtn5Obj, "Offer02") })
		{
			b.SetActive(true);
			Play.Do("click StoreUI/" + b.name);
			Assert.True(Play.Shown(o));
			Play.Do("click " + o + "/Close");
			Assert.False(Play.Shown(o));
		}
	}

	[Theory, InlineData(2), InlineData(3)]
	public void NoOfferForAnOwnedWeapon(int gun)
	{
		Play.Start(() => { PlayerPrefs.SetInt("weaponActive" + gun, 1); PlayerPrefs.SetInt("weaponActive5", 1); });
		for (int i = 0; i < 6; i++)
		{
			// FLAG alternates over the six menu loads so that both of its values are covered with
			// the same owned weapons.
			GameR.FLAG = i % 2 == 0;
			Play.Do("load menu");
			Assert.True(Play.Shown("BigGiftPacksBtn5"));
			foreach (string o in new[] { "StoreUI/BigGiftPacksBtn4", "randomBtn01", "randomBtn02", "Offer01", "Offer03" })
				Assert.False(Play.Shown(o));
		}
	}

	class Spy : System.IO.StringWriter
	{
		public int shown;
		public override void WriteLine(string s) { if (s.StartsWith("purchase") && Play.Shown("Waiting")) shown++; }
	}

	[Fact]
	public void RecommendHidesOnPlayAndWaitingShowsWhileBillingAnswers()
	{
		Start();
		Play.Do("click Recommend/Play");
		Assert.False(Play.Shown("Recommend"));
		var spy = new Spy();
		// This replaces Play.log as the console output, so later output no longer reaches Play.log
		// until the next Play.Start.
		Console.SetOut(spy);
		Play.Do("click Weapon", "click LW3", "click UnlockButton");
		Assert.False(Play.Shown("Waiting"));
		PaymentTool.paid = true;
		Play.Do("click UnlockButton");
		Assert.False(Play.Shown("Waiting"));
		Assert.Equal(2, spy.shown);
		Assert.True(GameR.weaponManager.GetWeapon(2).active);
	}
}
