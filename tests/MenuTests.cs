/*
 * Tests of the main menu, each started with Play.Start and driven by Play.Do commands. Each test
 * checks game state, which objects are shown, coins and the console log. The log is a fresh
 * StringWriter for every start, so Count sees only the current test's output.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class MenuTests
{
	static string Log { get { return Play.log.ToString(); } }
	/// <summary>
	/// Regex.Escape makes the brackets in "[sound] click" match as plain text, and the result is
	/// the number of non-overlapping hits in the log.
	/// </summary>
	static int Count(string s) { return Regex.Matches(Log, Regex.Escape(s)).Count; }

	[Fact]
	public void MenuButtonsOpenTabsDialogOffersAndDevice()
	{
		Play.Start();
		Assert.Equal(GameState.MENU, GameR.gameState);
		Play.Do("click MenuUI/Rate", "click MenuUI/Share", "click MenuUI/Game1", "click MenuUI/GetFreeCoins");
		// StringWriter writes Environment.NewLine, which is "\r\n" on Windows, so carriage returns
		// are dropped before matching a "\n"-joined expectation.
		Assert.Contains("device: rate the game\ndevice: share\ndevice: download", Log.Replace("\r", ""));
		// A first start has 1000 coins, and GetFreeCoins adds 500, giving 1500.
		Assert.Equal(1500, Play.Coins);
		foreach (var (btn, offer) in new[] { ("BigGiftPacksBtn8", "Offer03"), ("BigGiftPacksBtn4", "Offer01") })
		{
			// ShowMenu always hides both gift buttons, so the test turns each on to tap it.
			Menu.menuScript.menuObj.transform.FindChild(btn).gameObject.SetActive(true);
			Play.Do("click MenuUI/" + btn);
			Assert.True(Play.Shown(offer));
			Play.Do("click " + offer + "/Close");
		}
		// Exit and More both lead to the EXIT state, and each time the dialog is closed before the
		// next button.
		foreach (string b in new[] { "Exit", "More" })
		{
			Play.Do("click MenuUI/" + b);
			Assert.Equal(GameState.EXIT, GameR.gameState);
			Play.Do("click ExitDialog/Close");
		}
		Play.Do("click MenuUI/Set");
		Assert.Equal(GameState.SET, GameR.gameState);
		// The Set tab has left the menu, so a restart brings the menu back before Play is tried.
		Play.Start();
		Play.Do("click MenuUI/Play");
		Assert.True(Play.Shown("MapTab"));
		Assert.False(Play.Shown("MenuUI"));
	}

	[Fact]
	public void LaterStartOpensMapOfferAndEachTipOnceAboveLevel10()
	{
		Play.Start(() => { PlayerPrefs.SetInt("modeLevel1", 10); PlayerPrefs.SetInt("modeLevel3", 11); });
		Play.Do("load menu");
		Assert.Equal(GameState.MAP, GameR.gameState);
		Assert.True(Play.Shown("Offer01") || Play.Shown("Offer03"));
		Assert.Equal("Death Block can be unlocked now", Play.Text("UnlockedTip"));
		// After the tip is confirmed, a second menu load must not show it again.
		Play.Do("click unlockedSureBtn", "load menu");
		Assert.False(Play.Shown("UnlockedTips"));
	}

	[Fact]
	public void ExitDialogClosesToPriorStateRatesAndQuitsWithClicks()
	{
		Play.Start();
		Play.Do("click MenuUI/Exit", "click ExitDialog/Close");
		Assert.Equal(GameState.MENU, GameR.gameState);
		Assert.False(Play.Shown("ExitDialog"));
		Play.Do("click MenuUI/Exit", "click ExitDialog/Rate", "click ExitDialog/Exit");
		Assert.Contains("device: rate the game", Log);
		Assert.True(Host.quit);
		// Of the five clicks in this test, only three log a click sound.
		Assert.Equal(3, Count("[sound] click"));
	}

	[Fact]
	public void MessageFadesAfterASecondAndIgnoresTheSameTextMeanwhile()
	{
		Play.Start();
		// The fade tween is taken before any message shows, so its value tracks the message's
		// visibility.
		TweenAlpha fade = ShowMessage.msg.ta[0];
		Play.Do("click MenuUI/Play", "click Map1", "wait 0.7");
		Assert.Equal("Secret Depot is locked: pass level 10 of its mode first", Play.Text("Message"));
		Assert.True(fade.value > 0.7f);
		// The second click on Map1 comes 1.1 s after the first, with the same text and while it is
		// still fading, so it is ignored and the alpha reaches 0 by 1.8 s. Once the message has
		// faded, the same text shows again.
		Play.Do("wait 0.4", "click Map1", "wait 0.7");
		Assert.Equal(0f, fade.value);
		Play.Do("click Map1");
		Assert.True(fade.value > 0f);
	}

	[Fact]
	public void MenuMusicPlaysWhileSoundIsOnOutsidePlay()
	{
		Play.Start();
		Assert.Equal(1, Count("[sound] menu_music"));
		GameR.bSound = false;
		Play.Do("wait 0.1");
		GameR.bSound = true;
		Play.Do("wait 31");
		Assert.Equal(2, Count("[sound] menu_music"));
		// Going into PLAY and back to MENU starts the menu music again, which makes three entries.
		GameR.SetGameState(GameState.PLAY);
		Play.Do("wait 0.1");
		GameR.SetGameState(GameState.MENU);
		Play.Do("wait 0.1");
		Assert.Equal(3, Count("[sound] menu_music"));
	}

	[Fact]
	public void EscapeShowsTheAdAndExitDialogInMenuTabsAndLevel()
	{
		Play.Start();
		foreach (string open in new[] { "wait 0", "click MenuUI/Play", "click Map4", "click Weapon" })
		{
			Play.Do(open);
			GameState before = GameR.gameState;
			Play.Do("key Escape", "key Escape", "wait 0.5");
			Assert.True(Play.Shown("ExitDialog"));
			Play.Do("click ExitDialog/Close");
			Assert.Equal(before, GameR.gameState);
		}
		Assert.Equal(4, Count("ad: TableScreenAd01"));
	}
}
