using System.Linq;
using System.Threading.Tasks;
using Pathfinding;
using Pathfinding.Util;
using UnityEngine;
using Xunit;

/// <summary>
/// One test a job of ../shared/jobs.md, through the scripts as the example's scenes join them.
/// </summary>
public class JobTests : Game {

	[Fact]
	public void LogoLoadsTheMenuAfterThreeSeconds() {
		Load("Logo");
		Host.Run(2.9f);
		Assert.Equal("Logo", Application.loadedLevelName);
		Host.Run(0.2f);
		Assert.Equal("Menu", Application.loadedLevelName);
	}

	[Fact]
	public void MenuShowsTheMapsAndTheControls() {
		Load("Menu");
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
		Click(300, 210);
		Host.Frame();
		Assert.Equal(0, QualitySettings.GetQualityLevel());
		Assert.True(Shows("Quality: Fastest"));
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
		player.transform.position = new Vector3(0, 1, 0);
		Host.Run(1);
		Assert.Equal(0, player.transform.position.y, 2);
		Input.SetAxis("Horizontal", 1);
		Host.Run(0.5f);
		Input.SetAxis("Horizontal", 0);
		Assert.InRange(player.transform.position.x, 1.5f, 2.5f);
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
		Assert.Equal(0.8f, body.height, 2);
		Input.SetAxis("Horizontal", -1);
		Host.Run(1);
		Input.SetAxis("Horizontal", 0);
		Assert.InRange(player.transform.position.x, -4.2f, -3.8f);
		Input.SetButton("Crouch", false);
		Host.Run(1);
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
		Assert.Equal(20, Find("Player").transform.eulerAngles.y, 1);
		Assert.Equal(340, Find("Camera").transform.eulerAngles.x, 1);
		MouseSensitivity.mousesenseY = 30;
		Input.SetAxis("Mouse Y", -1);
		Host.Run(1);
		Assert.Equal(88, Find("Camera").transform.eulerAngles.x, 1);
	}

	[Fact]
	public void UseShowsWhatIsInReach() {
		Load("Manor");
		Assert.True(Shows("crosshair") && Shows("Rifle (Press E)"));
		Find("Rifle").transform.position = new Vector3(0, 1.5f, 2);
		Host.Frame();
		Assert.False(Shows("Rifle (Press E)"));
	}

	[Fact]
	public void DoorOpensInReachAndShutsAgain() {
		Load("Manor");
		Player(4, 0);
		GameObject door = Find("Door");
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
	}

	[Fact]
	public void ElevatorOpensDingsAndStartsItsSpawners() {
		Load("Manor");
		Player(0, 14.5f);
		Host.Frame();
		Press("Use");
		Host.Run(1);
		GameObject lift = Find("Elevator");
		Assert.Equal(2.2f, lift.transform.position.x, 1);
		Assert.Equal("ding", lift.GetComponent<AudioSource>().lastPlayed.name);
		Host.Run(4.1f);
		Assert.All(new[] { "KnifeSpawner", "GunnerSpawner", "DroneSpawner" }, s => Assert.True(Find(s).GetComponent<Spawner>().count > 0));
		Player(2.2f, 14.5f);
		Host.Frame();
		Press("Use");
		Host.Run(1);
		Assert.Equal(0, lift.transform.position.x, 1);
	}

	[Fact]
	public void SpawnerKeepsItsMaxAlive() {
		Load("Manor");
		Spawner spawner = Find("KnifeSpawner").GetComponent<Spawner>();
		spawner.minTime = spawner.maxTime = 0.1f;
		spawner.Trig();
		Host.Run(1);
		Assert.Equal(2, Object.FindObjectsOfType(typeof(Enemy)).Length);
		((Enemy)Object.FindObjectsOfType(typeof(Enemy))[0]).GetComponent<Health>().Hurt(100);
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
		Press("Use");
		Assert.True(flare.enabled);
		Press("Use");
		Assert.False(flare.enabled);
	}

	[Fact]
	public void TimedUseRunsAfterItsTickAndEveryFrameWhenTriggered() {
		Load("Manor");
		LensFlare flare = Find("Lamps").GetComponentInChildren<LensFlare>();
		Host.Run(4.9f);
		Assert.False(flare.enabled);
		Host.Run(0.2f);
		Assert.True(flare.enabled);
		TimedEnvUse timed = Find("Lamps").GetComponent<TimedEnvUse>();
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
		Load("Manor");
		Press("Use");
		Host.Frame();
		GameObject rifle = Find("Rifle");
		rifle.GetComponent<Gun>().breakChance = 0;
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
		Assert.NotEqual(0.2f, Find("Weapons").transform.localPosition.x, 3);
	}
}
