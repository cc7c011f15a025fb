/*
 * Builds each arcade level of the game in code and plays it frame by frame. The level builders
 * (Chase, Space, Escape, BridgeFight) call Framework.Fresh, register a level name and install a
 * Runtime.LevelLoader callback. Application.LoadLevel runs that callback to create the objects and
 * prefabs, and Runtime.Run, Step and RunUntil then advance frames. Tests drive the game by holding
 * keys or the mouse through Input for a set number of frames or seconds, and assert on positions,
 * hulls, sequences and clone names. Each test takes Framework.Errors first and asserts it is empty
 * at the end. Each always calls Framework.Done in finally, since the levels share static state
 * such as AO.camera2d.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

// The bridge fight level's one state, as the level holds it.
public class State_BridgeFight_Default : DefaultSceneStateClass
{
	public override void SetupState() { stateName = "Default"; }
	public override IEnumerator ImplementState() { yield return null; }
}

public class ArcadeTests
{
	/// <summary>
	/// The name is both added to Runtime.Levels and passed to Application.LoadLevel, so the loader
	/// callback is run for it.
	/// </summary>
	const string ChaseLevel = "OrbitChase";

	// An arcade level's framework as LoadAdventureFramework builds it, with the boot objects and
	// what these levels use that Framework.Level leaves out: the music tracks with BackgroundMusic, the image
	// effects, and the 2D camera, which it returns.
	static Camera ArcadeFramework(string player, params System.Type[] sequences)
	{
		// Boot comes before Level; the music and effects objects are added after both, and the 2D
		// camera, found by name, is also stored in AO.camera2d, which ClickOn and the escape test
		// read later.
		Framework.Boot();
		Framework.Level(player, sequences);
		new GameObject("Background Music").AddComponent<AudioSource>();
		new GameObject("Background Music 2").AddComponent<AudioSource>();
		new GameObject("Music").AddComponent<BackgroundMusic>();
		EffectsTests.ImageEffects();
		return AO.camera2d = GameObject.Find("Camera2d").camera;
	}

	static GameObject Prefab(string name, GameObject prefab)
	{
		// The prefab is renamed before it is registered, so its copies are looked up in the tests
		// as name + "(Clone)"; for example, Prefab("RockExplosion", ...) is found later as
		// "RockExplosion(Clone)".
		prefab.name = name;
		Runtime.RegisterPrefab("ArcadeTests/" + name, prefab);
		return prefab;
	}

	// A rock of the chase as its prefab holds it: a trigger box that rams the player, with a 250 hull that the
	// player's blaster shots break.
	static GameObject Rock(string name)
	{
		GameObject rock = new GameObject(name);
		rock.tag = "Enemy";
		rock.AddComponent<BoxCollider>().size = new Vector3(20f, 20f, 20f);
		// As a trigger, the rock reports overlaps through OnTriggerEnter and OnTriggerStay rather
		// than a single OnCollisionEnter; its Rigidbody makes it count as moving in
		// Physics.Simulate, which only pairs colliders where one side has a body or character
		// controller.
		rock.collider.isTrigger = true;
		// With gravity off only Obstacle1 moves it; otherwise each physics step would add 9.81 per
		// second squared downward.
		rock.AddComponent<Rigidbody>().useGravity = false;
		Obstacle1 ai = rock.AddComponent<Obstacle1>();
		ai.explosionPrefab = Prefab("RockDust", new GameObject());
		ai.liveTime = 10f;
		ObjectHealthSystem hull = rock.AddComponent<ObjectHealthSystem>();
		// With the 100 per blaster hit that the second test checks, 250 leaves 150 and then 50, so
		// only the third hit breaks the rock.
		hull.InitialHullStrength = 250f;
		hull.explosionPrefab = Prefab("RockExplosion", new GameObject());
		rock.AddComponent<ChaseModeDestructionDetection>();
		return Prefab(name, rock);
	}

	// The chase level: the framework (player Ammut) with its input manager, image effects, music and action-mode
	// hub; the chase area with its timeline, sequence pool and enemy spawner (rocks flying in at the given speed);
	// its meters; and Ammut's vehicle with its blaster, a 300 hull, and the restart sequence after a death.
	static GameObject Chase(float rockSpeed, int rocks)
	{
		Framework.Fresh();
		Runtime.Levels.Add(ChaseLevel);
		// The callback runs when Application.LoadLevel(ChaseLevel) below loads the level, not at
		// this point; everything inside builds the scene at that moment.
		Runtime.LevelLoader = level =>
		{
			Framework.AutoSaved();
			Camera cam2d = ArcadeFramework("Ammut");
			// An orthographic size of 150 shows 300 world units from the top of the view to the
			// bottom.
			cam2d.orthographic = true;
			cam2d.orthographicSize = 150f;
			new GameObject("InputManager").AddComponent<InputManagerRenvevik>();
			new GameObject("ActionModeManager").AddComponent<ActionModeManager>();
			// The start line's box sits at z = 500; the third test expects the restart sequence to
			// leave its collider enabled for a while and then switch it off.
			new GameObject("ChaseStartLine").AddComponent<BoxCollider>().transform.position = new Vector3(0f, 0f, 500f);

			// Each meter is an object with a line sprite and an indicator sprite under it, for
			// example TimeLeftLine/TLLongLine/TLCurrentLoc, which its script drives.
			Meter("TimeLeftLine", "TLLongLine/TLCurrentLoc").AddComponent<ChaseSeqDistanceMeter>();
			Meter("DamageInd", "DmgBaseLine/DmgLevel").AddComponent<ChaseSeqDamageDisplay>();
			Meter("WeaponCooldown", "WpnCooldownLine/WpnCooldownInd").AddComponent<ChaseSeqWeaponCooldown>();

			GameObject area = new GameObject("ChaseArea");
			// The area stays inactive while its components are filled in. As in Unity, they then
			// wake only at SetActive(true), with the spawn list and timeline queue already set.
			// The car below is built the same way.
			area.SetActive(false);
			area.AddComponent<ChaseSequenceSeqPool1>();
			ChaseSpawner spawner = area.AddComponent<ChaseSpawner>();
			spawner.spawnParent = new GameObject("ChaseSpawns").transform;
			// One prefab per rock, named Rock1, Rock2 and so on; each gets the level's horizontal
			// speed, and a speed of 0 keeps a spawned rock where it appears.
			spawner.randomSpawnObjects = new GameObject[rocks];
			for (int i = 0; i < rocks; i++)
			{
				spawner.randomSpawnObjects[i] = Rock("Rock" + (i + 1));
				spawner.randomSpawnObjects[i].GetComponent<Obstacle1>().horizontalMoveSpeed = rockSpeed;
			}
			ChaseSequenceMainTimeLine timeLine = area.AddComponent<ChaseSequenceMainTimeLine>();
			// There is a single timeline entry: the enemy wave is queued 0.5 s into the timeline,
			// which the tests start with BeginTimeLine.
			timeLine.sequenceQue.Add(new ChaseSequenceMainTimeLine.SeqQue { runInSeconds = 0.5f, seq = ChaseSequenceSeqPool1.Sequence.EnemyWave });
			area.SetActive(true);

			GameObject car = new GameObject("AmmutsVehicleContainer");
			car.SetActive(false);
			// The 20-unit box and gravity-free body let Physics.Simulate pair the car with the
			// trigger rocks without the car falling.
			car.AddComponent<BoxCollider>().size = new Vector3(20f, 20f, 20f);
			car.AddComponent<Rigidbody>().useGravity = false;
			GameObject inner = Framework.Child("VehicleInner", car.transform);
			// The jump clip's 0.5 s is how long the first test waits before expecting IsJumping to
			// be false again.
			inner.AddComponent<Animation>().GetClip("CarChaseJump").length = 0.5f;
			Framework.Child("VehicleHoverParticles", inner.transform).AddComponent<ParticleSystem>();
			Framework.Child("VehicleJumpParticles", inner.transform).AddComponent<ParticleSystem>();
			// Shots start 15 units ahead of the car on x, the direction that moveDir right gives
			// them; the first test checks that a shot's x grows.
			Framework.Child("FirePosition", car.transform).transform.localPosition = new Vector3(15f, 0f, 0f);
			car.AddComponent<ChaseVehicleMovementController>();
			ChaseModeFireBlaster blaster = car.AddComponent<ChaseModeFireBlaster>();
			// The blaster looks for objects tagged Enemy, the tag that Rock sets.
			blaster.lookingForTag = "Enemy";
			blaster.moveDir = ChaseModeFireBlaster.MovementDirections.right;
			GameObject shot = new GameObject();
			// The shot is a trigger with a body, so it counts as moving and its overlap with a
			// rock is reported.
			shot.AddComponent<BoxCollider>().isTrigger = true;
			shot.AddComponent<Rigidbody>().useGravity = false;
			shot.AddComponent<ChaseModeProjectilePrefabCollision>().explosionPrefab = Prefab("BlasterHit", new GameObject());
			blaster.projectilePrefab = Prefab("AmmutShot", shot);
			ObjectHealthSystem hull = car.AddComponent<ObjectHealthSystem>();
			hull.InitialHullStrength = 300f;
			hull.explosionPrefab = Prefab("VehicleExplosion", new GameObject());
			// This sequence name is started after the car is destroyed; the third test sees its
			// effects on the start line and on the hull, which is restored to 300.
			car.AddComponent<ChaseModeUserDestructionDetection>().SeqToCallAfterDeath = "chaserestart";
			car.AddComponent<ChaseUserController>();
			car.SetActive(true);
		};
		Application.LoadLevel(ChaseLevel);
		// Three frames let the loaded level's objects wake before the car is looked up by name.
		Runtime.Run(3);
		return GameObject.Find("AmmutsVehicleContainer");
	}

	static GameObject Meter(string name, string line)
	{
		GameObject meter = new GameObject(name);
		// The line is split on '/' and only its first two parts are used: part 0 becomes a sprite
		// under the meter and part 1 a sprite under part 0. A line with no '/' makes parts[1]
		// throw IndexOutOfRangeException.
		string[] parts = line.Split('/');
		Framework.Sprite(parts[1], Framework.Sprite(parts[0], meter.transform).transform);
		return meter;
	}

	static void Press(KeyCode key)
	{
		// One frame with the key held and one with it released, so code polling the key sees a
		// single down and up.
		Input.SetKey(key, true);
		Runtime.Step();
		Input.SetKey(key, false);
		Runtime.Step();
	}

	static int Shots()
	{
		// Counts objects that carry the shot's collision script, which is how the tests measure
		// the blaster shots still alive.
		return Object.FindObjectsOfType(typeof(ChaseModeProjectilePrefabCollision)).Length;
	}

	[Fact]
	public void TheChaseVehicleIsSteeredWithTheBoundKeysFiresAndJumps()
	{
		// The error list is taken before the level is built, so anything logged during setup also
		// fails the final assertion.
		List<string> errors = Framework.Errors();
		try
		{
			GameObject car = Chase(0f, 1);
			// Chase does not tag the car, so this checks that something in the built level tags it
			// Player.
			Assert.Equal("Player", car.tag);
			Assert.True(car.transform.Find("VehicleInner/VehicleHoverParticles").particleSystem.isPlaying);

			// Holding W for 0.2 s must move the car more than 5 units along +z; S held for 0.4 s
			// must bring it back below that and leave its velocity pointing to -z.
			Input.SetKey(KeyCode.W, true);
			EffectsTests.RunFor(0.2f);
			Input.SetKey(KeyCode.W, false);
			float up = car.transform.position.z;
			Assert.True(up > 5f);
			Input.SetKey(KeyCode.S, true);
			EffectsTests.RunFor(0.4f);
			Input.SetKey(KeyCode.S, false);
			Assert.True(car.transform.position.z < up);
			Assert.True(car.rigidbody.velocity.z < 0f);

			// A single press makes exactly one shot, found by its clone name, and one more frame
			// must move it further along +x.
			Press(KeyCode.Space);
			Assert.Equal(1, Shots());
			Transform shot = GameObject.Find("AmmutShot(Clone)").transform;
			float x = shot.position.x;
			Runtime.Step();
			Assert.True(shot.position.x > x);

			// Left Control starts a jump; while the jump lasts, the fire key makes no new shot, so
			// the count stays 1.
			Press(KeyCode.LeftControl);
			Assert.True(car.GetComponent<ChaseVehicleMovementController>().IsJumping);
			Assert.True(car.transform.Find("VehicleInner/VehicleJumpParticles").particleSystem.isPlaying);
			Press(KeyCode.Space);
			Assert.Equal(1, Shots());
			// 0.5 s is the CarChaseJump clip length set in Chase. After it, a press fires again,
			// and because the first shot is still alive the count becomes 2.
			EffectsTests.RunFor(0.5f);
			Assert.False(car.GetComponent<ChaseVehicleMovementController>().IsJumping);
			Press(KeyCode.Space);
			Assert.Equal(2, Shots());
			Assert.True(errors.Count == 0, string.Join("\n", errors));
		}
		finally { Framework.Done(); }
	}

	[Fact]
	public void ARockOfTheWaveTakesEachBlasterHitOnceAndBreaksOnlyAtTheThird()
	{
		List<string> errors = Framework.Errors();
		try
		{
			GameObject car = Chase(0f, 1);
			// The car starts at z = 40 and is moved onto the rock's row once the rock exists.
			car.transform.position = new Vector3(0f, 0f, 40f);
			GameObject.Find("ChaseArea").GetComponent<ChaseSequenceMainTimeLine>().BeginTimeLine();
			// RunUntil steps at most 50 frames and returns whether the condition came true, so the
			// Assert fails if no rock of the first wave spawns in time.
			Assert.True(Runtime.RunUntil(() => GameObject.Find("Rock1Wave1") != null, 50));
			GameObject rock = GameObject.Find("Rock1Wave1");
			// With speed 0 the rock stays where it appears, at x = 240 to one decimal place.
			Assert.Equal(240f, rock.transform.position.x, 1);
			// Putting the car on the rock's z and zeroing its velocity lines the shots, which fly
			// along +x, up with the rock.
			car.transform.position = new Vector3(0f, 0f, rock.transform.position.z);
			car.rigidbody.velocity = Vector3.zero;

			// After hit 1 the hull is 250 - 100 = 150, and after hit 2 it is 50. The 0.6 s wait
			// lets each shot reach the rock and be removed, so no shot is left.
			for (int hit = 1; hit <= 2; hit++)
			{
				Press(KeyCode.Space);
				EffectsTests.RunFor(0.6f);
				Assert.Equal(0, Shots());
				Assert.Equal(250f - 100f * hit, rock.GetComponent<ObjectHealthSystem>().GetHullStrength(), 1);
			}
			// At 50 the rock is still there and has not exploded; the third hit takes it to -50,
			// which removes it and leaves the rock explosion and the blaster hit effect.
			Assert.NotNull(GameObject.Find("Rock1Wave1"));
			Assert.Null(GameObject.Find("RockExplosion(Clone)"));
			Press(KeyCode.Space);
			EffectsTests.RunFor(0.6f);
			Assert.Null(GameObject.Find("Rock1Wave1"));
			Assert.NotNull(GameObject.Find("RockExplosion(Clone)"));
			Assert.NotNull(GameObject.Find("BlasterHit(Clone)"));
			Assert.True(errors.Count == 0, string.Join("\n", errors));
		}
		finally { Framework.Done(); }
	}

	[Fact]
	public void RammedThreeTimesTheVehicleExplodesTheTimelineAndSpawnsStopAndTheRestartSequenceRuns()
	{
		List<string> errors = Framework.Errors();
		try
		{
			// Speed 400 and five rocks make the wave fly into the car; rammed, its 300 hull must
			// drop below 250, then below 150, and later explode.
			GameObject car = Chase(400f, 5);
			Transform spawns = GameObject.Find("ChaseSpawns").transform;
			ChaseSequenceMainTimeLine timeLine = GameObject.Find("ChaseArea").GetComponent<ChaseSequenceMainTimeLine>();
			ObjectHealthSystem hull = car.GetComponent<ObjectHealthSystem>();
			timeLine.BeginTimeLine();
			Assert.True(Runtime.RunUntil(() => hull.GetHullStrength() < 250f, 200));
			Assert.True(Runtime.RunUntil(() => hull.GetHullStrength() < 150f, 200));
			// No explosion yet after the second drop; it must come within another 200 frames.
			Assert.Null(GameObject.Find("VehicleExplosion(Clone)"));
			Assert.True(Runtime.RunUntil(() => GameObject.Find("VehicleExplosion(Clone)") != null, 200));
			// The timer is read one frame after the explosion; from then on it must stay at that
			// value, and the spawn parent must be empty.
			Runtime.Step();
			float stoppedAt = ChaseSequenceMainTimeLine.timer;
			Assert.Equal(0, spawns.childCount);
			// The test takes the image effects' sprite being enabled as the screen effect that
			// follows the death.
			Assert.True(ImageEffectsRenvevik.Instance.GetComponent<SpriteTranslator>().enabled);

			// Three seconds later the timeline is still stopped and no later wave (Rock4Wave4) has
			// appeared. A further 1.2 s lets the restart sequence switch the start line's collider
			// off and restore the hull to 300.
			EffectsTests.RunFor(3f);
			Assert.Equal(stoppedAt, ChaseSequenceMainTimeLine.timer);
			Assert.Equal(0, spawns.childCount);
			Assert.Null(GameObject.Find("Rock4Wave4"));
			Assert.True(GameObject.Find("ChaseStartLine").collider.enabled);
			EffectsTests.RunFor(1.2f);
			Assert.False(GameObject.Find("ChaseStartLine").collider.enabled);
			Assert.Equal(300f, hull.GetHullStrength(), 1);
			Assert.True(errors.Count == 0, string.Join("\n", errors));
		}
		finally { Framework.Done(); }
	}

	const string SpaceLevel = "AsteroidRun";

	// A ship of the space flight, built asleep so that its ShipClass wakes with its name: collider, rigidbody, a
	// weapon mount ahead (turned by mountTurn), its stats and weapons from the shipped XML, and its explosion.
	static GameObject Ship(GameObject ship, string shipName, string weapon, Vector3 mountTurn)
	{
		// The ship is still inactive when it is returned. The caller activates it after adding its
		// own parts: Space does so at the end of the player's setup, and the fighter's callback
		// runs before ahead.SetActive.
		ship.SetActive(false);
		ship.AddComponent<BoxCollider>().size = new Vector3(40f, 40f, 40f);
		ship.AddComponent<AudioSource>();
		Transform mount = Framework.Child("Mount", ship.transform).transform;
		// The 40-unit box has a half size of 20, so a mount 30 units ahead on local z sits 10
		// units past the ship's front face.
		mount.localPosition = new Vector3(0f, 0f, 30f);
		mount.localEulerAngles = mountTurn;
		ShipClass stats = ship.AddComponent<ShipClass>();
		stats.shipName = shipName;
		stats.weaponMountPoints = new[] { mount };
		// Weapons are given by name; the names match the prefabs that Weapon registers.
		ship.AddComponent<ShipWeaponsControl>().weaponMounts = new[] { weapon };
		ShipDamage damage = ship.AddComponent<ShipDamage>();
		damage.destructPrefab = Prefab(shipName + "Explosion", new GameObject());
		damage.explosionSound = Resources.Load("PreFabs/Space Objects/Weapons/Missile/Missile_HitSound") as AudioClip;
		return ship;
	}

	// A weapon's prefabs where WeaponsClass loads them (its sounds are in the test data): the projectile with its
	// trail and a kinematic body, and the impact.
	static void Weapon(string weapon)
	{
		// For "Blaster" the path is "PreFabs/Space Objects/Weapons/Blaster/Blaster_", so the
		// prefabs are registered as ..._PreFab and ..._ImpactPreFab.
		string path = "PreFabs/Space Objects/Weapons/" + weapon + "/" + weapon + "_";
		GameObject shot = new GameObject(weapon);
		shot.AddComponent<ParticleSystem>();
		shot.AddComponent<BoxCollider>().isTrigger = true;
		// Being kinematic, the shot is never moved by Physics.Simulate (Integrate returns at
		// once), so only laserfire moves it. Its Rigidbody still makes it a moving collider for
		// trigger pairs.
		shot.AddComponent<Rigidbody>().isKinematic = true;
		shot.AddComponent<laserfire>();
		Runtime.RegisterPrefab(path + "PreFab", shot);
		// The impact is named weapon + "Impact", which the reticle test finds as
		// "BlasterImpact(Clone)".
		Runtime.RegisterPrefab(path + "ImpactPreFab", new GameObject(weapon + "Impact"));
	}

	// The asteroid-field level from its Default state: the framework with Briberio as the player's ship (Blaster),
	// the ship camera rig, the HUD (reticle and radar, with the radar point prefab), the readout, the planet and
	// the UFO, the image effects, the asteroid field (growing asteroids) and the space timeline whose pool AS1
	// starts the fighter spawner after spawnAfter seconds; the given fighter sits ahead; the level's other sequence
	// classes are given.
	static GameObject Space(List<string> errors, int asteroids, float spawnAfter, System.Action<SpaceSeqSpawnerAIBase> fighter, params System.Type[] sequences)
	{
		Framework.Fresh();
		Runtime.Levels.Add(SpaceLevel);
		Runtime.LevelLoader = level =>
		{
			Framework.AutoSaved();
			// The opening sequence class is always first; the caller's extra classes are appended
			// after it.
			List<System.Type> classes = new List<System.Type> { typeof(Opening_AsteroidField_SpaceSequence) };
			classes.AddRange(sequences);
			ArcadeFramework("Briberio", classes.ToArray());
			GameObject.Find("Control Center").GetComponent<GameManager>().spaceScene = true;
			GameObject.Find("Control Center").AddComponent<State_AsteroidTest_Default>();
			// These objects are looked up by the level's scripts by name; UFO1 is what the radar
			// locks when no fighter is ahead.
			new GameObject("InputManager").AddComponent<InputManagerRenvevik>();
			new GameObject("Space");
			new GameObject("LeftJoystick").AddComponent<Joystick>();
			new GameObject("Planet");
			new GameObject("UFO1");
			Framework.Text("CurrentObj", Framework.Child("Controls", new GameObject("SpaceReadout").transform).transform);
			GameObject.Find("SpaceReadout").AddComponent<SpaceReadout>();
			Weapon("Blaster");
			Weapon("Missile");

			// Ship deactivates Briberio; the body, steering, death and controller are added while
			// it is inactive, and it wakes at SetActive(true) below.
			GameObject ship = Ship(GameObject.Find("Briberio"), "Briberio", "Blaster", Vector3.zero);
			ship.AddComponent<Rigidbody>().useGravity = false;
			ship.AddComponent<StearShip>();
			ship.AddComponent<PlayerDeath>();
			ship.AddComponent<SpaceShipPlayerController>();
			// A point 100 units ahead of the ship, given to the reticle as ReticleSpacePoint.
			Framework.Child("ReticlePoint", ship.transform).transform.localPosition = new Vector3(0f, 0f, 100f);
			ship.SetActive(true);

			GameObject rig = new GameObject("ShipCameraRig");
			rig.AddComponent<SpaceCameraController>();
			ShipCameraFollow follow = rig.AddComponent<ShipCameraFollow>();
			follow.target = ship.transform;
			// The follow script starts disabled, and the main camera is moved under the rig.
			follow.enabled = false;
			GameObject.Find("Main Camera").transform.parent = rig.transform;

			GameObject point = new GameObject("RadarPoint");
			point.AddComponent<exSprite>();
			point.AddComponent<exSpriteAnimation>();
			// The LockedInd text starts hidden; the reticle test expects it shown for the locked
			// target and hidden again when the lock moves away.
			Framework.Text("LockedInd", point.transform).enabled = false;
			point.AddComponent<RadarPoint>();
			Runtime.RegisterPrefab("PreFabs/Space Objects/Radar/RadarPoint", point);
			GameObject hud = new GameObject("SpaceControls");
			hud.AddComponent<HideSpaceControls>();
			GameObject radar = Framework.Child("RadarSystem", hud.transform);
			radar.AddComponent<AudioSource>();
			radar.AddComponent<RadarControl>().playerCamera = Camera.main;
			GameObject reticle = Framework.Child("TargetReticle", hud.transform);
			// The outer reticle sprite starts at half alpha; the reticle test expects 1 right
			// after a hit and 0.5 again 0.3 s later.
			reticle.AddComponent<exSprite>().color = new Color(1f, 1f, 1f, 0.5f);
			Framework.Child("TargetReticle", reticle.transform).AddComponent<exSprite>();
			reticle.AddComponent<TargetReticle>().ReticleSpacePoint = ship.transform.Find("ReticlePoint");

			GameObject rock = new GameObject("Asteroid");
			// The asteroid template stays inactive. asteroidspawner makes desktopCount copies of
			// it (12 in the first space test, 0 in the others) with the spawn fields set below.
			rock.SetActive(false);
			rock.tag = "SpaceTarget";
			rock.AddComponent<BoxCollider>().size = new Vector3(30f, 30f, 30f);
			rock.AddComponent<ShipClass>().shipName = "Asteroid";
			rock.AddComponent<ShipDamage>().destructPrefab = Prefab("AsteroidDust", new GameObject());
			rock.AddComponent<asteroidmovingv2>().sprite = Framework.Sprite("object", rock.transform);
			asteroidspawner field = new GameObject("AsteroidField").AddComponent<asteroidspawner>();
			field.thePrefab = Prefab("Asteroid", rock);
			field.desktopCount = asteroids;
			field.desktopDistance = -3000f;
			field.spawnXMax = 2000f;
			field.spawnXMin = 1000f;

			GameObject seq = new GameObject("SpaceSeqController");
			// This object stays inactive until its spawner, pool and timeline queue are set. The
			// queue starts AS1_seq1 spawnAfter seconds into the timeline: 60 s in most tests,
			// which is longer than they run, and 10 s in the missile test.
			seq.SetActive(false);
			SpaceSeqSpawner spawner = seq.AddComponent<SpaceSeqSpawner>();
			spawner.spawnParent = new GameObject("SpaceSpawns").transform;
			spawner.SpawnForwardMax = spawner.SpawnBackMax = 2000f;
			// The spawned-fighter template sits at z = -3000 and never fires; Fighter returns it
			// inactive, so only its copies would act.
			GameObject spawned = Fighter("SpawnedFighter", new Vector3(0f, 0f, -3000f));
			spawned.GetComponent<SpaceSeqSpawnerAIBase>().fireWeapons = false;
			spawner.randomSpawnObjects = new[] { Prefab("SpawnedFighter", spawned) };
			Framework.Child("Pools", seq.transform).AddComponent<AS1>();
			seq.AddComponent<SpaceSeqTimeLine>().sequenceQue.Add(new SpaceSeqTimeLine.SeqQue { runInSeconds = spawnAfter, seq = SpaceSeqTimeLine.SequenceNames.AS1_seq1 });
			seq.SetActive(true);

			GameObject ahead = Fighter("SETFighter1", new Vector3(0f, 0f, 600f));
			// The caller adjusts the fighter ahead before it is activated, so its scripts wake
			// with those values.
			fighter(ahead.GetComponent<SpaceSeqSpawnerAIBase>());
			ahead.SetActive(true);
		};
		Application.LoadLevel(SpaceLevel);
		// The flag is raised only after two frames have run, and three more frames then follow
		// with it set.
		Runtime.Run(2);
		LoadAdventureFramework.adventureFrameWorkLoaded = true;
		Runtime.Run(3);
		// The player here is a ship, which has no inventory: the inventory logs so when it wakes, as in the game.
		errors.Remove("ERROR, Briberio inventory not found");
		return GameObject.Find("Briberio");
	}

	// A SET fighter as its prefab holds it (asleep): it shows on radar as an enemy, fires Missiles from a mount
	// turned back toward the player, and stands still (speed 0) unless told otherwise.
	static GameObject Fighter(string name, Vector3 position)
	{
		// Turning the mount 180° about y makes it face -z, back toward the origin from a fighter
		// sitting ahead at z = 600.
		GameObject fighter = Ship(new GameObject(name), "SETFighter", "Missile", new Vector3(0f, 180f, 0f));
		fighter.tag = "SpaceTarget";
		fighter.transform.position = position;
		SpaceSeqSpawnerAIBase ai = fighter.AddComponent<SpaceSeqSpawnerAIBase>();
		ai.isSprite = false;
		ai.speed = 0f;
		ai.destructZPos = 5000f;
		fighter.AddComponent<RegisterRadarObject>().TargetType = RadarControl.TargetType.enemy;
		return fighter;
	}

	[Fact]
	public void TheShipFliesOnceTheOpeningEndsIsSteeredWithTheBoundKeysAndTheAsteroidFieldGrowsIn()
	{
		List<string> errors = Framework.Errors();
		try
		{
			// The fighter is pushed out to x = 3000 so that no enemy is ahead; the radar then
			// locks UFO1.
			GameObject ship = Space(errors, 12, 60f, f => f.transform.position = new Vector3(3000f, 0f, 600f));
			StearShip stear = ship.GetComponent<StearShip>();
			Assert.Equal("Collect 10 probe cores.", GameObject.Find("SpaceReadout/Controls/CurrentObj").GetComponent<exSpriteFont>().text);
			// The HUD must slide into place within 20 frames, and the reticle is enabled once it
			// is there.
			Assert.True(Runtime.RunUntil(() => GameObject.Find("SpaceControls").transform.localPosition == Vector3.zero, 20));
			Assert.True(GameObject.Find("SpaceControls/TargetReticle").GetComponent<TargetReticle>().enabled);
			Assert.Same(GameObject.Find("UFO1").transform, RadarControl.Instance.currentLockedTarget.targetTrans);

			// The 12 asteroids start nearly invisible (scale under 0.1), reach about half size
			// after 1.5 s and full size by 3.1 s.
			Transform[] field = System.Array.ConvertAll(GameObject.Find("AsteroidField").GetComponentsInChildren<asteroidmovingv2>(), a => a.transform);
			Assert.Equal(12, field.Length);
			Vector2 small = field[0].Find("object").GetComponent<SpriteTranslator>().scale;
			Assert.InRange(small.x, 0f, 0.1f);
			EffectsTests.RunFor(1.5f);
			Assert.InRange(field[0].Find("object").GetComponent<SpriteTranslator>().scale.x, 0.4f, 0.6f);
			EffectsTests.RunFor(1.6f);
			Assert.Equal(1f, field[0].Find("object").GetComponent<SpriteTranslator>().scale.x, 3);

			// Holding R for 0.2 s raises the desired speed to 10; ten frames later the ship is
			// accelerating and has moved past z = 0.
			Input.SetKey(KeyCode.R, true);
			EffectsTests.RunFor(0.2f);
			Input.SetKey(KeyCode.R, false);
			Assert.Equal(10f, stear.desiredSpeed, 3);
			Runtime.Run(10);
			Assert.True(stear.GetAcceleration() >= 10f);
			Assert.True(ship.transform.position.z > 0f);
			// In a single frame, the first asteroid's z grows by 15 to 25 units.
			float z = field[0].position.z;
			Runtime.Step();
			Assert.InRange(field[0].position.z - z, 15f, 25f);

			// D held together with Q for 0.4 s must give the ship a velocity along +x and roll it
			// about z.
			Input.SetKey(KeyCode.D, true);
			Input.SetKey(KeyCode.Q, true);
			EffectsTests.RunFor(0.4f);
			Input.SetKey(KeyCode.D, false);
			Input.SetKey(KeyCode.Q, false);
			Assert.True(ship.rigidbody.velocity.x > 0f);
			Assert.NotEqual(0f, ship.transform.eulerAngles.z);
			EffectsTests.RunFor(1.6f);
			// After 1.6 s more, at least one asteroid has gone past z = -2000 and is small again
			// (scale below 0.9), and none is beyond z = 520.
			Transform passed = System.Array.Find(field, a => a.position.z < -2000f);
			Assert.NotNull(passed);
			Assert.InRange(passed.Find("object").GetComponent<SpriteTranslator>().scale.x, 0f, 0.9f);
			Assert.All(field, a => Assert.True(a.position.z <= 520f));

			// Holding Backspace for one frame cuts the desired speed to 0.
			Input.SetKey(KeyCode.Backspace, true);
			Runtime.Step();
			Input.SetKey(KeyCode.Backspace, false);
			Assert.Equal(0f, stear.desiredSpeed);
			Assert.True(errors.Count == 0, string.Join("\n", errors));
		}
		finally { Framework.Done(); }
	}

	static SpriteFontTranslator LockedInd(RadarTarget target)
	{
		return target.radarPoint.transform.Find("LockedInd").GetComponent<SpriteFontTranslator>();
	}

	[Fact]
	public void TheReticleLocksTheFighterAheadTheKeysCycleTheRadarAndBlasterHitsBreakIt()
	{
		List<string> errors = Framework.Errors();
		try
		{
			// With no asteroids and the fighter left at z = 600, straight ahead of the ship, the
			// fighter is the reticle's target.
			Space(errors, 0, 60f, f => { });
			GameObject fighter = GameObject.Find("SETFighter1");
			// The reticle exists only after the opening ends, which can take up to 20 frames here.
			Assert.True(Runtime.RunUntil(() => TargetReticle.Instance != null, 20));
			TargetReticle reticle = TargetReticle.Instance;
			Assert.True(Runtime.RunUntil(() => RadarControl.Instance.currentLockedTarget.targetTrans == fighter.transform, 20));
			RadarTarget locked = RadarControl.Instance.currentLockedTarget;
			Assert.Same(fighter, reticle.objectCurrentlyInReticle);
			Assert.True(RadarControl.Instance.checkIfTransformLocked(fighter.transform));
			Assert.True(LockedInd(locked).enabled);
			Assert.True(locked.radarPoint.primaryTarget);

			// X moves the lock to UFO1 and clears the fighter's primary mark and indicator; Z
			// moves it back to the same RadarTarget object.
			Press(KeyCode.X);
			Assert.Same(GameObject.Find("UFO1").transform, RadarControl.Instance.currentLockedTarget.targetTrans);
			Assert.False(locked.radarPoint.primaryTarget);
			Assert.False(LockedInd(locked).enabled);
			Press(KeyCode.Z);
			Assert.Same(locked, RadarControl.Instance.currentLockedTarget);

			ShipDamage hull = fighter.GetComponent<ShipDamage>();
			// Each blaster hit adds 10 damage. The lambda captures the loop variable shot, and it
			// reads the current count because RunUntil is evaluated before the loop advances.
			for (int shot = 1; shot <= 4; shot++)
			{
				Press(KeyCode.Space);
				Assert.True(Runtime.RunUntil(() => hull.damageLevel == 10f * shot, 60));
				Assert.Equal(1f, reticle.GetComponent<exSprite>().color.a);
				Assert.NotNull(GameObject.Find("BlasterImpact(Clone)"));
				EffectsTests.RunFor(0.3f);
				Assert.Equal(0.5f, reticle.GetComponent<exSprite>().color.a);
			}
			// The fifth hit destroys the fighter and leaves its explosion clone; one frame later
			// the lock has moved on to UFO1.
			Press(KeyCode.Space);
			Assert.True(Runtime.RunUntil(() => GameObject.Find("SETFighter1") == null, 60));
			Assert.NotNull(GameObject.Find("SETFighterExplosion(Clone)"));
			Runtime.Step();
			Assert.Same(GameObject.Find("UFO1").transform, RadarControl.Instance.currentLockedTarget.targetTrans);
			// This uses == rather than Assert.Null, so UnityEngine.Object's equality, which counts
			// a destroyed object as null, decides the result.
			Assert.True(locked.radarPoint == null);
			Assert.True(errors.Count == 0, string.Join("\n", errors));
		}
		finally { Framework.Done(); }
	}

	[Fact]
	public void TheFireKeyStillFiresTheBlasterWhileTheOpeningHidesTheReticle()
	{
		List<string> errors = Framework.Errors();
		try
		{
			Space(errors, 0, 60f, f => { });
			// During the opening there is no reticle yet, but one press must still create the
			// ship's projectile, named Briberio_projectile.
			Assert.Null(TargetReticle.Instance);
			Press(KeyCode.Space);
			Assert.NotNull(GameObject.Find("Briberio_projectile"));
			Assert.True(errors.Count == 0, string.Join("\n", errors));
		}
		finally { Framework.Done(); }
	}

	[Fact]
	public void MissilesFromAFighterDestroyTheShipAndItsDeathStopsTheTimelineBeforeItStartsTheSpawner()
	{
		List<string> errors = Framework.Errors();
		try
		{
			// The fighter sits at (100, 0, 600), so the direction from it to the origin is (-100,
			// 0, -600), whose yaw is atan2(-100, -600) ≈ 189.5°. Turning the mount to 190°
			// therefore points the missiles about at the origin, and they come every 0.5 to 0.6 s.
			GameObject ship = Space(errors, 0, 10f, f =>
			{
				f.transform.position = new Vector3(100f, 0f, 600f);
				f.transform.Find("Mount").localEulerAngles = new Vector3(0f, 190f, 0f);
				f.fireWeapons = true;
				f.fireWeaponsDelayMin = 0.5f;
				f.fireWeaponsDelayMax = 0.6f;
			});
			ShipDamage damage = ship.GetComponent<ShipDamage>();
			// The shields go down first, with no damage taken; then the damage must reach 100
			// before the explosion appears.
			Assert.True(Runtime.RunUntil(() => !damage.shieldsActive, 200));
			Assert.Equal(0f, damage.damageLevel);
			Assert.True(Runtime.RunUntil(() => damage.damageLevel == 100f, 300));
			Assert.Null(GameObject.Find("BriberioExplosion(Clone)"));
			Assert.True(Runtime.RunUntil(() => GameObject.Find("BriberioExplosion(Clone)") != null, 300));
			// The timer is read one frame after the explosion and is under 10 s, so the AS1 entry
			// due at 10 s never ran.
			Runtime.Step();
			float stoppedAt = SpaceSeqTimeLine.timer;
			Assert.True(stoppedAt < 10f);
			// The dead ship's collider, controller and reticle are off, and the image effects
			// sprite is on.
			Assert.False(ship.collider.enabled);
			Assert.False(ship.GetComponent<SpaceShipPlayerController>().enabled);
			Assert.False(TargetReticle.Instance != null && TargetReticle.Instance.enabled);
			Assert.True(ImageEffectsRenvevik.Instance.GetComponent<SpriteTranslator>().enabled);

			// 17 s is well past the 10 s entry, yet the timer must not move and no fighter may be
			// spawned.
			EffectsTests.RunFor(17f);
			Assert.Equal(stoppedAt, SpaceSeqTimeLine.timer);
			Assert.Equal(0, GameObject.Find("SpaceSpawns").transform.childCount);
			Assert.True(errors.Count == 0, string.Join("\n", errors));
		}
		finally { Framework.Done(); }
	}

	[Fact]
	public void EachProbeCoreTheShipTouchesCountsDownTheObjectiveAndTheTenthRunsAllFragmentsCollected()
	{
		List<string> errors = Framework.Errors();
		try
		{
			// ProbeDataPickup is given as an extra sequence class so that the cores' trigger zones
			// have a sequence to start.
			GameObject ship = Space(errors, 0, 60f, f => f.transform.position = new Vector3(3000f, 0f, 600f), typeof(ProbeDataPickup));
			// The cores lie off the ship's path, each a box named for the sequence that its SpaceTriggerZone starts;
			// AllFragmentsCollected (in the made-up AsteroidRun file) fades the screen out.
			Transform[] cores = new Transform[10];
			for (int i = 0; i < cores.Length; i++)
			{
				GameObject core = new GameObject("ProbeDataPickup");
				// Cores are 200 units apart on z at x = -2000. The ship's half size of 20 plus a
				// core's 10 is 30, so a ship moved onto one core overlaps that core only.
				core.transform.position = new Vector3(-2000f, 0f, 200f * i);
				core.AddComponent<BoxCollider>().size = new Vector3(20f, 20f, 20f);
				core.AddComponent<SpaceTriggerZone>();
				cores[i] = core.transform;
			}
			exSpriteFont objective = GameObject.Find("SpaceReadout/Controls/CurrentObj").GetComponent<exSpriteFont>();
			// The level has faded in.
			SpriteTranslator fade = GameObject.Find("FadeOutToBlack").GetComponent<SpriteTranslator>();
			// With alpha 0 set here, the final fade out shows as the alpha rising to 1.
			fade.spriteColor = new Color(1f, 1f, 1f, 0f);
			// Waits for the opening sequence to finish before any core is touched.
			Assert.True(Runtime.RunUntil(() => !SequenceController.Instance.sequenceRunning, 20));

			void Touch(Transform core)
			{
				// Moving the ship onto the core and stepping once lets Physics.Simulate pair the
				// ship's box with the core's box. The ship counts as moving because of its
				// Rigidbody, and the contact must start a sequence at once.
				ship.transform.position = core.position;
				Runtime.Step();
				Assert.True(SequenceController.Instance.sequenceRunning);
				Assert.True(Runtime.RunUntil(() => !SequenceController.Instance.sequenceRunning, 60));
			}
			// Touch i counts the objective down to 9 - i: the first touch gives "Collect 9 probe
			// cores." and the ninth gives "Collect 1 probe cores.", while the screen stays
			// unfaded.
			for (int i = 0; i < 9; i++)
			{
				Touch(cores[i]);
				Assert.Equal("Collect " + (9 - i) + " probe cores.", objective.text);
			}
			Assert.Equal(0f, fade.spriteColor.a);
			// The tenth touch leaves the text at 1 and runs AllFragmentsCollected, which must fade
			// the screen to alpha 1 within 50 frames.
			Touch(cores[9]);
			Assert.Equal("Collect 1 probe cores.", objective.text);
			Assert.True(Runtime.RunUntil(() => fade.spriteColor.a == 1f, 50));
			Assert.True(errors.Count == 0, string.Join("\n", errors));
		}
		finally { Framework.Done(); }
	}

	[Fact]
	public void AnEnemyShipSetToPatrolFliesToItsFirstPointThenTurnsToTheSecond()
	{
		List<string> errors = Framework.Errors();
		try
		{
			// No level is loaded here; Fresh alone gives an empty world for the fighter and two
			// patrol points, the first 1000 ahead on z and the second 1000 to its right.
			Framework.Fresh();
			Transform first = new GameObject("PatrolPoint1").transform;
			first.position = new Vector3(0f, 0f, 1000f);
			Transform second = new GameObject("PatrolPoint2").transform;
			second.position = new Vector3(1000f, 0f, 1000f);
			// A SET fighter as its prefab holds it (asleep, so that its ShipClass wakes with its name): its body and
			// steering, the child with its AI controller and state switch, set to patrol, and the states on that
			// child's AIStates.
			GameObject ship = new GameObject("SETFighter1");
			ship.SetActive(false);
			ship.AddComponent<ShipClass>().shipName = "SETFighter";
			ship.AddComponent<Rigidbody>().useGravity = false;
			ship.AddComponent<StearShip>();
			GameObject ai = Framework.Child("AI", ship.transform);
			ai.AddComponent<ShipAIController>();
			ai.AddComponent<ShipAIStatesControl>().defaultState = ShipAIStatesControl.MovingStates.ShipAIState_Patrol;
			GameObject states = Framework.Child("AIStates", ai.transform);
			states.AddComponent<ShipAIState_Stop>();
			states.AddComponent<ShipAIState_Patrol>().patrolPoints = new[] { first, second };
			ship.SetActive(true);

			// The ship must come within 200 units of the first point in 600 frames while flying
			// straight along z, with x staying 0.
			Assert.True(Runtime.RunUntil(() => Vector3.Distance(ship.transform.position, first.position) < 200f, 600));
			Assert.Equal(0f, ship.transform.position.x, 3);
			// Three seconds later it has turned to a yaw of 28° to 32° toward the second point and
			// started moving to +x.
			EffectsTests.RunFor(3f);
			Assert.InRange(ship.transform.eulerAngles.y, 28f, 32f);
			Assert.True(ship.transform.position.x > 0f);
			Assert.True(errors.Count == 0, string.Join("\n", errors));
		}
		finally { Framework.Done(); }
	}

	// A character as its level or prefab holds it: its sprites, animations, facing targets and the scripts that
	// walk, turn and animate it.
	static GameObject Character(string name, Transform parent)
	{
		return Character(Framework.Child(name, parent));
	}

	static GameObject Character(GameObject crew)
	{
		// For the crew member AlienBridge1, the atlas holds AlienBridge1-Front, AlienBridge1-Back
		// and AlienBridge1-Side.
		string name = crew.name;
		exAtlas atlas = new exAtlas();
		atlas.elements = System.Array.ConvertAll(new[] { "-Front", "-Back", "-Side" }, n => new exAtlas.Element { name = name + n });
		crew.AddComponent<exSprite>().atlas = atlas;
		crew.AddComponent<SpriteTranslator>();
		crew.AddComponent<exSpriteAnimation>();
		crew.AddComponent<SpriteAnimationTranslator>();
		crew.AddComponent<AngleToTarget>();
		crew.AddComponent<AIFollowNew>();
		crew.AddComponent<CharacterWalkingAnimation>();
		Transform targets = Framework.Child("Manual Facing Targets", crew.transform).transform;
		// Four facing targets sit 20 units from the character: Top on +z, Bottom on -z, Left on -x
		// and Right on +x.
		foreach (string side in new[] { "Top", "Bottom", "Left", "Right" })
			Framework.Child(side, targets).transform.localPosition = side == "Top" ? Vector3.forward * 20f
				: side == "Bottom" ? Vector3.back * 20f : side == "Left" ? Vector3.left * 20f : Vector3.right * 20f;
		return crew;
	}

	// The Briberio level's exterior view during the escape (the level is played by EscapeRun, player Ammut): the
	// framework with the AsteroidEscape sequence, music, image effects, the followed main camera, the exterior
	// camera and its stars, the ship, the UFO and planet, four attack probes with their guns, the explosions,
	// the asteroid cloud and field, and the prefabs it loads (an asteroid, the UFO bridge with its crew).
	static void Escape(List<string> loaded)
	{
		Framework.Fresh();
		Runtime.Levels.Add("EscapeRun");
		Runtime.LevelLoader = level =>
		{
			// Every level load is recorded, including loads this callback builds nothing for, such
			// as Briberio at the end of the escape; the test waits for that entry.
			loaded.Add(level);
			Framework.AutoSaved();
			if (level != "EscapeRun") return;
			ArcadeFramework("Ammut", typeof(AsteroidEscape));
			Camera.main.gameObject.AddComponent<CameraFollowGeneric>().target = new GameObject("CameraTarget").transform;
			// The exterior star field and camera, the planet, the UFO sphere and the cloud start
			// disabled, so the test can see the escape sequence switch them on.
			new GameObject("ExteriorShipCamStars").AddComponent<SGT_Starfield>().enabled = false;
			new GameObject("MainCamStars").AddComponent<SGT_Starfield>();
			new GameObject("ExteriorShipCamera").AddComponent<Camera>().enabled = false;
			GameObject exterior = new GameObject("BriberioExterior");
			Framework.Child("MovingStars", Framework.Child("BriberioCutScenes", exterior.transform).transform).AddComponent<ParticleSystem>();
			Framework.Sprite("PelusiacPlanet", null).enabled = false;
			Framework.Child("Sphere01", new GameObject("UFO1").transform).AddComponent<MeshRenderer>().enabled = false;
			Framework.Sprite("AsteroidCloud", null).enabled = false;
			new GameObject("AsteroidField");
			foreach (string exp in new[] { "LatExp1", "LatExp2", "LatExp3", "LatExp5" })
				new GameObject(exp).AddComponent<ParticleSystem>();
			GameObject probes = new GameObject("AttackProbes");
			// Four probes, each with a gun whose weapon entry has a delay of 0.1 s.
			for (int i = 1; i <= 4; i++)
			{
				SpriteTranslator probe = Framework.Sprite("attackProbe" + i, probes.transform);
				probe.enabled = false;
				GameObject gun = Framework.Child("Gun", probe.transform);
				gun.AddComponent<ParticleSystem>();
				probe.gameObject.AddComponent<GenericShipWeapons>().mountPoints = new[] { new GenericWeaponsClass { delayTime = 0.1f, trans = gun.transform } };
			}
			// The asteroid prefab at the path the escape loads it from; the test expects 250
			// copies of it under AsteroidField.
			Runtime.RegisterPrefab("PreFabs/Space Objects/SpaceObjects/Asteroid2d/asteroid2dNonInteractive", Framework.Sprite("asteroid2d", null).gameObject);
			GameObject bridge = new GameObject("Bridge");
			for (int i = 1; i <= 3; i++)
				Character("AlienBridge" + i, bridge.transform);
			// The bridge prefab's console is tagged blinkingLight and its BlinkingConsoles script
			// is off; the test expects the script on in the cloned bridge.
			Framework.Sprite("Console", bridge.transform).gameObject.tag = "blinkingLight";
			GameObject.Find("Bridge/Console").AddComponent<BlinkingConsoles>().enabled = false;
			Runtime.RegisterPrefab("PreFabs/UFOInternal/Bridge", bridge);
		};
		Application.LoadLevel("EscapeRun");
		Runtime.Run(3);
	}

	[Fact]
	public void TheAsteroidEscapeFliesTheShipPastTheFiringProbesJumpsCutsToTheBridgeAndLoadsBriberio()
	{
		List<string> errors = Framework.Errors();
		List<string> loaded = new List<string>();
		try
		{
			Escape(loaded);
			// One frame after AsteroidEscape starts, the exterior camera has replaced the 2D
			// camera, the field holds 250 asteroids and the ship is placed at (16871, -5436, -21).
			SequenceController.Instance.StartSequence("AsteroidEscape");
			Runtime.Step();
			Transform ship = GameObject.Find("BriberioExterior").transform;
			Assert.True(GameObject.Find("ExteriorShipCamera").camera.enabled);
			Assert.False(AO.camera2d.enabled);
			Assert.Equal(250, GameObject.Find("AsteroidField").transform.childCount);
			Assert.True(GameObject.Find("AsteroidCloud").GetComponent<SpriteTranslator>().enabled);
			Assert.Equal(new Vector3(16871f, -5436f, -21f), ship.position);

			// After 5 s the ship's x has fallen to 15300-15700, a probe gun is firing and at least
			// one blast is playing; 6.2 s later x is between 1078 and 14287 and the sequence is
			// still running.
			EffectsTests.RunFor(5f);
			Assert.InRange(ship.position.x, 15300f, 15700f);
			Assert.True(GameObject.Find("AttackProbes/attackProbe1/Gun").particleSystem.isPlaying);
			Assert.Contains(new[] { "LatExp1", "LatExp2", "LatExp3", "LatExp5" }, e => GameObject.Find(e).particleSystem.isPlaying);
			EffectsTests.RunFor(6.2f);
			Assert.InRange(ship.position.x, 1078f, 14287f);
			Assert.True(SequenceController.Instance.sequenceRunning);

			// Within 400 frames the bridge is cloned; two more frames let the cameras switch back
			// and the crew take their facings, up and right.
			Assert.True(Runtime.RunUntil(() => GameObject.Find("Bridge(Clone)") != null, 400));
			Runtime.Run(2);
			Assert.False(GameObject.Find("ExteriorShipCamera").camera.enabled);
			Assert.True(AO.camera2d.enabled);
			Assert.Equal("up", GameObject.Find("AlienBridge1").GetComponent<AngleToTarget>().movingdir);
			Assert.Equal("right", GameObject.Find("AlienBridge2").GetComponent<AngleToTarget>().movingdir);
			Assert.True(Runtime.RunUntil(() => GameObject.Find("Bridge(Clone)/Console").GetComponent<BlinkingConsoles>().enabled, 20));
			Assert.True(ScanLines.Instance.scanning);

			// The sequence ends by setting the BikBeforeBrownieParty state and loading Briberio
			// within 300 frames.
			Assert.True(Runtime.RunUntil(() => loaded.Contains("Briberio"), 300));
			Assert.Equal(GlobalVariablesHolder.BriberioState.BikBeforeBrownieParty, GlobalVariablesHolder.Instance.CurrentLateroursState);
			Assert.True(errors.Count == 0, string.Join("\n", errors));
		}
		finally { Framework.Done(); }
	}

	// The UFO bridge fight (level BridgeFight, player Ammut with his blaster): the framework with the fight's
	// sequences, the 2D camera that takes world clicks, the blaster's prefabs (arm, beam with its hit effects),
	// and two Houns that a click shoots: each is hidden by a hit and then runs the check for both.
	static void BridgeFight(List<string> loaded)
	{
		Framework.Fresh();
		Runtime.Levels.Add("BridgeFight");
		Runtime.LevelLoader = level =>
		{
			loaded.Add(level);
			Framework.AutoSaved();
			if (level != "BridgeFight") return;
			Camera cam2d = ArcadeFramework("Ammut", typeof(CheckIfBothHounsDestroyed), typeof(DefeatedBothHouns));
			GameObject.Find("Control Center").AddComponent<State_BridgeFight_Default>();
			cam2d.orthographic = true;
			cam2d.orthographicSize = 200f;
			// The camera sits 500 above the floor, pitched 90° to look straight down; with an
			// orthographic size of 200 it shows 400 units of world z from the top of the view to
			// the bottom.
			cam2d.transform.position = new Vector3(0f, 500f, 0f);
			cam2d.transform.eulerAngles = new Vector3(90f, 0f, 0f);
			cam2d.gameObject.AddComponent<testTouch>();

			string arms = "PreFabs/AllScenes/CharacterPrefabs/Ammut/";
			GameObject armContainer = new GameObject("ArmContainer");
			// In the arm prefab, BlasterTip sits 10 units along the arm's local x.
			Framework.Child("BlasterTip", Framework.Sprite("Arm", armContainer.transform).transform).transform.localPosition = new Vector3(10f, 0f, 0f);
			Runtime.RegisterPrefab(arms + "ArmContainer", armContainer);
			Runtime.RegisterPrefab(arms + "ArmLeft", Framework.Sprite("ArmLeft", null).gameObject);
			Runtime.RegisterPrefab(arms + "ArmRight", Framework.Sprite("ArmRight", null).gameObject);
			GameObject beam = new GameObject("LaserBeam");
			beam.AddComponent<Rigidbody>().useGravity = false;
			// The beam flies at 600, and its hit effects are on the inner sprite's trigger box.
			beam.AddComponent<BlasterBeamPreFab>().speed = 600f;
			GameObject inner = Framework.Sprite("Beam", beam.transform).gameObject;
			inner.AddComponent<BoxCollider>().isTrigger = true;
			BlasterBeamInternalPrefab hit = inner.AddComponent<BlasterBeamInternalPrefab>();
			hit.explosionParticle = Prefab("BlasterExplosion", new GameObject());
			hit.smokeParticle = Prefab("BlasterSmoke", new GameObject());
			Runtime.RegisterPrefab("PreFabs/UFOInternal/LaserBeam", beam);
			Runtime.RegisterPrefab("MultiLevel/BikElectrified", new GameObject("BikElectrified").AddComponent<ParticleSystem>().gameObject);
			// Ammut is the player object from ArcadeFramework; here it is given the character
			// parts and the blaster script.
			Character(GameObject.Find("Ammut")).AddComponent<FireBlasterPlayerScript>();

			foreach (string name in new[] { "Houn", "Houn2" })
			{
				GameObject houn = Character(name, null);
				houn.tag = "Enemy";
				houn.transform.position = new Vector3(name == "Houn" ? 150f : -150f, 0f, 60f);
				// The box is 200 tall on y, so it spans y -100 to 100. A click ray from the camera
				// at y = 500, pointing straight down, enters it at y = 100, 400 units along the
				// ray.
				houn.AddComponent<BoxCollider>().size = new Vector3(40f, 200f, 60f);
				houn.AddComponent<Interactor>().DirectTouchInteract = true;
				houn.AddComponent<DestroyFromBlasterFireDetector>();
				// When hit, each Houn starts CheckIfBothHounsDestroyed, which decides whether both
				// are down.
				houn.AddComponent<FireBlasterDestroyedSequence>().SequenceToStart = "CheckIfBothHounsDestroyed";
				foreach (string pos in new[] { "firePos1", "firePosLeft", "firePosRight" })
					Framework.Child(pos, houn.transform);
				houn.AddComponent<FireBlasterTimer>();
			}
		};
		Application.LoadLevel("BridgeFight");
		Runtime.Run(2);
		LoadAdventureFramework.adventureFrameWorkLoaded = true;
		Runtime.Run(3);
	}

	static void ClickOn(string name)
	{
		// The 2D camera projects the target's world position to the screen and the screen z is
		// dropped; two frames pass with the pointer there before the button is held for one frame
		// and released for one.
		Vector3 at = AO.camera2d.WorldToScreenPoint(GameObject.Find(name).transform.position);
		Input.SetMousePosition(new Vector3(at.x, at.y, 0f));
		Runtime.Run(2);
		Input.SetMouseButton(0, true);
		Runtime.Step();
		Input.SetMouseButton(0, false);
		Runtime.Step();
	}

	[Fact]
	public void ClickingEachHounFiresAmmutsBlasterAtItAndDowningBothWinsTheFight()
	{
		List<string> errors = Framework.Errors();
		List<string> loaded = new List<string>();
		try
		{
			BridgeFight(loaded);
			GameObject ammut = GameObject.Find("Ammut");
			FireBlasterPlayerScript blaster = ammut.GetComponent<FireBlasterPlayerScript>();

			// Clicking the first Houn fires the blaster: a beam clone appears and the arm sprite
			// is shown, then the Houn's collider and sprite go off and the explosion clone
			// appears.
			ClickOn("Houn");
			Assert.True(Runtime.RunUntil(() => blaster.fired, 50));
			Assert.NotNull(GameObject.Find("LaserBeam(Clone)"));
			Assert.True(ammut.transform.Find("ArmContainer/Arm").GetComponent<SpriteTranslator>().enabled);
			Assert.True(Runtime.RunUntil(() => !GameObject.Find("Houn").collider.enabled, 50));
			Assert.False(GameObject.Find("Houn").GetComponent<SpriteTranslator>().enabled);
			Assert.NotNull(GameObject.Find("BlasterExplosion(Clone)"));
			// After the shot, CheckIfBothHounsDestroyed runs and ends with only one Houn down, and
			// it is left as the current sequence.
			Assert.True(Runtime.RunUntil(() => !blaster.fired && !SequenceController.Instance.sequenceRunning, 100));
			Assert.Equal("CheckIfBothHounsDestroyed", SequenceController.Instance.currentSequence);

			// The second Houn completes the fight: DefeatedBothHouns runs, BasteFarm is loaded and
			// its state is BasteIntroduction.
			ClickOn("Houn2");
			Assert.True(Runtime.RunUntil(() => !GameObject.Find("Houn2").collider.enabled, 100));
			Assert.True(Runtime.RunUntil(() => SequenceController.Instance.currentSequence == "DefeatedBothHouns", 50));
			Assert.True(Runtime.RunUntil(() => loaded.Contains("BasteFarm"), 500));
			Assert.Equal(GlobalVariablesHolder.BasteFarmState.BasteIntroduction, GlobalVariablesHolder.Instance.CurrentBasteFarmState);
			Assert.True(errors.Count == 0, string.Join("\n", errors));
		}
		finally { Framework.Done(); }
	}
}
