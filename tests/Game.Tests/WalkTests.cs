/*
 * Builds a test copy of the Outpost level through Runtime.LevelLoader and drives it with mouse
 * input, and WalkTests uses this to check walking, ignored clicks, sprinting, following and
 * patrolling. A test calls Framework.Errors, then Outpost.Load with any extra scene objects, then
 * clicks through Point and Press. Framework.Done runs in finally. Screen positions come from Floor
 * or At, and results are read back from Bik's AIFollowNew, his transform, and AO.mouseTarget.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

// The Outpost level's first state: nothing to set up, the player gets control once it has loaded.
public class State_Outpost_Default : DefaultSceneStateClass
{
	public override void SetupState() { stateName = "Default"; }
}

// The Outpost level, whose sequences are in Data/StreamingAssets/XML Files/Outpost/ActionsAndEventsOutpost_BikControl.xml,
// over Framework.Level's framework and cameras: TargetMoverForAIFollow on Camera2d, the main camera following Bik
// with its zoom, the black fade cleared, the fast-forward button at the screen's bottom right, Bik
// dressed as a walking character on his MouseTarget, and a floor.
static class Outpost
{
	/// <summary>
	/// This looks Bik up by name on every access, so it yields null before the level is built.
	/// </summary>
	public static GameObject Bik { get { return GameObject.Find("Bik"); } }

	/// <summary>Loads the level with the scene's own objects that <paramref name="scene"/> adds; call
	/// Framework.Done in finally.</summary>
	public static void Load(Action scene, params Type[] sequences)
	{
		Framework.Fresh();
		Runtime.Levels.Add("Outpost");
		// The loader runs for every level load, and only "Outpost" is built; any other name just
		// gets Framework.AutoSaved and returns.
		Runtime.LevelLoader = level =>
		{
			if (level != "Outpost")
			{
				Framework.AutoSaved();
				return;
			}
			Build(sequences);
			if (scene != null) scene();
			// This is set last, after both the framework's objects and the scene's own objects
			// exist.
			LoadAdventureFramework.adventureFrameWorkLoaded = true;
		};
		Application.LoadLevel("Outpost");
		// The result is not asserted, so a timeout here does not fail Load; the extra Step then
		// gives the loaded state one frame to run.
		Runtime.RunUntil(() => AO.cursor != null && !SceneStatesController.stateLoading, 10);
		Runtime.Step();
	}

	static void Build(Type[] sequences)
	{
		Framework.Boot();
		Framework.AutoSaved();
		MovementTests.CharacterPrefabs();
		Runtime.RegisterPrefab("PreFabs/TouchPointV2", new GameObject("TouchPointV2"));
		Framework.Level("Bik", sequences);
		GameObject.Find("Control Center").AddComponent<State_Outpost_Default>();

		// An alpha of 0 makes the black fade fully transparent.
		GameObject.Find("FadeOutToBlack").GetComponent<SpriteTranslator>().spriteColor = new Color(1f, 1f, 1f, 0f);
		GameObject fastForward = GameObject.Find("FastForward");
		// Layer 13 is the pointer layer; At uses it to pick the Pointer camera.
		fastForward.layer = 13;
		// Pressed while a sequence runs: nearer the Pointer camera than the wait clicker that covers its view.
		fastForward.transform.position = GameObject.Find("Pointer").transform.position - new Vector3(0f, 5f, 0f);
		fastForward.GetComponent<FastForward>().verticalAlign = TextButtonBase.VertAlignment.Bottom;
		fastForward.GetComponent<FastForward>().horizontalAlign = TextButtonBase.HorzAlignment.Right;
		GameObject.Find("Camera2d").AddComponent<TargetMoverForAIFollow>();

		GameObject bik = GameObject.Find("Bik");
		bik.transform.position = new Vector3(0f, 2f, 0f);
		// Tests read AO.mouseTarget as the walk target, so it starts at Bik's position.
		GameObject.Find("MouseTarget").transform.position = bik.transform.position;
		MovementTests.Dress(bik);
		Camera.main.gameObject.AddComponent<CameraFollowGeneric>().target = bik.transform;
		Camera.main.gameObject.AddComponent<CameraZoom>();

		// The floor sits at y -0.5 and its collider is 1 high, so its top is at y 0, the plane
		// that Floor projects from.
		GameObject floor = Framework.Child("BackgroundFloor", Framework.Child("Background", null).transform);
		floor.layer = 8;
		floor.transform.position = new Vector3(0f, -0.5f, 0f);
		floor.AddComponent<BoxCollider>().size = new Vector3(4000f, 1f, 4000f);
	}

	/// <summary>A button of the pointer layer, 20 in front of the Pointer camera at (x, y) of its view.</summary>
	public static GameObject Button(string name, float x, float y)
	{
		GameObject button = Framework.Text(name, GameObject.Find("Pointer").transform).gameObject;
		button.layer = 13;
		button.transform.localPosition = new Vector3(x, y, 20f);
		button.transform.localEulerAngles = Vector3.zero;
		button.AddComponent<BoxCollider>().size = new Vector3(30f, 10f, 0.2f);
		return button;
	}

	/// <summary>A box standing on the floor at (x, z).</summary>
	public static GameObject Box(string name, float x, float z)
	{
		GameObject box = new GameObject(name);
		// A box 20 high whose centre is at y 10 has its bottom at y 0, on the floor's top.
		box.transform.position = new Vector3(x, 10f, z);
		box.AddComponent<BoxCollider>().size = new Vector3(20f, 20f, 20f);
		return box;
	}

	/// <summary>Where the floor point (x, z) is on the screen.</summary>
	public static Vector3 Floor(float x, float z)
	{
		return AO.camera2d.WorldToScreenPoint(new Vector3(x, 0f, z));
	}

	/// <summary>Where an object's collider is on the screen, seen by the camera that clicks reach it through.</summary>
	public static Vector3 At(GameObject target)
	{
		return (target.layer == 13 ? AO.pCam : AO.camera2d).WorldToScreenPoint(target.collider.bounds.center);
	}

	/// <summary>Moves the mouse there; the cursor follows in LateUpdate and testTouch reads it the frame after.</summary>
	public static void Point(Vector3 screen)
	{
		Input.SetMousePosition(screen);
		Runtime.Run(2);
	}

	public static void Press(bool down)
	{
		// Each press or release takes its own Step, so Click spans four frames: two in Point, then
		// one down and one up.
		Input.SetMouseButton(0, down);
		Runtime.Step();
	}

	public static void Click(Vector3 screen)
	{
		Point(screen);
		Press(true);
		Press(false);
	}

	public static float Distance(GameObject a, Vector3 point)
	{
		// Distance is measured in the x-z plane only, so height differences such as Bik's y of 2
		// don't count.
		return Vector2.Distance(new Vector2(a.transform.position.x, a.transform.position.z), new Vector2(point.x, point.z));
	}
}

public class WalkTests
{
	static bool Walking()
	{
		return Outpost.Bik.GetComponent<AIFollowNew>().moving;
	}

	[Fact]
	public void AClickOnTheFloorWalksBikThereAndTheCameraFollows()
	{
		List<string> errors = Framework.Errors();
		try
		{
			Outpost.Load(null);
			Outpost.Click(Outpost.Floor(100f, 50f));
			Assert.True(Walking());
			// The target's y rises with z: for z 50 it is 0.5 + 2.5 = 3.
			Assert.InRange(Vector3.Distance(new Vector3(100f, 0.5f + 50f * 0.05f, 50f), AO.mouseTarget.transform.position), 0f, 0.01f);
			Assert.True(Runtime.RunUntil(() => !Walking(), 200));

			Assert.InRange(Outpost.Distance(Outpost.Bik, new Vector3(100f, 0f, 50f)), 0f, 3f);
			Assert.Equal(AIFollowNew.directions.right, Outpost.Bik.GetComponent<AIFollowNew>().direction);
			// The camera's x and z equal Bik's, truncated to whole numbers.
			Assert.Equal((int)Outpost.Bik.transform.position.x, Camera.main.transform.position.x);
			Assert.Equal((int)Outpost.Bik.transform.position.z, Camera.main.transform.position.z);
			Assert.Empty(errors);
		}
		finally { Framework.Done(); }
	}

	[Fact]
	public void AClickOnABlockingBoxAClickWithinHalfASecondAndAClickUnderTheWaitCursorDoNotWalk()
	{
		List<string> errors = Framework.Errors();
		try
		{
			Outpost.Load(() => Outpost.Box("Crate", -60f, 0f));
			// Bik started at (0, 2, 0), so a zero floor distance shows that the click on the crate
			// moved him nowhere.
			Outpost.Click(Outpost.At(GameObject.Find("Crate")));
			Runtime.Run(5);
			Assert.False(Walking());
			Assert.Equal(0f, Outpost.Distance(Outpost.Bik, Vector3.zero));

			Outpost.Click(Outpost.Floor(0f, 80f));
			// This second click comes four frames after the first, and the target keeps z 80, so
			// it is ignored.
			Outpost.Click(Outpost.Floor(0f, -80f));
			Assert.Equal(80f, AO.mouseTarget.transform.position.z, 2);
			Assert.True(Runtime.RunUntil(() => !Walking(), 200));
			// Once Bik has stopped, the same click is accepted.
			Outpost.Click(Outpost.Floor(0f, -80f));
			Assert.Equal(-80f, AO.mouseTarget.transform.position.z, 2);
			Assert.True(Runtime.RunUntil(() => !Walking(), 300));

			AO.MouseWaitIcon(true);
			// The target keeps x 0 from the previous walk, so the click under the wait cursor is
			// ignored.
			Outpost.Click(Outpost.Floor(50f, -80f));
			Assert.Equal(0f, AO.mouseTarget.transform.position.x, 2);
			Assert.False(Walking());
			Assert.Empty(errors);
		}
		finally { Framework.Done(); }
	}

	[Fact]
	public void HoldingTheSprintButtonDoublesBiksPaceUntilItIsLetGo()
	{
		List<string> errors = Framework.Errors();
		try
		{
			Outpost.Load(() => Outpost.Button("SprintButton", 100f, -80f).AddComponent<SprintButton>());
			// The far target keeps Bik walking along z, and moving the pointer onto the button
			// does not stop him.
			Outpost.Click(Outpost.Floor(0f, 1000f));
			Vector3 sprint = Outpost.At(GameObject.Find("SprintButton"));
			Outpost.Point(sprint);
			float z = Outpost.Bik.transform.position.z;
			Outpost.Press(true);
			Runtime.Run(10);
			// The 11 frames are Press's Step plus Run(10); a pace of 70 per unit of time doubles
			// while the button is held.
			Assert.Equal(2 * 70f * Runtime.FrameTime * 11, Outpost.Bik.transform.position.z - z, 2);

			z = Outpost.Bik.transform.position.z;
			Outpost.Press(false);
			Runtime.Run(10);
			Assert.Equal(70f * Runtime.FrameTime * 11, Outpost.Bik.transform.position.z - z, 2);
			Assert.True(Walking());
			Assert.Empty(errors);
		}
		finally { Framework.Done(); }
	}

	[Fact]
	public void AFollowerWalksAfterBikAndStopsShortOfHim()
	{
		List<string> errors = Framework.Errors();
		try
		{
			// Ammut starts 20 behind Bik on x.
			Outpost.Load(() => MovementTests.Character("Ammut", "Untagged", new Vector3(-20f, 2f, 0f)));
			AO.Instance.Follow("Ammut", "Bik");
			Outpost.Click(Outpost.Floor(150f, 0f));
			GameObject ammut = GameObject.Find("Ammut");
			Assert.True(Runtime.RunUntil(() => !Walking() && !ammut.GetComponent<AIFollowNew>().moving, 300));

			// The follower stops 38 to 40 short of Bik on x.
			Assert.InRange(Outpost.Bik.transform.position.x - ammut.transform.position.x, 38f, 40f);
			Assert.Equal(AIFollowNew.directions.right, ammut.GetComponent<AIFollowNew>().direction);
			Assert.True(AO.Instance.getFollowingList[0].followingPlayer);
			Assert.Empty(errors);
		}
		finally { Framework.Done(); }
	}

	[Fact]
	public void APatrollingGuardWalksHisPointsInTurnFacesAndWaitsAtEach()
	{
		List<string> errors = Framework.Errors();
		try
		{
			Outpost.Load(() =>
			{
				GameObject ammut = MovementTests.Character("Ammut", "Untagged", new Vector3(-100f, 2f, 100f));
				AdventureAIPatrolAdvanced patrol = new GameObject("GuardPatrol").AddComponent<AdventureAIPatrolAdvanced>();
				patrol.AiCharacter = ammut.transform;
				// A patrol point's Vector2 is read as the floor's x and z, as the later Distance
				// checks show.
				patrol.patrolPoints = new[]
				{
					new AdventureAIPatrolAdvanced.PatrolPoint { point = new Vector2(100f, 100f), FaceDirection = true, faceDir = AO.FacingDir.Top, stayTime = 1f },
					new AdventureAIPatrolAdvanced.PatrolPoint { point = new Vector2(-100f, 100f), stayTime = 1f },
				};
			});
			GameObject guard = GameObject.Find("Ammut");
			AIFollowNew ai = guard.GetComponent<AIFollowNew>();
			// The guard starts walking within 10 frames and reaches the first point within 300.
			Assert.True(Runtime.RunUntil(() => ai.moving, 10));
			Assert.True(Runtime.RunUntil(() => !ai.moving, 300));
			Assert.InRange(Outpost.Distance(guard, new Vector3(100f, 0f, 100f)), 0f, 3f);
			Runtime.Run(3);
			// FacingDir.Top shows as "up" in the walking animation a few frames after arrival.
			Assert.Equal("up", guard.GetComponent<CharacterWalkingAnimation>().currentFacing);

			// The one-second stay outlasts these 43 frames after arrival, and the guard then moves
			// on within 20 frames.
			Runtime.Run(40);
			Assert.False(ai.moving);
			Assert.True(Runtime.RunUntil(() => ai.moving, 20));
			Assert.True(Runtime.RunUntil(() => !ai.moving, 300));
			Assert.InRange(Outpost.Distance(guard, new Vector3(-100f, 0f, 100f)), 0f, 3f);
			// After the second point's stay the guard sets off again; an x above -100 means he is
			// heading back toward the first point.
			Assert.True(Runtime.RunUntil(() => ai.moving, 60));
			Assert.True(guard.transform.position.x > -100f);
			Assert.Empty(errors);
		}
		finally { Framework.Done(); }
	}
}
