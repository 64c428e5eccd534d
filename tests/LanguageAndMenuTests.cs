/*
 * Covers the start scene's language choice, the arena's pause, side and settings menus, the
 * outside links and the background mob spawner. Language is an int pref, 0 after English and 1
 * after Russian. Texts and positions are read after a short wait so that a frame has refreshed
 * them.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LanguageAndMenuTests : Play
{
	[Fact]
	public void RussianLoadsTheArenaAndTheLabelsBookAndTutorialFollow()
	{
		// Without Arena, pressing Russian alone stores Language 1 and loads the Arena scene.
		Do("press Russian");
		Assert.Equal(1, Pref("Language"));
		Assert.Equal("Arena", Host.scene);
		Assert.Equal("Оборона замка", TextOf("Title"));
		Do("press Begin", "press Open book", "wait 0.02");
		Assert.Equal("Текст обучения 0.", TextOf("Tutorial text"));
		Assert.Equal("Шаг 0", TextOf("Tutorial header"));
		Assert.Equal("Воин", TextOf("Book header"));
		Assert.Equal("Умение: воин.", TextOf("Book ability"));
	}

	[Fact]
	public void ArenaStaysFrozenUntilBeginAndMenuRestartExitWork()
	{
		// Before Begin, a second of waiting leaves Time.time at 0. After Begin, time runs at scale
		// 1.
		Arena(begin: false);
		Assert.Equal(0, Pref("Language"));
		Do("wait 1");
		Assert.Equal(0, Time.time);
		Do("press Begin", "wait 1");
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(1, Time.time, 2);

		var castle = Find("Castle");
		Set("MaxLevel", 5);
		// Escape then Menu reloads the scene: a new Castle object appears, time scale is 0, and
		// MaxLevel survives.
		Do("key Escape", "press Menu");
		Assert.NotSame(castle, Find("Castle"));
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(5, Pref("MaxLevel"));

		castle = Find("Castle");
		// After a victory, Restart reloads the arena and logs LoadLevel Arena.
		Find("Spawner").SendMessage("Victory");
		Do("press Restart");
		Assert.NotSame(castle, Find("Castle"));
		Assert.Contains("LoadLevel Arena", log);

		Do("press Exit");
		Assert.True(Host.quit);
	}

	[Fact]
	public void EscapePausesOnceAndTheSideMenuPausesAndMovesItsButtons()
	{
		Arena();
		// Escape opens Pause, hides Buttons, stops time and disables the camera script.
		Do("key Escape", "wait 0.02");
		Assert.True(Active("Pause"));
		Assert.False(Active("Buttons"));
		Assert.Equal(0, Time.timeScale);
		Assert.False(Get<Cam>("Main Camera").enabled);
		// With the scale forced back to 1, a second Escape leaves it alone. After Unpause, Escape
		// pauses again.
		Time.timeScale = 1;
		Do("key Escape");
		Assert.Equal(1, Time.timeScale);
		Do("press Unpause", "key Escape");
		Assert.Equal(0, Time.timeScale);
		Do("press Unpause", "press Off");
		Assert.Equal(0, Time.timeScale);
		Do("press On", "wait 0.04");
		Assert.Equal(-500, Find("Cure").transform.position.x);

		// The side menu moves Cure from x -500 to 0, stops time and disables the camera. Close
		// reverses all three.
		Do("press Side menu", "wait 0.04");
		Assert.Equal(0, Find("Cure").transform.position.x);
		Assert.Equal(0, Time.timeScale);
		Assert.False(Get<Cam>("Main Camera").enabled);
		Do("press Close", "wait 0.04");
		Assert.Equal(-500, Find("Cure").transform.position.x);
		Assert.Equal(1, Time.timeScale);
		Assert.True(Get<Cam>("Main Camera").enabled);
	}

	[Fact]
	public void SettingsAreStoredAppliedAndLoadedBySliders()
	{
		// These prefs are set before the arena loads, so the sliders start at 2, 2, 0.7 and 0.3.
		Set("Qualitylvl", 2);
		Set("AAlvl", 2);
		PlayerPrefs.SetFloat("MusicVolume", 0.7f);
		PlayerPrefs.SetFloat("SoundVolume", 0.3f);
		Arena();
		Do("press Settings", "wait 0.02");
		Assert.Equal(new[] { 2f, 2f, 0.7f, 0.3f }, new[] { "Quality", "AA", "Music", "Sound" }.Select(s => Get<Slider>(s).value));
		Assert.Equal(2, QualitySettings.level);
		Assert.Equal(0.7f, Get<AudioSource>("Background music").volume);

		// Sliding writes both the prefs and the live quality, anti-aliasing and volume settings.
		Do("slide Quality 4", "slide AA 8", "slide Music 0.5", "slide Sound 0.2", "wait 0.02");
		Assert.Equal(4, Pref("Qualitylvl"));
		Assert.Equal(4, QualitySettings.level);
		Assert.Equal(8, Pref("AAlvl"));
		Assert.Equal(8, QualitySettings.antiAliasing);
		Assert.Equal(0.5f, Get<AudioSource>("Background music").volume);
		Assert.Equal(0.2f, Get<AudioSource>("Ambience").volume);

		// Quality+ and Quality- move level and anti-aliasing together: from 4 and 8, one step up
		// gives 5 and 9, and two steps down give 3 and 7.
		Do("press Quality+");
		Assert.Equal(5, QualitySettings.level);
		Assert.Equal(9, QualitySettings.antiAliasing);
		Do("press Quality-", "press Quality-");
		Assert.Equal(3, QualitySettings.level);
		Assert.Equal(7, QualitySettings.antiAliasing);
	}

	[Fact]
	public void SocialButtonsOpenTheirPages()
	{
		// Each of the three buttons logs one OpenURL call with an https address.
		Do("press Twitter", "press VK", "press Facebook");
		Assert.Equal(3, log.Count(l => l.StartsWith("OpenURL https://")));
		Assert.Contains("OpenURL https://vk.com/examplestudio", log);
	}

	[Fact]
	public void BackdropSpawnsAMobAtOnceThenEveryEightSeconds()
	{
		// Counts objects whose names start with Backdrop: one after a frame, still one at 7.92 s,
		// and two at 8.12 s.
		int Mobs() => Host.Objects().Count(go => go.name.StartsWith("Backdrop"));
		Do("wait 0.02");
		Assert.Equal(1, Mobs());
		Do("wait 7.9");
		Assert.Equal(1, Mobs());
		Do("wait 0.2");
		Assert.Equal(2, Mobs());
	}
}
