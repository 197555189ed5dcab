/*
 * Drives the example's scenes through the Host loop and checks each game behaviour by what it
 * leaves behind: object counts, transforms, health, the GUI text recorded in GUI.drawn and the
 * loaded level name. Each test starts from the Game constructor's reset of time, sensitivity and
 * input, loads its own level, then sets axes or presses buttons, advances time with Host.Frame or
 * Host.Run, and asserts. Input, GUI.drawn, Time and the current level are static, so one test's
 * leftovers would show in the next without that reset and the one-at-a-time rule.
 */
using System.Linq;
using System.Threading.Tasks;
using Pathfinding;
using Pathfinding.Util;
using UnityEngine;
using Xunit;

/// <summary>
/// One test for each thing the game does, played through the scripts as the example's scenes join them.
/// </summary>
public class JobTests : Game {

	[Fact]
	public void EffectsGoWhenTheirTimeIsUp() {
		Load("Manor");
		GameObject dust = (GameObject)Object.Instantiate(Find("Rifle").GetComponent<Gun>().dust, Vector3.zero, Quaternion.identity);
		// The dust must last between 0.9 and 1.1 seconds; the asserts use the object's bool
		// conversion, which turns false once it is destroyed.
		Host.Run(0.9f);
		Assert.True(dust);
		Host.Run(0.2f);
		Assert.False(dust);
	}

	[Fact]
	public void LogoLoadsTheMenuAfterThreeSeconds() {
		Load("Logo");
		// 2.9 and then 0.2 more seconds bracket the three-second switch to the menu.
		Host.Run(2.9f);
		Assert.Equal("Logo", Application.loadedLevelName);
		Host.Run(0.2f);
		Assert.Equal("Menu", Application.loadedLevelName);
	}

	[Fact]
	public void MenuShowsTheMapsAndTheControls() {
		Load("Menu");
		// A click lands on whatever OnGUI element's rect holds the point in the next frame; 60,75
		// is expected to open the maps list, 60,275 the controls, and 310,160 to pick Manor.
		Click(60, 75);
		Assert.True(Shows("Maps:") && Shows("Manor") && Shows("Hotel"));
		Click(60, 275);
		Assert.Contains(GUI.drawn, line => line.Contains("W A S D - Move"));
		Click(60, 75);
		Click(310, 160);
		Assert.Equal("Manor", Application.loadedLevelName);
	}

	[Fact]
	public void SettingsSetQualityAndSensitivity() {
		Load("Menu");
		Click(60, 175);
		// The extra Frame after the click lets OnGUI draw the label again with the quality level
		// the slider set.
		Click(300, 210);
		Host.Frame();
		Assert.Equal(0, QualitySettings.GetQualityLevel());
		Assert.True(Shows("Quality: Fastest"));
		// The first click is expected to set horizontal sensitivity to 15.5 and the second to set
		// vertical sensitivity to 1, which shows as 1.00.
		Click(496, 310);
		Click(300, 410);
		Host.Frame();
		Assert.Equal(15.5f, MouseSensitivity.mousesenseX);
		Assert.True(Shows("Horizontal Sensitivity: 15.50") && Shows("Vertical Sensitivity: 1.00"));
	}

	[Fact]
	public void PlayerFallsThenWalksAndStrafes() {
		Load("Manor");
		GameObject player = Find("Player");
		// Starting 1 unit up, one second of falling must leave the player resting on the floor at
		// y 0, to two decimals.
		player.transform.position = new Vector3(0, 1, 0);
		Host.Run(1);
		Assert.Equal(0, player.transform.position.y, 2);
		Input.SetAxis("Horizontal", 1);
		Host.Run(0.5f);
		Input.SetAxis("Horizontal", 0);
		// Half a second of full Horizontal input must cover 1.5 to 2.5 units, a walking speed
		// between 3 and 5 per second.
		Assert.InRange(player.transform.position.x, 1.5f, 2.5f);
		// rotHori is read before walking backwards so that the last assert can show the walking
		// bob changed it.
		float bob = Find("Camera").GetComponent<MouseLook>().rotHori;
		Input.SetAxis("Vertical", -1);
		Host.Run(0.5f);
		Input.SetAxis("Vertical", 0);
		Assert.InRange(player.transform.position.z, -2.5f, -1.5f);
		Assert.NotEqual(bob, Find("Camera").GetComponent<MouseLook>().rotHori);
	}

	[Fact]
	public void CrouchLowersAndSlowsAndStaysUnderTheBeam() {
		Load("Manor");
		GameObject player = Player(-2, 0);
		CharacterController body = player.GetComponent<CharacterController>();
		Input.SetButton("Crouch", true);
		Host.Run(1);
		// Holding Crouch for a second must bring the controller height down to 0.8.
		Assert.Equal(0.8f, body.height, 2);
		Input.SetAxis("Horizontal", -1);
		Host.Run(1);
		Input.SetAxis("Horizontal", 0);
		// Crouched, one second to the left covers about 2 units, from x -2 to about -4.
		Assert.InRange(player.transform.position.x, -4.2f, -3.8f);
		Input.SetButton("Crouch", false);
		Host.Run(1);
		// Releasing Crouch under the beam near x -4 must leave the height at 0.8, while back at x
		// -2 it rises to 1.8.
		Assert.Equal(0.8f, body.height, 1);
		Player(-2, 0);
		Host.Run(1);
		Assert.Equal(1.8f, body.height, 2);
	}

	[Fact]
	public void MouseTurnsThePlayerAndTiltsTheCamera() {
		Load("Manor");
		Input.SetAxis("Mouse X", 1);
		Input.SetAxis("Mouse Y", 1);
		Host.Run(0.2f);
		Input.SetAxis("Mouse X", 0);
		Input.SetAxis("Mouse Y", 0);
		Host.Run(0.5f);
		// With sensitivity 10, 0.2 s of full mouse input is expected to turn the player 20 degrees
		// and pitch the camera to 340, that is -20; the idle half second checks that neither keeps
		// turning.
		Assert.Equal(20, Find("Player").transform.eulerAngles.y, 1);
		Assert.Equal(340, Find("Camera").transform.eulerAngles.x, 1);
		MouseSensitivity.mousesenseY = 30;
		Input.SetAxis("Mouse Y", -1);
		Host.Run(1);
		// At sensitivity 30 a full second of downward input would overshoot, so the pitch must
		// stop at 88 degrees.
		Assert.Equal(88, Find("Camera").transform.eulerAngles.x, 1);
	}

	[Fact]
	public void UseShowsWhatIsInReach() {
		Load("Manor");
		Assert.True(Shows("crosshair") && Shows("Rifle (Press E)"));
		// Moving the rifle to head height 2 units ahead puts it out of use, and one Frame draws
		// the GUI again without its prompt.
		Find("Rifle").transform.position = new Vector3(0, 1.5f, 2);
		Host.Frame();
		Assert.False(Shows("Rifle (Press E)"));
	}

	[Fact]
	public void DoorOpensInReachAndShutsAgain() {
		Load("Manor");
		Player(4, 0);
		GameObject door = Find("Door");
		// At z 2.1 the door is out of reach, so Use leaves it at 0; at 1.1 it opens to 90 and a
		// second Use shuts it.
		door.transform.position = new Vector3(4, 1.5f, 2.1f);
		Host.Frame();
		Press("Use");
		Host.Run(1);
		Assert.Equal(0, door.transform.localEulerAngles.z, 1);
		door.transform.position = new Vector3(4, 1.5f, 1.1f);
		Host.Frame();
		Press("Use");
		Host.Run(2);
		Assert.Equal(90, door.transform.localEulerAngles.z, 0);
		Press("Use");
		Host.Run(2);
		Assert.Equal(0, door.transform.localEulerAngles.z, 0);
		// One that starts at 300 degrees opens past 360 and stays open.
		door.transform.position = new Vector3(4, 1.5f, 2.1f);
		GameObject turned = (GameObject)Object.Instantiate(door, new Vector3(4, 1.5f, 1.1f), Quaternion.Euler(new Vector3(0, 0, 300)));
		Host.Frame();
		Press("Use");
		Host.Run(2);
		Assert.Equal(30, turned.transform.localEulerAngles.z, 0);
		Host.Run(0.5f);
		Assert.Equal(30, turned.transform.localEulerAngles.z, 0);
	}

	[Fact]
	public void ElevatorOpensDingsAndStartsItsSpawners() {
		Load("Manor");
		Player(0, 14.5f);
		// A Frame before each Use lets the player's new place take effect before the button is
		// pressed.
		Host.Frame();
		Press("Use");
		Host.Run(1);
		GameObject lift = Find("Elevator");
		// Opening moves the elevator to x 2.2 and plays the clip named ding.
		Assert.Equal(2.2f, lift.transform.position.x, 1);
		Assert.Equal("ding", lift.GetComponent<AudioSource>().lastPlayed.name);
		// About six seconds after opening, all three spawners must have made something.
		Host.Run(5.1f);
		Assert.All(new[] { "KnifeSpawner", "GunnerSpawner", "DroneSpawner" }, s => Assert.True(Find(s).GetComponent<Spawner>().count > 0));
		// Standing inside at x 2.2, Use closes it back to x 0, and from outside again it reopens.
		Player(2.2f, 14.5f);
		Host.Frame();
		Press("Use");
		Host.Run(1);
		Assert.Equal(0, lift.transform.position.x, 1);
		Player(0, 14.5f);
		Host.Frame();
		Press("Use");
		Host.Run(1);
		Assert.Equal(2.2f, lift.transform.position.x, 1);
	}

	[Fact]
	public void SpawnerKeepsItsMaxAlive() {
		Load("Manor");
		Spawner spawner = Find("KnifeSpawner").GetComponent<Spawner>();
		// Equal minimum and maximum times of 0.1 fix the spawn interval, so one second is enough
		// to reach the limit of 2 enemies.
		spawner.minTime = spawner.maxTime = 0.1f;
		spawner.Trig();
		Host.Run(1);
		Assert.Equal(2, Object.FindObjectsOfType(typeof(Enemy)).Length);
		((Enemy)Object.FindObjectsOfType(typeof(Enemy))[0]).GetComponent<Health>().Hurt(100);
		// After one enemy is killed and a Frame passes, the spawner's count drops to 1; within 0.2
		// s a new one brings it back to 2.
		Host.Frame();
		Assert.Equal(1, spawner.count);
		Host.Run(0.2f);
		Assert.Equal(2, Object.FindObjectsOfType(typeof(Enemy)).Length);
	}

	[Fact]
	public void ButtonTogglesItsFlare() {
		Load("Manor");
		Player(-2, 14.5f);
		Host.Frame();
		LensFlare flare = Find("ElevatorButton").GetComponentInChildren<LensFlare>();
		// Press runs one frame itself, so each Use toggles the flare with no extra Frame.
		Press("Use");
		Assert.True(flare.enabled);
		Press("Use");
		Assert.False(flare.enabled);
	}

	[Fact]
	public void TimedUseRunsAfterItsTickAndEveryFrameWhenTriggered() {
		Load("Manor");
		LensFlare flare = Find("Lamps").GetComponentInChildren<LensFlare>();
		// The lamps' tick is expected at 5 s: still off at 4.9, on by 5.1.
		Host.Run(4.9f);
		Assert.False(flare.enabled);
		Host.Run(0.2f);
		Assert.True(flare.enabled);
		TimedEnvUse timed = Find("Lamps").GetComponent<TimedEnvUse>();
		// With both flags set, the flare toggles every frame: off, then on again.
		timed.boolTrigger = timed.trigger = true;
		Host.Frame();
		Assert.False(flare.enabled);
		Host.Frame();
		Assert.True(flare.enabled);
	}

	[Fact]
	public void PickupEquipsAndSwapsGuns() {
		Load("Manor");
		WeaponUser user = Find("Camera").GetComponent<WeaponUser>();
		Press("Use");
		GameObject rifle = Find("Rifle");
		Assert.Same(rifle, user.guns[0]);
		Assert.Equal("Weapons", rifle.transform.parent.name);
		Assert.True(rifle.GetComponent<Gun>().enabled);
		// At x 2 the sniper is in reach, and taking it must drop the rifle at the player's x,
		// unparented and disabled.
		Player(2, 0);
		Host.Frame();
		Press("Use");
		Assert.Equal("Sniper", user.guns[0].name);
		Assert.Null(rifle.transform.parent);
		Assert.Equal(2, rifle.transform.position.x, 2);
		Assert.False(rifle.GetComponent<Gun>().enabled);
	}

	[Fact]
	public void WeaponsSwitchOnceCooledAndSwayWhileWalking() {
		GameObject rifle = TakeRifle().gameObject;
		// A shot starts a wait, so a Weapon2 press straight after it is ignored; 0.3 s later the
		// same press brings out the knife.
		Press("Fire1");
		Press("Weapon2");
		Host.Frame();
		Assert.True(rifle.activeSelf);
		Host.Run(0.3f);
		Press("Weapon2");
		Host.Frame();
		Assert.False(rifle.activeSelf);
		Assert.True(Find("Knife").activeSelf);
		Press("Weapon1");
		Host.Frame();
		Assert.True(rifle.activeSelf);
		Input.SetAxis("Vertical", 1);
		Host.Run(0.5f);
		// Walking forward for half a second must move the weapon holder away from x 0.2.
		Assert.NotEqual(0.2f, Find("Weapons").transform.localPosition.x, 3);
	}

	[Fact]
	public void KnifeHurtsAHitBoxOncePerRof() {
		// Unlike Load, this runs no frame, so the knife is placed before any frame passes.
		Host.Load("Manor");
		// It rests where it is put until it swings.
		Transform knife = Find("Knife").transform;
		knife.localPosition = new Vector3(0.1f, 0, 0);
		Host.Run(0.5f);
		Assert.Equal(0.1f, knife.localPosition.x, 3);
		Player(-2, 0);
		// inac is set to 0 and the enemy stands 1.2 units in front of the player.
		knife.GetComponent<Knife>().inac = 0;
		GameObject enemy = Spawn("KnifeSpawner", new Vector3(-2, 0, 1.2f));
		Press("Fire1");
		Press("Fire1");
		// Two presses in consecutive frames leave hp at 75 and one Dust, so only the first swing
		// hit.
		Assert.Equal(75, enemy.GetComponent<Health>().hp);
		Assert.Equal(1, Count("Dust"));
		Assert.NotEqual(0, Find("Camera").GetComponent<MouseLook>().rotHori);
		Host.Run(0.3f);
		// At z 6.5 the swing meets level geometry and leaves a single bullet hole.
		Player(-2, 6.5f);
		Host.Frame();
		Press("Fire1");
		Assert.Equal(1, Count("BulletHole"));
	}

	[Fact]
	public void GunShotHurtsByMultiplierButNotThroughAShield() {
		Gun gun = TakeRifle();
		gun.inac = 0;
		gun.rotRecoil = 0;
		gun.power = 1;
		GameObject enemy = Spawn("KnifeSpawner", new Vector3(0, 0, 3));
		enemy.GetComponent<Enemy>().enabled = false;
		Find("Spine").GetComponent<HitBoxMultiplier>().multiplier = 2.5f;
		Press("Fire1");
		// One shot of power 1 on the spine with multiplier 2.5 must leave hp at 98 and ammo at 29,
		// which the HUD shows.
		Assert.Equal(98, enemy.GetComponent<Health>().hp);
		Assert.Equal(29, gun.ammo);
		Assert.True(Shows("29"));
		Assert.All(new[] { "Tracer", "Casing", "Flash", "Fire", "Smoke", "Dust" }, name => Assert.Equal(1, Count(name)));
		Host.Run(3.1f);
		// Each effect is made once by the shot and all of them are gone within 3.1 s.
		Assert.All(new[] { "Tracer", "Casing", "Flash", "Fire", "Smoke", "Dust" }, name => Assert.Equal(0, Count(name)));
		// Renamed to shield, the spine stops the same shot, so hp stays at 98.
		Find("Spine").name = "shield";
		Press("Fire1");
		Assert.Equal(98, enemy.GetComponent<Health>().hp);
	}

	[Fact]
	public void ReloadFillsTheMagazineUnlessPutAway() {
		Gun gun = TakeRifle();
		gun.ammo = 1;
		// The first shot spends the last round, so the next press shows RELOADING, and 2 s later
		// the magazine holds 30.
		Press("Fire1");
		Host.Run(0.3f);
		Press("Fire1");
		Assert.True(Shows("RELOADING"));
		Host.Run(2);
		Assert.Equal(30, gun.ammo);
		Press("Fire1");
		Host.Run(0.3f);
		// A reload started and then cut short by a weapon switch must not finish: after 2.1 s away
		// the rifle returns with 0.
		Press("Reload");
		Press("Weapon2");
		Host.Run(2.1f);
		Press("Weapon1");
		Host.Frame();
		Assert.Equal(0, gun.ammo);
	}

	[Fact]
	public void SecondButtonSwitchesFireModeOrScope() {
		Gun rifle = TakeRifle();
		Press("Fire2");
		Host.Frame();
		Assert.True(Shows("FullAuto"));
		Input.SetButton("Fire1", true);
		Host.Run(1);
		Input.SetButton("Fire1", false);
		// In FullAuto, holding Fire1 for a second from a full 30 spends 4 to 6 rounds.
		Assert.InRange(rifle.ammo, 24, 26);
		Player(2, 0);
		Host.Run(0.6f);
		Press("Use");
		Host.Frame();
		Camera cam = Find("Camera").GetComponent<Camera>();
		Press("Fire2");
		// On the sniper, Fire2 scopes in, taking the camera from 60 to 50, and a second press
		// takes it back.
		Assert.Equal(50, cam.fieldOfView);
		Host.Frame();
		Assert.True(Shows("Scoped In"));
		Press("Fire2");
		Assert.Equal(60, cam.fieldOfView);
	}

	[Fact]
	public void BrokenGunDropsAndGoes() {
		GameObject rifle = TakeRifle().gameObject;
		// With breakChance at 100 the next shot breaks the rifle: the slot empties, the knife
		// comes out, and the rifle falls free and is gone after 20 s.
		rifle.GetComponent<Gun>().breakChance = 100;
		Press("Fire1");
		Host.Frame();
		WeaponUser user = Find("Camera").GetComponent<WeaponUser>();
		Assert.Null(user.guns[0]);
		Assert.True(Find("Knife").activeSelf);
		Assert.Null(rifle.transform.parent);
		Host.Run(1);
		Assert.True(rifle.transform.position.y < 1);
		Host.Run(19);
		Assert.False(rifle);
	}

	[Fact]
	public void KnifeEnemyWalksRoundTheWallAndStabs() {
		Load("Manor");
		GameObject enemy = Spawn("KnifeSpawner", new Vector3(3, 0, 14));
		Host.Run(1);
		Path path = enemy.GetComponent<CharacterMoveSeek>().path;
		// The path must have no waypoint in the strip with |x| under 4 and z within 0.5 of 8, the
		// wall between the spawn point and the player.
		Assert.DoesNotContain(path.vectorPath, p => Mathf.Abs(p.x) < 4 && Mathf.Abs(p.z - 8) < 0.5f);
		// It walks at its speed, however far its next waypoint is.
		Vector3 at = enemy.transform.position;
		Host.Run(1);
		// In one second it covers 1.5 to 2.01 units, a speed of about 2.
		Assert.InRange(Vector3.Distance(at, enemy.transform.position), 1.5f, 2.01f);
		Host.Run(8);
		Assert.InRange(Vector3.Distance(enemy.transform.position, Find("Player").transform.position), 0.5f, 1.2f);
		Assert.Equal(0, enemy.GetComponent<Animator>().GetInteger("State"));
		int hp = Find("Player").GetComponent<Health>().hp;
		Host.Run(1.2f);
		// After eight more seconds it stands 0.5 to 1.2 from the player with State 0, and 1.2 s
		// more must take exactly two blows of dmg.
		Assert.Equal(hp - 2 * enemy.GetComponent<Enemy>().dmg, Find("Player").GetComponent<Health>().hp);
	}

	[Fact]
	public void GunnerStopsAndShootsThePlayer() {
		Load("Manor");
		GameObject gunner = Spawn("GunnerSpawner", new Vector3(0, 0, 6));
		// Turned to face along -z, toward the origin.
		gunner.transform.rotation = Quaternion.LookRotation(-Vector3.forward);
		Host.Run(2.1f);
		int hp = Find("Player").GetComponent<Health>().hp;
		// 2.1 s of fire must take 2 to 20 hp, the HUD must show the new value, and the gunner must
		// stay at z 6.
		Assert.InRange(hp, 80, 98);
		Assert.True(Shows(hp.ToString()));
		Assert.Equal(6, gunner.transform.position.z, 1);
	}

	[Fact]
	public void DroneHoversOverThePlayerAndShoots() {
		Load("Manor");
		GameObject drone = Spawn("DroneSpawner", new Vector3(0, 1.5f, 6.5f));
		Transform rotor = Find("Rotor").transform;
		Rigidbody body = drone.GetComponent<Rigidbody>();
		// Without gravity, 0.2 s at 5 per second would reach z 7.5, so ending short of 7.1 while
		// moving toward -z shows the drone turned back.
		body.useGravity = false;
		body.velocity = new Vector3(0, 0, 5);
		Host.Run(0.2f);
		Assert.True(body.velocity.z < 0 && drone.transform.position.z < 7.1f);
		Host.Run(8);
		// Eight seconds on, the rotor has turned, the drone hovers 0.8 to 3.2 above the player and
		// within 4.5 across, and the player has been hurt.
		Assert.NotEqual(0, rotor.localEulerAngles.y);
		Vector3 off = drone.transform.position - Find("Player").transform.position;
		Assert.InRange(off.y, 0.8f, 3.2f);
		Assert.InRange(new Vector3(off.x, 0, off.z).magnitude, 0, 4.5f);
		Assert.True(Find("Player").GetComponent<Health>().hp < 100);
	}

	[Fact]
	public void EnemiesDieAndCountAsKills() {
		Load("Manor");
		GameObject enemy = Spawn("KnifeSpawner", new Vector3(0, 0, 5));
		GameObject drone = Spawn("DroneSpawner", new Vector3(3, 2, 5));
		Host.Frame();
		// Hips is taken while the enemy lives so it can still be checked after the enemy is
		// destroyed.
		GameObject hips = Find("Hips");
		enemy.GetComponent<Health>().Hurt(100);
		drone.GetComponent<Health>().Hurt(40);
		Host.Frame();
		// The enemy goes at once and leaves a non-kinematic Hips, and no DroneProp remains; the
		// kill count reaches 1 a frame later and 2 once the wreck is gone.
		Assert.False(enemy);
		Assert.False(hips.GetComponent<Rigidbody>().isKinematic);
		Assert.Empty(Object.FindObjectsOfType(typeof(DroneProp)));
		Host.Frame();
		Assert.True(Shows("Kills: 1"));
		Host.Run(10);
		Assert.False(hips);
		Assert.False(drone);
		Assert.True(Shows("Kills: 2"));
	}

	[Fact]
	public void PlayerDeathEndsTheGame() {
		Load("Manor");
		Find("Player").GetComponent<Health>().Hurt(100);
		Host.Run(1);
		GameObject cam = Find("Camera");
		// Once dead, the camera is unparented and falls below y 1, its three scripts are off, and
		// the game-over screen is drawn.
		Assert.Null(cam.transform.parent);
		Assert.True(cam.transform.position.y < 1);
		Assert.False(cam.GetComponent<MouseLook>().enabled || cam.GetComponent<WeaponUser>().enabled || cam.GetComponent<Use>().enabled);
		Assert.True(Shows("Game Over") && Shows("NoMedal") && Shows("No Medal: 0 Kills"));
		Assert.Contains(GUI.drawn, line => line.Contains(" Best: "));
		// 300,470 is expected to restart with exactly one Player; after a second death, 320,430
		// returns to the menu.
		Click(300, 470);
		Assert.Equal(1, Count("Player"));
		Find("Player").GetComponent<Health>().Hurt(100);
		Host.Frame();
		Click(320, 430);
		Assert.Equal("Menu", Application.loadedLevelName);
	}

	[Fact]
	public void MenuKeyPausesAndResumes() {
		Load("Manor");
		Press("Menu");
		Host.Frame();
		// Menu pauses with timeScale 0 and frees the cursor; a second press restores timeScale 1
		// and hides it.
		Assert.Equal(0, Time.timeScale);
		Assert.True(Screen.showCursor && !Screen.lockCursor);
		Assert.True(Shows("Menu") && Shows("Restart"));
		Press("Menu");
		Host.Frame();
		Assert.Equal(1, Time.timeScale);
		Assert.False(Screen.showCursor);
	}

	[Fact]
	public void ScopeCameraEasesToZoomOnlyWithItsGunOut() {
		Load("Manor");
		CameraZoom zoom = Find("Scope").GetComponent<CameraZoom>();
		Host.Run(2);
		// With no sniper carried, the scope camera settles at 75; once the sniper is taken it
		// eases to 40 within 2 s.
		Assert.Equal(75, zoom.GetComponent<Camera>().fieldOfView, 0);
		Player(2, 0);
		Host.Frame();
		Press("Use");
		Host.Run(2);
		Assert.Equal(40, zoom.GetComponent<Camera>().fieldOfView, 0);
	}

	[Fact]
	public void ReferenceHelpersKeepTheirOwnGuidsAndTheStackTakesEveryPath() {
		Load("Manor");
		UnityReferenceHelper floor = Find("Floor").GetComponent<UnityReferenceHelper>();
		GameObject copy = (GameObject)Object.Instantiate(floor.gameObject, Vector3.zero, Quaternion.identity);
		// 36 characters is the hyphenated text form of a GUID, and a copy must get a different
		// one.
		Assert.Equal(36, floor.GetGUID().Length);
		Assert.NotEqual(floor.GetGUID(), copy.GetComponent<UnityReferenceHelper>().GetGUID());
		LockFreeStack stack = new LockFreeStack();
		// 1000 parallel pushes must all survive: PopAll returns them as one chain linked by next,
		// and it leaves the stack empty, so a second call gives null.
		Parallel.For(0, 1000, i => stack.Push(new Path()));
		int n = 0;
		for (Path p = stack.PopAll(); p != null; p = p.next) n++;
		Assert.Equal(1000, n);
		Assert.Null(stack.PopAll());
	}
}
