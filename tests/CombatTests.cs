using System.Linq;
using UnityEngine;
using Xunit;

public class CombatTests : Play
{
	[Fact]
	public void UnitsMeetStrikeAndTheLoserDiesLeavingASoul()
	{
		Arena();
		Do("press Killer");
		Find("Spawner").SendMessage("Archer");
		var killer = Find("Killer(Clone)");
		var archer = Find("Enemy archer(Clone)");
		bool met = false, struck = false;
		for (int i = 0; i < 200 && archer.activeInHierarchy; i++)
		{
			Do("wait 0.2");
			float gap = archer.transform.position.x - killer.transform.position.x;
			met |= gap < 1.8f && killer.GetComponent<Rigidbody>().velocity.x == 0;
			struck |= Host.Objects().Any(go => go.name == "Damage text(Clone)" && go.GetComponent<TextMesh>().text != "");
		}
		Assert.True(met);
		Assert.True(struck);
		Assert.False(archer.activeInHierarchy);
		Assert.Equal(0, Pref("Enemies"));
		Assert.Single(All("Soul(Clone)"));
		Assert.True(killer.GetComponent<Unit>().curHealth < 100);
		Do("wait 0.2");
		Assert.True(killer.GetComponent<Rigidbody>().velocity.x > 0);
	}

	[Fact]
	public void DefendersHalveDamageAndADeadUnitCountsOnceAndOnlyNonWarriorsLeaveSouls()
	{
		Arena();
		Do("press Defender", "press Archer", "press Barbarian", "wait 0.02");
		Find("Spawner").SendMessage("Warrior");
		Do("wait 0.02");
		Find("Defender(Clone)").SendMessage("TakeDamage", 7);
		Assert.Contains(100 - Get<Unit>("Defender(Clone)").curHealth, new[] { 0f, 3f });
		Find("Archer(Clone)").SendMessage("TakeDamage", 7);
		Assert.Equal(93, Get<Unit>("Archer(Clone)").curHealth);

		Assert.Equal((3, 1), (Pref("Units"), Pref("Enemies")));
		Get<Unit>("Archer(Clone)").curHealth = 0;
		Get<Unit>("Barbarian(Clone)").curHealth = -5;
		Get<EnemyUnit>("Enemy warrior(Clone)").curHealth = 0;
		Do("wait 0.5");
		Assert.Equal((1, 0), (Pref("Units"), Pref("Enemies")));
		Assert.Equal(2, All("Soul(Clone)").Count);
		Do("wait 1");
		Assert.Empty(All("Archer(Clone)"));
		Assert.Empty(All("Enemy warrior(Clone)"));
	}

	[Fact]
	public void TheKillerGrowsOnceByItsAbility()
	{
		Arena();
		Do("press Killer");
		Find("Spawner").SendMessage("Defender");
		var killer = Get<Unit>("Killer(Clone)");
		var defender = Get<EnemyUnit>("Enemy defender(Clone)");
		defender.curHealth = killer.curHealth = 1e6f;
		defender.attacktime = 1e6f;
		for (int i = 0; i < 600 && killer.maxHealth == 100; i++) Do("wait 0.5");
		Assert.Equal(150, killer.maxHealth);
		Assert.Equal(1.5f, killer.transform.localScale.x);
		Assert.Equal(1.5f, killer.hpbg.transform.localScale.x);
		float grown = killer.curHealth;
		Do("wait 60");
		Assert.Equal((150f, grown), (killer.maxHealth, killer.curHealth));
	}

	[Fact]
	public void EnemiesHurtTheCastleRepairAndUpgradeHelpAndItFallsAtZero()
	{
		Arena();
		var castle = Get<Castle>("Castle");
		Find("Spawner").SendMessage("Warrior");
		Do("wait 40");
		Assert.True(castle.curHealth < 1000);
		Assert.NotEmpty(All("Damage text(Clone)"));

		Set("Stone", 0);
		float hurt = castle.curHealth;
		castle.Repair();
		Assert.Equal(hurt, castle.curHealth);
		Set("Stone", 1);
		Do("wait 0.02", "press Repair");
		Assert.Equal(hurt + 100, castle.curHealth);
		Assert.Equal(0, Pref("Stone"));
		castle.curHealth = 990;
		Set("Stone", 1);
		Do("wait 0.02", "press Repair", "wait 0.02");
		Assert.Equal(1000, castle.curHealth);

		Set("Wood", 4);
		Set("Stone", 6);
		castle.Updrade();
		Assert.Equal(1000, castle.maxHealth);
		Set("Stone", 7);
		Do("wait 0.02", "press Upgrade");
		Assert.Equal((1500f, 0, 0, 1), (castle.maxHealth, Pref("Wood"), Pref("Stone"), Pref("Castle")));
		Assert.Equal("castle2", castle.GetComponent<MeshFilter>().mesh.name);
		Do("wait 1");
		Assert.NotEmpty(All("Castle arrow(Clone)"));

		castle.curHealth = 0;
		Do("wait 2.1");
		Assert.True(Active("Defeat"));
		Assert.True(Active("Defeat menu"));
		Assert.Equal(0, Time.timeScale);
	}
}
