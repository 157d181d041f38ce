/*
 * Checks each turret's attack and super in scene 7: tests place turrets through Play, often raise
 * them to level 5 with Level5, let atoms arrive, then step the clock and compare health, speed,
 * score, money and modifiers with exact values. Late holds the wave back so upgrades finish first,
 * and EndsByItself checks that a super times out and restores the collider.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class TurretTests
{
	// Waves held back until the turrets are ready, then a few atoms to use them on.
	static void Late(WaveController waves)
	{
		// The 40 s delay lets Level5's upgrades finish before atoms come, hence FirstAtom(30) in
		// those tests.
		waves.WaveDelay = 40;
		waves.AlphaCount = new[] { 8 };
		waves.BetaCount = new[] { 0 };
		waves.GammaCount = new[] { 0 };
		waves.NeutronCount = new[] { 0 };
	}

	/// <summary>
	/// Four upgrades take the turret from level 1 to 5, where its super becomes usable.
	/// </summary>
	static T Level5<T>(string button, int col, int row) where T : Turret
	{
		Play.Level.UpdateMoney(5000);
		T turret = Play.Place(button, col, row).GetComponent<T>();
		Play.Upgrade(col, row, 4);
		Assert.Equal(5, turret.UpgradeLevel);
		return turret;
	}

	/// <summary>
	/// The super widens the collider (60 for the rail gun), so its return to TotalRange shows the
	/// end was handled.
	/// </summary>
	static void EndsByItself(Turret turret)
	{
		Play.Until(() => !turret.SuperActive, 15);
		Assert.Equal(turret.TotalRange(), turret.GetComponent<SphereCollider>().radius);
		Assert.Empty(Host.Errors);
	}

	/// <summary>
	/// The kill pays 15 on top of the money left after placing.
	/// </summary>
	[Theory]
	[InlineData("RailGun")]
	[InlineData("PlasmaLaser")]
	[InlineData("AntiMatter")]
	[InlineData("Electromagnetic")]
	public void EachDamagingTurretKillsAtomsInItsRange(string kind)
	{
		Play.Start(7);
		Play.Level.UpdateMoney(5000);
		Assert.NotNull(Play.Place(kind, 3, 1));
		int money = Play.Level.Money;
		Play.Until(() => Play.Level.Score > 0, 20);
		Assert.Equal(money + 15, Play.Level.Money);
		Assert.True(Play.Level.Multiplier > 1);
		Assert.NotNull(GameObject.Find("Explosion(Clone)"));
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void AKillAddsScoreTimesMultiplierRaisesItByDistanceAndShowsTheExplosion()
	{
		Play.Start(7);
		Atom atom = Play.FirstAtom();
		LevelController level = Play.Level;
		level.Multiplier = 3;
		// Two waypoints short of the end: score 10 times multiplier 3 is 30, the multiplier rises
		// by 5 to 8, and money reaches 315.
		atom.GetComponent<PathFinder>().Waypoint = atom.GetComponent<PathFinder>().PathFinal.Count - 2;
		atom.TakeDamage(1000, atom.transform.position);
		Assert.Equal(30, level.Score);
		Assert.Equal(3 + 5, level.Multiplier);
		Assert.Equal(315, level.Money);
		Assert.Equal(0, level.GetComponent<WaveController>().EnemyCount);
		GameObject explosion = GameObject.Find("Explosion(Clone)");
		Assert.Equal("SoundList0", explosion.GetComponent<AudioSource>().Played.Single().name);
		// The atom is deactivated on the next step, not inside TakeDamage.
		Host.Step(0.02f);
		Assert.False(atom.gameObject.activeSelf);
		Host.Run(2.1f);
		Assert.False(explosion.activeSelf);
	}

	[Fact]
	public void AKelvinSlowsAtomsInItsRangeAndSellingItGivesTheirSpeedBack()
	{
		Play.Start(7);
		Assert.NotNull(Play.Place("KelvinGun", 3, 1));
		Atom atom = Play.FirstAtom();
		Play.Until(() => atom.SlowStatus, 10);
		// A level-1 Kelvin divides speed by 1.25, and selling it restores a slowed atom at once.
		Assert.Equal(atom.OriginalSpeed / 1.25f, atom.Speed, 3);
		Play.Until(() => !atom.SlowStatus, 10);
		Assert.Equal(atom.OriginalSpeed, atom.Speed);
		Atom next = GameObject.FindGameObjectsWithTag("Atom").Select(a => a.GetComponent<Atom>()).First(a => a != atom);
		Play.Until(() => next.SlowStatus, 10);
		Player.ClickTile(3, 1, false);
		Player.Press("Sell");
		Assert.False(next.SlowStatus);
		Assert.Equal(next.OriginalSpeed, next.Speed);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void AQuantumComputerBoostsANearbyTurretUntilItIsSold()
	{
		Play.Start(7);
		Play.Level.UpdateMoney(5000);
		RailGun gun = Play.Place("RailGun", 3, 1).GetComponent<RailGun>();
		Assert.NotNull(Play.Place("QuantumComputer", 4, 1));
		// 20 base damage times 1.075 gives 21.5.
		Assert.Equal(1.075f, gun.QuantumModifier);
		Assert.Equal(20 * 1.075f, gun.TotalDamage(), 3);
		Player.ClickTile(4, 1, false);
		Player.Press("Sell");
		Assert.Equal(1f, gun.QuantumModifier);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void TheRailGunSuperFiresTheLaserFasterAndEnds()
	{
		Play.Start(7, Late);
		RailGun gun = Level5<RailGun>("RailGun", 3, 1);
		Play.FirstAtom(30);
		Assert.True(Player.Press("Super Railgun"));
		LineRenderer laser = gun.GetComponentInChildren<RailgunLaser>().GetComponent<LineRenderer>();
		Assert.True(laser.enabled);
		Assert.Equal(60, gun.GetComponent<SphereCollider>().radius);
		Play.Until(() => gun.GetComponent<AudioSource>().Played.Any(c => c == gun.SoundList[1]), 5);
		EndsByItself(gun);
		Assert.False(laser.enabled);
	}

	[Fact]
	public void TheLaserSuperMultipliesItsDamageAndTheOtherLasersAssistIt()
	{
		Play.Start(7, Late);
		PlasmaLaserScript super = Level5<PlasmaLaserScript>("PlasmaLaser", 3, 1);
		// The helper's beam ends on the super laser while the super runs, and afterwards is off or
		// aimed elsewhere.
		PlasmaLaserScript helper = Play.Place("PlasmaLaser", 6, 3).GetComponent<PlasmaLaserScript>();
		Atom atom = Play.FirstAtom(30);
		Player.ClickTile(3, 1, false);
		Assert.True(Player.Press("Super Laser"));
		LineRenderer beam = helper.GetComponentInChildren<LineRenderer>();
		Assert.True(beam.enabled);
		Assert.Equal(super.transform.position, beam.GetPosition(1));
		// 10 damage at level 5, times 3, plus the helper's 10: 160 a second.
		Play.Until(() => super.TargetEnemy != null, 5);
		float health = atom.currentHealth;
		Host.Step(0.02f);
		Assert.Equal(health - 160 * 0.02f, atom.currentHealth, 3);
		EndsByItself(super);
		Host.Step(0.02f);
		Assert.True(!beam.enabled || beam.GetPosition(1) != super.transform.position);
	}

	[Fact]
	public void TheAntiMatterSuperPullsAtomsIntoABlackHole()
	{
		Play.Start(7, Late);
		AntiMatterTurretScript generator = Level5<AntiMatterTurretScript>("AntiMatter", 3, 1);
		Atom atom = Play.FirstAtom(30);
		Assert.True(Player.Press("Super AntiMatter"));
		Host.Run(0.1f);
		Assert.True(atom.GetComponent<PathFinder>().BlackHoleBound);
		Play.Until(() => !atom.gameObject.activeSelf, 3);
		Assert.Equal(10, Play.Level.Score);
		EndsByItself(generator);
	}

	[Fact]
	public void AnAtomTheBlackHoleTakesCountsOnceWhenAFrameHoldsTwoPhysicsSteps()
	{
		Play.Start(7, Late);
		AntiMatterTurretScript generator = Level5<AntiMatterTurretScript>("AntiMatter", 3, 1);
		// A 0.2 s hole and 10000 health leave only the hole to kill the atom; score 10 and enemy
		// count 0 show one kill despite 0.04 s frames.
		generator.SuperActiveTime = 0.2f;
		Atom atom = Play.FirstAtom(30);
		atom.startingHealth = atom.currentHealth = 10000;
		Assert.True(Player.Press("Super AntiMatter"));
		// The hole closes before the atom reaches it, and the atom dies on the next physics step.
		Host.Run(0.4f, 0.04f);
		Assert.False(atom.gameObject.activeSelf);
		Assert.Equal(10, Play.Level.Score);
		Assert.Equal(0, Play.Level.GetComponent<WaveController>().EnemyCount);
	}

	[Fact]
	public void TheKelvinSuperSlowsEveryAtomInItsRangeUntilItEnds()
	{
		Play.Start(7, Late);
		AbsoluteKelvinScript kelvin = Level5<AbsoluteKelvinScript>("KelvinGun", 3, 1);
		Atom atom = Play.FirstAtom(30);
		Play.Until(() => atom.SlowStatus, 10);
		Assert.True(Player.Press("Super Kelvin"));
		Host.Run(0.1f);
		Assert.True(atom.SuperSlowStatus);
		// Level 5 slows by 2.25 and the super by 4 more: speed 9 becomes 4, then 1.
		Assert.Equal(atom.OriginalSpeed / 2.25f / 4, atom.Speed, 3);
		EndsByItself(kelvin);
		Assert.False(atom.SuperSlowStatus);
		// Still in range, the atom has the turret's own slow back.
		Assert.Equal(atom.OriginalSpeed / 2.25f, atom.Speed, 3);
	}

	[Fact]
	public void TheElectroSuperPulsesOverTheSuperRange()
	{
		Play.Start(7, Late);
		ElectroScript electro = Level5<ElectroScript>("Electromagnetic", 5, 3);
		Atom atom = Play.FirstAtom(30);
		// Outside normal range yet losing exactly 50 health, the atom shows the pulse reaches the
		// wider super range.
		Assert.True(Vector3.Distance(atom.transform.position, electro.transform.position) > electro.TotalRange());
		Assert.True(Player.Press("Super Electro"));
		Host.Run(0.1f);
		Assert.Equal(atom.startingHealth - 50, atom.currentHealth);
		EndsByItself(electro);
	}

	[Fact]
	public void TheQuantumSuperBoostsTurretsBeyondItsRangeUntilItEnds()
	{
		Play.Start(7, Late);
		Play.Level.UpdateMoney(5000);
		// At (7,4) the gun is beyond the quantum computer's normal boost, as modifier 1 shows.
		RailGun gun = Play.Place("RailGun", 7, 4).GetComponent<RailGun>();
		QuantumComputerScript quantum = Level5<QuantumComputerScript>("QuantumComputer", 2, 0);
		Assert.Equal(1f, gun.QuantumModifier);
		Assert.True(Player.Press("Super Quantum"));
		Assert.Equal(1.5f, gun.QuantumModifier);
		Assert.Equal(1, GameObject.Find("QuantumSuper").GetComponent<ParticleSystem>().PlayCount);
		EndsByItself(quantum);
		Assert.Equal(1f, gun.QuantumModifier);
	}
}
