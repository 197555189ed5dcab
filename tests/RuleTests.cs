/*
 * Runs the game through the Game base helpers in xUnit tests. Each test sets up objects, acts
 * through simulated input or by changing components directly, advances time with Host, then
 * asserts on shown text or component state.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// The rules that the game rests on, related cases together.
/// </summary>
public class RuleTests : Game {

	[Fact]
	public void GameOverGivesTheMedalForTheKillsAndKeepsTheBest() {
		// The 39 case comes after 40, so the best score must stay at 40 after a lower result, as
		// checked after the loop.
		var cases = new[] { (9, "No Medal: ", "NoMedal"), (10, "Bronze: ", "Bronze"), (20, "Silver: ", "Silver"), (30, "Gold: ", "Gold"), (40, "Platimun: ", "Platinum"), (39, "Gold: ", "Gold") };
		foreach (var (kills, text, medal) in cases) {
			Load("Manor");
			GameObject enemy = Spawn("KnifeSpawner", new Vector3(0, 0, 5));
			enemy.GetComponent<Score>().count = kills;
			// Hurting the enemy and then the player by 100 ends the game, and a 0.1 s run lets the
			// game-over text appear.
			enemy.GetComponent<Health>().Hurt(100);
			Find("Player").GetComponent<Health>().Hurt(100);
			Host.Run(0.1f);
			Assert.True(Shows(text + kills + " Kills") && Shows(medal), text + kills);
		}
		Assert.True(Shows("Best: 40 Kills"));
	}

	[Fact]
	public void QualitySliderNamesEveryLevel() {
		Load("Menu");
		Click(60, 175);
		string[] names = { "Fastest", "Fast", "Simple", "Good", "Beautiful", "Fantastic" };
		for (int level = 5; level >= 0; level--) {
			// Level 0 clicks x 301, and level 5 gives 301 + 392 = 693, clamped to 692.
			Click(System.Math.Min(301 + 78.4f * level, 692), 210);
			Host.Frame();
			Assert.Equal(level, QualitySettings.GetQualityLevel());
			Assert.True(Shows("Quality: " + names[level]));
		}
	}

	[Fact]
	public void ShotsHurtOnlyHitBoxesAndMarkOnlyWhatHasNoHealth() {
		Gun gun = TakeRifle();
		gun.inac = gun.rotRecoil = 0;
		GameObject enemy = Spawn("KnifeSpawner", new Vector3(0, 0, 3));
		enemy.GetComponent<Enemy>().enabled = false;
		// With the spine's multiplier gone, the hit does no damage, and no hole is left because
		// the hit object has health.
		Object.Destroy(Find("Spine").GetComponent<HitBoxMultiplier>());
		Host.Frame();
		Press("Fire1");
		Assert.Equal(100, enemy.GetComponent<Health>().hp);
		Assert.Equal(0, Count("BulletHole"));
		enemy.transform.position = new Vector3(5, 0, 3);
		// Waiting 0.3 s lets the fire delay pass, so the second shot misses the moved enemy and
		// leaves one hole.
		Host.Run(0.3f);
		Press("Fire1");
		Assert.Equal(1, Count("BulletHole"));
	}

	[Fact]
	public void ShotsPushBodiesOnThePhysicsStep() {
		Gun gun = TakeRifle();
		gun.inac = 0;
		GameObject drone = Spawn("DroneSpawner", new Vector3(0, 1.5f, 4));
		drone.GetComponent<DroneCtrl>().enabled = false;
		Rigidbody body = drone.GetComponent<Rigidbody>();
		body.useGravity = false;
		Press("Fire1");
		Assert.Equal(20, drone.GetComponent<Health>().hp);
		// The push is not applied at the shot but on the next physics step, giving about 19 to 20
		// on z.
		Assert.Equal(0, body.velocity.z);
		Host.Frame();
		Assert.InRange(body.velocity.z, 19, 20);
	}

	[Fact]
	public void WeaponsSwitchOnlyToAHeldGunAndOnlyOnceTheKnifeHasCooled() {
		Load("Manor");
		Press("Weapon1");
		Host.Frame();
		Assert.True(Find("Knife").activeSelf);
		Press("Use");
		Press("Weapon2");
		Host.Frame();
		// Firing the knife starts its cooldown, so the next switch does not take effect until 0.3
		// s have passed.
		Press("Fire1");
		Press("Weapon1");
		Host.Frame();
		Assert.True(Find("Knife").activeSelf);
		Host.Run(0.3f);
		Press("Weapon1");
		Host.Frame();
		Assert.True(Find("Rifle").activeSelf);
	}

	[Fact]
	public void ReloadWaitsForTheFireDelayAndSkipsAFullMagazine() {
		Gun gun = TakeRifle();
		Press("Reload");
		// A full magazine skips the reload, and right after firing the reload waits for the fire
		// delay.
		Assert.False(gun.loading);
		Press("Fire1");
		Press("Reload");
		Assert.False(gun.loading);
		Host.Run(0.3f);
		Press("Reload");
		Assert.True(gun.loading);
	}

	[Fact]
	public void PauseStopsFallingAndFiring() {
		Load("Manor");
		Press("Use");
		GameObject player = Player(0, 0);
		player.transform.position = new Vector3(0, 1, 0);
		// While paused, neither firing nor falling changes anything; after unpausing, the player
		// falls to y 0.
		Press("Menu");
		float y = player.transform.position.y;
		Press("Fire1");
		Host.Run(1);
		Assert.Equal(30, Find("Rifle").GetComponent<Gun>().ammo);
		Assert.Equal(y, player.transform.position.y);
		Press("Menu");
		Host.Run(1);
		Assert.Equal(0, player.transform.position.y, 2);
	}
}
