// Plays the engine's part: loads the menu scene, runs the frames, and turns typed commands into taps,
// keys, slider moves, touches and messages. See the README for the commands.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Program
{
	public static void Main()
	{
		// Makes the invariant culture the default for threads, so numbers turned into text for the
		// output do not follow the machine's locale.
		CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
		Scenes.Register();
		Host.LoadScene("menu");
		Host.Run(0.1f);
		Console.WriteLine("Type a command (help lists them).");
		string line;
		// Stops on the quit command, or at the end of input, when ReadLine returns null.
		while (!Host.quit && (line = Console.ReadLine()) != null)
		{
			// RemoveEmptyEntries drops repeated spaces, and a blank line gives an empty array that
			// Command ignores. A missing word or a bad number throws, and the catch prints the
			// message and keeps reading.
			try { Command(line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries)); }
			catch (Exception e) { Console.WriteLine("Error: " + (e.InnerException ?? e).Message); }
		}
	}

	/// <summary>The last active object whose name, or parent/name, is the one given.</summary>
	public static GameObject Find(string path)
	{
		// The last match wins, and inactive objects never match. Only one parent level is checked,
		// so "LevelScreen/Play" tells that Play apart from the other buttons named Play.
		return Host.Objects.LastOrDefault(o => o.activeInHierarchy && (o.name == path || o.transform.parent && o.transform.parent.name + "/" + o.name == path));
	}

	static GameObject Get(string path)
	{
		return Find(path) ?? throw new ArgumentException("nothing shown is named " + path);
	}

	static float F(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

	public static void Command(string[] w)
	{
		if (w.Length == 0) return;
		switch (w[0])
		{
			case "click": Get(w[1]).SendMessage("OnClick"); break;
			// Enum.Parse is case-sensitive here, so "Escape" parses and "escape" throws.
			case "key": Input.keysDown.Add(Enum.Parse<KeyCode>(w[1])); break;
			case "slide": Get(w[1]).GetComponent<UISlider>().value = F(w[2]); break;
			// The words after the name are rejoined with single spaces, so runs of spaces in the
			// text collapse.
			case "type": Get(w[1]).GetComponent<UILabel>().text = string.Join(" ", w.Skip(2)); break;
			case "send":
				// The word count picks the argument. "send X M true" passes a bool, "send X M 0.5"
				// a float, and "send X M 3 4" a Vector2(3, 4). Three words, or more than five,
				// pass null.
				object arg = w.Length == 4 ? (object)(bool.TryParse(w[3], out bool b) ? b : F(w[3])) : w.Length == 5 ? new Vector2(F(w[3]), F(w[4])) : null;
				Get(w[1]).SendMessage(w[2], arg);
				break;
			case "hover":
				// Uses Find rather than Get, so "none" or any unknown name clears the hover
				// instead of throwing.
				UICamera.hoveredObject = Find(w[1]);
				UICamera.lastWorldPosition = w.Length > 2 ? new Vector3(F(w[2]), F(w[3]), F(w[4])) : Vector3.zero;
				// The normal needs all seven numbers. "hover Surface 1 0 2" gives position (1, 0,
				// 2) and the normal up.
				UICamera.lastHit = new RaycastHit { normal = w.Length > 5 ? new Vector3(F(w[5]), F(w[6]), F(w[7])) : Vector3.up };
				break;
			case "touch": Input.touches.Add(new Touch { phase = TouchPhase.Moved, position = new Vector2(F(w[1]), F(w[2])), deltaPosition = new Vector2(F(w[3]), F(w[4])) }); break;
			case "mouse":
				Input.mouseButtons.Add(0);
				Input.axes["Mouse X"] = F(w[1]);
				Input.axes["Mouse Y"] = F(w[2]);
				break;
			case "platform": Application.platform = Enum.Parse<RuntimePlatform>(w[1]); break;
			case "wait": Host.Run(F(w[1])); break;
			case "load": Host.LoadScene(w[1]); break;
			// Returning here skips the Run after the switch, so show, quit and the help text
			// advance no time.
			case "show": Show(); return;
			case "quit": Host.quit = true; return;
			default: Console.WriteLine("Commands: click NAME|PARENT/NAME, key Escape, slide NAME VALUE, type NAME TEXT, send NAME METHOD [ARG [ARG]], hover NAME|none [X Y Z [NORMAL X Y Z]], touch X Y DX DY, mouse DX DY, platform Android|WindowsEditor, wait SECONDS, load SCENE, show, quit"); return;
		}
		// Every other command is followed by the same 0.1 step taken after the menu was loaded.
		Host.Run(0.1f);
	}

	/// <summary>True when a tween on the object or above it has faded it out.</summary>
	static bool Faded(Transform t)
	{
		// Walks up the parents until it finds a TweenAlpha at or below zero, or until the root's
		// null parent ends the recursion.
		return t && (t.GetComponent<TweenAlpha>() is TweenAlpha a && a.value <= 0f || Faded(t.parent));
	}

	static void Show()
	{
		Console.WriteLine("state " + GameR.gameState + ", coins " + PlayerRManager.player.coins);
		foreach (GameObject o in Host.Objects.Where(o => o.activeInHierarchy && !Faded(o.transform)))
		{
			if (o.GetComponent<UILabel>() is UILabel l && l.text != "") Console.WriteLine("  " + o.name + ": " + l.text);
			if (o.GetComponent<UISlider>() is UISlider s) Console.WriteLine("  " + o.name + " slider: " + s.value.ToString("0.00"));
			if (o.tag == "Player") Console.WriteLine("  Player at " + o.transform.position + ", turned " + o.transform.eulerAngles);
			if (o.transform.parent && o.transform.parent.GetComponent<ArmR>()) Console.WriteLine("  in hand: " + o.name);
			if (o.GetComponent<InvEquipment>() is InvEquipment e)
				Console.WriteLine("  equipped: " + string.Join(", ", Enum.GetValues<InvBaseItem.Slot>().Select(e.GetItem).Where(i => i != null).Select(i => i.baseItem.name + " level " + i.itemLevel + " " + i.quality)));
			if (o.GetComponent<SpinWithMouse>() || o.GetComponent<UIDragDropItem>() || o.transform.parent && o.transform.parent.GetComponent<ExampleDragDropSurface>())
				Console.WriteLine("  " + o.name + " at " + o.transform.position + ", turned " + o.transform.eulerAngles);
		}
		// Uses Distinct because active buttons share names, such as Play, Set and Rate on both the
		// menu and the store.
		Console.WriteLine("  buttons: " + string.Join(", ", Host.Objects.Where(o => o.activeInHierarchy && o.GetComponent<BtnClick>()).Select(o => o.name).Distinct()));
	}
}
