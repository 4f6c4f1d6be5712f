/*
 * Runs the console host. Main starts the ad server and sets up the scenes, then reads commands one
 * line at a time until input ends or a line is quit. Run maps each command's first word to an
 * Engine, Host or notification call. A command that throws is printed, and the loop goes on.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Console host: starts the ad server stand-in, opens the loading scene and runs typed commands.
/// </summary>
public static class Program
{
	static readonly Dictionary<string, string> Aliases = new Dictionary<string, string> {
		{ "loading", "Loading" }, { "world", Constants.WORLD_SCENE }, { "selection", Constants.UPGRADE_SCENE },
		{ "game", Constants.GAME_SCENE }, { "shop", Constants.SHOP_SCENE }, { "achievements", Constants.ACHIEVEMENT_SCENE },
		{ "towerinfo", Constants.TOWER_INFO_SCENE }, { "moregames", Constants.MORE_GAME_SCENE } };

	const string Help = "commands: open <loading|world|selection|game|shop|achievements|towerinfo|moregames>, run <seconds>,\n"
		+ "tap <object> [method] [args...], drag <object> <x> <y>, key escape, notify <message>, referrer <value>, show, help, quit";

	public static void Main()
	{
		Scenes.ServerUrl = AdServer.Start();
		// The cross-ads host drops any trailing slash from the server URL.
		CrossAdsManager.configHost = Scenes.ServerUrl.TrimEnd('/');
		Scenes.Register();
		// ServerUrl must be set before this load, since the Loading builder copies it into
		// HTTPClientMain.
		Engine.LoadScene("Loading");
		Engine.RunSeconds(3);
		string line;
		while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
		{
			var w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (w.Length == 0) continue;
			// Host.Tap calls methods by reflection, which wraps their exceptions, so the inner one
			// is printed when there is one; a missing word throws IndexOutOfRangeException and
			// lands here too.
			try { Run(w); }
			catch (Exception e) { Engine.Print("error: " + (e.InnerException ?? e)); }
		}
	}

	static void Run(string[] w)
	{
		switch (w[0])
		{
			// A name that is not an alias is passed through as a raw scene name.
			case "open": Engine.LoadScene(Aliases.TryGetValue(w[1], out var s) ? s : w[1]); break;
			case "run": Engine.RunSeconds(float.Parse(w[1])); break;
			case "tap":
				Host.Tap(w[1], w.Length > 2 ? w[2] : "OnClick", w.Skip(3).Select(Arg).ToArray()); break;
			case "drag": Host.Drag(w[1], new Vector3(float.Parse(w[2]), float.Parse(w[3]), 0)); break;
			// Any second word is ignored: this always presses Escape, then runs one frame.
			case "key": Engine.PressKey(KeyCode.Escape); Engine.RunFrames(1); break;
			case "notify": OneSignal.notificationDelegate(string.Join(" ", w.Skip(1)), new Dictionary<string, object>(), true); break;
			case "referrer": Engine.InstallReferrer = w.Length > 1 ? w[1] : null; break;
			case "show": Console.Write(Host.Show()); break;
			default: Console.WriteLine(Help); break;
		}
	}

	/// <summary>
	/// Tries int before bool, so "1" becomes int 1 and "true" becomes bool true; Tap then looks for
	/// a method whose parameter types match, such as (int) for "tap Foo Bar 1".
	/// </summary>
	static object Arg(string a)
	{
		if (int.TryParse(a, out var i)) return i;
		if (bool.TryParse(a, out var b)) return b;
		return a;
	}
}
