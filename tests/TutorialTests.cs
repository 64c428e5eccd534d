/*
 * Walks the first-play tutorial step by step and checks that a later play skips it.
 * Arena(tutorialDone: false) leaves isTut unset. Each step is advanced by pressing its buttons,
 * and time scale is 0 while a step's text shows.
 */
using UnityEngine;
using Xunit;

public class TutorialTests : Play
{
	[Fact]
	public void TheTutorialRunsItsStepsAndEndsInTheWaves()
	{
		Arena(tutorialDone: false);
		Assert.True(Active("TutorialCanvas"));
		Assert.True(Active("Greetings"));
		Assert.Equal("Tutorial text 0.", TextOf("Tutorial text"));
		// Pressing one moves to step 1 and stops time.
		Do("press one", "wait 0.02");
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(("Step 1", "Tutorial text 1."), (TextOf("Tutorial header"), TextOf("Tutorial text")));

		Do("press OK", "press Worker", "wait 0.02");
		Assert.True(Active("TutorialCanvas"));
		Assert.Equal(0, Time.timeScale);
		Assert.Equal("Tutorial text 4.", TextOf("Tutorial text"));

		// After the sword job, 6 s bring three enemy warriors and leave 2 each of Swords, Shields
		// and Bows.
		Do("press OK", "press Swords 1", "wait 6");
		Assert.Equal("Tutorial text 7.", TextOf("Tutorial text"));
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(3, All("Enemy warrior(Clone)").Count);
		Assert.Equal((2, 2, 2), (Pref("Swords"), Pref("Shields"), Pref("Bows")));

		Do("press OK", "press Archer", "wait 0.02");
		// Moving the archer to x 41 ends step 7: the archer is removed and Units is 0.
		Find("Archer(Clone)").transform.position = new Vector3(41, 0, -6.75f);
		Do("wait 0.5");
		Assert.Equal("Tutorial text 8.", TextOf("Tutorial text"));
		Assert.Empty(All("Archer(Clone)"));
		Assert.Equal(0, Pref("Units"));

		Do("press nine", "wait 0.02");
		Assert.Equal("Tutorial text 9.", TextOf("Tutorial text"));
		// Step 9 stores isTut 1, leaves one worker and empties the raw stock. OK starts the 85 s
		// countdown, and the tutorial script is disabled after the first wave.
		Assert.Equal(1, Pref("isTut"));
		Assert.Equal((0, 0, 0, 2, 2, 2), (Pref("Wood"), Pref("Stone"), Pref("Iron"), Pref("Swords"), Pref("Shields"), Pref("Bows")));
		Assert.Equal(1, Pref("Workers"));
		Assert.Equal("1:25", TextOf("Timer"));
		Get<Castle>("Castle").curHealth = Get<Castle>("Castle").maxHealth = 1e6f;
		Do("press OK", "wait 85.1");
		Assert.Equal(1, Pref("Level"));
		Assert.NotEmpty(All("Warrior(Clone)"));
		Assert.False(Get<Tutorial>("Main Camera").enabled);
	}

	[Fact]
	public void ALaterPlaySkipsTheTutorial()
	{
		Arena();
		// With isTut set, no tutorial canvas appears, and hiring a worker does not stop time.
		Assert.False(Active("Greetings"));
		Assert.False(Active("TutorialCanvas"));
		Assert.Equal("1:25", TextOf("Timer"));
		Do("press Worker", "wait 0.02");
		Assert.False(Active("TutorialCanvas"));
		Assert.Equal(1, Time.timeScale);
	}
}
