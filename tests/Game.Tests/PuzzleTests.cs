/*
 * Provides the PuzzleDeck test level and the ship computer tests that run on it. PuzzleDeck.Load
 * installs a level loader on the runtime and loads the level. On each load, the loader boots the
 * framework if needed, builds the framework level with the given sequences, adds the two
 * scene-state components and turns both cameras to look straight down. Only after all that does it
 * run the caller's build callback and set the adventure-framework flag. Screen lays a puzzle
 * screen flat in the x/z plane, and Part, Sprite and Label give parts a fresh local transform
 * under their parent. Click is Point followed by Press, each running its own frames. The ship
 * computer tests use this to power the nav computer on and off, pick planets and a sensor target,
 * and read the typed readouts.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

// The made-up level's scene states: its default, and the alien ship's room 2, which a restore asks about.
public class State_PuzzleDeck_Default : DefaultSceneStateClass
{
	/// <summary>
	/// Only the state's name is set; ImplementState yields once and does nothing.
	/// </summary>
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
	/// <summary>
	/// The level name is added to Runtime.Levels and is the name Application.LoadLevel asks for.
	/// </summary>
	public const string Level = "PuzzleDeck";

	public static void Load(Action build, params Type[] sequences)
	{
		Framework.Fresh();
		Runtime.Levels.Add(Level);
		// The loader is called with every level name that gets loaded; LoadingScreen gets only a
		// "Loading" text, and every other name gets the full scene.
		Runtime.LevelLoader = level =>
		{
			if (level == "LoadingScreen")
			{
				Framework.Text("Loading", null);
				return;
			}
			// Boot runs only when no SaveSystemV1 instance exists yet, so a later load reuses the
			// booted singletons.
			if (SaveSystemV1.Instance == null)
				Framework.Boot();
			Framework.AutoSaved();
			Framework.Level("Bik", sequences);
			GameObject.Find("Control Center").AddComponent<State_PuzzleDeck_Default>();
			GameObject.Find("Control Center").AddComponent<State_PuzzleDeck_RoomsEnterRoom2>();
			new GameObject("DefaultScripts").AddComponent<DefaultScriptsFinishedLoading>();
			GameObject.Find("Bik").AddComponent<AIFollowNew>();
			// Both cameras sit 500 units above the origin, pitched 90 degrees to look straight
			// down; an orthographic size of 384 shows 768 world units top to bottom.
			foreach (string name in new[] { "Pointer", "Camera2d" })
			{
				GameObject cam = GameObject.Find(name);
				cam.transform.position = new Vector3(0f, 500f, 0f);
				cam.transform.eulerAngles = new Vector3(90f, 0f, 0f);
				cam.camera.orthographicSize = 384f;
			}
			// The build callback runs after the cameras and states are set up, and the
			// adventure-framework flag is set only after it returns.
			build();
			LoadAdventureFramework.adventureFrameWorkLoaded = true;
		};
		Application.LoadLevel(Level);
		// Three frames let the level load and the loader run before Load returns.
		Runtime.Run(3);
	}

	/// <summary>A screen lying in the x/z plane: its children's local x/y are the screen's.</summary>
	public static GameObject Screen(string name)
	{
		GameObject g = new GameObject(name);
		// Rotating 90 degrees about x lays the screen's local x/y plane into the world x/z plane,
		// which the top-down cameras see face on.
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
		// All three are reset, so a part starts at its parent's origin, unrotated and unscaled;
		// callers set localPosition afterwards.
		part.transform.localPosition = Vector3.zero;
		part.transform.localRotation = Quaternion.identity;
		part.transform.localScale = Vector3.one;
		return part;
	}

	/// <summary>Puts a screen and everything under it on the pointer layer, which the pointer camera sees.</summary>
	public static void PointerLayer(GameObject root)
	{
		// The recursion covers only the children that exist at the call, so the builders call this
		// after a screen's parts are added.
		root.layer = 13;
		foreach (Transform child in root.transform)
			PointerLayer(child.gameObject);
	}

	/// <summary>The thing in the room that the player touches to start a puzzle: clicking it touches it at once.</summary>
	public static void Touchable(string name)
	{
		GameObject thing = new GameObject(name);
		// The touchable sits at (-300, 0, -300), away from the screens at the origin but still
		// inside the pointer camera's view, which Point asserts.
		thing.transform.position = new Vector3(-300f, 0f, -300f);
		Button(thing);
		thing.AddComponent<Interactor>().DirectTouchInteract = true;
	}

	public static BoxCollider Button(GameObject g, float size = 20f)
	{
		BoxCollider box = g.AddComponent<BoxCollider>();
		// The box is square in the object's local x/y, 1 unit deep; on a screen that is the
		// screen's own plane.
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
		// A part the pointer camera projects outside the window fails here, with its name, instead
		// of as a click that hits nothing.
		Assert.True(point.x >= 0f && point.x <= UnityEngine.Screen.width && point.y >= 0f && point.y <= UnityEngine.Screen.height, target.name + " is off screen");
		Input.SetMousePosition(point);
		// Two frames run after the mouse moves, before any press.
		Runtime.Run(2);
	}

	public static void Press()
	{
		// The button is down for one frame and up the next, so a press and a release come in
		// separate frames.
		Input.SetMouseButton(0, true);
		Runtime.Step();
		Input.SetMouseButton(0, false);
		Runtime.Step();
	}

	public static void Click(string name)
	{
		Click(GameObject.Find(name));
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
			PuzzleDeck.Touchable("NavigationSystem");

			// The back button is placed directly in the world, at (1000, 0, -100), rather than
			// under the computer screen.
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
			// Each template gets its label, collider and pointer layer, and is set inactive,
			// before it is registered as the prefab.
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
			// NavBak stays inactive while its components are added; Unity delays Awake on an
			// inactive object, so none of them wakes until all are present at the SetActive(true)
			// below.
			navBak.SetActive(false);
			navBak.transform.localPosition = new Vector3(1000f, 0f, 0f);
			PuzzleDeck.Part("PlanetButtons", navBak.transform).transform.localPosition = new Vector3(0f, 100f, -1f);
			PuzzleDeck.Part("SensorButtons", navBak.transform).transform.localPosition = new Vector3(1000f, 0f, -1f);
			string[] bottom = { "Engage", "Poweroff", "Sensors" };
			for (int i = 0; i < bottom.Length; i++)
			{
				GameObject b = PuzzleDeck.Part(bottom[i], navBak.transform);
				// The bottom buttons Engage, Poweroff and Sensors sit at x -150, 0 and 150 on row
				// y -250.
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
		// Waits up to 200 frames for the readout to equal the text, ignoring trailing '_'
		// characters.
		return Runtime.RunUntil(() => PuzzleDeck.Readout(readout).TrimEnd('_') == text, 200);
	}

	[Fact]
	public void TheShipComputerPowersOnListsTheSystemsRefusesALongCourseWithTheEnginesDownAndFliesToAScannedTarget()
	{
		List<string> errors = Framework.Errors();
		try
		{
			ShipComputer();
			PuzzleDeck.Click("NavigationSystem");
			// Once the computer is open, the planet buttons are named after the planets, so
			// Find("Baste") succeeds.
			Assert.True(Runtime.RunUntil(() => GameObject.Find("Baste") != null && !AO.waiting, 200));
			Assert.True(GameManager.Instance.overlayEnabled);
			// The open computer has NavBak scaled to 0.65; after power-off the other test expects
			// zero.
			Assert.Equal(new Vector3(0.65f, 0.65f, 1f), GameObject.Find("NavBak").transform.localScale);
			// There are three planet buttons, one for each PlanetDisplay sprite: Pelusiac, Baste
			// and SET.
			Assert.Equal(3, GameObject.Find("PlanetButtons").transform.childCount);
			Assert.Equal("Baste", GameObject.Find("Baste").transform.Find("label").GetComponent<exSpriteFont>().text);

			PuzzleDeck.Click("Baste");
			Assert.True(Typed("planetdescriptive", "Baste system."));
			Assert.Equal("Baste", GameObject.Find("PlanetDisplay").GetComponent<SpriteTranslator>().CurrentSpriteName);
			PuzzleDeck.Click("Engage");
			// Engaging a course to Baste is refused with the engines down.
			Assert.True(Typed("addplanetdescriptive", "Engines offline: no long range travel."));
			Assert.True(Runtime.RunUntil(() => !AO.waiting, 200));

			// Activating Asteroid Field before opening the sensors is what makes it the one sensor
			// button listed.
			ComputerSystemV2.Instance.ActivateTarget("Asteroid Field");
			PuzzleDeck.Click("Sensors");
			Transform targets = GameObject.Find("SensorButtons").transform;
			Assert.Equal(1, targets.childCount);
			Assert.Equal("Asteroid Field", targets.GetChild(0).Find("label").GetComponent<exSpriteFont>().text);
			PuzzleDeck.Click(targets.GetChild(0).gameObject);
			Assert.True(Typed("addplanetdescriptive", "Target: asteroid field."));
			// Picking the target turns on its sensor blip, and Engage then starts
			// AsteroidApproach.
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
		List<string> errors = Framework.Errors();
		try
		{
			ShipComputer();
			PuzzleDeck.Click("NavigationSystem");
			Assert.True(Runtime.RunUntil(() => GameObject.Find("Baste") != null && !AO.waiting, 200));
			PuzzleDeck.Click("Engage");
			// Engage with no planet picked says so.
			Assert.True(Typed("addplanetdescriptive", "No destination selected."));
			Assert.True(Runtime.RunUntil(() => !AO.waiting, 200));
			PuzzleDeck.Click("BackFromPlanetReadout");
			PuzzleDeck.Click("Pelusiac");
			Assert.True(Typed("planetdescriptive", "Pelusiac system."));
			PuzzleDeck.Click("Engage");
			// Engaging Pelusiac reports the ship is already there and clears planetdescriptive.
			Assert.True(Typed("addplanetdescriptive", "Already at this destination."));
			Assert.Equal("", PuzzleDeck.Readout("planetdescriptive"));

			PuzzleDeck.Click("Poweroff");
			// Power-off must close the overlay within 20 frames and scale NavBak to zero.
			Assert.True(Runtime.RunUntil(() => !GameManager.Instance.overlayEnabled && !AO.waiting, 20));
			Assert.Equal(Vector3.zero, GameObject.Find("NavBak").transform.localScale);
			PuzzleDeck.Click("NavigationSystem");
			Assert.True(Runtime.RunUntil(() => GameManager.Instance.overlayEnabled && !AO.waiting, 200));
			// After powering on again there are still exactly three planet buttons, and SET can be
			// picked.
			Assert.Equal(3, GameObject.Find("PlanetButtons").transform.childCount);
			PuzzleDeck.Click("SET");
			Assert.True(Typed("planetdescriptive", "SET system."));
			Assert.True(errors.Count == 0, string.Join("\n", errors));
		}
		finally { Framework.Done(); }
	}
}
