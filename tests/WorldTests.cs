/*
 * Exercises the world's resources: trees, pickups, souls, building spots, forges and the mage
 * tower. Prefs serve as stock, so each test sets prefs, presses or clicks, then waits in scaled
 * seconds before reading the result. The timed waits bracket when a job finishes.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class WorldTests : Play
{
	static int Trees() => All("Tree(Clone)").Count;

	[Fact]
	public void TreesGrowToTenFallAfterClicksAndAGiftRegrowsThemUpToFifteen()
	{
		Arena();
		Assert.Equal(10, Trees());
		var tree = All("Tree(Clone)").First();
		int clicks = 0;
		// Clicks up to 10 times until the Death trigger fires. It takes 3 or 4 hits, leaves
		// flying, and the tree is gone 3 s later, leaving 9.
		while (tree.GetComponent<Animator>().lastTrigger != "Death" && clicks < 10)
		{
			Host.Click(tree);
			clicks++;
			Do("wait 0.02");
		}
		Assert.InRange(clicks, 3, 4);
		Assert.Equal("Hit", tree.GetComponent<Animator>().state);
		Assert.NotEmpty(All("Leaves(Clone)"));
		Do("wait 3");
		Assert.Equal(9, Trees());

		// Gift needs 5 Magic. At 4 nothing happens; at 5 it spends all 5 and the trees go from 9
		// to 15, still 15 after 22 s.
		Set("Magic", 4);
		Do("press Gift", "wait 0.02");
		Assert.Equal((9, 4), (Trees(), Pref("Magic")));
		Set("Magic", 5);
		Do("press Gift", "wait 0.02");
		Assert.Equal((15, 0), (Trees(), Pref("Magic")));
		Do("wait 22");
		Assert.Equal(15, Trees());
	}

	[Fact]
	public void APickupCountsOnceAndFadesAndEveryFourthSoulMakesMagic()
	{
		Arena();
		Do("press Worker", "wait 11");
		// By 11 s the worker has dropped one pickup. Two clicks add its resource once, and it
		// fades and is inactive by 2.1 s.
		var pickup = Host.Objects().Single(go => go.GetComponent<StonePickup>() != null);
		string res = pickup.GetComponent<StonePickup>().res;
		int before = Pref(res);
		Host.Click(pickup);
		Host.Click(pickup);
		Assert.Equal(before + 1, Pref(res));
		Do("wait 0.5");
		Assert.True(pickup.GetComponent<SpriteRenderer>().color.a < 1);
		Do("wait 1.6");
		Assert.False(pickup.activeInHierarchy);

		Set("Magic", 0);
		Set("Sorcery", 0);
		// Four dead archers leave four souls. Three clicks give Sorcery 3, and the fourth turns it
		// into 1 Magic with Sorcery back at 0.
		for (int i = 0; i < 4; i++) Do("press Archer");
		Do("wait 2");
		foreach (var archer in All("Archer(Clone)")) archer.GetComponent<Unit>().curHealth = 0;
		Do("wait 2");
		var souls = All("Soul(Clone)");
		Assert.Equal(4, souls.Count);
		foreach (var soul in souls.Take(3)) Host.Click(soul);
		Assert.Equal((0, 3), (Pref("Magic"), Pref("Sorcery")));
		Host.Click(souls[3]);
		Assert.Equal((1, 0), (Pref("Magic"), Pref("Sorcery")));
		Assert.Empty(All("Soul(Clone)"));
	}

	[Fact]
	public void BuildingsOfferTheirFreeSpotsAndASpotWithStockGetsItsBuilding()
	{
		Arena();
		// Build Forge offers spots 1 to 8 of 14, hidden again by 3.1 s.
		Do("press Build Forge");
		Assert.All(Enumerable.Range(1, 14), n => Assert.Equal(n <= 8, Active("Spot " + n)));
		Do("wait 3.1");
		Assert.DoesNotContain(Enumerable.Range(1, 14), n => Active("Spot " + n));

		Set("Wood", 4); Set("Stone", 3);
		// With Wood 4 and Stone 3, spot 1 gets the forge at positions[0], spends both stocks and
		// makes one smoke. The next offer skips spot 1.
		Do("press Build Forge", "press Spot 1");
		Assert.Equal((0, 0), (Pref("Wood"), Pref("Stone")));
		var forge = Find("Forge building(Clone)");
		Assert.Equal(Get<BuildingManager>("Game manager").positions[0], forge.transform.position);
		Assert.Single(All("Smoke(Clone)"));
		Assert.False(Active("Spot 2"));
		Do("press Build Forge");
		Assert.False(Active("Spot 1"));
		Assert.True(Active("Spot 2"));

		Set("Wood", 4); Set("Stone", 3);
		// Spot 9 refuses a tower at this stock and keeps it. A sawmill with Wood 3 and Stone 4
		// builds on spot 14, which then drops out.
		Do("press Build Tower", "press Spot 9");
		Assert.Equal((4, 3), (Pref("Wood"), Pref("Stone")));
		Assert.Empty(All("Tower building(Clone)"));
		Assert.False(Active("Spot 9"));
		Set("Wood", 3); Set("Stone", 4);
		Do("press Build Sawmill", "press Spot 14");
		Assert.Single(All("Sawmill building(Clone)"));
		Do("press Build Sawmill");
		Assert.False(Active("Spot 14"));
	}

	[Fact]
	public void AForgeJobTakesItsMaterialFillsTheCircleAndAddsTheItem()
	{
		Arena();
		Set("Iron", 1); Set("Swords", 0);
		// One Iron starts a sword job and disables all four forge buttons. The circle is about a
		// third full at 2.02 s, and the sword arrives between 5.62 and 5.82 s.
		Do("press Swords 1", "wait 0.02");
		Assert.Equal(0, Pref("Iron"));
		Assert.DoesNotContain(new[] { "Swords 1", "Shields 1", "Bows 1", "Wands 1" }, Interactable);
		Assert.True(Get<Animator>("Smith").GetBool("Work"));
		Assert.True(Active("Smith sparks"));
		Do("wait 2");
		Assert.InRange(Get<Image>("Forge circle 1").fillAmount, 0.3f, 0.4f);
		Do("wait 3.6");
		Assert.Equal(0, Pref("Swords"));
		Do("wait 0.2");
		Assert.Equal(1, Pref("Swords"));
		Assert.True(Interactable("Swords 1"));
		Assert.False(Get<Animator>("Smith").GetBool("Work"));
		Set("Iron", 1);
		// At time scale 3, 2 s of waiting covers a whole sword job.
		Time.timeScale = 3;
		Do("press Swords 1", "wait 2");
		Assert.Equal(2, Pref("Swords"));
		Time.timeScale = 1;

		Set("Wood", 1); Set("Bows", 0); Set("Magic", 0);
		// Cancel after 1 s ends the bow job without a bow or the Wood back.
		Do("press Bows 2", "wait 1", "press Cancel 2", "wait 6");
		Assert.Equal((0, 0), (Pref("Bows"), Pref("Wood")));
		Assert.True(Interactable("Bows 2"));
		// Wands 3 without stock does not start forge 3.
		Do("press Wands 3");
		Assert.False(Get<Forge>("Forge 3").isforging);

		Set("Craft1", 2);
		Do("wait 0.02");
		Assert.Equal("shield", Get<Image>("Craft slot 1").sprite.name);
	}

	[Fact]
	public void TheMageTowerTurnsItsPriceIntoMagic()
	{
		Arena();
		Set("Stone", 0); Set("Iron", 0); Set("Wood", 0); Set("Magic", 0);
		Do("press Convert", "wait 0.02");
		Assert.True(Interactable("Convert"));
		string price = Get<Image>("Tower price").sprite.name;
		// Capitalizes the price sprite's name to get the pref key; a name iron would give Iron.
		string key = char.ToUpper(price[0]) + price.Substring(1);
		Set(key, 1);
		Do("press Convert", "wait 0.02");
		Assert.Equal(0, Pref(key));
		Assert.False(Interactable("Convert"));
		Assert.True(Active("Tower glow"));
		// Magic arrives between 13.22 and 13.42 s after the press. At time scale 3, 5 s waited is
		// enough for a second conversion.
		Do("wait 13.2");
		Assert.Equal(0, Pref("Magic"));
		Do("wait 0.2");
		Assert.Equal(1, Pref("Magic"));
		Assert.True(Interactable("Convert"));
		Set("Stone", 1); Set("Iron", 1); Set("Wood", 1);
		Time.timeScale = 3;
		Do("press Convert", "wait 5");
		Assert.Equal(2, Pref("Magic"));
	}
}
