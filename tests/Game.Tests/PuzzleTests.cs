using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// The made-up level's scene states: its default, and the alien ship's room 2, which a restore asks about.
public class State_PuzzleDeck_Default : DefaultSceneStateClass
{
	public override void SetupState() { stateName = "Default"; }
	public override System.Collections.IEnumerator ImplementState() { yield return null; }
}

public class State_PuzzleDeck_RoomsEnterRoom2 : DefaultSceneStateClass
{
	public override void SetupState() { stateName = "RoomsEnterRoom2"; }
	public override System.Collections.IEnumerator ImplementState() { yield return null; }
}

// The made-up PuzzleDeck level (Data/StreamingAssets/XML Files/PuzzleDeck) with the adventure framework; the 2D
// camera, which holds the level's input router (testTouch), and the pointer camera look down on the x/z plane. The
// puzzle screens lie flat in that plane on the pointer layer, as the levels hold them.
static class PuzzleDeck
{
	public const string Level = "PuzzleDeck";

	public static void Load(Action build, params Type[] sequences)
	{
		Framework.Fresh();
		Runtime.Levels.Add(Level);
		Runtime.LevelLoader = level =>
		{
			if (level == "LoadingScreen")
			{
				Framework.Text("Loading", null);
				return;
			}
			if (SaveSystemV1.Instance == null)
				Framework.Boot();
			Framework.AutoSaved();
			Framework.Level("Bik", sequences);
			GameObject.Find("Control Center").AddComponent<State_PuzzleDeck_Default>();
			GameObject.Find("Control Center").AddComponent<State_PuzzleDeck_RoomsEnterRoom2>();
			new GameObject("DefaultScripts").AddComponent<DefaultScriptsFinishedLoading>();
			GameObject.Find("Bik").AddComponent<AIFollowNew>();
			foreach (string name in new[] { "Pointer", "Camera2d" })
			{
				GameObject cam = GameObject.Find(name);
				cam.transform.position = new Vector3(0f, 500f, 0f);
				cam.transform.eulerAngles = new Vector3(90f, 0f, 0f);
				Camera camera = cam.GetComponent<Camera>() ?? cam.AddComponent<Camera>();
				camera.orthographic = true;
				camera.orthographicSize = 384f;
			}
			GameObject.Find("Camera2d").AddComponent<testTouch>();
			build();
			LoadAdventureFramework.adventureFrameWorkLoaded = true;
		};
		Application.LoadLevel(Level);
		Runtime.Run(3);
	}

	/// <summary>A screen lying in the x/z plane: its children's local x/y are the screen's.</summary>
	public static GameObject Screen(string name)
	{
		GameObject g = new GameObject(name);
		g.transform.localEulerAngles = new Vector3(90f, 0f, 0f);
		return g;
	}

	/// <summary>The level's parts keep their place under their parent (Unity keeps a re-parented object's world place).</summary>
	public static GameObject Part(string name, Transform parent)
	{
		return Local(Framework.Child(name, parent).transform).gameObject;
	}

	public static SpriteTranslator Sprite(string name, Transform parent, params string[] atlasNames)
	{
		return Local(Framework.Sprite(name, parent, atlasNames));
	}

	public static SpriteFontTranslator Label(string name, Transform parent)
	{
		return Local(Framework.Text(name, parent));
	}

	static T Local<T>(T part) where T : Component
	{
		part.transform.localPosition = Vector3.zero;
		part.transform.localRotation = Quaternion.identity;
		part.transform.localScale = Vector3.one;
		return part;
	}

	/// <summary>The inventory prefab's pages, page buttons, icon pool and icon, current-item box and texts, which
	/// giving and taking items lay out.</summary>
	public static void InventoryIcons(params string[] items)
	{
		Inventory inventory = GameObject.Find("Inventory").GetComponent<Inventory>();
		Transform menu = inventory.transform.parent;
		Part("Pages", menu);
		Transform pageButtons = Part("InteractionButtonsInventory", menu.Find("InventoryMenuButtons")).transform;
		foreach (string name in new[] { "pgUp", "pgDown", "pgUp2", "pgDown2" })
		{
			GameObject button = Label(name, pageButtons).gameObject;
			button.AddComponent<BoxCollider>();
			button.AddComponent<InvPagebutton>();
		}
		inventory.poolParent = Part("InventoryPool", menu).transform;
		foreach (string name in new[] { "UseWithTextInventory", "Description" })
			Label(name, menu).gameObject.AddComponent<Ex2dWrapText>();
		Sprite("buttonCurrentInvPicInv", menu, items);
		Sprite("InventoryUseWithButton", menu);
		Sprite("InventoryCurrentInv", menu).gameObject.AddComponent<CurrentInvItem>();
		GameObject icon = Sprite("invItem", null, items).gameObject;
		icon.SetActive(false);
		icon.AddComponent<BoxCollider>();
		Sprite("choiceOutline", icon.transform);
		icon.AddComponent<IconInventory>();
		inventory.invPrefab = icon;
		Runtime.RegisterPrefab("PreFabs/Inventory/invItem", icon);
	}

	/// <summary>Puts a screen and everything under it on the pointer layer, which the pointer camera sees.</summary>
	public static void PointerLayer(GameObject root)
	{
		root.layer = 13;
		foreach (Transform child in root.transform)
			PointerLayer(child.gameObject);
	}

	public static BoxCollider Button(GameObject g, float size = 20f)
	{
		BoxCollider box = g.AddComponent<BoxCollider>();
		box.size = new Vector3(size, size, 1f);
		return box;
	}

	/// <summary>Moves the mouse over the object, presses and releases the left button, a frame each.</summary>
	public static void Click(GameObject target)
	{
		Point(target);
		Press();
	}

	public static void Point(GameObject target)
	{
		Vector3 point = GameObject.Find("Pointer").camera.WorldToScreenPoint(target.transform.position);
		Assert.True(point.x >= 0f && point.x <= UnityEngine.Screen.width && point.y >= 0f && point.y <= UnityEngine.Screen.height, target.name + " is off screen");
		Input.SetMousePosition(point);
		Runtime.Run(2);
	}

	public static void Press()
	{
		Input.SetMouseButton(0, true);
		Runtime.Step();
		Input.SetMouseButton(0, false);
		Runtime.Step();
	}

	public static void Click(string name)
	{
		Click(GameObject.Find(name));
	}

	public static List<string> Errors()
	{
		List<string> errors = new List<string>();
		Runtime.LogHandler = (type, text) => { System.IO.File.AppendAllText("/tmp/i12a.log", type + ": " + text + "\n"); if (type == LogType.Exception || type == LogType.Error) errors.Add(text); };
		return errors;
	}

	public static string Readout(string name)
	{
		return GameObject.Find(name).GetComponent<exSpriteFont>().text;
	}
}

public class PuzzleTests
{
	// The ship's navigation computer ("NavBak") with its state components, the planet and sensor panels, the
	// readouts and bottom buttons; the button prefabs; the nav system in the cabin that the player touches.
	static void ShipComputer()
	{
		PuzzleDeck.Load(() =>
		{
			GameObject.Find("Control Center").AddComponent<ObjectstatesBriberio>();
			Interactor nav = PuzzleDeck.Button(new GameObject("NavigationSystem")).gameObject.AddComponent<Interactor>();
			nav.DirectTouchInteract = true;
			nav.transform.position = new Vector3(-300f, 0f, -300f);

			GameObject back = PuzzleDeck.Sprite("BackFromPlanetReadout", null, "NavButton").gameObject;
			PuzzleDeck.Label("label", back.transform);
			back.AddComponent<ComputerSystemBackToSystemsListButton>();
			PuzzleDeck.Button(back);
			back.transform.position = new Vector3(1000f, 0f, -100f);
			PuzzleDeck.Sprite("yellowScreen", null);
			PuzzleDeck.Sprite("PlanetDisplay", null, "Pelusiac", "Baste", "SET");
			PuzzleDeck.Sprite("PlanetCircles", null);
			PuzzleDeck.Label("planetdescriptive", null);
			PuzzleDeck.Label("addplanetdescriptive", null);
			foreach (string sweep in new[] { "SensorSweep", "SensorSweepHorz" })
				PuzzleDeck.Sprite(sweep, null).gameObject.AddComponent<Animation>();
			new GameObject("sensornoise").AddComponent<ParticleSystem>();
			PuzzleDeck.Sprite("Asteroid Field sensorblip", null);
			PuzzleDeck.Sprite("Umarian Vessel sensorblip", null);

			GameObject planetButton = PuzzleDeck.Sprite("ComputerPlanetButtons", null, "NavButtonRoundPink", "NavButtonRoundBlue", "NavButtonRoundYellow").gameObject;
			PuzzleDeck.Label("label", planetButton.transform);
			planetButton.AddComponent<ComputerPlanetButton>();
			PuzzleDeck.Button(planetButton, 40f);
			PuzzleDeck.PointerLayer(planetButton);
			planetButton.SetActive(false);
			Runtime.RegisterPrefab("PreFabs/briberio/Computer/ComputerPlanetButtons", planetButton);
			GameObject sensorButton = PuzzleDeck.Sprite("SensorTargetButtons", null, "SensorButton").gameObject;
			PuzzleDeck.Label("label", sensorButton.transform);
			sensorButton.AddComponent<ComputerSensorTargetButton>();
			PuzzleDeck.Button(sensorButton, 20f);
			PuzzleDeck.PointerLayer(sensorButton);
			sensorButton.SetActive(false);
			Runtime.RegisterPrefab("PreFabs/briberio/Computer/SensorTargetButtons", sensorButton);

			GameObject computer = PuzzleDeck.Screen("NavHolder");
			GameObject navBak = PuzzleDeck.Part("NavBak", computer.transform);
			navBak.SetActive(false);
			navBak.transform.localPosition = new Vector3(1000f, 0f, 0f);
			PuzzleDeck.Part("PlanetButtons", navBak.transform).transform.localPosition = new Vector3(0f, 100f, -1f);
			PuzzleDeck.Part("SensorButtons", navBak.transform).transform.localPosition = new Vector3(1000f, 0f, -1f);
			string[] bottom = { "Engage", "Poweroff", "Sensors" };
			for (int i = 0; i < bottom.Length; i++)
			{
				GameObject b = PuzzleDeck.Part(bottom[i], navBak.transform);
				b.transform.localPosition = new Vector3(-150f + 150f * i, -250f, -1f);
				b.AddComponent<ComputerSystemBottomButtons>();
				PuzzleDeck.Button(b, 40f);
			}
			navBak.AddComponent<AudioSource>();
			navBak.AddComponent<Animation>();
			foreach (Type state in new[] { typeof(Computer_State_PlanetList), typeof(Computer_State_EngageCourse), typeof(Computer_State_PlanetReadout),
				typeof(Computer_State_Sensors), typeof(Computer_State_Exit), typeof(Computer_State_ExitNoMouseWait), typeof(Computer_State_PowerOn) })
				navBak.AddComponent(state);
			navBak.AddComponent<ComputerSystemV2>();
			PuzzleDeck.PointerLayer(computer);
			PuzzleDeck.PointerLayer(back);
			navBak.SetActive(true);
		}, typeof(NavigationSystemmouseHand));
	}

	static bool Typed(string readout, string text)
	{
		return Runtime.RunUntil(() => PuzzleDeck.Readout(readout).TrimEnd('_') == text, 200);
	}

	[Fact]
	public void TheShipComputerPowersOnListsTheSystemsRefusesALongCourseWithTheEnginesDownAndFliesToAScannedTarget()
	{
		List<string> errors = PuzzleDeck.Errors();
		try
		{
			ShipComputer();
			PuzzleDeck.Click("NavigationSystem");
			Assert.True(Runtime.RunUntil(() => GameObject.Find("Baste") != null && !AO.waiting, 200));
			Assert.True(GameManager.Instance.overlayEnabled);
			Assert.Equal(new Vector3(0.65f, 0.65f, 1f), GameObject.Find("NavBak").transform.localScale);
			Assert.Equal(3, GameObject.Find("PlanetButtons").transform.childCount);
			Assert.Equal("Baste", GameObject.Find("Baste").transform.Find("label").GetComponent<exSpriteFont>().text);

			PuzzleDeck.Click("Baste");
			Assert.True(Typed("planetdescriptive", "Baste system."));
			Assert.Equal("Baste", GameObject.Find("PlanetDisplay").GetComponent<SpriteTranslator>().CurrentSpriteName);
			PuzzleDeck.Click("Engage");
			Assert.True(Typed("addplanetdescriptive", "Engines offline: no long range travel."));
			Assert.True(Runtime.RunUntil(() => !AO.waiting, 200));

			ComputerSystemV2.Instance.ActivateTarget("Asteroid Field");
			PuzzleDeck.Click("Sensors");
			Transform targets = GameObject.Find("SensorButtons").transform;
			Assert.Equal(1, targets.childCount);
			Assert.Equal("Asteroid Field", targets.GetChild(0).Find("label").GetComponent<exSpriteFont>().text);
			PuzzleDeck.Click(targets.GetChild(0).gameObject);
			Assert.True(Typed("addplanetdescriptive", "Target: asteroid field."));
			Assert.True(GameObject.Find("Asteroid Field sensorblip").GetComponent<SpriteTranslator>().enabled);
			PuzzleDeck.Click("Engage");
			Assert.True(Runtime.RunUntil(() => SequenceController.Instance.currentSequence == "AsteroidApproach", 100));
			Assert.True(errors.Count == 0, string.Join("\n", errors));
		}
		finally { Framework.Done(); }
	}

	[Fact]
	public void TheShipComputerSaysWhenNoCourseIsPickedOrTheShipIsThereAndPowersOffAndOnAgain()
	{
		List<string> errors = PuzzleDeck.Errors();
		try
		{
			ShipComputer();
			PuzzleDeck.Click("NavigationSystem");
			Assert.True(Runtime.RunUntil(() => GameObject.Find("Baste") != null && !AO.waiting, 200));
			PuzzleDeck.Click("Engage");
			Assert.True(Typed("addplanetdescriptive", "No destination selected."));
			Assert.True(Runtime.RunUntil(() => !AO.waiting, 200));
			PuzzleDeck.Click("BackFromPlanetReadout");
			PuzzleDeck.Click("Pelusiac");
			Assert.True(Typed("planetdescriptive", "Pelusiac system."));
			PuzzleDeck.Click("Engage");
			Assert.True(Typed("addplanetdescriptive", "Already at this destination."));
			Assert.Equal("", PuzzleDeck.Readout("planetdescriptive"));

			PuzzleDeck.Click("Poweroff");
			Assert.True(Runtime.RunUntil(() => !GameManager.Instance.overlayEnabled && !AO.waiting, 20));
			Assert.Equal(Vector3.zero, GameObject.Find("NavBak").transform.localScale);
			PuzzleDeck.Click("NavigationSystem");
			Assert.True(Runtime.RunUntil(() => GameManager.Instance.overlayEnabled && !AO.waiting, 200));
			Assert.Equal(3, GameObject.Find("PlanetButtons").transform.childCount);
			PuzzleDeck.Click("SET");
			Assert.True(Typed("planetdescriptive", "SET system."));
			Assert.True(errors.Count == 0, string.Join("\n", errors));
		}
		finally { Framework.Done(); }
	}

	// The airlock pad in the ship's corridor and its close-up: the keypad, readout and cancel button, the wire
	// panel behind it (live wires carry a spark), the twisted pairs the level lists and the three indicators.
	static readonly string[] Wires = { "RedWire", "GreenWire", "BlueWire", "YellowWire", "WhiteWire", "PurpleWire" };

	static void Airlock()
	{
		PuzzleDeck.Load(() =>
		{
			GameObject.Find("Control Center").AddComponent<ObjectstatesUFOInternal>();
			GameObject.Find("Control Center").AddComponent<UFOInternalFunctions>();
			Interactor pad = PuzzleDeck.Button(new GameObject("AirlockPAD")).gameObject.AddComponent<Interactor>();
			pad.DirectTouchInteract = true;
			pad.transform.position = new Vector3(-300f, 0f, -300f);
			PuzzleDeck.Sprite("AirlockPADHole", null).gameObject.AddComponent<BoxCollider>().enabled = false;

			GameObject closeUp = PuzzleDeck.Screen("AirlockPADCloseUp");
			PuzzleDeck.Label("ReadOut", closeUp.transform).transform.localPosition = new Vector3(0f, 150f, 0f);
			GameObject buttons = PuzzleDeck.Part("Buttons", closeUp.transform);
			for (int i = 0; i < 10; i++)
			{
				GameObject b = PuzzleDeck.Part("Button" + i, buttons.transform);
				b.transform.localPosition = new Vector3(-200f + 40f * i, 100f, -1f);
				b.AddComponent<AirlockPadButton>();
				PuzzleDeck.Button(b);
			}
			GameObject cancel = PuzzleDeck.Label("Cancel", closeUp.transform).gameObject;
			cancel.transform.localPosition = new Vector3(250f, 100f, -1f);
			cancel.AddComponent<AirlockPadCancelButton>();
			PuzzleDeck.Button(cancel);
			for (int i = 1; i <= 3; i++)
				PuzzleDeck.Sprite("Indicator" + i, closeUp.transform).enabled = false;

			GameObject single = PuzzleDeck.Part("SingleWires", closeUp.transform);
			for (int i = 0; i < Wires.Length; i++)
			{
				GameObject wire = PuzzleDeck.Sprite(Wires[i], single.transform).gameObject;
				wire.GetComponent<SpriteTranslator>().enabled = false;
				wire.transform.localPosition = new Vector3(-250f + 100f * i, -50f, -1f);
				GameObject hit = PuzzleDeck.Part("Collider", wire.transform);
				hit.AddComponent<WireCollision2d>();
				PuzzleDeck.Button(hit, 40f).enabled = false;
				if (i < 3)
					PuzzleDeck.Part("WireElectricMeshParticle", wire.transform).AddComponent<ParticleSystem>();
			}
			GameObject twisted = PuzzleDeck.Part("WirePairs", closeUp.transform);
			List<WirePairs> pairs = new List<WirePairs>();
			foreach (string[] p in new[] { new[] { "RedWire", "GreenWire" }, new[] { "RedWire", "YellowWire" }, new[] { "GreenWire", "WhiteWire" }, new[] { "BlueWire", "PurpleWire" } })
			{
				GameObject pair = PuzzleDeck.Sprite(p[0] + p[1], twisted.transform).gameObject;
				pair.GetComponent<SpriteTranslator>().enabled = false;
				pair.transform.localPosition = new Vector3(-250f + 100f * pairs.Count, -200f, -1f);
				GameObject hit = PuzzleDeck.Part("Collider", pair.transform);
				hit.AddComponent<WirePairCollision2d>();
				PuzzleDeck.Button(hit, 40f).enabled = false;
				pairs.Add(new WirePairs { obj = pair, wire1 = p[0], wire2 = p[1] });
			}
			closeUp.AddComponent<Animation>();
			closeUp.AddComponent<ZoomedInteractionToggle>();
			closeUp.AddComponent<AirlockPad>();
			closeUp.AddComponent<WireWatcher2d>().wirePairList = pairs;
			PuzzleDeck.PointerLayer(closeUp);
			closeUp.transform.position = new Vector3(2000f, 2000f, 2000f);
		}, typeof(AirlockPADmouseHand));
	}

	static void Code(string digits)
	{
		foreach (char d in digits)
		{
			PuzzleDeck.Click("Button" + d);
			Runtime.Step();
		}
	}

	[Fact]
	public void TheAirlockPadRejectsEveryCodeAndLocksAfterTheFourthTry()
	{
		List<string> errors = PuzzleDeck.Errors();
		try
		{
			Airlock();
			PuzzleDeck.Click("AirlockPAD");
			Assert.True(Runtime.RunUntil(() => PuzzleDeck.Readout("ReadOut") == "Enter Access Code" && !AO.waiting, 100));
			Assert.True(GameManager.Instance.overlayEnabled);
			Code("123");
			Assert.Equal("1 2 3 ", PuzzleDeck.Readout("ReadOut"));
			Code("45");
			Assert.True(Runtime.RunUntil(() => PuzzleDeck.Readout("ReadOut") == "Code Error", 200));
			Assert.True(Runtime.RunUntil(() => PuzzleDeck.Readout("ReadOut") == "Enter Access Code" && !AO.waiting, 200));
			for (int i = 0; i < 3; i++)
			{
				Code("00000");
				Assert.True(Runtime.RunUntil(() => !AO.waiting && (PuzzleDeck.Readout("ReadOut") == "Enter Access Code" || PuzzleDeck.Readout("ReadOut") == "System locked."), 300));
			}
			Assert.Equal("System locked.", PuzzleDeck.Readout("ReadOut"));
			Code("7");
			Assert.Equal("System locked.", PuzzleDeck.Readout("ReadOut"));
			Assert.True(Runtime.RunUntil(() => !AO.waiting, 200));

			PuzzleDeck.Click("Cancel");
			Assert.True(Runtime.RunUntil(() => !GameManager.Instance.overlayEnabled, 50));
			Assert.Equal(new Vector3(2000f, 2000f, 2000f), GameObject.Find("AirlockPADCloseUp").transform.localPosition);
			Assert.Equal(1, ObjectstatesUFOInternal.Instance.entryPortUnlocked);
			Assert.True(errors.Count == 0, string.Join("\n", errors));
		}
		finally { Framework.Done(); }
	}

	[Fact]
	public void TheShotPadsWiresOpenTheAirlockOnThreeLiveToDeadCrossesAndATwoLiveCrossIsUndone()
	{
		List<string> errors = PuzzleDeck.Errors();
		try
		{
			Airlock();
			// As the shot at the pad leaves it.
			ObjectstatesUFOInternal.Instance.entryPortUnlocked = 3;
			UFOInternalFunctions.Instance.TurnOnHoleandWires();
			PuzzleDeck.Click("AirlockPAD");
			Assert.True(Runtime.RunUntil(() => GameManager.Instance.overlayEnabled && !AO.waiting, 100));
			Assert.Equal(Vector3.zero, GameObject.Find("Buttons").transform.localScale);

			PuzzleDeck.Click("RedWire/Collider");
			PuzzleDeck.Click("GreenWire/Collider");
			Assert.False(GameObject.Find("RedWire").GetComponent<SpriteTranslator>().enabled);
			Assert.True(GameObject.Find("RedWireGreenWire").GetComponent<SpriteTranslator>().enabled);
			Assert.Equal(0, WireWatcher2d.Instance.numWiresCrossed);
			PuzzleDeck.Click("RedWireGreenWire/Collider");
			Assert.True(GameObject.Find("RedWire").GetComponent<SpriteTranslator>().enabled);
			Assert.False(GameObject.Find("RedWireGreenWire").GetComponent<SpriteTranslator>().enabled);

			PuzzleDeck.Click("RedWire/Collider");
			PuzzleDeck.Click("YellowWire/Collider");
			PuzzleDeck.Click("WhiteWire/Collider");
			PuzzleDeck.Click("GreenWire/Collider");
			Assert.Equal(2, WireWatcher2d.Instance.numWiresCrossed);
			Assert.True(GameObject.Find("Indicator2").GetComponent<SpriteTranslator>().enabled);
			Assert.False(GameObject.Find("Indicator3").GetComponent<SpriteTranslator>().enabled);
			PuzzleDeck.Click("BlueWire/Collider");
			PuzzleDeck.Click("PurpleWire/Collider");
			Assert.Equal(6, ObjectstatesUFOInternal.Instance.entryPortUnlocked);
			Assert.True(GameObject.Find("Indicator3").GetComponent<SpriteTranslator>().enabled);
			Assert.True(Runtime.RunUntil(() => SequenceController.Instance.currentSequence == "AirlockOpened", 100));
			Assert.True(Runtime.RunUntil(() => !GameManager.Instance.overlayEnabled, 100));
			Assert.True(errors.Count == 0, string.Join("\n", errors));
		}
		finally { Framework.Done(); }
	}

	// Room 2 of the alien ship: the four power units with their switches and indicators, the watcher and its
	// save translator on the room's background, the probe arm, the power sprites that the failure lights up, and
	// the clipping planes and main camera of the framework.
	static void PowerRoom()
	{
		PuzzleDeck.Load(() =>
		{
			GameObject.Find("Control Center").AddComponent<ObjectstatesUFOInternal>();
			GameObject.Find("Control Center").AddComponent<UFOInternalFunctions>();
			new GameObject("SoundEffects").AddComponent<SoundEffects>();
			InterfaceTheme();
			Runtime.RegisterPrefab("PreFabs/UFOInternal/electrifyWithAutoDestruct", new GameObject("electrifyWithAutoDestruct"));
			for (int i = 1; i <= 4; i++)
			{
				GameObject unit = PuzzleDeck.Sprite("Controls" + i, null, "PlasmaControls", "PlasmaControlsOFF").gameObject;
				unit.transform.position = new Vector3(-300f + 100f * i, 0f, 0f);
				PuzzleDeck.Sprite("Switch", unit.transform);
				PuzzleDeck.Button(unit, 40f);
				unit.AddComponent<Interactor>().DirectTouchInteract = true;
				PuzzleDeck.Sprite("PowerUnitIndicator" + i, null).enabled = false;
			}
			PuzzleDeck.Sprite("ProbeArmRoom2", null).enabled = false;
			new GameObject("PlasmaDistributer");
			foreach (string arm in new[] { "PowerArmLeft", "PowerArmRight", "PowerOffCenter", "PowerArmDiagRight", "PowerArmDiagLeft" })
				PuzzleDeck.Sprite(arm, null).Transparency = 0f;
			new GameObject("PowerAnimation").AddComponent<Animation>();
			PuzzleDeck.Sprite("PlasmaCouplingAnimation", null).gameObject.AddComponent<Animation>();
			PuzzleDeck.Button(new GameObject("PlasmaCoupling")).gameObject.AddComponent<Interactor>();
			GameObject main = new GameObject("Main Camera");
			main.tag = "MainCamera";
			main.AddComponent<Camera>();
			main.AddComponent<CameraFollowGeneric>().enabled = false;
			GameObject clipping = new GameObject("ClippingPlanes");
			foreach (string plane in new[] { "TopClipPlane", "BottomClipPlane", "RightClipPlane", "LeftClipPlane" })
				PuzzleDeck.Sprite(plane, clipping.transform).gameObject.AddComponent<BoxCollider>();
			clipping.AddComponent<ClippingPlanesController>();
			PuzzleDeck.InventoryIcons("ProbeArm");
			GameObject room = new GameObject("Room2Bak");
			room.AddComponent<PowerUnitWatcherCsharp>();
			room.AddComponent<PowerUnitWatcherJSTranslater>();
		}, typeof(ControlsRoom2), typeof(ProbeArmPowerSwitch));
	}

	static bool[] UnitsOn()
	{
		bool[] on = new bool[4];
		for (int i = 0; i < 4; i++)
			on[i] = GameObject.Find("Controls" + (i + 1)).GetComponent<SpriteTranslator>().CurrentSpriteName == "PlasmaControls";
		return on;
	}

	static void Switch(int unit)
	{
		PuzzleDeck.Click("Controls" + unit);
		Assert.True(Runtime.RunUntil(() => !SequenceController.Instance.sequenceRunning && !AO.waiting, 50));
	}

	[Fact]
	public void OnePowerUnitIsOffAtATimeUntilTheProbeArmJamsOneThenAThirdOffFailsThePower()
	{
		List<string> errors = PuzzleDeck.Errors();
		try
		{
			PowerRoom();
			Switch(1);
			Assert.Equal(new[] { false, true, true, true }, UnitsOn());
			Switch(2);
			Assert.Equal(new[] { true, false, true, true }, UnitsOn());
			Assert.True(GameObject.Find("PowerUnitIndicator2").GetComponent<SpriteTranslator>().enabled);
			Assert.False(GameObject.Find("PowerUnitIndicator1").GetComponent<SpriteTranslator>().enabled);
			Assert.True(ObjectstatesUFOInternal.Instance.unit1);
			Assert.False(ObjectstatesUFOInternal.Instance.unit2);

			// The player uses the probe arm from the inventory on the first unit, as the interaction menu does.
			AO.inventory.addinv("ProbeArm");
			InteractionDialogue.SetActiveObject(GameObject.Find("Controls1"));
			AO.cursor.currentInvItem = "ProbeArm";
			InteractionDialogue.Instance.UseCurrentInvItem();
			Assert.True(Runtime.RunUntil(() => !SequenceController.Instance.sequenceRunning && !AO.waiting, 50));
			Assert.Equal(new[] { false, false, true, true }, UnitsOn());
			Assert.True(GameObject.Find("ProbeArmRoom2").GetComponent<SpriteTranslator>().enabled);
			Assert.DoesNotContain("ProbeArm", AO.inventory.inventory);
			Assert.True(ObjectstatesUFOInternal.Instance.powerOn);
			Switch(1);
			Assert.Equal("itsjammed", SequenceController.Instance.currentSequence);
			Assert.False(UnitsOn()[0]);

			PuzzleDeck.Click("Controls3");
			Assert.True(Runtime.RunUntil(() => SequenceController.Instance.currentSequence == "PowerDisabled", 200));
			Assert.Equal(new[] { false, false, false, false }, UnitsOn());
			Assert.False(GameObject.Find("Controls4").collider.enabled);
			Assert.Equal(2, GameObject.Find("PlasmaCoupling").GetComponent<Interactor>().objectState);
			Assert.True(Runtime.RunUntil(() => SequenceController.Instance.currentSequence == "BrainWAlienMoveToPowerRoom", 200));
			Assert.False(ObjectstatesUFOInternal.Instance.powerOn);
			Assert.True(ObjectstatesUFOInternal.Instance.BrainWashedAlienInPowerRoom);
			Assert.Equal(1, ObjectstatesUFOInternal.Instance.jammedUnit);
			Assert.True(errors.Count == 0, string.Join("\n", errors));
		}
		finally { Framework.Done(); }
	}

	// The framework's interface theme, which a load puts back for the saved lead character (the menu bar and the
	// themed text borders), and the black screen it fades in from.
	static void InterfaceTheme()
	{
		new GameObject("Menus").AddComponent<changeInterfaceColors>();
		GameObject.Find("FadeOutToBlack").AddComponent<exSprite>();
		GameObject.Find("FadeOutToBlack").AddComponent<SpriteTranslator>();
		PuzzleDeck.Part("InventorySpriteBorder", null).AddComponent<exSpriteBorder>();
		exAtlas borders = new exAtlas { elements = new[] { new exAtlas.Element { name = "textbak_Bik" } } };
		foreach (string name in new[] { "InventorySpriteBorder", "NarrationSpriteBorder", "InteractWithTextBorder", "SpeakingText/Box", "CharacterName/Box", "QuestionsBak", "BigHeadBoxBak" })
			(GameObject.Find(name).GetComponent<exSpriteBorder>() ?? GameObject.Find(name).AddComponent<exSpriteBorder>()).atlas = borders;
	}

	[Fact]
	public void APowerUnitSwitchedOffInRoom2IsStillOffAfterLoadingASaveMadeThere()
	{
		List<string> errors = PuzzleDeck.Errors();
		try
		{
			PowerRoom();
			SceneStatesController.Instance.SetState("RoomsEnterRoom2");
			Assert.True(Runtime.RunUntil(() => !SceneStatesController.stateLoading, 50));
			Switch(2);
			SaveSystemV1.Instance.MenuSave("Slot");

			SaveSystemV1.Instance.Menuload("Slot.sav");
			Assert.True(Runtime.RunUntil(() => Application.loadedLevelName == "LoadingScreen", 5));
			Assert.True(Runtime.RunUntil(() => Application.loadedLevelName == PuzzleDeck.Level && !SaveSystemV1.Instance.saveLoaded, 500));
			Assert.Equal("RoomsEnterRoom2", SceneStatesController.Instance.GetState());
			Assert.Equal(new[] { true, false, true, true }, UnitsOn());
			Assert.True(GameObject.Find("PowerUnitIndicator2").GetComponent<SpriteTranslator>().enabled);
			Assert.False(ObjectstatesUFOInternal.Instance.unit2);
			Assert.True(errors.Count == 0, string.Join("\n", errors));
		}
		finally { Framework.Done(); }
	}

	// The plasma console in the ship's engine room and its zoomed panel: four step buttons with their lights, the
	// main button, the indicator arrow that sweeps over the steps, and the level lights.
	static void PlasmaConsole()
	{
		PuzzleDeck.Load(() =>
		{
			GameObject center = GameObject.Find("Control Center");
			center.AddComponent<ObjectstatesBriberio>();
			new GameObject("NavBak");
			center.AddComponent<BriberioFunctions>();
			Interactor console = PuzzleDeck.Button(new GameObject("PlasmaControls")).gameObject.AddComponent<Interactor>();
			console.DirectTouchInteract = true;
			console.transform.position = new Vector3(-300f, 0f, -300f);

			GameObject panel = PuzzleDeck.Screen("PlasmaConZoomed");
			for (int i = 1; i <= 5; i++)
			{
				GameObject button = PuzzleDeck.Part("PlasmaConButton" + i, panel.transform);
				button.transform.localPosition = i < 5 ? new Vector3(-115f + 46f * i, -18f, -0.5f) : new Vector3(0f, 60f, -0.5f);
				PuzzleDeck.Label("label", button.transform);
				PuzzleDeck.Button(button, 40f).isTrigger = true;
				button.AddComponent<PlasmaConButton>();
			}
			GameObject arrow = PuzzleDeck.Part("IndicatorArrows", PuzzleDeck.Part("IndicatorLine", panel.transform).transform);
			arrow.transform.localPosition = new Vector3(-92f, -18f, -0.01f);
			arrow.AddComponent<BoxCollider>().size = new Vector3(4f, 20f, 1f);
			arrow.AddComponent<Rigidbody>().isKinematic = true;
			PuzzleDeck.Label("PlConLevel1", panel.transform);
			PuzzleDeck.Label("PlConLevel2", panel.transform);
			panel.AddComponent<ZoomedInteractionToggle>();
			panel.AddComponent<PlasmaConControl>();
			PuzzleDeck.PointerLayer(panel);
			panel.transform.position = new Vector3(2000f, 2000f, 2000f);
		}, typeof(UsePlasmaCon));
	}

	static Color Light(int button)
	{
		return GameObject.Find("PlasmaConButton" + button + "/label").GetComponent<SpriteFontTranslator>().color;
	}

	// The order the console shows, each step's light going black in turn.
	static List<int> ShownOrder()
	{
		List<int> order = new List<int>();
		bool[] black = new bool[5];
		Assert.True(Runtime.RunUntil(() =>
		{
			for (int i = 1; i <= 4; i++)
			{
				bool now = Light(i) == Color.black;
				if (now && !black[i]) order.Add(i);
				black[i] = now;
			}
			return GameObject.Find("IndicatorArrows").GetComponent<iTween>() != null;
		}, 1000));
		return order;
	}

	// Presses the step button once the sweeping arrow, well inside it, lights it.
	static void PressWhenLit(int button)
	{
		Transform target = GameObject.Find("PlasmaConButton" + button).transform;
		Transform arrow = GameObject.Find("IndicatorArrows").transform;
		PuzzleDeck.Point(target.gameObject);
		Assert.True(Runtime.RunUntil(() => Light(button) == Color.yellow && Math.Abs(arrow.localPosition.x - target.localPosition.x) < 10f, 300));
		PuzzleDeck.Press();
	}

	[Fact]
	public void ThePlasmaConsoleTakesItsShownOrderOnTheSweepOverTwoLevelsAndIgnoresAWrongButtonOrAnEarlyMainPress()
	{
		List<string> errors = PuzzleDeck.Errors();
		try
		{
			// Level 2's order then holds button 1 twice in a row.
			UnityEngine.Random.seed = 12;
			PlasmaConsole();
			PuzzleDeck.Click("PlasmaControls");
			List<int> order = ShownOrder();
			Assert.Equal(new[] { 1, 2, 3, 4 }, order.ToArray().OrderBy(b => b));
			Assert.Equal(Vector3.zero, GameObject.Find("PlasmaConZoomed").transform.position);

			PuzzleDeck.Click("PlasmaConButton5");
			PressWhenLit(order[1]);
			Assert.Equal(Color.red, Light(order[1]));
			foreach (int button in order)
			{
				PressWhenLit(button);
				Assert.Equal(Color.green, Light(button));
			}
			Assert.Equal(Color.white, GameObject.Find("PlConLevel1").GetComponent<SpriteFontTranslator>().color);
			PuzzleDeck.Click("PlasmaConButton5");
			Assert.Equal(Color.green, GameObject.Find("PlConLevel1").GetComponent<SpriteFontTranslator>().color);

			order = ShownOrder();
			Assert.Equal(5, order.Count);
			Assert.Equal(new[] { 2, 3, 1, 1, 4 }, order);
			foreach (int button in order)
				PressWhenLit(button);
			PuzzleDeck.Click("PlasmaConButton5");
			Assert.Equal(Color.green, Light(5));
			Assert.True(Runtime.RunUntil(() => SequenceController.Instance.currentSequence == "SuccessPlasmaSeq", 100));
			Assert.True(errors.Count == 0, string.Join("\n", errors));
		}
		finally { Framework.Done(); }
	}

	// The ship's life-support panel, zoomed in on the wall unit, with its gravity and vent buttons.
	static void LifeSupport()
	{
		PuzzleDeck.Load(() =>
		{
			GameObject.Find("Control Center").AddComponent<ObjectstatesBriberio>();
			Interactor unit = PuzzleDeck.Button(new GameObject("LifeSupport")).gameObject.AddComponent<Interactor>();
			unit.DirectTouchInteract = true;
			unit.transform.position = new Vector3(-300f, 0f, -300f);
			GameObject panel = PuzzleDeck.Screen("LifeSupportZoomed");
			string[] messages = { "GravityOff", "GravityOn", "VentOxUpperLev", "VentOxLowerLev" };
			for (int i = 0; i < messages.Length; i++)
			{
				GameObject button = PuzzleDeck.Part(messages[i] + "Button", panel.transform);
				button.transform.localPosition = new Vector3(-150f + 100f * i, 0f, -1f);
				PuzzleDeck.Button(button, 40f);
				button.AddComponent<LifeSupportButton>().MessageToSend = messages[i];
			}
			PuzzleDeck.Button(panel, 400f).enabled = false;
			panel.AddComponent<Animation>()["NavsystemOnOffSize1"].clip.length = 0.5f;
			panel.AddComponent<LifeSupportController>();
			PuzzleDeck.PointerLayer(panel);
		}, typeof(LifeSupportMouseHand));
	}

	[Fact]
	public void TheLifeSupportPanelRefusesGravityOnWhileGravityIsOnThenClosesForGravityOffAndVents()
	{
		List<string> errors = PuzzleDeck.Errors();
		try
		{
			LifeSupport();
			PuzzleDeck.Click("LifeSupport");
			Assert.True(Runtime.RunUntil(() => GameObject.Find("LifeSupportZoomed").collider.enabled && !AO.waiting, 100));
			Assert.True(GameManager.Instance.overlayEnabled);
			PuzzleDeck.Click("GravityOnButton");
			Runtime.Run(30);
			Assert.True(GameObject.Find("LifeSupportZoomed").collider.enabled);
			Assert.Equal("LifeSupportMouseHand", SequenceController.Instance.currentSequence);

			PuzzleDeck.Click("GravityOffButton");
			Assert.True(Runtime.RunUntil(() => SequenceController.Instance.currentSequence == "GravityOff", 100));
			Assert.False(GameObject.Find("LifeSupportZoomed").collider.enabled);
			Assert.False(GameManager.Instance.overlayEnabled);
			Assert.True(Runtime.RunUntil(() => !SequenceController.Instance.sequenceRunning, 100));

			PuzzleDeck.Click("LifeSupport");
			Assert.True(Runtime.RunUntil(() => GameObject.Find("LifeSupportZoomed").collider.enabled && !AO.waiting, 100));
			PuzzleDeck.Click("VentOxUpperLevButton");
			Assert.Equal("VentOxyUpper", SequenceController.Instance.currentSequence);
			Assert.True(errors.Count == 0, string.Join("\n", errors));
		}
		finally { Framework.Done(); }
	}

	// The coolant rod lock on the orbiting station, zoomed in: four toggle buttons, the key slot and the indicator.
	static void CoolantLock()
	{
		PuzzleDeck.Load(() =>
		{
			Interactor lockUnit = PuzzleDeck.Button(new GameObject("CoolantLock")).gameObject.AddComponent<Interactor>();
			lockUnit.DirectTouchInteract = true;
			lockUnit.transform.position = new Vector3(-300f, 0f, -300f);
			GameObject panel = PuzzleDeck.Screen("CoolantRodUnlockZoomed");
			for (int i = 1; i <= 4; i++)
			{
				GameObject button = PuzzleDeck.Sprite("coolantUnlockButton" + i, panel.transform, "ButtonOffState", "ButtonOnState").gameObject;
				button.transform.localPosition = new Vector3(-150f + 60f * i, 0f, -1f);
				PuzzleDeck.Button(button, 40f);
				button.AddComponent<CoolantRodLockButton>();
			}
			PuzzleDeck.Sprite("KeyInCoolantLock", panel.transform).enabled = false;
			PuzzleDeck.Sprite("coolantUnlockZoomedIndicator", panel.transform, "IndicatorLocked", "IndicatorUnlocked");
			panel.AddComponent<ZoomedInteractionToggle>();
			PuzzleDeck.PointerLayer(panel);
			panel.transform.position = new Vector3(2000f, 2000f, 2000f);
		}, typeof(StartCoolantRodUnlock));
	}

	static string[] LockButtons()
	{
		return Enumerable.Range(1, 4).Select(i => GameObject.Find("coolantUnlockButton" + i).GetComponent<SpriteTranslator>().CurrentSpriteName).ToArray();
	}

	[Fact]
	public void TheCoolantLockOpensOnAllFourButtonsWithTheKeyInAndResetsThemWithout()
	{
		List<string> errors = PuzzleDeck.Errors();
		try
		{
			CoolantLock();
			PuzzleDeck.Click("CoolantLock");
			Assert.True(Runtime.RunUntil(() => !SequenceController.Instance.sequenceRunning && !AO.waiting, 100));
			for (int i = 1; i <= 4; i++)
				PuzzleDeck.Click("coolantUnlockButton" + i);
			Assert.Equal(new[] { "ButtonOffState", "ButtonOffState", "ButtonOffState", "ButtonOffState" }, LockButtons());
			Assert.Equal("ErrorCoolantRod", SequenceController.Instance.currentSequence);
			Assert.True(Runtime.RunUntil(() => !SequenceController.Instance.sequenceRunning && !AO.waiting, 100));

			// The key is in the lock, as using it there leaves it.
			GameObject.Find("KeyInCoolantLock").GetComponent<SpriteTranslator>().enabled = true;
			PuzzleDeck.Click("coolantUnlockButton2");
			PuzzleDeck.Click("coolantUnlockButton2");
			Assert.Equal("ButtonOffState", LockButtons()[1]);
			foreach (int i in new[] { 4, 1, 3 })
				PuzzleDeck.Click("coolantUnlockButton" + i);
			Assert.Equal("IndicatorLocked", GameObject.Find("coolantUnlockZoomedIndicator").GetComponent<SpriteTranslator>().CurrentSpriteName);
			PuzzleDeck.Click("coolantUnlockButton2");
			Assert.Equal("IndicatorUnlocked", GameObject.Find("coolantUnlockZoomedIndicator").GetComponent<SpriteTranslator>().CurrentSpriteName);
			Assert.Equal("SuccessGetCoolingRod", SequenceController.Instance.currentSequence);
			Assert.True(errors.Count == 0, string.Join("\n", errors));
		}
		finally { Framework.Done(); }
	}

	// The probe-hacking screens of the ship's bridge: the prompt with its hack button, and the hack itself with its
	// layer bar, readouts, health bar, hit flash, explosion, the firing point that sweeps up and down with the shot
	// it fires, the probe prefab and the three colour buttons; the scan lines and screen particles.
	static void ProbeHack()
	{
		PuzzleDeck.Load(() =>
		{
			GameObject prompt = PuzzleDeck.Screen("HackProbeText");
			PuzzleDeck.Sprite("HackBlink", prompt.transform);
			GameObject hack = PuzzleDeck.Part("HackButton", prompt.transform);
			PuzzleDeck.Button(hack, 40f);
			hack.AddComponent<SequenceClickTrigger>().sequenceToTrigger = "HackProbe";
			prompt.AddComponent<ZoomedInteractionToggle>();

			GameObject screen = PuzzleDeck.Screen("ProbeHackingZoomed");
			foreach (string part in new[] { "currentLayerStatus", "screenProbeHack", "screenProbeHit" })
				PuzzleDeck.Sprite(part, screen.transform);
			PuzzleDeck.Sprite("HackEnemyKeyInd", screen.transform).scale = new Vector2(38f, 2f);
			PuzzleDeck.Label("readout2Hack", screen.transform);
			PuzzleDeck.Part("Enemies", screen.transform);
			SpriteTranslator explosion = PuzzleDeck.Sprite("HackEnemyExp", screen.transform, "probeExp");
			explosion.gameObject.AddComponent<exSpriteAnimation>().AddAnimation(new exSpriteAnimClip { name = "probeExp" });
			explosion.gameObject.AddComponent<SpriteAnimationTranslator>();
			explosion.enabled = false;
			Transform fireFrom = PuzzleDeck.Part("FireFrom", screen.transform).transform;
			GameObject shot = PuzzleDeck.Sprite("shot", fireFrom).gameObject;
			shot.AddComponent<BoxCollider>().size = new Vector3(6f, 12f, 4f);
			for (int i = 1; i <= 3; i++)
			{
				GameObject button = PuzzleDeck.Part("HackButton" + i, screen.transform);
				button.transform.localPosition = new Vector3(-60f + 60f * i, -110f, -1f);
				PuzzleDeck.Button(button, 40f);
				button.AddComponent<ProbeHackFireButton>();
			}
			GameObject probe = PuzzleDeck.Sprite("probe", null).gameObject;
			BoxCollider probeBox = probe.AddComponent<BoxCollider>();
			probeBox.size = new Vector3(10f, 20f, 4f);
			probeBox.isTrigger = true;
			probe.AddComponent<Rigidbody>().isKinematic = true;
			probe.AddComponent<ProbeHackEnemy>();
			Runtime.RegisterPrefab("PreFabs/briberio/ProbeHack/probe", probe);
			screen.AddComponent<ZoomedInteractionToggle>();
			ProbeHackMasterCon master = screen.AddComponent<ProbeHackMasterCon>();
			master.fireFromObject = fireFrom;
			master.projectile = shot;
			master.enemies = new[] { probe };
			master.buttons = new Transform[0];
			master.successSeq = "SuccessfulProbeHack";
			PuzzleDeck.PointerLayer(screen);
			PuzzleDeck.PointerLayer(prompt);
			screen.transform.position = new Vector3(2000f, 2000f, 2000f);

			GameObject scan = PuzzleDeck.Sprite("ScanLinesOverlay", null).gameObject;
			PuzzleDeck.Sprite("ScanLines", scan.transform);
			scan.AddComponent<ScanLines>();
			new GameObject("ScreenParticlesHack").AddComponent<ParticleSystem>();
		}, typeof(HackProbe));
		// The asteroid approach leaves the prompt up.
		AO.StartZoomedObject("HackProbeText", true);
		Runtime.Run(2);
	}

	static readonly Color[] ProbeColors = { ProbeHackEnemy.enemyColorPurp, ProbeHackEnemy.enemyColorYellow, ProbeHackEnemy.enemyColorBlue };

	// Plays the hack as a player would: when the sweeping firing point is level with a probe (or at its top, for
	// the probes above its reach) that has not been shot at lately, clicks the button of the probe's colour (or of the next colour, to miss on purpose).
	static void PlayHack(Func<bool> until, int frames, bool wrongColour = false)
	{
		Dictionary<GameObject, float> shotAt = new Dictionary<GameObject, float>();
		Transform fireFrom = GameObject.Find("FireFrom").transform;
		for (int frame = 0; frame < frames && !until(); frame++)
		{
			GameObject target = null;
			foreach (Transform probe in GameObject.Find("Enemies").transform)
			{
				float last;
				float lane = Math.Min(probe.localPosition.y, 0f);
				if (Mathf.Abs(lane - fireFrom.localPosition.y) < 3f && probe.localPosition.x > -60f
					&& (!shotAt.TryGetValue(probe.gameObject, out last) || Time.time - last > 1.1f))
					target = probe.gameObject;
			}
			if (target == null)
			{
				Runtime.Step();
				continue;
			}
			shotAt[target] = Time.time;
			int colour = Array.IndexOf(ProbeColors, target.GetComponent<SpriteTranslator>().spriteColor);
			PuzzleDeck.Click("HackButton" + ((colour + (wrongColour ? 1 : 0)) % 3 + 1));
		}
	}

	[Fact]
	public void TheProbeHackIsWonBySurvivingItsFourFirewallsShootingProbesInTheirColourAndAWrongColourLeavesAProbe()
	{
		List<string> errors = PuzzleDeck.Errors();
		try
		{
			UnityEngine.Random.seed = 12;
			ProbeHack();
			PuzzleDeck.Click("HackButton");
			Assert.True(Runtime.RunUntil(() => GameObject.Find("Enemies").transform.childCount > 0, 200));
			Assert.Equal("Firewalls Remaining: 3 (((-)))", PuzzleDeck.Readout("readout2Hack"));
			Assert.Equal(new Vector3(2000f, 2000f, 2000f), GameObject.Find("HackProbeText").transform.position);
			GameObject first = GameObject.Find("Enemies").transform.GetChild(0).gameObject;
			PlayHack(() => GameObject.Find("projectile") != null && !GameObject.Find("projectile").collider.enabled, 200, true);
			Runtime.Step();
			Assert.True(first != null);

			PlayHack(() => PuzzleDeck.Readout("readout2Hack") == "Hacking Success", 6000);
			Assert.Equal("Hacking Success", PuzzleDeck.Readout("readout2Hack"));
			Assert.True(Runtime.RunUntil(() => SequenceController.Instance.currentSequence == "SuccessfulProbeHack", 300));
			Assert.Equal(0, GameObject.Find("Enemies").transform.childCount);
			Assert.Equal(new Vector3(2000f, 2000f, 2000f), GameObject.Find("ProbeHackingZoomed").transform.position);
			Assert.True(errors.Count == 0, string.Join("\n", errors));
		}
		finally { Framework.Done(); }
	}

	[Fact]
	public void TenProbesGettingThroughFailTheHackAndItStartsOverAtThreeFirewalls()
	{
		List<string> errors = PuzzleDeck.Errors();
		try
		{
			UnityEngine.Random.seed = 12;
			ProbeHack();
			PuzzleDeck.Click("HackButton");
			SpriteTranslator health = GameObject.Find("HackEnemyKeyInd").GetComponent<SpriteTranslator>();
			Assert.True(Runtime.RunUntil(() => health.scale.x < 38f, 600));
			Assert.Equal(AO.TranslateScale(9, 1, 10, 1, 38), health.scale.x, 3);
			Assert.True(Runtime.RunUntil(() => SequenceController.Instance.currentSequence == "ProbeHackFail", 3000));
			Assert.Equal(1f, health.scale.x, 3);
			Assert.True(Runtime.RunUntil(() => health.scale.x == 38f, 200));
			Assert.Equal("Firewalls Remaining: 3 (((-)))", PuzzleDeck.Readout("readout2Hack"));
			Assert.True(Runtime.RunUntil(() => GameObject.Find("Enemies").transform.childCount > 0, 300));
			Assert.True(errors.Count == 0, string.Join("\n", errors));
		}
		finally { Framework.Done(); }
	}
}
