/*
 * Tests of exchange codes and device login against a local GameServer. The constructor writes a
 * codes file, starts the server on it and starts the game; Dispose closes the server after each
 * test. The static constructor sets the process-wide HttpClient proxy.
 */
using System;
using System.IO;
using System.Net;
using UnityEngine;
using Xunit;

public class ServerTests : IDisposable
{
	/// <summary>
	/// HttpClient.DefaultProxy applies to every HttpClient in the process that has no proxy of its
	/// own.
	/// </summary>
	static ServerTests() { System.Net.Http.HttpClient.DefaultProxy = new WebProxy("http://127.0.0.1:8080"); }

	readonly HttpListener server;

	public ServerTests()
	{
		string codes = Path.Combine(AppContext.BaseDirectory, "test-codes.txt");
		// The tests expect this code to add 2500 coins (1000 to 3500) and to show "2" as its
		// message.
		File.WriteAllText(codes, "GIFT2500 2\n");
		server = GameServer.Start(codes);
		Play.Start();
	}

	public void Dispose() { server.Close(); }

	static void Login(string devn, Probe p)
	{
		GameR r = Play.Find("GameR").GetComponent<GameR>();
		// The reply triggers a "Done" message on the Probe's object, which Probe.Done counts.
		// Host.Run(0.1f) runs the frames the coroutine needs.
		r.StartCoroutine(GameR.gameManagerInterface.loginByDevNo(3, devn, 1, 2, "Ann", p.gameObject, "Done"));
		Host.Run(0.1f);
	}

	[Fact]
	public void AValidCodeGrantsItsGoodClosesTheDialogAndRestoresTheState()
	{
		GameState before = GameR.gameState;
		Play.Do("click ExchangeCode", "type Code GIFT2500", "click Exchange");
		Assert.Equal(3500, Play.Coins);
		Assert.Equal("2", Play.Text("Message"));
		Assert.False(Play.Shown("ExchangeDialog"));
		Assert.Equal(before, GameR.gameState);
	}

	[Fact]
	public void AnInvalidCodeOrNoServerShowsWhyAndTheDialogStaysUntilOK()
	{
		GameState before = GameR.gameState;
		Play.Do("click ExchangeCode", "type Code NOPE", "click Exchange");
		Assert.Equal(GameStringR.invalidCode, Play.Text("Message"));
		Assert.True(Play.Shown("ExchangeDialog"));
		Play.Do("click OK");
		Assert.False(Play.Shown("ExchangeDialog"));
		Assert.Equal(before, GameR.gameState);
		// Once the server is stopped, the exchange fails with a "refused" message, stays in
		// EXCHANGE and leaves the coins at 1000.
		server.Stop();
		Play.Do("click ExchangeCode", "type Code GIFT2500", "click Exchange");
		Assert.Contains("refused", Play.Text("Message"));
		Assert.Equal(GameState.EXCHANGE, GameR.gameState);
		Assert.Equal(1000, Play.Coins);
	}

	[Fact]
	public void DeviceLoginSetsTheSessionAndPlayerFromTheReplyAndCallsBack()
	{
		Probe p = new GameObject("Probe").AddComponent<Probe>();
		Login("dev1", p);
		string session = GameManagerInterface.session;
		Assert.Equal(0, GameManagerInterface.ret);
		Assert.Equal(32, session.Length);
		Assert.NotEmpty(PlayerPrefs.GetString("pid"));
		Assert.Equal("Ann", PlayerPrefs.GetString("playerName"));
		Assert.Equal(2, PlayerRManager.player.head);
		Assert.False(PlayerRManager.player.data);
		Login("dev1", p);
		// A second login with the same device gets a new session and sets the "data" pref to 1.
		Assert.NotEqual(session, GameManagerInterface.session);
		Assert.Equal(1, PlayerPrefs.GetInt("data"));
		Assert.Equal(2, p.calls);
	}

	[Fact]
	public void ARefusedOrUnreachableLoginLeavesRetAndTheSessionAndStillCallsBack()
	{
		Probe p = new GameObject("Probe").AddComponent<Probe>();
		GameManagerInterface.session = "old";
		// An empty device number is refused with ret 1, and the old session is kept.
		Login("", p);
		Assert.Equal(1, GameManagerInterface.ret);
		server.Stop();
		Login("dev1", p);
		Assert.Equal(-1, GameManagerInterface.ret);
		Assert.Equal("old", GameManagerInterface.session);
		Assert.Equal(2, p.calls);
	}
}
