// Test helpers: a fresh game started from the example's scenes, driven by the example's typed commands.
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class Play
{
	public static StringWriter log;

	static Play()
	{
		PlayerPrefs.path = Path.Combine(AppContext.BaseDirectory, "test-playerprefs.txt");
		Scenes.Register();
	}

	/// <summary>A first start with nothing saved; prefs run before the managers load. Ends on the main menu.</summary>
	public static void Start(Action prefs = null)
	{
		PlayerPrefs.DeleteAll();
		prefs?.Invoke();
		PlayerRManager.player = new PlayerR();
		GameR.weaponManager = null;
		GameR.IsFirstStart = true;
		GameR.bSound = true;
		GameR.sensitivityValue = 1f;
		GameR.smoothSpeed = 0.35f;
		Menu.bStarted = false;
		GangsterManagerS.curSelectLevel = -1;
		PaymentTool.paid = false;
		Application.platform = RuntimePlatform.WindowsEditor;
		Host.quit = false;
		Console.SetOut(log = new StringWriter());
		Host.LoadScene("menu");
		Host.Run(2.5f);
	}

	/// <summary>Runs example commands, one a line, such as "click Play".</summary>
	public static void Do(params string[] lines)
	{
		foreach (string line in lines) Program.Command(line.Split(' '));
	}

	public static GameObject Find(string path) { return Program.Find(path); }
	public static string Text(string path) { return Find(path).GetComponent<UILabel>().text; }
	public static bool Shown(string path) { return Find(path) != null; }
	public static int Coins { get { return PlayerRManager.player.coins; } }
}
