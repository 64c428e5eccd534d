// The tests' way in: the example's scenes and commands, from fresh prefs, one test at a time.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

public abstract class Play
{
	protected readonly List<string> log = new List<string>();

	protected Play()
	{
		Scenes.Register();
		PlayerPrefs.DeleteAll();
		Application.platform = RuntimePlatform.LinuxPlayer;
		Host.Reset(1);
		Host.Output = log.Add;
		Host.Load(Scenes.Start);
	}

	/// <summary>The Arena after English, on a later play (the tutorial done) unless asked otherwise.</summary>
	protected void Arena(bool tutorialDone = true, bool begin = true)
	{
		if (tutorialDone) PlayerPrefs.SetInt("isTut", 1);
		Do("press English");
		if (begin) Do("press Begin", "wait 0.02");
	}

	protected static void Do(params string[] lines)
	{
		foreach (var line in lines) Commands.Run(line);
	}

	protected static int Pref(string key) => PlayerPrefs.GetInt(key);
	protected static void Set(string key, int value) => PlayerPrefs.SetInt(key, value);
	protected static GameObject Find(string name) => Host.Objects().FirstOrDefault(go => go.name == name);
	protected static List<GameObject> All(string name) => Host.Objects().Where(go => go.name == name).ToList();
	protected static T Get<T>(string name) => Find(name).GetComponent<T>();
	protected static string TextOf(string name) => Get<Text>(name).text;
	protected static bool Interactable(string name) => Get<Button>(name).interactable;
	protected static bool Active(string name) => Find(name).activeInHierarchy;
}
