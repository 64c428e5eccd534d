// The start: builds the scenes, loads the start scene and plays the commands typed on standard input.
using System;
using UnityEngine;

public static class Program
{
	public const string PrefsFile = "game.prefs";

	public static void Main(string[] args)
	{
		if (Array.IndexOf(args, "--android") >= 0) Application.platform = RuntimePlatform.Android;
		Scenes.Register();
		PlayerPrefs.Load(PrefsFile);
		Host.Reset(1);
		Host.Load(Scenes.Start);
		string line;
		while (!Host.quit && (line = Console.ReadLine()) != null)
		{
			if (line.Trim().Length == 0) continue;
			Console.WriteLine("> " + line.Trim());
			Commands.Run(line);
		}
		PlayerPrefs.Save(PrefsFile);
	}
}
