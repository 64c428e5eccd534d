// The player's input as typed commands, one a line: press, click, mouse, key, slide, wait, touch, show.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Commands
{
	static readonly CultureInfo C = CultureInfo.InvariantCulture;

	/// <summary>
	/// Splits the line at its first space into a verb and the rest. Press, click, key and wait use
	/// the rest whole. Mouse, touch and slide use it split into words, with runs of spaces dropped.
	/// For example, "slide Music 0.5" gives verb "slide" and words ["Music", "0.5"].
	/// </summary>
	public static void Run(string line)
	{
		line = line.Trim();
		int space = line.IndexOf(' ');
		// With no space the whole line is the verb and rest is empty. Mouse and touch read
		// words[0] and words[1], so they need two numbers after the verb.
		string verb = space < 0 ? line : line.Substring(0, space), rest = space < 0 ? "" : line.Substring(space + 1).Trim();
		string[] words = rest.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		switch (verb)
		{
			case "press": Press(rest); break;
			case "click":
				// Only an active object with a Collider can be clicked. The name must match
				// exactly, and the first match in Host.Objects order wins.
				var target = Host.Objects().FirstOrDefault(go => go.name == rest && go.activeInHierarchy && go.GetComponent<Collider>() != null);
				if (target == null) Say($"no object {rest} to click");
				else Host.Click(target);
				break;
			case "mouse": Input.mousePosition = new Vector3(float.Parse(words[0], C), float.Parse(words[1], C), 0); break;
			case "touch":
				// The touch list is replaced with a single touch, and one frame runs at once so
				// that scripts reading Input.touches during that frame see it.
				Input.touches = new[] { new Touch { position = new Vector2(float.Parse(words[0], C), float.Parse(words[1], C)) } };
				Host.Frame();
				break;
			case "key":
				// The key name is matched case-sensitively against the KeyCode names, such as
				// "Escape".
				if (Enum.TryParse(rest, out KeyCode key)) Host.Key(key);
				else Say($"no key {rest}");
				break;
			// The last word is the value and the words before it, rejoined with single spaces, are
			// the name. For example, "slide Quality 2" sets "Quality" to 2.
			case "slide": Slide(string.Join(" ", words.Take(words.Length - 1)), float.Parse(words.Last(), C)); break;
			case "wait": Host.Wait(float.Parse(rest, C)); break;
			case "show": Show(); break;
			default: Say($"unknown command {verb}: press, click, mouse, key, slide, wait, touch or show"); break;
		}
		// Settle runs after every line, including unknown verbs and commands that only printed a
		// message.
		Host.Settle();
	}

	static void Say(string line) => Host.Log(line);

	static void Press(string name)
	{
		var buttons = Host.Objects().Where(go => go.name == name && go.GetComponent<Button>() != null).ToList();
		// An active button of that name is preferred. Otherwise an inactive one is kept, so the
		// message can say "inactive" rather than "no button".
		var button = buttons.FirstOrDefault(go => go.activeInHierarchy) ?? buttons.FirstOrDefault();
		if (button == null) Say($"no button {name}");
		else if (!button.GetComponent<Button>().Press())
			Say(button.activeInHierarchy ? $"{name} is not interactable" : $"{name} is inactive");
	}

	static void Slide(string name, float value)
	{
		// Only an active object qualifies. A Slider is tried before a Scrollbar on that object.
		var go = Host.Objects().FirstOrDefault(o => o.name == name && o.activeInHierarchy);
		if (go?.GetComponent<Slider>() is Slider slider) slider.value = value;
		else if (go?.GetComponent<Scrollbar>() is Scrollbar bar) bar.value = value;
		else Say($"no active slider {name}");
	}

	static void Show()
	{
		// Up to two decimals, with trailing zeros dropped: 1.234 prints "1.23" and 2 prints "2".
		string F(float f) => f.ToString("0.##", C);
		Say($"scene {Host.scene}, time {F(Time.time)}, timeScale {F(Time.timeScale)}, quality {QualitySettings.level}, antiAliasing {QualitySettings.antiAliasing}");
		// Keys are sorted so the prefs line reads the same from run to run, whatever order the
		// dictionary holds them in.
		Say("prefs: " + string.Join(", ", PlayerPrefs.All.OrderBy(kv => kv.Key).Select(kv => kv.Key + "=" + Convert.ToString(kv.Value, C))));
		var objects = Host.Objects().Where(go => go.activeInHierarchy).ToList();
		Say("texts: " + string.Join(" | ", objects.Select(go => go.GetComponent<Text>()).Where(t => t != null && t.enabled && t.text != "")
			.Select(t => $"{t.name}: {t.text}")));
		Say("buttons: " + string.Join(", ", objects.Select(go => go.GetComponent<Button>()).Where(b => b != null)
			.Select(b => b.interactable ? b.name : b.name + " (not interactable)")));
		Say("sliders: " + string.Join(", ", objects.Select(go => go.GetComponent<Slider>()).Where(s => s != null).Select(s => $"{s.name}={F(s.value)}")));
		// Only root objects with a Collider or Rigidbody are listed, so child parts such as the hp
		// bars stay out of the listing.
		foreach (var go in objects.Where(o => o.transform.parent == null && (o.GetComponent<Collider>() != null || o.GetComponent<Rigidbody>() != null)))
		{
			// Health comes from the first of Unit, EnemyUnit or Castle that the object carries. It
			// stays null when none is present, and then nothing is printed.
			float? health = go.GetComponent<Unit>()?.curHealth ?? go.GetComponent<EnemyUnit>()?.curHealth ?? go.GetComponent<Castle>()?.curHealth;
			// Scale is printed only when its x differs from exactly 1.
			Say($"  {go.name} at {go.transform.position}" + (health == null ? "" : $" health {F(health.Value)}") + (go.transform.localScale.x != 1 ? $" scale {F(go.transform.localScale.x)}" : ""));
		}
		var cam = Camera.main;
		// Camera.main is the active object tagged MainCamera. In the Arena that object also
		// carries the Cam script read here.
		if (cam != null) Say($"camera at {cam.transform.position}, Cam script {(cam.GetComponent<Cam>().enabled ? "enabled" : "disabled")}");
	}
}
