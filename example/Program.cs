// The example's console: starts in "menu" (or the scene named as its argument), then reads the
// player's actions from standard input, one a line, and prints the log and what the screen shows.
using System;
using System.Globalization;
using UnityEngine;

public static class Program {
	public static void Main (string[] args) {
		Do(() => Scenes.Start(args.Length > 0 ? args[0] : "menu"));
		string line;
		while ((line = Console.ReadLine()) != null) {
			string[] words = line.Trim().Split(' ', 2);
			if (words[0] == "" || words[0].StartsWith("#")) {
				continue;
			}
			Console.WriteLine("> " + line.Trim());
			string arg = words.Length > 1 ? words[1].Trim() : "";
			Do(() => {
				switch (words[0]) {
					case "tap":		Scenes.Tap(arg);		break;
					case "click":	Scenes.Click(arg);		break;
					case "key":		Scenes.Key(Enum.Parse<KeyCode>(arg));	break;
					case "hit":		Scenes.Hit(arg);		break;
					case "wait":	Scenes.Run(float.Parse(arg, CultureInfo.InvariantCulture));	break;
					case "load":	Scenes.Start(arg);		break;
					default:		throw new ArgumentException("unknown action " + words[0] + " (tap, click, key, hit, wait, load)");
				}
			});
		}
	}

	static void Do (Action action) {
		try {
			action();
		} catch (Exception e) {
			Console.WriteLine("  ? " + e.Message);
		}
		foreach (string l in Debug.log) {
			Console.WriteLine("  log: " + l);
		}
		Debug.log.Clear();
		Console.WriteLine("  screen: " + string.Join(" | ", Scenes.Shown()));
	}
}
