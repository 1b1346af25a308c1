// Plays the game as a player does: a launch on a save folder, typed commands, what the screen shows.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Play
{
	static object[] firstGlobal;

	// A launch of the app, with the game's static state new as in a new process; a new save folder when none is named.
	public static string Launch(string saveFolder = null)
	{
		saveFolder = saveFolder ?? Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(saveFolder);
		// This is set before Host.Launch so that the launch sees the new folder.
		Environment.SetEnvironmentVariable("GAME_DATA", saveFolder);
		FieldInfo[] global = typeof(Global).GetFields(BindingFlags.Static | BindingFlags.Public);
		// Only the first launch in the process records the public statics, so every later launch
		// sets them back to those values, not to a later test's changes.
		if (firstGlobal == null) {
			firstGlobal = global.Select(f => f.GetValue(null)).ToArray();
		}
		for (int i = 0; i < global.Length; i++) {
			global[i].SetValue(null, firstGlobal[i]);
		}
		typeof(GameDataManager).GetField("inited", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, false);
		GameDataManager.gameInfo = null;
		Engine.Log = line => { };
		Host.Launch();
		return saveFolder;
	}

	// Typed commands, one a line; what they print.
	public static string Do(params string[] lines)
	{
		return string.Concat(lines.Select(Host.Do));
	}

	// From a launch to the main menu: the login's taps and the loading screen.
	public static string ToMenu(string saveFolder = null)
	{
		saveFolder = Launch(saveFolder);
		Do("tap", "wait 3", "tap", "wait 3");
		return saveFolder;
	}

	// The main menu with the daily reward claimed and its window closed.
	public static string ToMenuAfterReward(string saveFolder = null)
	{
		saveFolder = ToMenu(saveFolder);
		Do("click Okbtn", "click ClosedBtn", "click CloseBtn", "wait 0.5");
		return saveFolder;
	}

	public static SaveData Save
	{
		get { return GameDataManager.getSaveData(); }
	}

	// The line `show` prints for that object, without its name.
	public static string Shown(string name)
	{
		// When several lines carry the name, the last one counts. When none does, the result is
		// null.
		string line = Host.Show().Split('\n').LastOrDefault(l => l.StartsWith(name + ": "));
		return line == null ? null : line.Substring(name.Length + 2);
	}
}
