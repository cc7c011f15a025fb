using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

// The made-up level's first state: nothing to set up.
public class State_EngineDeck_Default : DefaultSceneStateClass
{
	public override void SetupState() { stateName = "Default"; }
	public override System.Collections.IEnumerator ImplementState() { yield return null; }
}

// The UFO's hall, the state that the pause menu's Restart goes back to.
public class State_EngineDeck_Quadrant1 : DefaultSceneStateClass
{
	public override void SetupState() { stateName = "Quadrant1"; }
	public override System.Collections.IEnumerator ImplementState() { yield return null; }
}

// The puzzle screens of the made-up level EngineDeck (its sequences in Data/StreamingAssets/XML Files/EngineDeck),
// played from their starts: a sequence that opens them, then clicks through the mouse, the cursor and the pointer
// camera onto the zoomed panels (layer 13), as the level's prefabs hold them.
public class EngineDeckTests
{
	const string Level = "EngineDeck";
	const int PointerLayer = 13;

	// The level: the adventure framework (its cameras looking down on the level and on the panels), the main camera
	// following the player, the game camera's walking and joystick handlers; the parts of the menu that it looks up
	// as it starts; then what the puzzle adds.
	static List<string> Deck(Action build, params Type[] sequences)
	{
		return Deck("Bik", build, sequences);
	}

	static List<string> Deck(string player, Action build, params Type[] sequences)
	{
		return Deck(Level, player, build, sequences);
	}

	// The same in the named level.
	static List<string> Deck(string level, string player, Action build, params Type[] sequences)
	{
		Framework.Fresh();
		if (!Runtime.Levels.Contains(level))
			Runtime.Levels.Add(level);
		Runtime.LevelLoader = loading =>
		{
			Framework.Boot();
			Framework.AutoSaved();
			Framework.Level(player, sequences);
			GameObject.Find("Control Center").AddComponent<State_EngineDeck_Default>();
			// The main camera follows the player; the game camera under it moves the walking target and takes the
			// joystick's buttons.
			Camera.main.gameObject.AddComponent<CameraFollowGeneric>().target = AO.player.transform;
			GameObject cam2d = GameObject.Find("Camera2d");
			cam2d.AddComponent<TargetMoverForAIFollow>();
			cam2d.AddComponent<JoystickButtons>();
			Menu();
			build();
		};
		List<string> errors = Framework.Errors();
		Application.LoadLevel(level);
		Runtime.Step();
		// What LoadAdventureFramework says once the framework's prefabs are in.
		LoadAdventureFramework.adventureFrameWorkLoaded = true;
		Assert.True(Runtime.RunUntil(() => !SceneStatesController.stateLoading, 10));
		return errors;
	}

	// The menu prefab's parts that the menu looks up as it starts and as it locks itself for the death menu.
	static void Menu()
	{
		GameObject menu = new GameObject("MainMenuEx2d");
		Transform top = Framework.Child("TopLevelMenu", menu.transform).transform;
		foreach (string name in new[] { "ExitGame", "RateButton", "MenuLogo" })
			Framework.Child(name, top);
		Framework.Child("TopMenuClipping", top).AddComponent<exClipping>().gameObject.AddComponent<SpriteClippingTranslator>();
		Framework.Child("close", top).AddComponent<exSpriteFont>().gameObject.AddComponent<BoxCollider>();
		foreach (string name in new[] { "PlayTime", "Option1", "Option2", "AreYouSure" })
			Framework.Child(name, menu.transform).AddComponent<exSpriteFont>();
		Framework.Sprite("FadeMainMenuBak", menu.transform).gameObject.AddComponent<BoxCollider>();
		menu.AddComponent<MainMenuEx2d>();
	}

	// A panel item on the pointer layer, at x,z on the panel's plane below the pointer camera.
	static GameObject Item(string name, Transform parent, float x, float z)
	{
		GameObject g = Framework.Child(name, parent);
		g.transform.localPosition = new Vector3(x, 0f, z);
		g.layer = PointerLayer;
		g.AddComponent<BoxCollider>().size = new Vector3(30f, 30f, 30f);
		return g;
	}

	// The holder of the zoomed panels, below the pointer camera.
	static Transform Zoomed()
	{
		GameObject zoomed = GameObject.Find("ZoomedViewObjects") ?? new GameObject("ZoomedViewObjects");
		zoomed.transform.position = new Vector3(5000f, 0f, -5000f);
		return zoomed.transform;
	}

	// A zoomed panel, parked out of view until it opens.
	static GameObject Panel(string name)
	{
		GameObject panel = Framework.Child(name, Zoomed());
		panel.transform.localPosition = new Vector3(2000f, 2000f, 2000f);
		panel.AddComponent<ZoomedInteractionToggle>();
		return panel;
	}

	// Points the mouse at the object, then presses and releases the left button, a frame each.
	static void Click(GameObject target)
	{
		Hold(target, 1);
	}

	// Moves the mouse onto the object, through the pointer camera for the panels' items and the game camera for the
	// level's (the cursor gets there in a fifth of a second), presses the left button for that many frames, then
	// lets go.
	static void Hold(GameObject target, int frames)
	{
		Camera camera = target.layer == PointerLayer ? AO.pCam : AO.camera2d;
		Input.SetMousePosition(camera.WorldToScreenPoint(target.transform.position));
		Runtime.Run(10);
		Input.SetMouseButton(0, true);
		Runtime.Run(frames);
		Input.SetMouseButton(0, false);
		Runtime.Step();
	}

	// A power switch is on when its sprite is not mirrored.
	static bool On(string button)
	{
		return GameObject.Find(button).GetComponent<SpriteTranslator>().scale.x == 1f;
	}

	// The boss room's power panel: six unit switches (5 and 6 the emergency units) with their power lines, the two
	// emergency knobs on their labels, and the error light; the floor field and its alarms in the room.
	static void BossRoomPower()
	{
		GameObject panel = Panel("BossRoomPower");
		panel.AddComponent<bossrmpwrMasterControl>();
		Transform buttons = Framework.Child("Buttons", panel.transform).transform;
		Transform power = Framework.Child("Power", panel.transform).transform;
		for (int i = 1; i <= 6; i++)
		{
			GameObject b = Item("Button" + i, buttons, -250f + i * 60f, 0f);
			b.AddComponent<exSprite>().scale = new Vector2(-1f, 1f);
			b.AddComponent<SpriteTranslator>();
			b.AddComponent<bossrmpwrButton>();
			Framework.Sprite("PowerLine" + i, power);
		}
		for (int i = 1; i <= 2; i++)
		{
			SpriteFontTranslator label = Framework.Text("EMGLabel" + i, panel.transform);
			Item("EMGKnob" + i, label.transform, -100f + i * 100f, -150f).AddComponent<bossrmemgKnob>();
		}
		Framework.Sprite("errorLight", panel.transform);
		Framework.Sprite("SensorFloor", null).gameObject.AddComponent<BoxCollider>();
		new GameObject("BossFloorAlarm").AddComponent<BoxCollider>().isTrigger = true;
		new GameObject("BossFloorAlarm2").AddComponent<BoxCollider>().isTrigger = true;
	}

	[Fact]
	public void TheBossRoomFieldGoesOffOnlyOnceBothKnobsAreOffAndEveryUnitIsDown()
	{
		try
		{
			List<string> errors = Deck(BossRoomPower, typeof(LookAtSecMonitorsFirstTime), typeof(LookAtSecMonitors), typeof(PowerOffField));
			SequenceController.Instance.StartSequence("LookAtSecMonitorsFirstTime");
			Assert.True(Runtime.RunUntil(() => !SequenceController.Instance.sequenceRunning && !AO.waiting, 200));
			Assert.True(On("Button1") && On("Button2") && !On("Button3"));

			// A wrong try: switching a main unit off with only two running brings up emergency unit 1, whose knob then
			// won't turn.
			Click(GameObject.Find("Button1"));
			Assert.True(On("Button5"));
			Click(GameObject.Find("EMGKnob1"));
			Assert.True(GameObject.Find("EMGKnob1").transform.localEulerAngles == Vector3.zero);
			Runtime.Run(47);
			Color light = GameObject.Find("errorLight").GetComponent<SpriteTranslator>().color;
			Assert.True(light.r == 1f && light.g < 0.1f, light.ToString());
			Runtime.Run(60);

			// The solution: more than three units up, both knobs off, then every unit down.
			foreach (string b in new[] { "Button1", "Button3", "Button4" })
				Click(GameObject.Find(b));
			Click(GameObject.Find("EMGKnob2"));
			Click(GameObject.Find("Button5"));
			Click(GameObject.Find("EMGKnob1"));
			Assert.True(GameObject.Find("EMGKnob1").transform.localEulerAngles == new Vector3(0f, 0f, 90f));
			foreach (string b in new[] { "Button1", "Button2", "Button3" })
				Click(GameObject.Find(b));
			Assert.False(SequenceController.Instance.sequenceRunning);
			Click(GameObject.Find("Button4"));
			Assert.True(Runtime.RunUntil(() => !SequenceController.Instance.sequenceRunning, 200));
			Assert.Equal("PowerOffField", SequenceController.Instance.currentSequence);
			Assert.False(GameObject.Find("SensorFloor").collider.enabled);
			Assert.False(GameObject.Find("BossFloorAlarm2").collider.enabled);
			Assert.True(errors.Count == 0, string.Join("\n", errors));
		}
		finally { Framework.Done(); }
	}

	// The gem room: four lasers under "Lasers", each with its beam's bottom collider (the detector, off until the
	// lasers start); the player, whose character controller the beams can touch; the puzzle flags.
	static void GemRoom()
	{
		new GameObject("ObjectStates").AddComponent<ObjectstatesSETCityOne>();
		new GameObject("SoundEffects").AddComponent<SoundEffects>();
		Transform lasers = new GameObject("Lasers").transform;
		for (int i = 1; i <= 4; i++)
		{
			GameObject laser = Framework.Child("laser" + i, lasers);
			laser.transform.position = new Vector3(15400f, 0f, -100f + i * 40f);
			GameObject beam = Framework.Child("laserBeamBottom", laser.transform);
			beam.transform.localPosition = Vector3.zero;
			BoxCollider box = beam.AddComponent<BoxCollider>();
			box.isTrigger = true;
			box.size = new Vector3(4f, 100f, 30f);
			box.enabled = false;
			beam.AddComponent<GemLaserDetector>();
		}
		CharacterController bik = GameObject.Find("Bik").AddComponent<CharacterController>();
		bik.radius = 10f;
		bik.height = 40f;
	}

	[Fact]
	public void TheGemRoomLasersSweepToAndFroAndCatchThePlayerOnlyInTheirPath()
	{
		try
		{
			List<string> errors = Deck(GemRoom, typeof(LasersMoving));
			Transform bik = AO.player.transform;
			Transform laser1 = GameObject.Find("laser1").transform;
			bik.position = new Vector3(15300f, 0f, -60f);
			SequenceController.Instance.StartSequence("LasersMoving");
			Assert.True(Runtime.RunUntil(() => !SequenceController.Instance.sequenceRunning, 20));
			Assert.True(ObjectstatesSETCityOne.Instance.lasersactive);

			// Out of the beams' reach the player is safe for a whole sweep there and back.
			float from = laser1.position.x;
			Runtime.Run(10);
			Assert.Equal(125f * 10 * Runtime.FrameTime, laser1.position.x - from, 1);
			Assert.True(Runtime.RunUntil(() => laser1.position.x > 15582f, 100));
			Assert.True(Runtime.RunUntil(() => laser1.position.x < 15402f, 100));
			Assert.Equal("LasersMoving", SequenceController.Instance.currentSequence);

			// In laser 1's path the beam catches him once: its detector goes off and the failure runs.
			bik.position = new Vector3(15500f, 0f, -60f);
			Assert.True(Runtime.RunUntil(() => SequenceController.Instance.currentSequence == "FailedGemHeist", 100));
			Assert.False(laser1.Find("laserBeamBottom").collider.enabled);
			Assert.InRange(laser1.position.x, 15480f, 15520f);
			Assert.True(errors.Count == 0, string.Join("\n", errors));
		}
		finally { Framework.Done(); }
	}

	// The level's pathfinder, and the prefabs that CharacterAISettings adds to a character: its facing targets, its
	// avoidance object (an obstacle on the pathfinder's grid), its overhead text.
	static void CharacterPrefabs()
	{
		new GameObject("A*").AddComponent<AstarPath>();
		GameObject facing = new GameObject("Manual Facing Targets");
		string[] sides = { "Top", "Bottom", "Left", "Right" };
		Vector3[] towards = { Vector3.forward, Vector3.back, Vector3.left, Vector3.right };
		for (int i = 0; i < sides.Length; i++)
			Framework.Child(sides[i], facing.transform).transform.localPosition = towards[i] * 20f;
		Runtime.RegisterPrefab("PreFabs/Character/Manual Facing Targets", facing);
		GameObject avoid = new GameObject("activeOvoidanceObject");
		avoid.AddComponent<BoxCollider>();
		avoid.AddComponent<DynamicGridObstacleRenvevikVer>();
		Runtime.RegisterPrefab("PreFabs/Character/activeOvoidanceObject", avoid);
		GameObject text = new GameObject("TextOverhead");
		text.AddComponent<exSpriteFont>();
		text.AddComponent<Ex2dWrapText>();
		Runtime.RegisterPrefab("PreFabs/Character/TextOverhead", text);
	}

	// A character that walks, as the level holds it: its standing sprites, its walking and arm clips (and the extra
	// names as both), its collider, and CharacterAISettings, which adds the rest. Characters other than the player
	// walk after "<name>Target".
	static GameObject Walker(string name, Vector3 at, params string[] extra)
	{
		GameObject who = GameObject.Find(name) ?? new GameObject(name);
		if (who.tag != "Player")
			new GameObject(name + "Target").transform.position = at;
		who.transform.position = at;
		exSprite sprite = who.AddComponent<exSprite>();
		List<string> sprites = new List<string> { name + "-Front", name + "-Back", name + "-Side" };
		List<string> clipNames = new List<string> { name + "Front", name + "Back", name + "Right", name + "_SideArm", name + "_BackArm", name + "_FrontArm" };
		sprites.AddRange(extra);
		clipNames.AddRange(extra);
		sprite.atlas = new exAtlas { elements = sprites.ConvertAll(n => new exAtlas.Element { name = n }).ToArray() };
		exSpriteAnimation clips = who.AddComponent<exSpriteAnimation>();
		foreach (string clip in clipNames)
		{
			exSpriteAnimClip c = new exSpriteAnimClip { name = clip, wrapMode = WrapMode.Loop };
			c.frameInfos.Add(new exSpriteAnimClip.FrameInfo { atlas = sprite.atlas });
			clips.AddAnimation(c);
		}
		who.AddComponent<BoxCollider>();
		who.AddComponent<CharacterAISettings>();
		return who;
	}

	// The ship's engine room: Bik, Tatenen milling about, the engine hatch with its open and closed spots and the
	// hatch switch (a sequence class, on "Sequences"), the cooking smoke.
	static void EngineRoom()
	{
		CharacterPrefabs();
		Walker("Bik", new Vector3(700f, 2f, -600f));
		Walker("Tatenen", new Vector3(684.4f, 2f, -551.9f));
		GameObject.Find("TatenenTarget").AddComponent<Tatenen_MilllingAboutInEngineRoom>();
		new GameObject("EngineHatch").transform.position = new Vector3(760f, 2f, -480f);
		new GameObject("EngineHatchCloseSpot").transform.position = new Vector3(760f, 2f, -480f);
		new GameObject("EngineHatchOpenSpot").transform.position = new Vector3(760f, 2f, -440f);
		new GameObject("CookingParticlesEngine").AddComponent<ParticleSystem>();
	}

	[Fact]
	public void CookingTheSandwichInTheEngineHatchTradesItForTheCookedOneAndLeavesTheHatchAsFound()
	{
		try
		{
			List<string> errors = Deck(EngineRoom, typeof(CookSandwich), typeof(EngineHatchOpenClose));
			Tatenen_MilllingAboutInEngineRoom milling = GameObject.Find("TatenenTarget").GetComponent<Tatenen_MilllingAboutInEngineRoom>();
			Transform hatch = GameObject.Find("EngineHatch").transform;
			foreach (bool open in new[] { false, true })
			{
				// The second try with the hatch left open.
				if (open)
				{
					SequenceController.Instance.StartSequence("EngineHatchOpenClose");
					Assert.True(Runtime.RunUntil(() => EngineHatchOpenClose.Instance.doorOpen && !SequenceController.Instance.sequenceRunning, 300));
				}
				AO.inventory.addinv(new[] { "SandWichOnTray" });
				SequenceController.Instance.StartSequence("CookSandwich");
				Assert.True(Runtime.RunUntil(() => milling.pause, 5));
				// Cooked behind the closed hatch, then taken out smoking.
				Assert.True(Runtime.RunUntil(() => GameObject.Find("CookingParticlesEngine").particleSystem.isPlaying, 1500));
				Assert.True(hatch.position.z < -470f);
				Assert.True(Runtime.RunUntil(() => hatch.position.z >= -441f, 110));
				Assert.True(GameObject.Find("CookingParticlesEngine").particleSystem.isPlaying);
				Assert.True(Runtime.RunUntil(() => !SequenceController.Instance.sequenceRunning && !AO.waiting, 500));

				Assert.False(milling.pause);
				Assert.False(GameObject.Find("CookingParticlesEngine").particleSystem.isPlaying);
				Assert.InRange(hatch.position.z, open ? -441f : -480f, open ? -440f : -479f);
				Assert.Equal(new[] { "CookedSandwich", "metalTray" }, AO.inventory.inventory);
				Assert.True(GameObject.Find("Tatenen").transform.position.x < 640f);
				AO.inventory.loseinv("CookedSandwich,metalTray");
			}
			Assert.True(errors.Count == 0, string.Join("\n", errors));
		}
		finally { Framework.Done(); }
	}

	// The lift controls panel: the four direction buttons and the pick-up, release and close buttons on the control
	// that steers its target (the Mag Lifter, which it starts on), as the level holds it.
	static directionalMasterControl LiftControls(GameObject target)
	{
		GameObject buttons = Framework.Child("Buttons", Panel("LiftControls").transform);
		buttons.transform.localPosition = Vector3.zero;
		string[] names = { "Up", "Down", "Left", "Right", "PickUp", "Release", "close" };
		for (int i = 0; i < names.Length; i++)
		{
			GameObject b = Item(names[i], buttons.transform, -180f + i * 60f, 0f);
			b.AddComponent<exSpriteFont>();
			b.AddComponent<SpriteFontTranslator>();
			if (i < 4) b.AddComponent<directionalButton>();
			else b.AddComponent<LiftButton>();
		}
		directionalMasterControl control = buttons.AddComponent<directionalMasterControl>();
		control.objectToControl = target;
		return control;
	}

	// The station's lift bay: the Mag Lifter hanging 100 above the floor with its detection area under it (a moving
	// trigger, so with a kinematic body) and its shadow 30 nearer the bottom of the screen; a metal box it can lift;
	// the camera spot over the lifter and the crush detectors; Bik by the controls.
	static void LiftBay()
	{
		CharacterPrefabs();
		Walker("Bik", new Vector3(2500f, 2f, -150f));
		GameObject lifter = new GameObject("Mag Lifter");
		lifter.transform.position = new Vector3(2400f, 100f, -60f);
		GameObject area = Framework.Child("DetectionArea", lifter.transform);
		area.transform.localPosition = new Vector3(0f, -99.72883f, 15.41457f);
		area.AddComponent<BoxCollider>().size = new Vector3(20f, 20f, 20f);
		area.collider.isTrigger = true;
		area.AddComponent<Rigidbody>().isKinematic = true;
		area.AddComponent<Baseline>().enabled = false;
		Framework.Child("Shadow", lifter.transform).transform.localPosition = new Vector3(0f, -100f, -30f);
		GameObject box = Framework.Child("MetalBox", new GameObject("Junk").transform);
		box.transform.position = new Vector3(2300f, 0f, -44.6f);
		box.AddComponent<BoxCollider>().size = new Vector3(10f, 10f, 10f);
		box.AddComponent<Baseline>();
		area.AddComponent<ObjectDetectionCollider>().canTouch.Add(box);
		new GameObject("LifterCamFollow").transform.position = new Vector3(2450f, 2f, -60f);
		foreach (string detector in new[] { "MetalBoxCrushDetect", "MaintanenceBotCrushDetect" })
			new GameObject(detector).AddComponent<BoxCollider>().enabled = false;
		LiftControls(lifter);
	}

	[Fact]
	public void TheMagLifterIsSteeredWithinItsLimitsLiftsTheBoxUnderItAndCrushesBikWhenDroppedOnHim()
	{
		try
		{
			List<string> errors = Deck(LiftBay, typeof(StartMagLiftCon));
			Transform lifter = GameObject.Find("Mag Lifter").transform;
			Transform box = GameObject.Find("MetalBox").transform;
			Transform bik = AO.player.transform;
			SequenceController.Instance.StartSequence("StartMagLiftCon");
			Assert.True(Runtime.RunUntil(() => !SequenceController.Instance.sequenceRunning && !AO.waiting, 600));
			Assert.InRange(bik.position.x, 2550f, 2560f);
			Assert.False(bik.GetComponent<AIFollowNew>().enabled);
			Assert.Equal("LifterCamFollow", Camera.main.GetComponent<CameraFollowGeneric>().target.name);
			Assert.True(GameObject.Find("MetalBoxCrushDetect").collider.enabled);

			// Held, a direction moves the lifter at 1 + its speed a second, and on for the stop delay once let go.
			float x = lifter.position.x;
			Hold(GameObject.Find("LiftControls/Buttons/Left"), 20);
			Runtime.Run(10);
			Assert.Equal(x - 76f * (20 + 8) * Runtime.FrameTime, lifter.position.x, 0);

			// A wrong try: nothing is under the lifter.
			Click(GameObject.Find("LiftControls/Buttons/PickUp"));
			Runtime.Run(110);
			Assert.Equal("Junk", box.parent.name);

			// Over the box it lifts it, carries it and puts it down again.
			Hold(GameObject.Find("LiftControls/Buttons/Left"), 30);
			Runtime.Run(10);
			Click(GameObject.Find("LiftControls/Buttons/PickUp"));
			Runtime.Run(110);
			Assert.Equal("DetectionArea", box.parent.name);
			Assert.False(box.collider.enabled);
			Assert.Equal(99.99f, box.position.y, 2);
			Hold(GameObject.Find("LiftControls/Buttons/Right"), 40);
			Runtime.Run(10);
			Assert.Equal(lifter.position.x, box.position.x, 1);
			Click(GameObject.Find("LiftControls/Buttons/Release"));
			Runtime.Run(110);
			Assert.Equal("Junk", box.parent.name);
			Assert.True(box.collider.enabled);
			Assert.Equal(lifter.position.x, box.position.x, 1);
			Assert.NotEqual("CrushBik", SequenceController.Instance.currentSequence);

			// Its limits stop it at the bottom-right corner; back left, its shadow is over Bik: dropping the box there
			// crushes him.
			Click(GameObject.Find("LiftControls/Buttons/PickUp"));
			Runtime.Run(110);
			Hold(GameObject.Find("LiftControls/Buttons/Right"), 260);
			Hold(GameObject.Find("LiftControls/Buttons/Down"), 100);
			Assert.InRange(lifter.position.x, 2752f, 2754f);
			Assert.InRange(lifter.position.z, -90f, -88f);
			Hold(GameObject.Find("LiftControls/Buttons/Left"), 120);
			Runtime.Run(10);
			Click(GameObject.Find("LiftControls/Buttons/Release"));
			Assert.True(Runtime.RunUntil(() => SequenceController.Instance.currentSequence == "CrushBik", 120));

			// Closing gives the player back his walk and the camera.
			Assert.True(Runtime.RunUntil(() => !SequenceController.Instance.sequenceRunning, 100));
			Click(GameObject.Find("LiftControls/Buttons/close"));
			Assert.True(Runtime.RunUntil(() => !AO.waiting, 200));
			Assert.True(bik.GetComponent<AIFollowNew>().enabled);
			Assert.Equal(bik, Camera.main.GetComponent<CameraFollowGeneric>().target);
			Assert.False(GameObject.Find("MetalBoxCrushDetect").collider.enabled);
			Assert.True(errors.Count == 0, string.Join("\n", errors));
		}
		finally { Framework.Done(); }
	}

	[Fact]
	public void TheMagLifterPressedAgainWithinItsStopDelayMovesOnAtItsSpeedThroughTheNewHold()
	{
		try
		{
			List<string> errors = Deck(LiftBay, typeof(StartMagLiftCon));
			Transform lifter = GameObject.Find("Mag Lifter").transform;
			SequenceController.Instance.StartSequence("StartMagLiftCon");
			Assert.True(Runtime.RunUntil(() => !SequenceController.Instance.sequenceRunning && !AO.waiting, 600));

			// Let go and pressed again three frames later, it keeps moving at 1 + its speed until the stop delay after
			// the second release.
			float x = lifter.position.x;
			Hold(GameObject.Find("LiftControls/Buttons/Left"), 20);
			Runtime.Run(3);
			Input.SetMouseButton(0, true);
			Runtime.Run(20);
			Input.SetMouseButton(0, false);
			Runtime.Run(20);
			Assert.Equal(x - 76f * (20 + 1 + 3 + 20 + 8) * Runtime.FrameTime, lifter.position.x, 0);
			Assert.True(errors.Count == 0, string.Join("\n", errors));
		}
		finally { Framework.Done(); }
	}

	// The ship's lift: the lift-controls panel (on the pointer layer) with its open animation and its three buttons,
	// the navigation computer whose blip they play, the ship's flags, and the lift the player clicked.
	static void ShipLift()
	{
		new GameObject("ObjectStates").AddComponent<ObjectstatesBriberio>();
		new GameObject("NavBak").AddComponent<ComputerSystem>().xmlfile = new TextAsset("<computer/>");
		Framework.Sprite("PlanetDisplay", null);
		Framework.Sprite("PlanetCircles", null);
		GameObject border = Framework.Child("LiftControls Border", Zoomed());
		border.transform.localPosition = Vector3.zero;
		border.AddComponent<Animation>().GetClip("NavsystemOnOffSize1").length = 0.5f;
		string[] names = { "Upper Floor", "Exit Ship", "CloseLiftControls" };
		for (int i = 0; i < names.Length; i++)
		{
			GameObject b = Item(names[i], border.transform, -100f + i * 100f, 0f);
			b.AddComponent<exSpriteFont>();
			b.AddComponent<BriberioLiftControls>();
		}
		InteractionDialogue.activeObject = new GameObject("Elevator");
	}

	static Color32 Colour(string button)
	{
		return GameObject.Find(button).GetComponent<exSpriteFont>().topColor;
	}

	[Fact]
	public void TheShipLiftLetsBikOutOnlyOnceDockedAndReadyAndClosesItsPanel()
	{
		try
		{
			List<string> errors = Deck(ShipLift, typeof(LiftControlsBottomFunc));
			GlobalVariablesHolder.Instance.CurrentLateroursState = GlobalVariablesHolder.BriberioState.AfterDocking;
			SequenceController.Instance.StartSequence("LiftControlsBottomFunc");
			Assert.True(Runtime.RunUntil(() => !SequenceController.Instance.sequenceRunning && !AO.waiting, 200));
			Color32 green = new Color32(76, 221, 111, 255);
			Assert.Equal(green, Colour("Upper Floor"));

			// Wrong tries: docked but not ready, Ammut says so (the box waits for a click); still in the default state,
			// there is no exit at all.
			foreach (string says in new[] { "Not ready yet.", "There is no way out." })
			{
				Click(GameObject.Find("Exit Ship"));
				Assert.True(Runtime.RunUntil(() => Time.timeScale == 0f, 20));
				Assert.Equal(says, AO.narrationTextBox.GetComponent<exSpriteFont>().text);
				Click(GameObject.Find("Upper Floor"));
				Assert.True(Runtime.RunUntil(() => !AO.waiting, 20));
				Assert.Equal(1f, Time.timeScale);
				Assert.Equal(green, Colour("Upper Floor"));
				Assert.Equal("Upper Floor", BriberioLiftControls.activeLiftButton);
				GlobalVariablesHolder.Instance.CurrentLateroursState = GlobalVariablesHolder.BriberioState.Default;
			}

			// Docked and ready: the lift goes to the alien ship.
			GlobalVariablesHolder.Instance.CurrentLateroursState = GlobalVariablesHolder.BriberioState.AfterDocking;
			ObjectstatesBriberio.Instance.weaponsLockerEmpty = 2;
			ObjectstatesBriberio.Instance.readyaddParts = ObjectstatesBriberio.Instance.readyaddWeapons = ObjectstatesBriberio.Instance.readyaddEscape = true;
			Click(GameObject.Find("Exit Ship"));
			Assert.Equal("UfoInternal", Elevator.loadLevelName);
			Assert.Equal(green, Colour("Exit Ship"));
			Assert.Equal(new Color32(255, 255, 255, 255), Colour("Upper Floor"));

			Click(GameObject.Find("CloseLiftControls"));
			Assert.True(Runtime.RunUntil(() => !AO.waiting, 60));
			Assert.Equal(Vector3.zero, GameObject.Find("LiftControls Border").transform.localScale);
			Assert.False(GameManager.Instance.narrationMode);
			Assert.True(errors.Count == 0, string.Join("\n", errors));
		}
		finally { Framework.Done(); }
	}

	// The GameTron handheld (zoomed, below the pointer camera): its open animation, power button, loading line and
	// menu of games, and the Noise Maker game with its five tone spheres, its play-all button, its labels and its
	// volume knob; the level's music, the events that the handheld's buttons can start; Bik and the raccoon blocking
	// the path to the wood piece.
	static void RaccoonPath()
	{
		CharacterPrefabs();
		Walker("Bik", new Vector3(-200f, 2f, -100f));
		Walker("Raccoon", new Vector3(-440f, 2f, -200f)).AddComponent<SpriteTranslator>();
		new GameObject("RaccoonBlockPath").AddComponent<BoxCollider>();
		GameObject wood = new GameObject("woodpiece");
		wood.AddComponent<BoxCollider>();
		wood.AddComponent<Interactor>().overrideMoveToPoint = true;
		GameObject music = new GameObject("Background Music");
		music.AddComponent<AudioSource>().volume = 0.8f;
		Framework.Child("Background Music 2", music.transform).AddComponent<AudioSource>().volume = 0.6f;
		music.AddComponent<BackgroundMusic>();
		new GameObject("GameTronEvents").AddComponent<GameTronEvents>();

		GameObject big = Framework.Child("GameTronBig", Zoomed());
		big.transform.localPosition = new Vector3(2000f, 2000f, 2000f);
		big.AddComponent<Animation>().GetClip("GameTronOnOff").length = 1f;
		Item("powerbutton", big.transform, 250f, 150f).AddComponent<gametronbuttons>();
		Framework.Text("gametronloading", big.transform).enabled = false;
		Transform menu = Framework.Child("GameTronMenu", big.transform).transform;
		string[] games = { "NoiseMakerMenu", "Captain Cosmos IV Menu", "Hyper Protectron Menu" };
		for (int i = 0; i < games.Length; i++)
		{
			GameObject game = Item(games[i], menu, 0f, 100f - i * 60f);
			game.AddComponent<exSpriteFont>();
			game.AddComponent<gametronbuttons>();
		}
		GameObject noise = Framework.Child("NoiseMaker", big.transform);
		noise.transform.localPosition = new Vector3(4000f, 4000f, 4000f);
		NoiseMaker maker = noise.AddComponent<NoiseMaker>();
		maker.enabled = false;
		Transform[] spheres = new Transform[5];
		for (int i = 0; i < 5; i++)
		{
			GameObject sphere = Item(i == 0 ? "Sphere" : "Sphere" + i, noise.transform, -120f + i * 60f, 0f);
			sphere.tag = "gameTronNoiseSphere";
			sphere.AddComponent<AudioSource>();
			spheres[i] = sphere.transform;
		}
		maker.sphere = spheres[0]; maker.sphere1 = spheres[1]; maker.sphere2 = spheres[2]; maker.sphere3 = spheres[3]; maker.sphere4 = spheres[4];
		Item("playAll", noise.transform, 0f, -100f);
		Framework.Text("NoiseMakerLogo", noise.transform);
		Framework.Text("pitchnumber", noise.transform);
		Item("VolumeKnob", noise.transform, -10f, -150f).AddComponent<volumeslider>();
	}

	// A tap on the object, as the touch plug-in reports it.
	static void Tap(GameObject target)
	{
		Vector3 at = AO.pCam.WorldToScreenPoint(target.transform.position);
		Gesture.RaiseMultiTap(new Tap(new Vector2(at.x, at.y)));
		Runtime.Step();
	}

	// Opens the GameTron from the level and the Noise Maker game from its menu.
	static void NoiseMakerOn()
	{
		SequenceController.Instance.StartSequence("GameTronBegin");
		Assert.True(Runtime.RunUntil(() => !SequenceController.Instance.sequenceRunning && !AO.waiting, 500));
		Assert.Equal(Vector3.one, GameObject.Find("GameTronMenu").transform.localScale);
		// Where its opening clip leaves it.
		GameObject.Find("GameTronBig").transform.localScale = Vector3.one;
		Click(GameObject.Find("NoiseMakerMenu"));
		Assert.True(GameObject.Find("gametronloading").GetComponent<exSpriteFont>().enabled);
		Assert.True(Runtime.RunUntil(() => GameObject.Find("NoiseMaker").transform.localPosition == Vector3.zero && !AO.waiting, 150));
	}

	[Fact]
	public void TheGameTronsNoiseMakerScaresTheRaccoonOffOnlyNearItTurnedUpLoud()
	{
		try
		{
			List<string> errors = Deck(RaccoonPath, typeof(GameTronBegin), typeof(Gametronscareraccoon), typeof(GametronRacconDecide));
			AudioSource music = GameObject.Find("Background Music").audio;
			NoiseMaker maker = GameObject.Find("NoiseMaker").GetComponent<NoiseMaker>();
			Assert.Equal("TooFarFromSquirll", Runs("GametronRacconDecide"));

			// A wrong try, far from the raccoon: the music fades for the game and the tones just play. The power button
			// puts it all away and the music back; on again, a game that errors goes back to the menu.
			NoiseMakerOn();
			Assert.Equal(0f, music.volume, 2);
			Tap(GameObject.Find("playAll"));
			Assert.Equal(5, maker.counter);
			Assert.False(SequenceController.Instance.sequenceRunning);
			Click(GameObject.Find("powerbutton"));
			Runtime.Run(160);
			Assert.Equal(Vector3.zero, GameObject.Find("GameTronMenu").transform.localScale);
			Assert.False(maker.enabled);
			Assert.Equal(0.8f, music.volume, 2);
			Click(GameObject.Find("powerbutton"));
			Assert.Equal(Vector3.one, GameObject.Find("GameTronMenu").transform.localScale);
			Click(GameObject.Find("Captain Cosmos IV Menu"));
			Assert.Equal("error", GameObject.Find("gametronloading").GetComponent<exSpriteFont>().text);
			Assert.True(Runtime.RunUntil(() => !AO.waiting, 200));
			Assert.Equal("loading...", GameObject.Find("gametronloading").GetComponent<exSpriteFont>().text);
			Assert.Equal(Vector3.zero, GameObject.Find("GameTronMenu").transform.localPosition);
			Click(GameObject.Find("powerbutton"));
			Runtime.Run(60);

			// By the raccoon, turned down: Bik is told to turn it up, then it scares the raccoon off the path.
			AO.player.transform.position = new Vector3(-400f, 2f, -190f);
			GameObject.Find("VolumeKnob").GetComponent<volumeslider>().volume = 0.3f;
			Assert.Equal("gameboyraccoon", Runs("GametronRacconDecide"));
			NoiseMakerOn();
			Assert.InRange(AO.player.transform.position.x, -462f, -452f);
			Tap(GameObject.Find("playAll"));
			Assert.Equal("Gametronscareraccoon", SequenceController.Instance.currentSequence);
			Assert.True(Runtime.RunUntil(() => !SequenceController.Instance.sequenceRunning, 600));
			Assert.Equal(1f, GameObject.Find("VolumeKnob").GetComponent<volumeslider>().volume);
			Assert.Equal(Vector3.zero, GameObject.Find("GameTronMenu").transform.localScale);
			Assert.False(GameObject.Find("RaccoonBlockPath").collider.enabled);
			Assert.False(GameObject.Find("Raccoon").collider.enabled);
			Assert.True(GameObject.Find("Raccoon").transform.position.x < -600f);
			Assert.Equal(2, GameObject.Find("woodpiece").GetComponent<Interactor>().objectState);
			Assert.False(GameTronEvents.Instance.CheckEvents("playAll"));
			Assert.True(errors.Count == 0, string.Join("\n", errors));
		}
		finally { Framework.Done(); }
	}

	// The garbage area beside the lift bay: the magnetic dozer with its own detection area, the junk pinning
	// Talandra down, the lifter battery's two sprites, the crane controls and the station's flags.
	static void GarbageArea()
	{
		LiftBay();
		new GameObject("ObjectStates").AddComponent<ObjectstatesBasteOrbitingStation>();
		GameObject dozer = new GameObject("MagneticDozer");
		dozer.transform.position = new Vector3(2300f, 2f, -700f);
		dozer.AddComponent<Baseline>();
		GameObject area = Framework.Child("DetectionAreaDozer", dozer.transform);
		area.transform.localPosition = new Vector3(0f, -13f, 0f);
		area.AddComponent<BoxCollider>().size = new Vector3(20f, 20f, 20f);
		area.collider.isTrigger = true;
		area.AddComponent<Rigidbody>().isKinematic = true;
		GameObject junk = Framework.Child("JunkPile", GameObject.Find("Junk").transform);
		junk.transform.position = new Vector3(2250f, 2f, -700f);
		junk.AddComponent<BoxCollider>().size = new Vector3(10f, 10f, 10f);
		junk.AddComponent<Baseline>();
		area.AddComponent<ObjectDetectionCollider>().canTouch.Add(junk);
		Walker("Talandra", new Vector3(2250f, 2f, -720f)).transform.localEulerAngles = new Vector3(90f, 0f, 90f);
		Framework.Sprite("LifterBatteryEmpty", null).enabled = false;
		Framework.Sprite("LifterBatteryFull", null).enabled = false;
		new GameObject("CraneControls").AddComponent<Interactor>();
	}

	// Runs a sequence to its end; gives the sequence current then (the one it handed over to, if any).
	static string Runs(string sequence)
	{
		SequenceController.Instance.StartSequence(sequence);
		Assert.True(Runtime.RunUntil(() => !SequenceController.Instance.sequenceRunning, 100));
		return SequenceController.Instance.currentSequence;
	}

	[Fact]
	public void TheGameTronRunsTheGarbageCraneOnlyWithAFullBatteryAndTheDozerOnToLiftTheJunkOffTalandra()
	{
		try
		{
			List<string> errors = Deck(GarbageArea, typeof(GametronOnMagDozer), typeof(TryTurnOnCraneConGarb), typeof(GameTronActivateCrane),
				typeof(ActivateGarbageCraneCon), typeof(GameTronMagWorking));
			SpriteTranslator empty = GameObject.Find("LifterBatteryEmpty").GetComponent<SpriteTranslator>();
			SpriteTranslator full = GameObject.Find("LifterBatteryFull").GetComponent<SpriteTranslator>();
			Transform dozer = GameObject.Find("MagneticDozer").transform;

			// Wrong tries, with the GameTron and at the controls: no battery, a flat one, a full one with the dozer off.
			Assert.Equal("GameTronNoBattery", Runs("GametronOnMagDozer"));
			Assert.Equal("CraneControlsNegative", Runs("TryTurnOnCraneConGarb"));
			empty.enabled = true;
			Assert.Equal("GameTronLifterNoPower", Runs("GametronOnMagDozer"));
			Assert.Equal("CraneControlsNegative", Runs("TryTurnOnCraneConGarb"));
			empty.enabled = false;
			full.enabled = true;
			Assert.Equal("GameTronMagDozerNoKey", Runs("GametronOnMagDozer"));
			Assert.Equal("CraneControlsNegative", Runs("TryTurnOnCraneConGarb"));

			// With the dozer on, the GameTron hands the lift controls to the dozer, hanging above the floor.
			ObjectstatesBasteOrbitingStation.Instance.dozerOn = true;
			SequenceController.Instance.StartSequence("GametronOnMagDozer");
			Assert.True(Runtime.RunUntil(() => SequenceController.Instance.currentSequence == "ActivateGarbageCraneCon" && !SequenceController.Instance.sequenceRunning && !AO.waiting, 400));
			Assert.Equal(15f, dozer.position.y);
			Assert.Equal(dozer, Camera.main.GetComponent<CameraFollowGeneric>().target);
			Assert.False(AO.player.GetComponent<AIFollowNew>().enabled);

			// Steered over the junk, it lifts it off Talandra, is parked, and gives the player back.
			Hold(GameObject.Find("LiftControls/Buttons/Left"), 25);
			Runtime.Run(10);
			Assert.InRange(dozer.position.x, 2240f, 2260f);
			Click(GameObject.Find("LiftControls/Buttons/PickUp"));
			Assert.True(Runtime.RunUntil(() => SequenceController.Instance.currentSequence == "AmmutSpying", 400));
			Assert.Equal("DetectionAreaDozer", GameObject.Find("JunkPile").transform.parent.name);
			Assert.Equal(2174f, dozer.position.x, 0);
			Assert.Equal(-649f, dozer.position.z, 0);
			Assert.True(AO.player.GetComponent<AIFollowNew>().enabled);
			Assert.Equal(AO.player.transform, Camera.main.GetComponent<CameraFollowGeneric>().target);
			Assert.True(GameObject.Find("Talandra").transform.localEulerAngles == new Vector3(90f, 0f, 0f));
			Assert.Equal(3, GameObject.Find("CraneControls").GetComponent<Interactor>().objectState);
			Assert.True(errors.Count == 0, string.Join("\n", errors));
		}
		finally { Framework.Done(); }
	}

	[Fact]
	public void InTheLiftBaysSecondStateTheLifterReachesFurtherUpToAmmutsTrayAndPickingItUpLetsHimStall()
	{
		try
		{
			List<string> errors = Deck(() =>
			{
				LiftBay();
				new GameObject("ObjectStates").AddComponent<ObjectstatesBasteOrbitingStation>().TimerStarted = true;
				GameObject tray = new GameObject("AmmutHoldUpTray");
				tray.transform.position = new Vector3(2400f, 0f, 11.4f);
				tray.AddComponent<BoxCollider>().size = new Vector3(10f, 10f, 10f);
				tray.collider.enabled = false;
				GameObject.Find("Mag Lifter/DetectionArea").GetComponent<ObjectDetectionCollider>().canTouch.Add(tray);
				GameObject.Find("LiftControls/Buttons/PickUp").GetComponent<LiftButton>().seqList.Add(
					new LiftButton.ObjSeqCall { ObjName = "AmmutHoldUpTray", SeqToCall = "SuccessAmmutStalls" });
				Framework.Sprite("LifterBatteryFull", null);
			}, typeof(MagLevConState2), typeof(SuccessAmmutStalls));
			Transform lifter = GameObject.Find("Mag Lifter").transform;
			SequenceController.Instance.StartSequence("MagLevConState2");
			Assert.True(Runtime.RunUntil(() => !SequenceController.Instance.sequenceRunning && !AO.waiting, 300));
			Assert.True(GameObject.Find("AmmutHoldUpTray").collider.enabled);
			Assert.False(AO.player.GetComponent<AIFollowNew>().enabled);

			Hold(GameObject.Find("LiftControls/Buttons/Up"), 60);
			Assert.InRange(lifter.position.z, -4f, -2f);
			Click(GameObject.Find("LiftControls/Buttons/PickUp"));
			Assert.Equal("SuccessAmmutStalls", SequenceController.Instance.currentSequence);
			Assert.True(Runtime.RunUntil(() => !SequenceController.Instance.sequenceRunning, 300));
			Assert.False(ObjectstatesBasteOrbitingStation.Instance.TimerStarted);
			Assert.True(AO.player.GetComponent<AIFollowNew>().enabled);
			Assert.Equal("Pickup", GameObject.Find("LifterBatteryFull").tag);
			Assert.Equal("Junk", GameObject.Find("MetalBox").transform.parent.name);
			Assert.True(errors.Count == 0, string.Join("\n", errors));
		}
		finally { Framework.Done(); }
	}

	// The torture room's corridor: Bik, the guard Houn3 patrolling between two points (his target carries the
	// patrol and its arrival trigger), the spot in his view that catches Bik unless he looks away (a trigger with
	// the stay check), the peek door's trigger, the "hidden" notice and the brownie.
	static void GuardCorridor()
	{
		CharacterPrefabs();
		Walker("Bik", new Vector3(-3100f, 2f, -150f));
		Walker("Houn3", new Vector3(-3000f, 2f, 100f));
		AdventureAIPatrol patrol = GameObject.Find("Houn3Target").AddComponent<AdventureAIPatrol>();
		patrol.AiCharacter = GameObject.Find("Houn3").transform;
		patrol.patrolPoints = new[] { new Vector3(-3000f, 2f, 100f), new Vector3(-2700f, 2f, 100f) };
		patrol.delayTime = 0.5f;
		patrol.gameObject.AddComponent<BoxCollider>().size = new Vector3(4f, 20f, 4f);
		patrol.collider.isTrigger = true;
		GameObject detector = new GameObject("Houn3Detector");
		detector.transform.position = new Vector3(-3100f, 2f, 0f);
		detector.AddComponent<BoxCollider>().size = new Vector3(40f, 20f, 40f);
		detector.collider.isTrigger = true;
		detector.AddComponent<HounsGuardOnStayCheck>();
		new GameObject("PeekAtTorcherAreaDoor").AddComponent<BoxCollider>().isTrigger = true;
		GameObject hidden = Framework.Text("HiddenText", null).gameObject;
		hidden.AddComponent<BoxCollider>();
		hidden.AddComponent<TextButtonBase>();
		Framework.Sprite("Brownie", null).gameObject.AddComponent<BoxCollider>();
		new GameObject("ObjectStates").AddComponent<ObjectstatesBriberio>();
	}

	[Fact]
	public void TheGuardCatchesBikInHisViewOnlyWhileLookingHisWayAndSendsHimBack()
	{
		try
		{
			List<string> errors = Deck(GuardCorridor, typeof(GuardSeesBik));
			Transform bik = AO.player.transform;
			CharacterWalkingAnimation houn = GameObject.Find("Houn3").GetComponent<CharacterWalkingAnimation>();

			// Crossing while he walks away to the left, Bik gets through.
			Assert.True(Runtime.RunUntil(() => houn.currentFacing == "left", 400));
			AO.Instance.AIWalkToPointNoYield(new Vector3(-3100f, 2f, 150f));
			Assert.True(Runtime.RunUntil(() => bik.position.z > 140f, 400));
			Assert.NotEqual("GuardSeesBik", SequenceController.Instance.currentSequence);

			// Back across while he walks right: caught, Bik is sent back to the start and the guard walks on.
			Assert.True(Runtime.RunUntil(() => houn.currentFacing == "right", 400));
			AO.Instance.AIWalkToPointNoYield(new Vector3(-3100f, 2f, -150f));
			Assert.True(Runtime.RunUntil(() => SequenceController.Instance.currentSequence == "GuardSeesBik", 400));
			Runtime.Run(10);
			Assert.False(GameObject.Find("Houn3").GetComponent<AIFollowNew>().moving);
			Assert.True(Runtime.RunUntil(() => !SequenceController.Instance.sequenceRunning, 400));
			Assert.Equal(-3293f, bik.position.x, 0);
			Assert.Equal(0f, bik.position.z, 0);
			Assert.Equal("up", bik.GetComponent<CharacterWalkingAnimation>().currentFacing);
			Assert.True(GameObject.Find("Houn3Detector").collider.enabled);
			Assert.True(GameObject.Find("Houn3Target").GetComponent<AdventureAIPatrol>().StartMoving);
			Vector3 guard = GameObject.Find("Houn3").transform.position;
			Runtime.Run(20);
			Assert.NotEqual(guard, GameObject.Find("Houn3").transform.position);

			// Standing in his view on the next try, Bik is caught again.
			AO.Instance.AIWalkToPointNoYield(new Vector3(-3100f, 2f, 0f));
			Assert.True(Runtime.RunUntil(() => SequenceController.Instance.sequenceRunning, 800));
			Assert.Equal("GuardSeesBik", SequenceController.Instance.currentSequence);
			Assert.True(errors.Count == 0, string.Join("\n", errors));
		}
		finally { Framework.Done(); }
	}

	// The alien ship's hall, with Ammut as the player: his arms (held, and the two that fly off when he dies), his
	// crouching clip and sprite, the level's walking modes; a crate to hide behind (its cover and hiding point), the
	// floor that cancels hiding, a probe whose searching beam (a moving trigger) sits three levels down in it, a
	// probe's shot that can hurt him, and the hit effect.
	static void ShipHall()
	{
		CharacterPrefabs();
		GameObject ammut = Walker("Ammut", new Vector3(0f, 2f, 0f), "AmmutNoGunCrouchWalking", "Ammut_Crouch_noGun", "Ammut_Roll");
		Framework.Sprite("Arm", Framework.Child("ArmContainer", ammut.transform).transform);
		foreach (string arm in new[] { "ArmLeft", "ArmRight" })
			Framework.Sprite(arm, ammut.transform).enabled = false;
		Framework.Child("TalkingContainer", ammut.transform);
		ammut.AddComponent<HidingControl>();
		GameObject.Find("Control Center").AddComponent<UFOInternal_StateMethods>();
		Transform crate = new GameObject("Crate").transform;
		crate.position = new Vector3(100f, 2f, 0f);
		Framework.Child("Cube", crate).AddComponent<BoxCollider>().size = new Vector3(30f, 30f, 30f);
		crate.Find("Cube").localPosition = Vector3.zero;
		crate.Find("Cube").gameObject.AddComponent<CubeHide>();
		Framework.Child("HidingPoint", crate).transform.position = new Vector3(100f, 2f, 40f);
		GameObject floor = new GameObject("Floor");
		floor.transform.position = new Vector3(-200f, -10f, 0f);
		floor.AddComponent<BoxCollider>().size = new Vector3(5000f, 1f, 5000f);
		floor.AddComponent<CancelHide>();
		GameObject beam = Framework.Child("ProbeBeamCol", Framework.Child("ProbeBeamColCont", Framework.Child("Created Light", new GameObject("Probe").transform).transform).transform);
		beam.transform.position = new Vector3(-300f, 2f, 0f);
		beam.AddComponent<BoxCollider>().size = new Vector3(20f, 20f, 200f);
		beam.collider.isTrigger = true;
		beam.AddComponent<Rigidbody>().isKinematic = true;
		GameObject shot = new GameObject("ProbeShot");
		shot.tag = "CanHurtPlayer";
		shot.transform.position = new Vector3(0f, 2f, -300f);
		shot.AddComponent<BoxCollider>().isTrigger = true;
		shot.AddComponent<Rigidbody>().isKinematic = true;
		Runtime.RegisterPrefab("PreFabs/UFOInternal/BlasterHitRenvevik1", new GameObject("BlasterHitRenvevik1"));
	}

	[Fact]
	public void AmmutHidesBehindTheCrateFromTheProbesBeamUntilHeLeavesAndDiesWhenShot()
	{
		try
		{
			List<string> errors = Deck("Ammut", ShipHall);
			HidingControl hiding = AO.player.GetComponent<HidingControl>();
			Transform beam = GameObject.Find("ProbeBeamCol").transform;
			CharacterWalkingAnimation walking = AO.player.GetComponent<CharacterWalkingAnimation>();
			string standing = walking.top;

			// In the open the beam finds him.
			beam.position = new Vector3(0f, 2f, 0f);
			Runtime.Run(2);
			Assert.True(hiding.detected);
			Assert.Equal("Probe", hiding.whichProbeDetected.name);
			beam.position = new Vector3(-300f, 2f, 0f);

			// Clicked, the crate's cover takes him to its hiding point, crouched and held still; the beam still finds
			// him there, but he is hiding.
			Click(GameObject.Find("Crate/Cube"));
			Assert.True(Runtime.RunUntil(() => hiding.isHiding, 300));
			Assert.InRange(AO.player.transform.position.z, 30f, 41f);
			Assert.False(hiding.detected);
			Assert.Equal("AmmutNoGunCrouchWalking", walking.top);
			Assert.False(AO.player.GetComponent<AIFollowNew>().enabled);
			beam.position = AO.player.transform.position;
			Runtime.Run(2);
			Assert.True(hiding.detected && hiding.isHiding);
			beam.position = new Vector3(-300f, 2f, 0f);
			Click(GameObject.Find("Crate/Cube"));
			Assert.True(hiding.isHiding);

			// A click on the floor ends the hiding.
			Click(GameObject.Find("Floor"));
			Assert.False(hiding.isHiding);
			Assert.True(AO.player.GetComponent<AIFollowNew>().enabled);
			Assert.Equal(standing, walking.top);

			// Shot, his arms fly off and the death menu comes.
			Vector3 left = GameObject.Find("Ammut/ArmLeft").transform.position;
			GameObject.Find("ProbeShot").transform.position = AO.player.transform.position;
			Assert.True(Runtime.RunUntil(() => hiding.playerDead, 5));
			Assert.True(Runtime.RunUntil(() => MainMenuEx2d.Instance.menuOn, 200));
			Assert.Equal(left.x - 190f, GameObject.Find("Ammut/ArmLeft").transform.position.x, 0);
			Assert.False(GameObject.Find("Ammut/ArmLeft").GetComponent<SpriteTranslator>().enabled);
			Assert.False(AO.player.GetComponent<SpriteTranslator>().enabled);
			Assert.True(errors.Count == 0, string.Join("\n", errors));
		}
		finally { Framework.Done(); }
	}

	// The flight past the abductors' ship: the detection controller with its lines (Bik's portrait) and the UFO's
	// firebolt (a shot homing on the ship), its two meters, the ship with its controller, body and collider and the
	// parts its controller looks up, the UFO, the flight controls and the micro-jets, the docking bar, the dead menu
	// and the skip button.
	static void AbductorFlight()
	{
		string lines = "<conversation>";
		foreach (string id in new[] { "start", "becareful", "becarefuldamage", "destroyed", "outoffuel" })
			lines += "<dialogue id='" + id + "'><speak char='0'>" + id + "!</speak></dialogue>";
		GameObject bolt = new GameObject("AbductorFirebolt");
		abductorshipfire fire = bolt.AddComponent<abductorshipfire>();
		fire.target = "BriberioExterior";
		fire.speed = 1.5f;
		fire.explosion = new GameObject("Explosion");
		Runtime.RegisterPrefab("PreFabs/Explosion", fire.explosion);
		bolt.AddComponent<BoxCollider>().size = new Vector3(20f, 20f, 20f);
		bolt.collider.isTrigger = true;
		bolt.AddComponent<Rigidbody>().isKinematic = true;
		Runtime.RegisterPrefab("PreFabs/AbductorFirebolt", bolt);
		DetectionController detection = new GameObject("DetectionController").AddComponent<DetectionController>();
		detection.xmlfile = new TextAsset(lines + "</conversation>");
		detection.portraitname = new[] { "bikBig" };
		detection.characterName = new[] { "Bik" };
		detection.abductorfirebolt = bolt;
		Framework.Sprite("Damageind1", null);
		Framework.Sprite("Detection1", null);

		GameObject ship = new GameObject("BriberioExterior");
		ship.AddComponent<Rigidbody>().useGravity = false;
		ship.AddComponent<BoxCollider>().size = new Vector3(20f, 20f, 20f);
		ThirdPersonBriberioController flight = ship.AddComponent<ThirdPersonBriberioController>();
		flight.strafespeed = 350f;
		// The alarm's trigger as the scene holds it: clear, so the first detection starts it.
		flight.playDetectTrig = false;
		flight.explosion = fire.explosion;
		GameObject ufo = new GameObject("UFO");
		ufo.transform.position = new Vector3(-3000f, 0f, 0f);
		ufo.AddComponent<BoxCollider>().size = new Vector3(100f, 100f, 100f);
		ufo.AddComponent<MoveUfo>().target = ship;
		ufo.GetComponent<MoveUfo>().enabled = false;
		GameObject point = new GameObject("collisionpoint");
		point.AddComponent<exSprite>().atlas = new exAtlas { elements = Array.ConvertAll(new[] { "DockingLockPink", "DockingLockYellow", "DockingLockGreen" }, n => new exAtlas.Element { name = n }) };
		foreach (string text in new[] { "SpeedNumber", "SpeedNumber2", "CollisionWarning" })
			new GameObject(text).AddComponent<exSpriteFont>();
		GameObject follow = new GameObject("ExteriorShipCameraFollow");
		follow.AddComponent<Camera>();
		follow.AddComponent<SmoothFollowDepthY>();
		follow.AddComponent<SmoothFollowDepthX>();
		new GameObject("guiCam").AddComponent<Camera>();
		new GameObject("FireButton").AddComponent<Animation>();
		foreach (string controls in new[] { "Controls", "MicroJetsControls" })
			new GameObject(controls);
		GameObject stick = new GameObject("Single Joystick");
		stick.AddComponent<Joystick>();
		stick.AddComponent<GUITexture>();
		GameObject.Find("Control Center").AddComponent<AsteroidFieldFunctions>();
		GameObject bar = new GameObject("CollisionPoint");
		bar.AddComponent<collisionbarupdate>().enabled = false;
		new GameObject("DeadMenu").transform.localPosition = new Vector3(4000f, 0f, 0f);
		GameObject skip = Framework.Text("SkipLevel", null).gameObject;
		skip.GetComponent<exSpriteFont>().enabled = false;
		skip.AddComponent<BoxCollider>().enabled = false;
		skip.AddComponent<nextscene>();
		Framework.Sprite("UFOdockingpos", null).enabled = false;
	}

	static string Said()
	{
		return GameObject.Find("SpeakingText").GetComponent<exSpriteFont>().text;
	}

	[Fact]
	public void FlyingOutOfCoverFillsTheDetectionMeterUntilTheAbductorsShootTheShipDown()
	{
		try
		{
			List<string> errors = Deck(AbductorFlight);
			DetectionController detection = GameObject.Find("DetectionController").GetComponent<DetectionController>();
			SpriteTranslator meter = GameObject.Find("Detection1").GetComponent<SpriteTranslator>();
			Assert.True(Runtime.RunUntil(() => Said() == "start!", 100));

			// Within the field the ship is not seen.
			Runtime.Run(200);
			Assert.Equal(0, detection.detectionlevel);
			Assert.Equal(1f, meter.scale.x);

			// Steered up out of it, the meter grows a step every two and a half seconds, with a warning at four, a
			// blinking meter at six and the abductors' shot at seven.
			Rigidbody ship = GameObject.Find("BriberioExterior").rigidbody;
			Input.SetAxis("Horizontal", 1f);
			Assert.True(Runtime.RunUntil(() => detection.detectionlevel == 1, 300));
			Assert.Equal(1f + 42.5f / 7, meter.scale.x, 3);
			Input.SetAxis("Horizontal", -1f);
			Assert.True(Runtime.RunUntil(() => ship.velocity.y <= 0f, 300));
			Input.SetAxis("Horizontal", 0f);
			Assert.True(ship.transform.position.y > 2000f);
			Assert.True(Runtime.RunUntil(() => detection.detectionlevel == 4, 400));
			Assert.True(Runtime.RunUntil(() => Said() == "becareful!", 20));
			Assert.True(Runtime.RunUntil(() => detection.detectionlevel == 6, 400));
			Assert.True(Runtime.RunUntil(() => !meter.enabled, 20));
			Assert.True(Runtime.RunUntil(() => GameObject.Find("AbductorFirebolt(Clone)") != null, 200));
			Assert.Equal(1f + 42.5f, meter.scale.x, 3);

			// It hits: the ship is gone, Bik says so, the dead menu comes.
			Assert.True(Runtime.RunUntil(() => detection.BriberioDestroyed, 1000));
			Runtime.Step();
			Assert.Null(GameObject.Find("BriberioExterior"));
			Assert.Equal(6, detection.damagelevel);
			Assert.True(Runtime.RunUntil(() => GameObject.Find("DeadMenu").transform.localPosition == Vector3.zero, 500));
			Assert.Equal(1, GlobalVariablesHolder.Instance.failedAsteroid);
			Assert.True(errors.Count == 0, string.Join("\n", errors));
		}
		finally { Framework.Done(); }
	}

	// Past the field's end (its spawner already stopped and empty), the same flight at cruise speed, its readout
	// set as the intro's speed-up sets it; the UFO comes in behind along z, off the ship's nose (local left), its
	// docking port on the side facing the ship; the micro-jets' brake; in the made-up level or the named one. Later
	// loads are listed in loaded.
	static List<string> PastTheField(List<string> loaded, string level = Level)
	{
		List<string> errors = Deck(level, "Bik", AbductorFlight);
		new GameObject("asteroidfield").AddComponent<asteroidspawner>().enabled = false;
		GameObject ufo = GameObject.Find("UFO");
		ufo.transform.position = new Vector3(-700f, 0f, -3000f);
		Transform port = GameObject.Find("UFOdockingpos").transform;
		port.parent = ufo.transform;
		port.localPosition = new Vector3(60f, 0f, 0f);
		port.gameObject.AddComponent<BoxCollider>().size = new Vector3(20f, 100f, 100f);
		Framework.Child("MicroJetsBrake", GameObject.Find("MicroJetsControls").transform).AddComponent<microjetsbutton>();
		ThirdPersonBriberioController.Instance.speed = 1000f;
		ThirdPersonBriberioController.Instance.speedup();
		ThirdPersonBriberioController.Instance.distancetraveled = 7001f;
		Runtime.LevelLoader = level => { loaded.Add(level); Framework.LevelStart(level); };
		Assert.True(Runtime.RunUntil(() => ufo.GetComponent<MoveUfo>().enabled, 100));
		Assert.True(GameObject.Find("CollisionPoint").GetComponent<collisionbarupdate>().enabled);
		return errors;
	}

	[Fact]
	public void BrakedOnTheMicroJetsTheShipDocksOnThePortAndBriberioLoadsAfterDocking()
	{
		try
		{
			List<string> loaded = new List<string>();
			List<string> errors = PastTheField(loaded);
			GameObject brake = GameObject.Find("MicroJetsBrake");
			brake.SendMessage("OnInputDown");
			Assert.True(Runtime.RunUntil(() => ThirdPersonBriberioController.Instance.speed < 100f, 200));
			brake.SendMessage("OnInputUp");
			Assert.True(Runtime.RunUntil(() => loaded.Count > 0, 2000));

			Assert.Equal("Briberio", Application.loadedLevelName);
			Assert.Equal(GlobalVariablesHolder.BriberioState.AfterDocking, GlobalVariablesHolder.Instance.CurrentLateroursState);
			Assert.Equal(0, GlobalVariablesHolder.Instance.failedAsteroid);
			Assert.True(errors.Count == 0, string.Join("\n", errors));
		}
		finally { Framework.Done(); }
	}

	[Fact]
	public void AFastApproachCrashesTheShipAndTheDeadMenuComesOnceWithBiksLine()
	{
		try
		{
			List<string> errors = PastTheField(new List<string>());
			DetectionController detection = GameObject.Find("DetectionController").GetComponent<DetectionController>();
			Assert.True(Runtime.RunUntil(() => GameObject.Find("BriberioExterior") == null, 300));
			Assert.True(detection.BriberioDestroyed);
			Assert.True(Runtime.RunUntil(() => Said() == "destroyed!", 20));
			Assert.Equal("Bik", GameObject.Find("CharacterName").GetComponent<exSpriteFont>().text);
			Assert.True(Runtime.RunUntil(() => GameObject.Find("DeadMenu").transform.localPosition == Vector3.zero, 500));
			Assert.Equal(1, GlobalVariablesHolder.Instance.failedAsteroid);
			Runtime.Run(200);
			Assert.Equal(1, GlobalVariablesHolder.Instance.failedAsteroid);
			Assert.Equal(Vector3.zero, GameObject.Find("DeadMenu").transform.localPosition);
			Assert.True(errors.Count == 0, string.Join("\n", errors));
		}
		finally { Framework.Done(); }
	}

	[Fact]
	public void AfterTheThirdCrashTheSkipButtonTakesTheGameOnThroughBriberioToTheUFOWhosePauseMenuGoesToTheOpeningMenu()
	{
		try
		{
			// The real level, two runs already lost; each later level holds its skip button, the UFO its pause
			// menu's MainMenu button.
			List<string> loaded = new List<string>();
			List<string> errors = PastTheField(loaded, "asteroids");
			GlobalVariablesHolder.Instance.failedAsteroid = 2;
			Runtime.LevelLoader = level =>
			{
				loaded.Add(level);
				Framework.LevelStart(level);
				Framework.Text("SkipLevel", null).gameObject.AddComponent<nextscene>();
				if (level == "UFOInternal")
					Framework.Text("MainMenu", null).gameObject.AddComponent<destroyMenuClicksUFO>();
			};

			// The third crash shows the skip button; it goes on to Briberio after the docking, and from there to the UFO.
			GameObject skip = GameObject.Find("SkipLevel");
			Assert.True(Runtime.RunUntil(() => skip.collider.enabled, 800));
			Assert.True(skip.GetComponent<exSpriteFont>().enabled);
			Click(skip);
			Assert.Equal("Briberio", Application.loadedLevelName);
			Assert.Equal(GlobalVariablesHolder.BriberioState.AfterDocking, GlobalVariablesHolder.Instance.CurrentLateroursState);
			Runtime.Step();
			GameObject.Find("SkipLevel").SendMessage("OnInputDown");
			Runtime.Step();
			Assert.Equal("UFOInternal", Application.loadedLevelName);

			// The UFO's pause menu goes back to the opening menu.
			Runtime.Step();
			GameObject.Find("MainMenu").SendMessage("OnInputDown");
			Runtime.Step();
			Assert.Equal("Opening Menu", Application.loadedLevelName);

			// Skipped from the abduction room, the game goes on to Briberio's start.
			Application.LoadLevel("AbductionRoomInteractive");
			Runtime.Run(2);
			GameObject.Find("SkipLevel").SendMessage("OnInputDown");
			Runtime.Step();
			Assert.Equal(new[] { "Briberio", "UFOInternal", "Opening Menu", "AbductionRoomInteractive", "Briberio" }, loaded);
			Assert.Equal(GlobalVariablesHolder.BriberioState.Default, GlobalVariablesHolder.Instance.CurrentLateroursState);
			Assert.True(errors.Count == 0, string.Join("\n", errors));
		}
		finally { Framework.Done(); }
	}

	// The UFO's pause menu: the action menu button (with its press animation) and the dead menu that it brings in,
	// parked far off, with its buttons, all on the pointer layer; the UFO's functions and its hall state on the
	// control center.
	static void UFOPauseMenu()
	{
		Item("ActionMenuButton", Zoomed(), -100f, 100f).AddComponent<Animation>().gameObject.AddComponent<AsteroidMenuButton>();
		GameObject menu = Framework.Child("DeadMenu", Zoomed());
		menu.transform.localPosition = new Vector3(10000f, 0f, 0f);
		foreach (string button in new[] { "X", "Restart", "MainMenu", "Quit" })
		{
			GameObject b = Item(button, menu.transform, 0f, 0f);
			b.AddComponent<exSpriteFont>();
			b.AddComponent<destroyMenuClicksUFO>();
		}
		GameObject center = GameObject.Find("Control Center");
		center.AddComponent<UFOInternalFunctions>();
		center.AddComponent<State_EngineDeck_Quadrant1>();
	}

	[Fact]
	public void TheUFOsPauseMenuClosesOnItsXAndOnRestartWhichSendsAmmutBackToTheHall()
	{
		try
		{
			List<string> errors = Deck("Ammut", UFOPauseMenu);
			GameObject button = GameObject.Find("ActionMenuButton");
			Transform menu = GameObject.Find("DeadMenu").transform;

			// The button opens the menu and pauses the game; X closes it and the game goes on.
			button.SendMessage("OnInputDown");
			Assert.True(Runtime.RunUntil(() => menu.localPosition.x == 0f, 30));
			Assert.Equal(0f, Time.timeScale);
			GameObject.Find("X").SendMessage("OnInputDown");
			Runtime.Step();
			Assert.Equal(10000f, menu.localPosition.x);
			Assert.Equal(1f, Time.timeScale);

			// Opened again, Restart closes it and sends Ammut back to the hall.
			button.SendMessage("OnInputDown");
			Assert.True(Runtime.RunUntil(() => menu.localPosition.x == 0f, 30));
			GameObject.Find("Restart").SendMessage("OnInputDown");
			Runtime.Step();
			Assert.Equal(10000f, menu.localPosition.x);
			Assert.Equal("Quadrant1", SceneStatesController.Instance.GetState());
			Assert.True(errors.Count == 0, string.Join("\n", errors));
		}
		finally { Framework.Done(); }
	}
}
