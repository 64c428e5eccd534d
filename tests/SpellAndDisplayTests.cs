/*
 * Checks spells that are cast by pressing a button and then clicking a target, and UI displays
 * that follow the prefs. Magic is the spell currency pref, and Host.Click stands for a click on an
 * object. Waits of 0.02 or 0.04 s let effects and displays catch up before the checks.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SpellAndDisplayTests : Play
{
	[Fact]
	public void CureAndSabotageLandOnTheClickedUnitForTheirPriceOrLapse()
	{
		Arena();
		Do("press Archer", "press Defender", "wait 2");
		Set("Magic", 10);
		var archer = Find("Archer(Clone)");
		archer.GetComponent<Unit>().curHealth = 50;
		// Cure shows the hint. Clicking the archer places the cure at its x, costs 1 Magic (10 to
		// 9) and hides the hint. A frame later health goes from 50 to 55.
		Do("press Cure");
		Assert.True(Active("Spell hint"));
		Host.Click(archer);
		Assert.Equal(archer.transform.position.x, Find("Cure(Clone)").transform.position.x);
		Assert.Equal(9, Pref("Magic"));
		Assert.False(Active("Spell hint"));
		Do("wait 0.04");
		Assert.Equal(55, archer.GetComponent<Unit>().curHealth);

		var defender = Get<Unit>("Defender(Clone)");
		// Sabotage costs 4 (9 to 5). 100 - 75 / 2 uses integer division, so the defender's health
		// must be at most 63.
		Do("press Sabotage");
		Host.Click(defender.gameObject);
		Assert.Equal(5, Pref("Magic"));
		Do("wait 0.04");
		Assert.True(defender.curHealth <= 100 - 75 / 2);

		// An unused Cure is gone after 5.1 s, and a later click spends no Magic.
		Do("press Cure", "wait 5.1");
		Assert.Empty(All("Cure(Clone)"));
		Host.Click(archer);
		Assert.Equal(5, Pref("Magic"));
	}

	[Fact]
	public void TornadoCostsEightMagicAndCarriesOffWhatItTouches()
	{
		Arena();
		// 7 Magic is short of the price of 8, so no hurricane appears.
		Set("Magic", 7);
		Do("press Tornado");
		Assert.Empty(All("Hurricane(Clone)"));
		Do("press Archer", "wait 1.2");
		Set("Magic", 8);
		Do("press Tornado", "wait 0.1");
		var hurricane = Find("Hurricane(Clone)");
		Assert.Equal(0, Pref("Magic"));
		var archer = Find("Archer(Clone)");
		Do("wait 1");
		// Within a second the hurricane holds the archer as its child above y 10. 5 s later the
		// archer is inactive and Units is 0.
		Assert.Same(hurricane.transform, archer.transform.parent);
		Assert.True(archer.transform.position.y > 10);
		Find("Spawner").SendMessage("Warrior");
		var enemy = Find("Enemy warrior(Clone)");
		Do("wait 5");
		Assert.False(archer.activeInHierarchy);
		Assert.Equal(0, Pref("Units"));
		// Waits up to 100 steps until the enemy's hp is null, then expects it under the hurricane
		// too, and gone with Enemies 0 after 5 s.
		for (int i = 0; i < 100 && enemy.GetComponent<EnemyUnit>().hp != null; i++) Do("wait 0.2");
		Assert.Same(hurricane.transform, enemy.transform.parent);
		Do("wait 5");
		Assert.False(enemy.activeInHierarchy);
		Assert.Equal(0, Pref("Enemies"));
	}

	[Fact]
	public void FireStormTurnsTheClickedAllyButNotTheCastleOrAWorkerIntoAColossus()
	{
		Arena();
		// FireStorm needs Slot4 2 and Slot2 1. With Slot2 at 0, pressing it spends nothing.
		Set("Slot4", 2); Set("Slot2", 0);
		Do("press FireStorm");
		Assert.Equal(2, Pref("Slot4"));
		Set("Slot2", 1);
		Do("press FireStorm", "press Archer", "press Worker", "wait 2");
		Assert.Equal((0, 0), (Pref("Slot4"), Pref("Slot2")));
		var castle = Get<Castle>("Castle");
		// Clicking the castle or the worker leaves the castle's max health at 1000.
		Do("click Castle", "click Worker");
		Assert.Equal(1000, castle.maxHealth);
		var archer = Get<Unit>("Archer(Clone)");
		// The archer grows to 150 max and current health with 1.5 scale and shows ability text. A
		// second click leaves health at 150.
		Do("click Archer(Clone)");
		Assert.Equal((150f, 150f, 1.5f, 1.5f), (archer.maxHealth, archer.curHealth, archer.transform.localScale.x, archer.hpbg.transform.localScale.x));
		Assert.NotEmpty(All("Ability text(Clone)"));
		Do("click Archer(Clone)");
		Assert.Equal(150, archer.curHealth);
	}

	[Fact]
	public void DisplaysFollowThePrefsEveryFrame()
	{
		Set("Bows", 0);
		Arena();
		Set("Wood", 12); Set("Slot3", 4);
		Do("wait 0.02");
		Assert.Equal(("12", "4"), (TextOf("Stat Wood"), TextOf("Glyph Slot3")));
		Assert.Equal(Color.green, Get<Text>("Archer price").color);
		Set("Bows", 1);
		Do("wait 0.02", "press Archer");
		Assert.Equal(Color.red, Get<Text>("Archer price").color);

		// The book wraps: Previous from the opening page shows Killer, text and sprite, and two
		// Nexts land on Archer.
		Do("press Open book", "press Previous", "wait 0.02");
		Assert.Equal(("Killer", "Killer"), (TextOf("Book header"), Get<Image>("Book image").sprite.name));
		Do("press Next", "press Next", "wait 0.02");
		Assert.Equal("Archer", TextOf("Book header"));

		// The circle follows the scrollbar: 0.5 gives fill 0.5 and green 0.5, while 0 gives a fill
		// of 0.001 rather than 0.
		Do("slide Scrollbar 0.5", "wait 0.02");
		Assert.Equal(0.5f, Get<Image>("Scrollbar circle").fillAmount);
		Assert.Equal(0.5f, Get<Image>("Scrollbar circle").color.g);
		Do("slide Scrollbar 0", "wait 0.02");
		Assert.Equal(0.001f, Get<Image>("Scrollbar circle").fillAmount);

		// 30 damage floats a text reading 30 that rises and fades, and it is inactive by 1.6 s.
		Find("Castle").SendMessage("TakeDamage", 30);
		var text = Find("Damage text(Clone)");
		float y = text.transform.position.y;
		Do("wait 0.5");
		Assert.Equal("30", text.GetComponent<TextMesh>().text);
		Assert.True(text.transform.position.y > y);
		Assert.True(text.GetComponent<TextMesh>().color.a < 1);
		Do("wait 1.1");
		Assert.False(text.activeInHierarchy);

		// Snow keeps simulating after Escape stops the game clock: one second waited adds 1.02
		// within three digits.
		float simulated = Get<ParticleSystem>("Snow").simulated;
		Do("key Escape", "wait 1");
		Assert.Equal(simulated + 1.02f, Get<ParticleSystem>("Snow").simulated, 3);
	}

	[Fact]
	public void TheCameraPansAtTheScreenEdgesWithinItsBounds()
	{
		Arena();
		var camera = Find("Main Camera").transform;
		// The cursor near the edges moves the camera: the test expects x -5, then 15, then 10 at
		// the right edge, and a lower cursor at 700 leaves it at 10.
		Do("mouse 50 360", "wait 0.1");
		Assert.Equal(-5, camera.position.x, 3);
		Do("wait 2");
		Assert.Equal(15, camera.position.x);
		Do("mouse 1250 360", "wait 0.1");
		Assert.Equal(10, camera.position.x, 3);
		Do("mouse 1250 700", "wait 0.1");
		Assert.Equal(10, camera.position.x, 3);

		// On Android the mouse no longer pans, and two touches at 1250 move the camera from 10 to
		// 8.
		Application.platform = RuntimePlatform.Android;
		Do("mouse 50 360", "wait 0.1");
		Assert.Equal(10, camera.position.x, 3);
		Do("touch 1250 360", "touch 1250 360");
		Assert.Equal(8, camera.position.x, 3);
	}
}
