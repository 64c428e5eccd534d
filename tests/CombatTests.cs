/*
 * Sets player units against enemies sent by the Spawner through SendMessage, and against the
 * castle. Damage comes from the fights or from SendMessage TakeDamage. The Units and Enemies prefs
 * count the living on each side, and souls mark some deaths.
 */
using UnityEngine;
using Xunit;

public class CombatTests : Play
{
	[Fact]
	public void ArchersStopAtTheirRangeHurtEachOtherAndTheLoserDiesLeavingASoul()
	{
		Arena();
		Do("press Archer");
		Find("Spawner").SendMessage("Archer");
		var archer = Get<Unit>("Archer(Clone)");
		var enemy = Get<EnemyUnit>("Enemy archer(Clone)");
		Do("wait 1");
		// Waits in up to 100 steps of 0.2 s until the archer stops. It expects the two archers 11
		// to 12 apart, and the same gap 4 s later while both are hurt.
		for (int i = 0; i < 100 && archer.GetComponent<Rigidbody>().velocity.x != 0; i++) Do("wait 0.2");
		float gap = enemy.transform.position.x - archer.transform.position.x;
		Assert.InRange(gap, 11, 12);
		Do("wait 4");
		Assert.Equal(gap, enemy.transform.position.x - archer.transform.position.x);
		Assert.True(archer.curHealth < 100 && enemy.curHealth < 100);
		Assert.Contains(Host.Objects(), go => go.name == "Damage text(Clone)" && go.GetComponent<TextMesh>().text != "");

		// Fights on for up to 300 steps until one side dies. Exactly one unit stays counted, one
		// soul appears, and the survivor moves again within 0.5 s.
		for (int i = 0; i < 300 && archer.gameObject.activeInHierarchy && enemy.gameObject.activeInHierarchy; i++) Do("wait 0.2");
		Component winner = archer.gameObject.activeInHierarchy ? archer : enemy;
		Assert.Equal(1, Pref("Units") + Pref("Enemies"));
		Assert.Single(All("Soul(Clone)"));
		Do("wait 0.5");
		Assert.NotEqual(0, winner.GetComponent<Rigidbody>().velocity.x);
	}

	[Fact]
	public void DefendersHalveDamageAndADeadUnitCountsOnceAndOnlyNonWarriorsLeaveSouls()
	{
		Arena();
		Do("press Defender", "press Archer", "press Barbarian", "wait 0.02");
		Find("Spawner").SendMessage("Warrior");
		Do("wait 0.02");
		// From the same 7 damage, the defender is expected to lose 0 or 3, while the archer loses
		// all 7, leaving 93.
		Find("Defender(Clone)").SendMessage("TakeDamage", 7);
		Assert.Contains(100 - Get<Unit>("Defender(Clone)").curHealth, new[] { 0f, 3f });
		Find("Archer(Clone)").SendMessage("TakeDamage", 7);
		Assert.Equal(93, Get<Unit>("Archer(Clone)").curHealth);

		Assert.Equal((3, 1), (Pref("Units"), Pref("Enemies")));
		// Health at or below zero kills. Three deaths leave Units 1 and Enemies 0 but only two
		// souls, and the bodies are gone a second later.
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
		// Huge health on both sides and a huge attack time keep the fight going. The killer grows
		// once: max health goes from 100 to 150, and the body and health bar scale by 1.5.
		defender.curHealth = killer.curHealth = 1e6f;
		defender.attacktime = 1e6f;
		for (int i = 0; i < 600 && killer.maxHealth == 100; i++) Do("wait 0.5");
		Assert.Equal(150, killer.maxHealth);
		Assert.Equal(1.5f, killer.transform.localScale.x);
		Assert.Equal(1.5f, killer.hpbg.transform.localScale.x);
		float grown = killer.curHealth;
		// 60 more seconds change neither max nor current health, so the growth does not repeat.
		Do("wait 60");
		Assert.Equal((150f, grown), (killer.maxHealth, killer.curHealth));
	}

	[Fact]
	public void EnemiesHurtTheCastleRepairAndUpgradeHelpAndItFallsAtZero()
	{
		Arena();
		var castle = Get<Castle>("Castle");
		Find("Spawner").SendMessage("Warrior");
		// 40 s gives the warrior time to reach and hurt the castle.
		Do("wait 40");
		Assert.True(castle.curHealth < 1000);
		Assert.NotEmpty(All("Damage text(Clone)"));

		// Repair with 0 Stone changes nothing. With 1 Stone it adds 100 and spends the Stone, and
		// from 990 it stops at the 1000 maximum.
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

		// Upgrade needs Wood 4 and Stone 7. At Stone 6 nothing changes; at 7, max health goes from
		// 1000 to 1500, both stocks drop to 0, Castle becomes 1 and the mesh becomes castle2.
		Set("Wood", 4);
		Set("Stone", 6);
		castle.Updrade();
		Assert.Equal(1000, castle.maxHealth);
		Set("Stone", 7);
		Do("wait 0.02", "press Upgrade");
		Assert.Equal((1500f, 0, 0, 1), (castle.maxHealth, Pref("Wood"), Pref("Stone"), Pref("Castle")));
		Assert.Equal("castle2", castle.GetComponent<MeshFilter>().mesh.name);
		var warrior = Get<EnemyUnit>("Enemy warrior(Clone)");
		// The upgraded castle hurts the warrior within 3 s.
		Do("wait 3");
		Assert.True(warrior.curHealth < 100);

		// At zero health, Defeat and its menu are showing after 2.1 s, and time scale is 0.
		castle.curHealth = 0;
		Do("wait 2.1");
		Assert.True(Active("Defeat"));
		Assert.True(Active("Defeat menu"));
		Assert.Equal(0, Time.timeScale);
	}
}
