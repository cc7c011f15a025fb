/*
 * Tests area moves and camera control on the Outpost level, which Outpost.Load builds around the
 * scene setup each test passes in. Areas adds the area-trigger parent with its one limit area and
 * the clipping planes; MoveTo hangs an area trigger under that parent; Gate adds a camera-limit
 * trigger across the floor; WalkTo clicks the floor and waits for Bik to stop. Positions given to
 * At are (x, z) on the floor and are checked later as world (x, 0, z). Every test collects errors
 * from Framework.Errors, asserts there are none, and calls Framework.Done in finally.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

// Areas and the camera on the Outpost level: the area triggers under "MoveToTriggers" with the level's camera
// limit areas, the clipping planes, and the gate that swaps the camera limits as Bik walks through it.
public class CameraTests
{
	/// <summary>
	/// Read through Camera.main, so an enabled camera tagged MainCamera must sit on an active
	/// object; otherwise GetComponent is called on null and throws.
	/// </summary>
	static CameraFollowGeneric Follow { get { return Camera.main.GetComponent<CameraFollowGeneric>(); } }

	// The area triggers' parent with the one area the level names ("Hangar"), and the four clipping planes.
	static void Areas()
	{
		CamFollowLimits limits = new GameObject("MoveToTriggers").AddComponent<CamFollowLimits>();
		// The tests read the second limit value back as the camera's LeftMax of 550, and the left
		// clip plane is asserted at that same x.
		limits.LimitAreas = new[]
		{
			new CameraFollowLimitArea { AreaName = "Hangar", limitCoords = new CameraFollowLimit(1000f, 550f, 300f, -300f), CameraZoomLevel = CameraZoom.CameraZoomLevels.close },
		};
		Framework.ClippingPlanes();
	}

	// An area trigger at (x, z) that moves Bik to the first position and his followers to the next ones.
	static TriggerMoveToNewArea MoveTo(string name, float x, float z, params TriggerMoveToNewArea.MoveToPos[] positions)
	{
		GameObject trigger = Outpost.Box(name, x, z);
		trigger.transform.parent = GameObject.Find("MoveToTriggers").transform;
		// Kept inactive while the component and its positions are added, then activated with them
		// in place.
		trigger.SetActive(false);
		TriggerMoveToNewArea move = trigger.AddComponent<TriggerMoveToNewArea>();
		move.positionsToMoveToo = new List<TriggerMoveToNewArea.MoveToPos>(positions);
		trigger.SetActive(true);
		return move;
	}

	static TriggerMoveToNewArea.MoveToPos At(float x, float z, AO.FacingDir facing)
	{
		return new TriggerMoveToNewArea.MoveToPos { positionToMoveTo = new Vector2(x, z), faceDir = facing };
	}

	static string Facing(GameObject character)
	{
		return character.GetComponent<CharacterWalkingAnimation>().currentFacing;
	}

	[Fact]
	public void AnAreaTriggerFadesOutMovesTheGroupSetsTheAreasLimitsClippingAndZoomAndFadesBackIn()
	{
		List<string> errors = Framework.Errors();
		try
		{
			Outpost.Load(() =>
			{
				Areas();
				// The trigger sits at x -80. Bik first walks to PlayerWalkToPoint (-60, 0); during
				// the 1 s fade he is then moved to (600, 0) facing right, while the follower Ammut
				// goes to (560, 0) facing left.
				TriggerMoveToNewArea hangar = MoveTo("MoveToHangar", -80f, 0f, At(600f, 0f, AO.FacingDir.Right), At(560f, 0f, AO.FacingDir.Left));
				hangar.fadeTime = 1f;
				hangar.newCamConstraints = true;
				hangar.PlayerWalkToPoint = new Vector2(-60f, 0f);
				MovementTests.Character("Ammut", "Untagged", new Vector3(0f, 2f, -40f));
			});
			AO.Instance.Follow("Ammut", "Bik");
			SpriteTranslator fade = GameObject.Find("FadeOutToBlack").GetComponent<SpriteTranslator>();
			Outpost.Click(Outpost.At(GameObject.Find("MoveToHangar")));
			Assert.Equal("mouseWait", AO.cursor.GetMouseCursor());
			Assert.True(Runtime.RunUntil(() => fade.spriteColor.a == 1f, 60));
			// Once the screen is fully black, Bik is near his walk-to point, between x -60 and
			// -40, and has not yet been moved.
			Assert.InRange(Outpost.Bik.transform.position.x, -60f, -40f);

			Assert.True(Runtime.RunUntil(() => Outpost.Bik.transform.position.x == 600f, 60));
			// Ammut's place is checked one step after Bik reaches x 600.
			Runtime.Step();
			Assert.Equal(0f, Outpost.Distance(GameObject.Find("Ammut"), new Vector3(560f, 0f, 0f)));
			Assert.True(Runtime.RunUntil(() => AO.cursor.GetMouseCursor() == "mousePointer", 120));
			Assert.Equal(0f, fade.spriteColor.a);
			Assert.Equal("right", Facing(Outpost.Bik));
			Assert.Equal("Hangar", GameObject.Find("MoveToTriggers").GetComponent<CamFollowLimits>()._activeArea);

			Assert.True(Follow.limit);
			Assert.Equal(550f, Follow.LeftMax);
			Assert.Equal(CameraZoom.CameraZoomLevels.close, CameraZoom.Instance.currentZoomLevel);
			// The close zoom level gives an orthographic size of 768 / 10 = 76.8; the zoom test
			// finds far at 768 / 2 = 384.
			Assert.Equal(768f / 10f, AO.camera2d.orthographicSize, 3);
			Assert.Equal(550f + 102f, Camera.main.transform.position.x);
			Assert.True(ClippingPlanesController.Instance.clippingActive);
			Assert.Equal(new Vector3(550f, 23f, 0f), GameObject.Find("LeftClipPlane").transform.position);
			Assert.Empty(errors);
		}
		finally { Framework.Done(); }
	}

	[Fact]
	public void AnAreaTriggerNamedForNoAreaStillMovesBikButLeavesTheCameraLimitsAndClippingOff()
	{
		List<string> errors = Framework.Errors();
		try
		{
			Outpost.Load(() =>
			{
				Areas();
				// No limit area is named MoveToAttic. With fadeInOut off, the move needs only the
				// short limit of 20.
				MoveTo("MoveToAttic", -80f, 0f, At(-300f, 100f, AO.FacingDir.Top)).fadeInOut = false;
			});
			Outpost.Click(Outpost.At(GameObject.Find("MoveToAttic")));
			Assert.True(Runtime.RunUntil(() => AO.cursor.GetMouseCursor() == "mousePointer", 20));

			// At(-300, 100) becomes world (-300, 0, 100), and the Top facing reads back as "up".
			Assert.Equal(0f, Outpost.Distance(Outpost.Bik, new Vector3(-300f, 0f, 100f)));
			Assert.Equal("up", Facing(Outpost.Bik));
			Assert.False(ClippingPlanesController.Instance.clippingActive);
			Assert.Equal(0f, Follow.LeftMax);
			Assert.Null(GameObject.Find("MoveToTriggers").GetComponent<CamFollowLimits>()._activeArea);
			Assert.Empty(errors);
		}
		finally { Framework.Done(); }
	}

	[Fact]
	public void AClickOnADisabledAreaTriggerLeavesBikWhereHeIs()
	{
		List<string> errors = Framework.Errors();
		try
		{
			Outpost.Load(() =>
			{
				Areas();
				// With triggerEnabled off, the click must neither move Bik nor leave the wait
				// cursor showing after 60.
				MoveTo("MoveToAttic", -80f, 0f, At(-300f, 100f, AO.FacingDir.Top)).triggerEnabled = false;
			});
			Vector3 start = Outpost.Bik.transform.position;
			Outpost.Click(Outpost.At(GameObject.Find("MoveToAttic")));
			Runtime.Run(60);

			Assert.Equal(0f, Outpost.Distance(Outpost.Bik, start));
			Assert.Equal("mousePointer", AO.cursor.GetMouseCursor());
			Assert.Empty(errors);
		}
		finally { Framework.Done(); }
	}

	// A gate across the floor at x 60 that limits the camera to x 0..1000 when Bik first walks through it, and
	// lifts the limits the next time.
	static void Gate()
	{
		GameObject gate = new GameObject("CameraGate");
		gate.transform.position = new Vector3(60f, 10f, 0f);
		BoxCollider box = gate.AddComponent<BoxCollider>();
		// The box spans x 55 to 65 and is 400 deep, so a walk along z 0 from either side crosses
		// it.
		box.size = new Vector3(10f, 20f, 400f);
		box.isTrigger = true;
		TriggerChangeMainCameraLimit limits = gate.AddComponent<TriggerChangeMainCameraLimit>();
		limits.lookingForName = "Bik";
		limits.LeftMax = 0f;
		limits.RightMax = 1000f;
		limits.TopMax = 300f;
		limits.BottomMax = -300f;
		// Starts with the limits not yet set, so the first pass through the gate turns them on and
		// the next turns them off.
		limits.limitEnabledTriggered = false;
	}

	static void WalkTo(float x)
	{
		Outpost.Click(Outpost.Floor(x, 0f));
		// Fails the test unless Bik's AIFollowNew stops moving within the limit of 200.
		Assert.True(Runtime.RunUntil(() => !Outpost.Bik.GetComponent<AIFollowNew>().moving, 200));
	}

	[Fact]
	public void WalkingThroughTheCameraGateSwapsTheCameraLimitsEachWay()
	{
		List<string> errors = Framework.Errors();
		try
		{
			Outpost.Load(Gate);
			WalkTo(120f);
			Assert.True(Follow.limit);
			Assert.Equal(1000f, Follow.RightMax);
			// With the limits on, the camera stands at x 171 for Bik at x 120.
			Assert.Equal(171f, Camera.main.transform.position.x);

			WalkTo(0f);
			Assert.False(Follow.limit);
			// With the limits off, the camera's x is Bik's x cut to a whole number.
			Assert.Equal((int)Outpost.Bik.transform.position.x, Camera.main.transform.position.x);
			Assert.Empty(errors);
		}
		finally { Framework.Done(); }
	}

	[Fact]
	public void EachZoomInStepMakesTheViewSmallerDownToCloseAndEachZoomOutStepLargerUpToFar()
	{
		List<string> errors = Framework.Errors();
		try
		{
			Outpost.Load(() => { });
			float size = AO.camera2d.orthographicSize;
			foreach (float amount in new[] { -1f, 1f })
			{
				for (int step = 0; step < 5; step++)
				{
					// Five -1 steps may never grow the view and must end at close; five +1 steps
					// may never shrink it and must end at far. Each step gets 0.6 s to settle.
					CameraZoom.Instance.ZoomCamera(AO.camera2d, amount);
					EffectsTests.RunFor(0.6f);
					Assert.True(amount < 0f ? AO.camera2d.orthographicSize <= size : AO.camera2d.orthographicSize >= size);
					size = AO.camera2d.orthographicSize;
				}
				Assert.Equal(amount < 0f ? CameraZoom.CameraZoomLevels.close : CameraZoom.CameraZoomLevels.far, CameraZoom.Instance.currentZoomLevel);
			}
			Assert.Equal(768f / 2f, size, 3);
			Assert.Empty(errors);
		}
		finally { Framework.Done(); }
	}
}
