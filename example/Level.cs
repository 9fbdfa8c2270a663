/*
 * Builds the race scene in code for the example run. Race creates the scene objects and the
 * prefabs that the waves clone, sets their script fields, and calls Fill on each main script so
 * that every public UI field still null gets a fresh object. Run and Spawned advance the host's
 * frame loop. Spawned polls with no limit, so it never returns if nothing of that name appears.
 * The Game Controller and Player stay inactive while they are wired, and both are switched on at
 * the end.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

// The host's part: builds a level as its scene would, with the inspector fields the scripts use.
public static class Level
{
	// Each unset UI field gets a blank object, as the scene's canvas would give it.
	public static void Fill (Component script)
	{
		// Only public instance fields are looked at; private and static fields stay as they are.
		foreach (var f in script.GetType ().GetFields (BindingFlags.Public | BindingFlags.Instance)) {
			// Fields set before the call are kept. Value-type fields such as float or Vector3 box
			// to a non-null value, so they are always skipped. Only null references go on.
			if (f.GetValue (script) != null) {
				continue;
			}
			// A GameObject is made for every null field, even one whose type matches none of the
			// cases below.
			var g = new GameObject (f.Name);
			if (f.FieldType == typeof (GameObject)) {
				g.AddComponent<Image> ();
				g.AddComponent<MeshRenderer> ();
				// GameObject fields start inactive. Race switches shieldButton on right after
				// Fill, and Program lists only the buttons it finds active.
				g.SetActive (false);
				f.SetValue (script, g);
			} else if (f.FieldType == typeof (Text)) {
				f.SetValue (script, g.AddComponent<Text> ());
			} else if (f.FieldType == typeof (Slider)) {
				f.SetValue (script, g.AddComponent<Slider> ());
			} else if (f.FieldType == typeof (AudioSource)) {
				f.SetValue (script, g.AddComponent<AudioSource> ());
			} else if (f.FieldType == typeof (CanvasGroup)) {
				f.SetValue (script, g.AddComponent<CanvasGroup> ());
			} else {
				// A field of any other type, such as an array or a string, stays null, and the
				// object made for it is destroyed again.
				Object.Destroy (g);
			}
		}
	}

	// Steps frames of dt seconds for that long, as the engine would.
	public static void Run (float seconds, float dt = 0.02f)
	{
		// The frame count is round(seconds / dt): Run(1f) steps 50 times and Run(0.1f) steps 5
		// times. System.Math.Round rounds halves to even, so Run(0.01f) gives round(0.5) = 0
		// frames.
		for (int i = (int)System.Math.Round (seconds / dt); i > 0; i--) {
			Host.Step (dt);
		}
	}

	// Waits, as the race goes on, for the waves to bring an object of that name.
	public static GameObject Spawned (string name)
	{
		// Polls in slices of 0.1 s, which is five frames at the default dt, with no upper bound.
		// Program passes clone names such as "Coin(Clone)", the names Host.Clone gives to copies
		// of the prefabs.
		while (GameObject.Find (name) == null) {
			Run (0.1f);
		}
		return GameObject.Find (name);
	}

	public static GameObject Make (string name, string tag = "Untagged", GameObject parent = null)
	{
		var g = new GameObject (name) { tag = tag };
		// A null parent leaves the object at the root. The Transform.parent setter keeps world
		// position, which is the origin for a new object.
		g.transform.parent = parent ? parent.transform : null;
		return g;
	}

	public static GameObject Prefab (string name, string tag = "Untagged", float speed = 0f)
	{
		// Host.Prefab builds the object outside the scene, so the host steps only its clones.
		var g = Host.Prefab (name);
		g.tag = tag;
		// The Rigidbody lets Host.Step move each clone by whatever velocity is set on it.
		g.AddComponent<Rigidbody> ();
		g.AddComponent<AudioSource> ();
		// A Mover is added only for a non-zero speed: -5 for the track objects and 20 for the two
		// shot prefabs. Song, Bonus Coin, Lightsaber and the shields get none.
		if (speed != 0f) {
			g.AddComponent<Mover> ().speed = speed;
		}
		return g;
	}

	// The race level: the Game Controller, the Player with its power-ups switched off and its ability
	// button shown, the control setting (joystick), the camera, the Boundary, and the prefabs the
	// waves spawn.
	public static GameController Race ()
	{
		Make ("ControllSettings", "ControllSettings").AddComponent<ControllSettings> ().controlls = true;
		var cam = Make ("Main Camera", "MainCamera");
		cam.AddComponent<Camera> ();
		// Ten units up and pitched 90 degrees about x, the camera looks straight down. With the
		// stub camera's orthographic size 5 on the 720 by 1280 screen, its viewport spans x from
		// -2.81 to 2.81 and z from -2 to 8.
		cam.transform.position = new Vector3 (0f, 10f, 3f);
		cam.transform.rotation = Quaternion.Euler (90f, 0f, 0f);
		Make ("Boundary", "Boundary").AddComponent<DestroyByBoundary> ().scoreValue = 5;

		var explosion = Host.Prefab ("Explosion");
		explosion.AddComponent<DestroyByTime> ().lifetime = 1f;
		var hazard = Prefab ("Hazard", "Enemy", -5f);
		var contact = hazard.AddComponent<DestroyByContact> ();
		// One explosion prefab fills all five explosion slots.
		contact.explosion = contact.explosion2 = contact.playerExplosion = contact.playerExplosion2 = contact.enemyPart = explosion;
		contact.scoreValue = 1;
		var coin = Prefab ("Coin", "Bonuses", -5f);
		coin.AddComponent<AddCoinsText> ();
		var pickup = Prefab ("Shield pickup", "Bonuses", -5f);
		pickup.AddComponent<EnableShield> ();
		foreach (var bonus in new[] { coin, pickup }) {
			var collider = bonus.AddComponent<BonusCollider> ();
			collider.explosion = collider.explosionEnemy = explosion;
			// The coin's collider gets scoreValue 1 and the shield pickup's gets 0; the ==
			// compares the two prefab references.
			collider.scoreValue = bonus == coin ? 1 : 0;
		}
		// Untagged, so Program's Enemy and Bonuses counts leave rocks out.
		var rock = Prefab ("Rock", "Untagged", -5f);
		rock.AddComponent<RandomRotator> ().tumble = 2f;

		var controller = Make ("Game Controller", "GameController");
		controller.SetActive (false);
		var game = controller.AddComponent<GameController> ();
		controller.AddComponent<AudioSource> ();
		// Host.Wake still sends Awake to a disabled behaviour, but OnEnable, Start and Update go
		// only to enabled ones.
		controller.AddComponent<Ads_Banner_Bottom> ().enabled = false;
		game.gameController = controller;
		game.hazards = new[] { hazard };
		game.coins = new[] { coin };
		game.powerups = new[] { pickup };
		game.other = new[] { rock };
		// This same array is passed to DriftBonus below, so both scripts share one array object.
		game.music = new[] { Prefab ("Song") };
		game.gameoverBonuses = new[] { Prefab ("Bonus Coin", "BonusCoin") };
		// An empty array rather than null; Fill would not fill an array field in any case.
		game.playerParts = new GameObject[0];
		// Vector3 is a struct, so the chained assignment gives each field its own copy.
		game.spawnValues = game.coinsSpawnValues = game.powerupsSpawnValues = new Vector3 (4f, 0f, 16f);
		game.otherSpawnValues = new Vector3 (7f, 0f, 16f);
		game.hazardCount = 4;
		game.spawnWait = game.spawnWaitCoins = 0.5f;
		game.startWait = 1f;
		game.waveWait = 2f;
		game.explosion = explosion;
		// Runs after the prefab and timing fields are set. It also runs before the lines below
		// that read game's UI fields (shieldButton, newTopText, the sliders and icons), which get
		// their objects here.
		Fill (game);
		game.shieldButton.SetActive (true);
		// newTopText is a GameObject field, so Fill gave it an Image and a MeshRenderer and left
		// it inactive. TextOnOff and the Text for its newTop go on that same object.
		var blink = game.newTopText.AddComponent<TextOnOff> ();
		blink.newTop = game.newTopText.AddComponent<Text> ();

		var player = Make ("Player", "Player");
		player.SetActive (false);
		game.player = player;
		player.AddComponent<Rigidbody> ();
		player.AddComponent<AudioSource> ();
		player.AddComponent<MeshRenderer> ();
		// PlayerPart hangs under the player, with gun and saber under it. The chained assignment
		// below starts both their renderers disabled.
		var part = Make ("PlayerPart", "Untagged", player);
		var gun = Make ("gun", "Untagged", part);
		var saber = Make ("saber", "Untagged", part);
		gun.AddComponent<MeshRenderer> ().enabled = saber.AddComponent<MeshRenderer> ().enabled = false;

		var drive = player.AddComponent<PlayerController> ();
		drive.speed = 10f;
		drive.tilt = -2f;
		drive.drift = 1f;
		drive.rotationEnabled = true;
		drive.boundary = new Boundary { xMin = -4f, xMax = 4f, zMin = -2f, zMax = 6f };
		// Six blank textures named Colour 0 to Colour 5.
		drive.textures = Enumerable.Range (0, 6).Select (i => new Texture2D { name = "Colour " + i }).ToArray ();
		Fill (drive);

		var button = player.AddComponent<ShieldActivatorButton> ();
		button.gameController = game;
		button.player = player;
		button.playerPartSaber = part;
		button.gun = gun;
		// The same Shield prefab is later given to ShieldSpawnerScript as well.
		button.shield = Shield ("Shield");
		button.tankGun = Prefab ("Shell", "Bolt", 20f);
		button.tankGunPart = gun.transform;
		button.shieldButton = game.shieldButton;
		Fill (button);

		var bolt = Prefab ("Bolt", "Bolt", 20f);
		var spawner = player.AddComponent<ShieldSpawnerScript> ();
		spawner.shield = button.shield;
		spawner.player = player;
		spawner.playerPartSaber = part;
		var big = player.AddComponent<ShieldBigSpawnerScript> ();
		big.shield = Shield ("Shield_big");
		big.player = player;
		big.playerPartSaber = part;
		var small10 = player.AddComponent<Shield10SpawnerScript> ();
		small10.shield = Shield ("Shield 10");
		small10.progressShieldSmall = game.shieldSmallSlider;
		small10.shieldSmallIcon = game.shieldSmallIcon;
		small10.player = player;
		small10.playerPartSaber = part;
		small10.gameController = controller;
		var big10 = player.AddComponent<ShieldBig10SpawnerScript> ();
		big10.shield = Shield ("Shield_big 10");
		big10.progressShieldSmall = game.shieldBigSlider;
		big10.shieldBigIcon = game.shieldBigIcon;
		big10.player = player;
		big10.playerPartSaber = part;
		big10.gameController = controller;
		var weapon = player.AddComponent<WeaponController> ();
		weapon.shot = bolt;
		// Both shot spawn points are children of gun and sit at its origin.
		weapon.shotSpawn = Make ("shotSpawn", "Untagged", gun).transform;
		weapon.shotSpawn2 = Make ("shotSpawn2", "Untagged", gun).transform;
		weapon.fireRate = 0.25f;
		weapon.progressWeapon = game.shooterSlider;
		weapon.shooterIcon = game.shooterIcon;
		weapon.gun = gun;
		weapon.player = player;
		weapon.gameController = controller;
		var respawner = player.AddComponent<RespawnerScript> ();
		respawner.lighsaber = Prefab ("Lightsaber", "Lightsaber");
		respawner.progressSaber = game.saberSlider;
		respawner.saberIcon = game.saberIcon;
		respawner.saberMesh = saber;
		respawner.player = player;
		respawner.gameController = controller;
		var scaler = player.AddComponent<PlayerScaler> ();
		scaler.progressbar = game.scaleSlider;
		scaler.scalerIcon = game.scalerIcon;
		scaler.player = player;
		scaler.gameController = controller;
		var stoplight = Make ("stoplight", "Untagged", player);
		stoplight.AddComponent<MeshRenderer> ();
		// marks[0] is SkidmarkLeft and marks[1] is SkidmarkRight, the order DriftBonus is wired
		// with below.
		var marks = new[] { "SkidmarkLeft", "SkidmarkRight" }.Select (name => Make (name, "Untagged", player).AddComponent<Spawner> ()).ToArray ();
		foreach (var mark in marks) {
			// Each Spawner gets its own Skidmark prefab.
			mark.skidmark = Host.Prefab ("Skidmark");
			mark.player = player;
			mark.stoplight = stoplight;
			mark.burnout = mark.gameObject.AddComponent<AudioSource> ();
			mark.burnoutWaitTime = 0.2f;
			mark.sensity = 0.05f;
		}
		var drift = player.AddComponent<DriftBonus> ();
		drift.drifterMusic = game.music;
		drift.player = player;
		drift.playerPartSaber = part;
		drift.skidmarkLeft = marks [0].gameObject;
		drift.skidmarkRight = marks [1].gameObject;
		drift.flash = game.flash;
		// All eight power-up behaviours are disabled before the player is switched on. They still
		// receive Awake but get no Start or Update until something enables them.
		foreach (var power in new Behaviour[] { spawner, big, small10, big10, weapon, respawner, scaler, drift }) {
			power.enabled = false;
		}

		var enemyScaler = controller.AddComponent<EnemyScaler> ();
		enemyScaler.progressbar = game.enemyScalerSlider;
		enemyScaler.enemyScalerIcon = game.enemyScalerIcon;
		enemyScaler.gameController = controller;
		var disabler = controller.AddComponent<EnemySpawnDisabler> ();
		disabler.enemySpawnProgress = game.enemyDisablerSlider;
		disabler.disablerIcon = game.disablerIcon;
		disabler.gameController = controller;
		enemyScaler.enabled = disabler.enabled = false;

		controller.SetActive (true);
		player.SetActive (true);
		return game;
	}

	static GameObject Shield (string name)
	{
		// Shields get the Shield tag and no speed, so Prefab adds no Mover, and ShieldMover is
		// their only script.
		var shield = Prefab (name, "Shield");
		shield.AddComponent<ShieldMover> ();
		return shield;
	}
}
