using System.Collections.Generic;
using UnityEngine;
using Pathfinding;

/// <summary>
/// The scenes, built in code as the editor's scene files would hold them; the art is blank.
/// The level's floor top is at y 0; the player starts at the origin facing +Z.
/// </summary>
public static class Scenes {

	static GameObject dust, hole, casing, flash, fire, smoke, tracer;

	public static void Register() {
		LayerMask.names[0] = "Default";
		LayerMask.names[2] = "Ignore Raycast";
		LayerMask.names[8] = "Player";
		LayerMask.names[9] = "Enemy";
		LayerMask.names[10] = "Rags";
		Host.scenes["Logo"] = () => Make("Logo", null, Vector3.zero).AddComponent<LogoScreen>();
		Host.scenes["Menu"] = BuildMenu;
		Host.scenes["Manor"] = BuildLevel;
		Host.scenes["Hotel"] = BuildLevel;
	}

	static void BuildMenu() {
		GameObject g = Make("Menu", null, Vector3.zero);
		Menu menu = g.AddComponent<Menu>();
		menu.guihud = new GUISkin();
		menu.hud2 = new GUISkin();
		g.AddComponent<MouseSensitivity>();
	}

	static void BuildLevel() {
		GUISkin skin = new GUISkin();
		Solid("Floor", null, new Vector3(0, -0.5f, 6), new Vector3(18, 1, 22)).AddComponent<UnityReferenceHelper>();
		Solid("WallWest", null, new Vector3(-8.5f, 1.5f, 6), new Vector3(1, 3, 22));
		Solid("WallEast", null, new Vector3(8.5f, 1.5f, 6), new Vector3(1, 3, 22));
		Solid("WallSouth", null, new Vector3(0, 1.5f, -4.5f), new Vector3(18, 3, 1));
		Solid("WallNorth", null, new Vector3(0, 1.5f, 16.5f), new Vector3(18, 3, 1));
		Solid("Wall", null, new Vector3(0, 1.5f, 8), new Vector3(8, 3, 1));
		Solid("Beam", null, new Vector3(-5, 1.35f, 0), new Vector3(2, 0.3f, 2));

		dust = Prefab("Dust");
		dust.AddComponent<Destroy>();
		hole = Prefab("BulletHole");
		hole.AddComponent<DestoyScale>().timer = 10;
		casing = Prefab("Casing");
		Box(casing, new Vector3(0.05f, 0.05f, 0.1f));
		casing.AddComponent<Rigidbody>();
		casing.AddComponent<DestoyScale>().timer = 3;
		flash = Prefab("Flash");
		flash.AddComponent<Destroy>().timer = 0.05f;
		fire = Prefab("Fire");
		fire.AddComponent<Destroy>().timer = 0.05f;
		smoke = Prefab("Smoke");
		smoke.AddComponent<DestoyScale>().timer = 1;
		tracer = Prefab("Tracer");
		tracer.AddComponent<Tracer>();

		// The player: feet at the root, the camera at eye height, the weapons under the camera.
		GameObject player = Make("Player", null, Vector3.zero, 8);
		player.tag = "Player";
		CharacterController body = player.AddComponent<CharacterController>();
		body.height = 1.8f;
		body.center = new Vector3(0, 0.9f, 0);
		body.radius = 0.4f;
		player.AddComponent<PlayerMove>();
		player.AddComponent<MouseLook>().toggleDir = false;
		player.AddComponent<HitBoxMultiplier>();
		GameObject cam = Make("Camera", player, new Vector3(0, 1.53f, 0), 8);
		cam.tag = "MainCamera";
		cam.AddComponent<Camera>();
		cam.AddComponent<MouseLook>();
		WeaponUser user = cam.AddComponent<WeaponUser>();
		cam.AddComponent<Use>().crosshair = new Texture2D { name = "crosshair" };
		cam.AddComponent<MenuInGame>();
		cam.AddComponent<MenuPopUp>().guihud = skin;
		Score score = cam.AddComponent<Score>();
		score.guiup = true;
		score.guihud = skin;
		foreach (string medal in new[] { "Bronze", "Silver", "Gold", "Platinum", "NoMedal" })
			score.medals.Add(new Texture2D { name = medal });
		cam.AddComponent<HealthDisplay>().guihud = skin;
		cam.AddComponent<Rigidbody>().isKinematic = true;
		Box(cam, new Vector3(0.3f, 0.3f, 0.3f)).enabled = false;
		GameObject holder = Make("Weapons", cam, new Vector3(0.2f, -0.2f, 0.4f), 8);
		holder.tag = "PlayerWeapon";
		holder.AddComponent<WeaponWalk>();
		GameObject knifeObject = Make("Knife", holder, Vector3.zero, 8);
		knifeObject.AddComponent<AudioSource>();
		Knife knife = knifeObject.AddComponent<Knife>();
		knife.dist = 1.5f;
		knife.power = 25;
		knife.dust = dust;
		knife.bullethole = hole;
		user.guns = new GameObject[] { null, knifeObject };
		player.AddComponent<Health>();
		PlayerDie die = player.AddComponent<PlayerDie>();
		die.cam = cam;
		die.holder = holder;

		// Two guns lying about, at eye height ahead and 2 units to the right of the start.
		Gun(skin, "Rifle", new Vector3(0, 1.5f, 1.2f)).auto = true;
		Gun sniper = Gun(skin, "Sniper", new Vector3(2, 1.5f, 1.2f));
		sniper.zoomable = true;
		GameObject scope = Make("Scope", sniper.gameObject, new Vector3(0, 0.1f, 0));
		scope.AddComponent<Camera>();
		CameraZoom zoom = scope.AddComponent<CameraZoom>();
		zoom.zoomgun = sniper.gameObject;
		zoom.zoomed = true;
		Solid("Door", null, new Vector3(4, 1.5f, 1.3f), new Vector3(1, 3, 0.2f)).AddComponent<Door>();

		// North of the wall: the elevator, its button and the spawn points in front of it.
		List<GameObject> points = SpawnPoints(0.5f), airPoints = SpawnPoints(2.5f);
		ElevatorDoor lift = Solid("Elevator", null, new Vector3(0, 1.5f, 15.8f), new Vector3(2, 3, 0.4f)).AddComponent<ElevatorDoor>();
		lift.gameObject.AddComponent<AudioSource>();
		lift.openVec = new Vector3(2.2f, 0, 0);
		lift.ding = new AudioClip { name = "ding" };
		lift.spawns.Add(Spawner("KnifeSpawner", Enemy("KnifeBot", false), points));
		lift.spawns.Add(Spawner("GunnerSpawner", Enemy("Gunner", true), points));
		lift.spawns.Add(Spawner("DroneSpawner", Drone(), airPoints));
		Flare(Solid("ElevatorButton", null, new Vector3(-2, 1.5f, 15.9f), new Vector3(0.3f, 0.3f, 0.2f)).AddComponent<ElevatorButton>().gameObject);
		Flare(Make("Lamps", null, new Vector3(0, 3, 6)).AddComponent<TimedEnvUse>().gameObject);
	}

	static GameObject Make(string name, GameObject parent, Vector3 at, int layer = 0) {
		GameObject g = new GameObject(name);
		g.layer = layer;
		if (parent) g.transform.parent = parent.transform;
		g.transform.localPosition = at;
		return g;
	}

	// Prefabs are inactive objects that the scene holds.
	static GameObject Prefab(string name) {
		GameObject g = Make(name, null, Vector3.zero);
		g.SetActive(false);
		return g;
	}

	static BoxCollider Box(GameObject g, Vector3 size) {
		BoxCollider box = g.AddComponent<BoxCollider>();
		box.size = size;
		return box;
	}

	static GameObject Solid(string name, GameObject parent, Vector3 at, Vector3 size) {
		GameObject g = Make(name, parent, at);
		Box(g, size);
		return g;
	}

	static void Flare(GameObject user) {
		GameObject light = Make("Light", user, Vector3.zero);
		light.AddComponent<LensFlare>().enabled = false;
		light.AddComponent<FlareAction>();
	}

	static Gun Gun(GUISkin skin, string name, Vector3 at) {
		GameObject g = Solid(name, null, at, new Vector3(0.2f, 0.2f, 0.6f));
		g.AddComponent<Rigidbody>().isKinematic = true;
		g.AddComponent<AudioSource>();
		Gun gun = g.AddComponent<Gun>();
		gun.enabled = false;
		gun.barrel = Make("Barrel", g, new Vector3(0, 0, 0.35f));
		gun.bullethole = hole;
		gun.tracer = tracer;
		gun.dust = dust;
		gun.flash = flash;
		gun.fire = fire;
		gun.smoke = smoke;
		gun.guihud = skin;
		gun.ammotex = new Texture2D { name = "ammo" };
		gun.dist = 50;
		gun.power = 20;
		gun.ammo = 30;
		CasingEject eject = g.AddComponent<CasingEject>();
		eject.casing = casing;
		eject.port = Make("Port", g, new Vector3(0.1f, 0.05f, 0.1f));
		g.AddComponent<WeaponPK>();
		return gun;
	}

	static void Gunbot(GameObject owner, Vector3 at) {
		GameObject g = Make("Gunbot", owner, at, owner.layer);
		g.AddComponent<AudioSource>();
		Gunbot bot = g.AddComponent<Gunbot>();
		bot.barrel = Make("Barrel", g, new Vector3(0, 0, 0.3f));
		bot.tracer = tracer;
		bot.dust = dust;
		bot.bullethole = hole;
		bot.fire = fire;
		bot.dist = 20;
		bot.rof = 1;
		bot.power = 2;
		CasingEject eject = g.AddComponent<CasingEject>();
		eject.casing = casing;
		eject.port = bot.barrel;
	}

	// A hit box of a ragdoll: its part of the body, kinematic until death.
	static GameObject Part(string name, GameObject parent, Vector3 at, Vector3 size, float multiplier) {
		GameObject g = Solid(name, parent, at, size);
		g.layer = 10;
		g.AddComponent<Rigidbody>().isKinematic = true;
		g.AddComponent<HitBoxMultiplier>().multiplier = multiplier;
		return g;
	}

	static GameObject Enemy(string name, bool gunner) {
		GameObject e = Prefab(name);
		e.layer = 9;
		CharacterController body = e.AddComponent<CharacterController>();
		body.height = 1.8f;
		body.center = new Vector3(0, 0.9f, 0);
		body.radius = 0.4f;
		Enemy enemy = e.AddComponent<Enemy>();
		enemy.speed = 2;
		enemy.targDist = 1;
		enemy.dmg = 5;
		enemy.gunner = gunner;
		e.AddComponent<CharacterMoveSeek>().nextWaypointDistance = 1;
		e.AddComponent<Seeker>();
		e.AddComponent<Animator>();
		e.AddComponent<AudioSource>();
		e.AddComponent<Score>();
		Health health = e.AddComponent<Health>();
		health.bones = true;
		e.AddComponent<SpawnADD>();
		health.mainBone = Part("Hips", e, new Vector3(0, 0.9f, 0), new Vector3(0.5f, 0.5f, 0.4f), 1);
		health.spine = Part("Spine", e, new Vector3(0, 1.35f, 0), new Vector3(0.5f, 0.4f, 0.4f), 1);
		Part("Head", health.spine, new Vector3(0, 0.35f, 0), new Vector3(0.3f, 0.3f, 0.3f), 2.5f);
		health.skin = Make("Skin", e, Vector3.zero);
		if (gunner) Gunbot(e, new Vector3(0.3f, 1.4f, 0.3f));
		return e;
	}

	static GameObject Drone() {
		GameObject d = Prefab("Drone");
		d.layer = 10;
		Box(d, new Vector3(0.8f, 0.3f, 0.8f));
		d.AddComponent<Rigidbody>().freezeRotation = true;
		d.AddComponent<DroneCtrl>();
		d.AddComponent<Health>().hp = 40;
		d.AddComponent<Dronedie>();
		d.AddComponent<Score>();
		d.AddComponent<HitBoxMultiplier>();
		d.AddComponent<SpawnADD>();
		Make("Rotor", d, new Vector3(-0.3f, 0.2f, 0)).AddComponent<DroneProp>();
		Make("Rotor", d, new Vector3(0.3f, 0.2f, 0)).AddComponent<DroneProp>();
		Gunbot(d, new Vector3(0, -0.2f, 0.3f));
		return d;
	}

	static List<GameObject> SpawnPoints(float y) {
		return new List<GameObject> { Make("SpawnPoint", null, new Vector3(-3, y, 14)), Make("SpawnPoint", null, new Vector3(3, y, 14)) };
	}

	static GameObject Spawner(string name, GameObject dude, List<GameObject> points) {
		Spawner spawner = Make(name, null, Vector3.zero).AddComponent<Spawner>();
		spawner.dudes.Add(dude);
		spawner.empt.AddRange(points);
		spawner.max = 2;
		spawner.minTime = 2;
		spawner.maxTime = 6;
		return spawner.gameObject;
	}
}
