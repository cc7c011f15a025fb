using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

// The made-up level's first state: nothing to set up.
public class State_PuzzleDeck_Default : DefaultSceneStateClass
{
	public override void SetupState() { stateName = "Default"; }
	public override System.Collections.IEnumerator ImplementState() { yield return null; }
}

// The puzzle screens of the made-up level PuzzleDeck (its sequences in Data/StreamingAssets/XML Files/PuzzleDeck),
// played from their starts: a sequence that opens them, then clicks through the mouse, the cursor and the pointer
// camera onto the zoomed panels (layer 13), as the level's prefabs hold them.
public class PuzzleTests2
{
	const string Level = "PuzzleDeck";
	const int PointerLayer = 13;

	// The level: the adventure framework, the game camera with its click handler, the pointer camera looking down
	// on the panels (placed by the framework loader at 5000,58,-5000), then what the puzzle adds.
	static List<string> Deck(Action build, params Type[] sequences)
	{
		Framework.Fresh();
		Runtime.Levels.Add(Level);
		Runtime.LevelLoader = level =>
		{
			Framework.Boot();
			Framework.AutoSaved();
			Framework.Level("Bik", sequences);
			GameObject.Find("Control Center").AddComponent<State_PuzzleDeck_Default>();
			Camera pointer = GameObject.Find("Pointer").camera;
			pointer.orthographic = true;
			pointer.orthographicSize = 384f;
			pointer.transform.position = new Vector3(5000f, 58.44247f, -5000f);
			pointer.transform.eulerAngles = new Vector3(90f, 0f, 0f);
			GameObject cam2d = GameObject.Find("Camera2d");
			AO.camera2d = cam2d.AddComponent<Camera>();
			cam2d.AddComponent<testTouch>();
			build();
		};
		Application.LoadLevel(Level);
		Runtime.Step();
		List<string> errors = Framework.Errors();
		// What LoadAdventureFramework says once the framework's prefabs are in.
		LoadAdventureFramework.adventureFrameWorkLoaded = true;
		Assert.True(Runtime.RunUntil(() => !SceneStatesController.stateLoading, 10));
		return errors;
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

	// Points the mouse at the object, then presses and releases the left button, a frame each.
	static void Click(GameObject target)
	{
		Input.SetMousePosition(AO.pCam.WorldToScreenPoint(target.transform.position));
		Runtime.Step();
		Input.SetMouseButton(0, true);
		Runtime.Step();
		Input.SetMouseButton(0, false);
		Runtime.Step();
	}

	static bool On(string button)
	{
		return GameObject.Find(button).GetComponent<SpriteTranslator>().scale.x == 1f;
	}

	// The boss room's power panel: six unit switches (5 and 6 the emergency units) with their power lines, the two
	// emergency knobs on their labels, and the error light; the floor field and its alarms in the room.
	static void BossRoomPower()
	{
		GameObject panel = Framework.Child("BossRoomPower", Framework.Child("ZoomedViewObjects", null).transform);
		panel.transform.parent.position = new Vector3(5000f, 0f, -5000f);
		panel.AddComponent<ZoomedInteractionToggle>();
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

	// The prefabs that CharacterAISettings adds to a character: its facing targets, its avoidance object, its
	// overhead text.
	static void CharacterPrefabs()
	{
		GameObject facing = new GameObject("Manual Facing Targets");
		foreach (string side in new[] { "Top", "Bottom", "Left", "Right" })
			Framework.Child(side, facing.transform);
		Runtime.RegisterPrefab("PreFabs/Character/Manual Facing Targets", facing);
		Runtime.RegisterPrefab("PreFabs/Character/activeOvoidanceObject", new GameObject("activeOvoidanceObject"));
		GameObject text = new GameObject("TextOverhead");
		text.AddComponent<exSpriteFont>();
		text.AddComponent<Ex2dWrapText>();
		Runtime.RegisterPrefab("PreFabs/Character/TextOverhead", text);
	}

	// A character that walks, as the level holds it: its standing sprites, its walking and arm clips, its collider,
	// and CharacterAISettings, which adds the rest. Characters other than the player walk after "<name>Target".
	static GameObject Walker(string name, Vector3 at)
	{
		GameObject who = GameObject.Find(name) ?? new GameObject(name);
		if (who.tag != "Player")
			new GameObject(name + "Target").transform.position = at;
		who.transform.position = at;
		exSprite sprite = who.AddComponent<exSprite>();
		sprite.atlas = new exAtlas { elements = Array.ConvertAll(new[] { "-Front", "-Back", "-Side" }, n => new exAtlas.Element { name = name + n }) };
		exSpriteAnimation clips = who.AddComponent<exSpriteAnimation>();
		foreach (string clip in new[] { "Front", "Back", "Right", "_SideArm", "_BackArm", "_FrontArm" })
		{
			exSpriteAnimClip c = new exSpriteAnimClip { name = name + clip, wrapMode = WrapMode.Loop };
			c.frameInfos.Add(new exSpriteAnimClip.FrameInfo { atlas = sprite.atlas });
			clips.AddAnimation(c);
		}
		who.AddComponent<BoxCollider>();
		who.AddComponent<CharacterAISettings>();
		return who;
	}

	// The parts of the inventory prefab that taking or losing an item rebuilds: the pages, the icon pool and the icon
	// (with its choice outline), the page buttons, the use-with line and the current-item buttons.
	static void InventoryIcons()
	{
		Transform items = GameObject.Find("InventoryItems").transform;
		Transform buttons = items.Find("InventoryMenuButtons");
		Framework.Child("Pages", items);
		AO.inventory.poolParent = Framework.Child("IconPool", items).transform;
		GameObject icon = Framework.Sprite("invItem", null).gameObject;
		icon.AddComponent<BoxCollider>();
		icon.AddComponent<IconInventory>();
		Framework.Sprite("choiceOutline", icon.transform);
		Runtime.RegisterPrefab("PreFabs/AllScenes/InventoryIcon", icon);
		AO.inventory.invPrefab = icon;
		Transform paging = Framework.Child("InteractionButtonsInventory", buttons).transform;
		foreach (string page in new[] { "pgUp", "pgDown", "pgUp2", "pgDown2" })
		{
			GameObject b = Framework.Text(page, paging).gameObject;
			b.AddComponent<BoxCollider>();
			b.AddComponent<InvPagebutton>();
		}
		Framework.Text("UseWithTextInventory", buttons);
		Framework.Sprite("InventoryUseWithButton", buttons);
		Framework.Sprite("buttonCurrentInvPicInv", buttons);
		Framework.Sprite("InventoryCurrentInv", buttons).gameObject.AddComponent<CurrentInvItem>();
	}

	// The ship's engine room: Bik, Tatenen milling about, the engine hatch with its open and closed spots and the
	// hatch switch (a sequence class, on "Sequences"), the cooking smoke.
	static void EngineRoom()
	{
		CharacterPrefabs();
		InventoryIcons();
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
}
