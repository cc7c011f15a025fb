using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class ArcadeTests
{
	const string ChaseLevel = "OrbitChase";

	static GameObject Prefab(string name, GameObject prefab)
	{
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
		rock.collider.isTrigger = true;
		rock.AddComponent<Rigidbody>().useGravity = false;
		Obstacle1 ai = rock.AddComponent<Obstacle1>();
		ai.explosionPrefab = Prefab("RockDust", new GameObject());
		ai.liveTime = 10f;
		ObjectHealthSystem hull = rock.AddComponent<ObjectHealthSystem>();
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
		Runtime.LevelLoader = level =>
		{
			Framework.Boot();
			Framework.AutoSaved();
			Framework.Level("Ammut");
			new GameObject("InputManager").AddComponent<InputManagerRenvevik>();
			new GameObject("ActionModeManager").AddComponent<ActionModeManager>();
			EffectsTests.ImageEffects();
			GameObject fade = GameObject.Find("FadeOutToBlack");
			fade.AddComponent<exSprite>();
			fade.AddComponent<SpriteTranslator>();
			Camera cam2d = GameObject.Find("Camera2d").AddComponent<Camera>();
			cam2d.orthographic = true;
			cam2d.orthographicSize = 150f;
			AO.camera2d = cam2d;
			new GameObject("Background Music").AddComponent<AudioSource>();
			new GameObject("Background Music 2").AddComponent<AudioSource>();
			new GameObject("Music").AddComponent<BackgroundMusic>();
			new GameObject("ChaseStartLine").AddComponent<BoxCollider>().transform.position = new Vector3(0f, 0f, 500f);

			Meter("TimeLeftLine", "TLLongLine/TLCurrentLoc").AddComponent<ChaseSeqDistanceMeter>();
			Meter("DamageInd", "DmgBaseLine/DmgLevel").AddComponent<ChaseSeqDamageDisplay>();
			Meter("WeaponCooldown", "WpnCooldownLine/WpnCooldownInd").AddComponent<ChaseSeqWeaponCooldown>();

			GameObject area = new GameObject("ChaseArea");
			area.SetActive(false);
			area.AddComponent<ChaseSequenceSeqPool1>();
			ChaseSpawner spawner = area.AddComponent<ChaseSpawner>();
			spawner.spawnParent = new GameObject("ChaseSpawns").transform;
			spawner.randomSpawnObjects = new GameObject[rocks];
			for (int i = 0; i < rocks; i++)
			{
				spawner.randomSpawnObjects[i] = Rock("Rock" + (i + 1));
				spawner.randomSpawnObjects[i].GetComponent<Obstacle1>().horizontalMoveSpeed = rockSpeed;
			}
			ChaseSequenceMainTimeLine timeLine = area.AddComponent<ChaseSequenceMainTimeLine>();
			timeLine.sequenceQue.Add(new ChaseSequenceMainTimeLine.SeqQue { runInSeconds = 0.5f, seq = ChaseSequenceSeqPool1.Sequence.EnemyWave });
			area.SetActive(true);

			GameObject car = new GameObject("AmmutsVehicleContainer");
			car.SetActive(false);
			car.AddComponent<BoxCollider>().size = new Vector3(20f, 20f, 20f);
			car.AddComponent<Rigidbody>().useGravity = false;
			GameObject inner = Framework.Child("VehicleInner", car.transform);
			inner.AddComponent<Animation>().GetClip("CarChaseJump").length = 0.5f;
			Framework.Child("VehicleHoverParticles", inner.transform).AddComponent<ParticleSystem>();
			Framework.Child("VehicleJumpParticles", inner.transform).AddComponent<ParticleSystem>();
			Framework.Child("FirePosition", car.transform).transform.localPosition = new Vector3(15f, 0f, 0f);
			car.AddComponent<ChaseVehicleMovementController>();
			ChaseModeFireBlaster blaster = car.AddComponent<ChaseModeFireBlaster>();
			blaster.lookingForTag = "Enemy";
			blaster.moveDir = ChaseModeFireBlaster.MovementDirections.right;
			GameObject shot = new GameObject();
			shot.AddComponent<BoxCollider>().isTrigger = true;
			shot.AddComponent<Rigidbody>().useGravity = false;
			shot.AddComponent<ChaseModeProjectilePrefabCollision>().explosionPrefab = Prefab("BlasterHit", new GameObject());
			blaster.projectilePrefab = Prefab("AmmutShot", shot);
			ObjectHealthSystem hull = car.AddComponent<ObjectHealthSystem>();
			hull.InitialHullStrength = 300f;
			hull.explosionPrefab = Prefab("VehicleExplosion", new GameObject());
			car.AddComponent<ChaseModeUserDestructionDetection>().SeqToCallAfterDeath = "chaserestart";
			car.AddComponent<ChaseUserController>();
			car.SetActive(true);
		};
		Application.LoadLevel(ChaseLevel);
		Runtime.Run(3);
		return GameObject.Find("AmmutsVehicleContainer");
	}

	static GameObject Meter(string name, string line)
	{
		GameObject meter = new GameObject(name);
		string[] parts = line.Split('/');
		Framework.Sprite(parts[1], Framework.Sprite(parts[0], meter.transform).transform);
		return meter;
	}

	static void Press(KeyCode key)
	{
		Input.SetKey(key, true);
		Runtime.Step();
		Input.SetKey(key, false);
		Runtime.Step();
	}

	static int Shots()
	{
		return Object.FindObjectsOfType(typeof(ChaseModeProjectilePrefabCollision)).Length;
	}

	[Fact]
	public void TheChaseVehicleIsSteeredWithTheBoundKeysFiresAndJumps()
	{
		List<string> errors = Framework.Errors();
		try
		{
			GameObject car = Chase(0f, 1);
			Assert.Equal("Player", car.tag);
			Assert.True(car.transform.Find("VehicleInner/VehicleHoverParticles").particleSystem.isPlaying);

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

			Press(KeyCode.Space);
			Assert.Equal(1, Shots());
			Transform shot = GameObject.Find("AmmutShot(Clone)").transform;
			float x = shot.position.x;
			Runtime.Step();
			Assert.True(shot.position.x > x);

			Press(KeyCode.LeftControl);
			Assert.True(car.GetComponent<ChaseVehicleMovementController>().IsJumping);
			Assert.True(car.transform.Find("VehicleInner/VehicleJumpParticles").particleSystem.isPlaying);
			Press(KeyCode.Space);
			Assert.Equal(1, Shots());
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
			car.transform.position = new Vector3(0f, 0f, 40f);
			GameObject.Find("ChaseArea").GetComponent<ChaseSequenceMainTimeLine>().BeginTimeLine();
			Assert.True(Runtime.RunUntil(() => GameObject.Find("Rock1Wave1") != null, 50));
			GameObject rock = GameObject.Find("Rock1Wave1");
			Assert.Equal(240f, rock.transform.position.x, 1);
			car.transform.position = new Vector3(0f, 0f, rock.transform.position.z);
			car.rigidbody.velocity = Vector3.zero;

			for (int hit = 1; hit <= 2; hit++)
			{
				Press(KeyCode.Space);
				EffectsTests.RunFor(0.6f);
				Assert.Equal(0, Shots());
				Assert.Equal(250f - 100f * hit, rock.GetComponent<ObjectHealthSystem>().GetHullStrength(), 1);
			}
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
			GameObject car = Chase(400f, 5);
			Transform spawns = GameObject.Find("ChaseSpawns").transform;
			ChaseSequenceMainTimeLine timeLine = GameObject.Find("ChaseArea").GetComponent<ChaseSequenceMainTimeLine>();
			ObjectHealthSystem hull = car.GetComponent<ObjectHealthSystem>();
			timeLine.BeginTimeLine();
			Assert.True(Runtime.RunUntil(() => hull.GetHullStrength() < 250f, 200));
			Assert.True(Runtime.RunUntil(() => hull.GetHullStrength() < 150f, 200));
			Assert.Null(GameObject.Find("VehicleExplosion(Clone)"));
			Assert.True(Runtime.RunUntil(() => GameObject.Find("VehicleExplosion(Clone)") != null, 200));
			Runtime.Step();
			float stoppedAt = ChaseSequenceMainTimeLine.timer;
			Assert.Equal(0, spawns.childCount);
			Assert.True(ImageEffectsRenvevik.Instance.GetComponent<SpriteTranslator>().enabled);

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
}
