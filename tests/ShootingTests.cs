/*
 * Exercises shooting and enemies within a running round. Clicks from Levels.Click aim Gibson and
 * fire, and hits feed desireScore, the timer bonus and greatShotCounter. Enemies come from
 * EnemyManager prefabs or its time bands, and ItemManager items are shot or exploded directly.
 * Gibson, Items and Enemies look the scene objects up on each use, as each test loads a fresh
 * level.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class ShootingTests
{
	static Gibson Gibson { get { return Host.Object("Gibson").GetComponent<Gibson>(); } }

	[Fact]
	public void ClickTurnsGibsonShootsFlashesDrawsTheLineAndCountsAMiss()
	{
		Levels.Round();
		// Set to 2 so the miss can be seen resetting it to 0.
		Simulator.greatShotCounter = 2;
		// Point -3, 1 is left of Gibson, so he turns first. The flash, light 5 and line follow
		// after 0.2 s, and the line is off again within 0.1 s.
		Host.Run(Levels.Click(-3, 1));
		Assert.True(Gibson.animation.IsPlaying("turn_180_mod"));
		Assert.Contains("shotFlash at", Host.Run("wait 0.2", "screen"));
		Assert.True(Gibson.animation.IsPlaying("shot_0"));
		Assert.Equal(5f, Gibson.bgLight.intensity);
		LineRenderer line = (LineRenderer) Gibson.GetComponent("LineRenderer");
		string shot = Host.Run("wait 0.04", "screen");
		Assert.True(line.enabled);
		Assert.Equal(new Vector3(0, 1.3f, 0), line.positions[0]);
		Assert.Contains("sound shot", shot);
		Assert.Equal(1, Simulator.shots);
		Assert.Equal(0, Simulator.greatShotCounter);
		Host.Run("wait 0.1");
		Assert.False(line.enabled);
	}

	[Fact]
	public void HitExplodesTheEnemyWithScoreBonusPopUpAndCombo()
	{
		Levels.Round();
		Levels.Spawn(Levels.Enemies.enemyCapsule, 3, 1);
		float timer = Simulator.timer;
		// A capsule hit gives 12 points, and the timer loses the time waited, about 0.2 s, but
		// gains 0.6. The gyro hit 0.55 s later counts as a great shot, +2 s, and adds 15 points,
		// 12 to 27.
		string hit = Host.Run("wait 0.02", Levels.Click(3, 1), "wait 0.15", "screen");
		Assert.DoesNotContain("capsule(Clone) at", hit);
		Assert.Contains("textmesh \"+0.6'\"", hit);
		Assert.Contains("sound enemyExplosion", hit);
		Assert.Equal(12, Simulator.desireScore);
		Assert.Equal(timer - 0.2f + 0.6f, Simulator.timer, 0.05f);
		Levels.Spawn(Levels.Enemies.enemyGyro, 3, 1);
		Assert.Contains("textmesh \"great shot\\n+2'\"", Host.Run("wait 0.4", Levels.Click(3, 1), "wait 0.15", "screen"));
		Assert.Equal(27, Simulator.desireScore);
	}

	[Fact]
	public void NormalShotKnocksTheCubeBackAndOpensIt()
	{
		Levels.Round();
		GameObject cube = Levels.Spawn(Levels.Enemies.enemyCube, 3, 1);
		Host.Run("wait 0.02", Levels.Click(3, 1), "wait 0.15");
		// The cube survives a normal shot, starts its first open stage and is pushed to larger x,
		// away from Gibson.
		Assert.True(cube);
		Assert.True(cube.animation.IsPlaying("open_0"));
		float x = cube.transform.position.x;
		Host.Run("wait 0.2");
		Assert.True(cube.transform.position.x > x);
	}

	[Fact]
	public void CubeOpensStageByStageAndBreaksAfterItsEnduredHits()
	{
		Levels.Round();
		Enemy cube = Levels.Spawn(Levels.Enemies.enemyCube, 3, 1).GetComponent<Enemy>();
		Host.Run("wait 0.02");
		// Every two Armored hits advance one stage, open_3 comes on the seventh, and the eighth
		// breaks the cube for 22 points.
		string[] stages = { "open_0", "open_0", "open_1", "open_1", "open_2", "open_2", "open_3" };
		foreach (string stage in stages) {
			cube.Armored(cube.transform.position);
			Assert.True(cube.animation.IsPlaying(stage), stage);
		}
		cube.Armored(cube.transform.position);
		Host.Run("wait 0.02");
		Assert.False(cube);
		Assert.Equal(22, Simulator.desireScore);
	}

	[Fact]
	public void ChainedKillsMultiplyTheTimeBonus()
	{
		Levels.Round();
		float timer = Simulator.timer;
		for (int i = 0; i < 3; i++)
			Levels.Spawn(Levels.Enemies.enemyCube, i, 4);
		Host.Run("wait 0.02");
		timer = Simulator.timer;
		foreach (Enemy e in Player.objects.FindAll(o => o.name == "cube(Clone)").ConvertAll(o => o.GetComponent<Enemy>()))
			e.Explosion();
		// Three kills in a row pay 2, 4 and 6 s. Once the timer has moved 4 s on, the chain has
		// lapsed, so the next kill pays 2 s and the counter restarts at 1.
		Assert.Equal(timer + 2 + 4 + 6, Simulator.timer, 0.001f);
		Assert.Equal(3, Simulator.greatShotCounter);
		Enemy late = Levels.Spawn(Levels.Enemies.enemyCube, 0, 4).GetComponent<Enemy>();
		Host.Run("wait 0.02");
		Simulator.timer -= 4;
		timer = Simulator.timer;
		late.Explosion();
		Assert.Equal(timer + 2, Simulator.timer, 0.001f);
		Assert.Equal(1, Simulator.greatShotCounter);
	}

	[Fact]
	public void EnemiesSpawnMoveTeleportAndSpeedUp()
	{
		Levels.Round();
		EnemyManager.max_enemies_alive = 4;
		Host.Run("wait 4.1");
		// 4.1 s of spawning gives two capsules. At timerContinuous 150 a capsule then covers 0.8 ×
		// 2 × 0.1 = 0.16 units in 0.1 s, the teleporter reappears at |x| 1.3 to 2.9, and two
		// capsules 0.7 apart push to over 0.9.
		Assert.Equal(2, Player.objects.FindAll(o => o.name == "capsule(Clone)").Count);
		Player.objects.FindAll(o => o.name.EndsWith("(Clone)")).ForEach(o => Object.Destroy(o));
		EnemyManager.max_enemies_alive = 0;
		Simulator.timerContinuous = 150;
		GameObject capsule = Levels.Spawn(Levels.Enemies.enemyCapsule, 4, -2);
		Host.Run("wait 0.04");
		Vector3 before = capsule.transform.position;
		Host.Run("wait 0.1");
		Assert.Equal(0.8f * 2 * 0.1f, Vector3.Distance(before, capsule.transform.position), 0.001f);
		Object.Destroy(capsule);
		GameObject tele = Levels.Spawn(Levels.Enemies.enemyTeleport, 2, 3);
		Host.Run("wait 0.1");
		Assert.True(tele.animation.IsPlaying("teleport_mod"));
		Host.Run("wait 1");
		Assert.True(tele.animation.IsPlaying("idle"));
		Assert.InRange(System.Math.Abs(tele.transform.position.x), 1.3f, 2.9f);
		Object.Destroy(tele);
		GameObject a = Levels.Spawn(Levels.Enemies.enemyCapsule, 1.5f, -1), b = Levels.Spawn(Levels.Enemies.enemyCapsule, 2.2f, -1);
		Host.Run("wait 0.3");
		Assert.True(Vector3.Distance(a.transform.position, b.transform.position) > 0.9f);
	}

	[Fact]
	public void EnemyMixFollowsThePlayTime()
	{
		Levels.Round();
		EnemyManager.max_enemies_alive = 40;
		(double time, string tags)[] bands = { (10, "Untagged"), (60, "e_gyro"), (100, "e_cube"), (150, "e_gyro e_tele") };
		foreach ((double time, string tags) in bands) {
			Simulator.timerContinuous = time;
			Levels.Enemies.UpdateEnemiesPercent();
			for (int i = 0; i < 4; i++)
				Levels.Enemies.Generate();
			List<string> found = Player.objects.FindAll(o => o.name.EndsWith("(Clone)")).ConvertAll(o => o.tag);
			Assert.Equal(tags, string.Join(" ", found.Distinct().OrderBy(t => t)));
			Player.objects.FindAll(o => o.name.EndsWith("(Clone)")).ForEach(o => Object.Destroy(o));
			// The wait lets the destroyed clones leave before the next band is counted.
			Host.Run("wait 0.02");
		}
	}

	[Fact]
	public void EnemyTouchingGibsonKillsHimAndEndsTheRound()
	{
		Levels.Round();
		// Placed at 0.5, 1, the capsule touches Gibson at once, and the summary follows within 8
		// s.
		Levels.Spawn(Levels.Enemies.enemyCapsule, 0.5f, 1);
		string death = Host.Run("wait 0.1", "screen");
		Assert.False(Gibson.alive);
		Assert.Contains("sound die", death);
		Assert.Contains("FX_wave(Clone) at", death);
		Assert.Contains("music stopped", death);
		Assert.Contains("ACCURACY", Host.Run("wait 8", "screen"));
	}

	static ItemManager Items { get { return Host.Object("ItemManager").GetComponent<ItemManager>(); } }

	[Fact]
	public void ItemsDropEveryTwentySecondsAndActWhenShot()
	{
		Levels.Round();
		Host.Run("wait 16");
		Simulator.timer = 9.5f;
		Host.Run("wait 1.1");
		// With the timer cut to 9.5 s after 16 s of play, the item dropped by 17.1 s is the clock.
		Assert.Equal("item_clock", Player.objects.Find(o => o.layer == Simulator.LAYER_ITEM).tag);
		Simulator.timer = 30;
		Levels.Spawn(Items.items[0], -4.5f, 1);
		Assert.Contains("textmesh \"EXTRA TIME!!!\"", Host.Run("wait 0.02", Levels.Click(-4.5f, 1), "wait 0.4", "screen"));
		// Shooting items[0] with 30 s left brings the timer to about 40.
		Assert.Equal(40, Simulator.timer, 0.5f);

		GameObject enemy = Levels.Spawn(Levels.Enemies.enemyCapsule, 2, -1);
		Host.Run("wait 0.02");
		Levels.Spawn(Items.items[2], 5, 1).GetComponent<Item>().Explosion();
		Vector3 frozen = enemy.transform.position;
		Host.Run("wait 2.5");
		// items[2] holds enemies still for over 2.5 s but under 3.5 s, and items[3] destroys them.
		Assert.Equal(frozen, enemy.transform.position);
		Host.Run("wait 1");
		Assert.NotEqual(frozen, enemy.transform.position);
		Levels.Spawn(Items.items[3], 5, 1).GetComponent<Item>().Explosion();
		Host.Run("wait 0.1");
		Assert.False(enemy);

		GameObject leaving = Levels.Spawn(Items.items[1], 7.5f, 1);
		Host.Run("wait 0.1");
		Assert.True(leaving);
		Host.Run("wait 2");
		// items[1] left unshot vanishes between 0.1 and 2.1 s after it spawns.
		Assert.False(leaving);
	}

	[Fact]
	public void PowerGunLastsSixShotsCountingDown()
	{
		Levels.Round();
		Levels.Spawn(Items.items[1], -4.5f, 1);
		Host.Run("wait 0.02", Levels.Click(-4.5f, 1), "wait 0.4");
		Assert.True(Gibson.onShotPower);
		Assert.Equal("x6", Gibson.shotPowerText.text);
		for (int shot = 5; shot >= 1; shot--) {
			// The sides alternate so each shot turns Gibson; the shot after x1 ends the power gun
			// and hides its counter.
			Host.Run(Levels.Click(shot % 2 == 0 ? 3 : -3, 1), "wait 0.4");
			Assert.Equal("x" + shot, Gibson.shotPowerText.text);
		}
		Host.Run(Levels.Click(3, 1), "wait 0.4");
		Assert.False(Gibson.onShotPower);
		Assert.False(Gibson.shotPowerText.enabled);
	}
}
