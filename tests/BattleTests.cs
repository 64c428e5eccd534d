/*
 * Runs the arena through its wave cycle, victory and recruiting in scaled game time, checking
 * prefs, button states and spawned clones. Each test starts with Arena, which marks the tutorial
 * done, presses English, then Begin, and waits 0.02 s. Do runs command lines such as wait and
 * press in order. The int prefs carry stock and counters between the game and the assertions.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class BattleTests : Play
{
	[Fact]
	public void WavesCountDownSetTheLevelAndSendEnemiesFromTheRight()
	{
		Arena();
		// 1:25 is 85 seconds shown as minutes and seconds, so one second later it reads 1:24.
		Assert.Equal("1:25", TextOf("Timer"));
		Do("wait 1");
		Assert.Equal("1:24", TextOf("Timer"));
		// 1 + 84.1 = 85.1 s, just past the first countdown, so level 1 is stored in both Level and
		// MaxLevel, and the timer is expected to read 1:24 again.
		Do("wait 84.1");
		Assert.Equal(1, Pref("Level"));
		Assert.Equal(1, Pref("MaxLevel"));
		Assert.Equal("1:24", TextOf("Timer"));
		Assert.True(Get<Text>("Wave").enabled);
		Do("wait 3");
		// About 6 s after the wave starts, two archers are expected between x 30 and 39, on the
		// right. The Wave banner is still on at 3 s and off by 6 s.
		var archers = All("Enemy archer(Clone)");
		Assert.Equal(2, archers.Count);
		Assert.All(archers, a => Assert.InRange(a.transform.position.x, 30, 39));
		Do("wait 3");
		Assert.False(Get<Text>("Wave").enabled);
		Do("wait 5");
		Assert.Equal(2, All("Enemy warrior(Clone)").Count);
	}

	[Fact]
	public void WaveTwentyStoresLevelTwentyAndVictoryFollowsAHundredSecondsLater()
	{
		Arena();
		// Huge castle health keeps a defeat from ending the 100-second run to victory.
		Get<Castle>("Castle").curHealth = Get<Castle>("Castle").maxHealth = 1e6f;
		Find("Spawner").SendMessage("Wave20");
		Assert.Equal(20, Pref("Level"));
		Assert.Equal(20, Pref("MaxLevel"));
		// One short frame lets the timer show the 100-second victory countdown, 1:40.
		Do("wait 0.02");
		Assert.Equal("1:40", TextOf("Timer"));
		// 0.02 + 99.9 is still under 100 s, so Victory stays inactive. The next 0.2 s crosses it.
		Do("wait 99.9");
		Assert.False(Active("Victory"));
		Do("wait 0.2");
		Assert.True(Active("Victory"));
		Assert.False(Active("Canvas"));

		// Restart sets Level back to 0, while MaxLevel keeps the best value, 20.
		Do("press Restart");
		Assert.Equal(0, Pref("Level"));
		Assert.Equal(20, Pref("MaxLevel"));
	}

	[Fact]
	public void RecruitsAppearAtTheCastleForTheirPriceAndFreeWarriorsCome()
	{
		Arena();
		// Each recruit lists the stock prefs it uses and how many of each. The loop zeroes all
		// four stocks, grants exactly the price, and expects one clone near the castle (x -32 to
		// -30), every listed stock at 0, and the button disabled a frame later.
		var recruits = new (string button, string[] stock, int[] price)[]
		{
			("Archer", new[] { "Bows" }, new[] { 1 }),
			("Defender", new[] { "Shields" }, new[] { 2 }),
			("Mage", new[] { "Wands", "Bows" }, new[] { 1, 1 }),
			("Barbarian", new[] { "Swords" }, new[] { 2 }),
			("Paladin", new[] { "Wands", "Shields" }, new[] { 1, 1 }),
			("Killer", new[] { "Swords", "Shields" }, new[] { 1, 1 }),
		};
		foreach (var (button, stock, price) in recruits)
		{
			foreach (var key in new[] { "Bows", "Shields", "Wands", "Swords" }) Set(key, 0);
			for (int i = 0; i < stock.Length; i++) Set(stock[i], price[i]);
			// A frame must pass before the buttons reread the prefs and update interactable.
			Do("wait 0.02");
			Assert.True(Interactable(button));
			Do("press " + button);
			var unit = Assert.Single(All(button + "(Clone)"));
			Assert.InRange(unit.transform.position.x, -32, -30);
			Assert.All(stock, key => Assert.Equal(0, Pref(key)));
			Do("wait 0.02");
			Assert.False(Interactable(button));
		}
		// Six recruits give Units 6. After 85 s the first wave also brings Warrior clones for the
		// player.
		Assert.Equal(6, Pref("Units"));
		Do("wait 85");
		Assert.NotEmpty(All("Warrior(Clone)"));
	}

	[Fact]
	public void WithTooLittleStockNothingIsRecruitedAndTheButtonsSayWhy()
	{
		Arena();
		// The Spawn methods are called directly, not through the buttons, so they must refuse on
		// short stock by themselves: no Rigidbody clone appears and no stock changes.
		var ui = Get<UI>("Warehouse");
		foreach (var key in new[] { "Bows", "Shields", "Wands", "Swords", "Wood", "Stone", "Iron" }) Set(key, 0);
		Set("Shields", 1);
		Set("Swords", 1);
		Set("Wood", 3);
		Set("Stone", 2);
		Set("Iron", 1);
		ui.SpawnArcher(); ui.SpawnDefender(); ui.SpawnMage(); ui.SpawnBarbarian(); ui.SpawnPaladin(); ui.SpawnWorker();
		Assert.DoesNotContain(Host.Objects(), go => go.name.EndsWith("(Clone)") && go.GetComponent<Rigidbody>() != null);
		Assert.Equal((1, 1, 3, 2, 1), (Pref("Shields"), Pref("Swords"), Pref("Wood"), Pref("Stone"), Pref("Iron")));

		Do("wait 0.02");
		// Killer, needing a Sword and a Shield, is enabled. Worker, whose price below is 3 Wood, 2
		// Stone and 2 Iron, lacks Iron until Iron is raised to 2.
		Assert.False(Interactable("Worker"));
		Assert.True(Interactable("Killer"));
		Assert.False(Interactable("Barbarian"));
		Set("Iron", 2);
		Set("Wood", 4);
		Set("Stone", 7);
		Do("wait 0.02");
		Assert.True(Interactable("Worker"));
		Assert.True(Interactable("Upgrade"));
		// With the Castle pref at 2, Upgrade turns off even though the stock suffices.
		Set("Castle", 2);
		Do("wait 0.02");
		Assert.False(Interactable("Upgrade"));
		// Pressing a disabled button only logs that it is not interactable.
		Do("press Upgrade");
		Assert.Contains("Upgrade is not interactable", log);
	}

	[Fact]
	public void AWorkerCostsItsPriceWalksIntoTheCaveAndDropsPickups()
	{
		Arena();
		Set("Wood", 3); Set("Stone", 2); Set("Iron", 2);
		Do("press Worker", "wait 0.02");
		// The worker's price of 3 Wood, 2 Stone and 2 Iron is spent in full, and Workers becomes
		// 1.
		Assert.Equal((0, 0, 0, 1), (Pref("Wood"), Pref("Stone"), Pref("Iron"), Pref("Workers")));
		var worker = Find("Worker(Clone)");
		Do("wait 6");
		// By 6 s the worker has stopped between x -46 and -43 with zero velocity.
		Assert.InRange(worker.transform.position.x, -46, -43);
		Assert.Equal(Vector3.zero, worker.GetComponent<Rigidbody>().velocity);
		Do("wait 5");
		// One stone pickup exists by about 11 s and two by about 41 s, and the worker stays
		// active.
		Assert.Single(Host.Objects(), go => go.GetComponent<StonePickup>() != null);
		Do("wait 30");
		Assert.Equal(2, Host.Objects().Count(go => go.GetComponent<StonePickup>() != null));
		Assert.True(worker.activeInHierarchy);
	}

	[Fact]
	public void InTheTutorialTheWorkerDropsItsBatchAndLeaves()
	{
		Arena(tutorialDone: false);
		// In the tutorial the worker drops four pickups, sorted by name as one Slot4 and three
		// Stone. It then leaves, and Workers returns to 0.
		Do("press OK", "press Worker", "press OK", "wait 13");
		Assert.Equal(new[] { "Slot4", "Stone", "Stone", "Stone" },
			Host.Objects().Select(go => go.GetComponent<StonePickup>()?.res).Where(r => r != null).OrderBy(r => r));
		Assert.Empty(All("Worker(Clone)"));
		Assert.Equal(0, Pref("Workers"));
	}
}
