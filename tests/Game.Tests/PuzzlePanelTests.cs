/*
 * Builds three zoomed puzzle panels on the PuzzleDeck level and drives them with synthesised mouse
 * input to check their puzzle logic. Each test calls a builder that hands a scene-building lambda
 * to PuzzleDeck.Load, clicks the touchable object that opens the panel, then steps the runtime
 * frame by frame until lights, sprites or the current sequence reach the expected state. Light,
 * ShownOrder and PressWhenLit read the plasma console's state back from its label colours and time
 * presses against its sweeping arrow. Framework.Errors is taken before the scene is built and must
 * be empty at the end, and Framework.Done runs in finally, so teardown happens even when an assert
 * throws.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// The panels of the ship and the orbiting station on the made-up PuzzleDeck level: the plasma console, life support
// and the coolant rod lock.
public class ShipPanelPuzzleTests
{
	// The plasma console in the ship's engine room and its zoomed panel: four step buttons with their lights, the
	// main button, the indicator arrow that sweeps over the steps, and the level lights.
	static void PlasmaConsole()
	{
		// The lambda runs inside the level loader after the framework level exists; UsePlasmaCon
		// is passed on as the level's sequence type.
		PuzzleDeck.Load(() =>
		{
			GameObject center = GameObject.Find("Control Center");
			center.AddComponent<ObjectstatesBriberio>();
			new GameObject("NavBak");
			center.AddComponent<BriberioFunctions>();
			PuzzleDeck.Touchable("PlasmaControls");

			GameObject panel = PuzzleDeck.Screen("PlasmaConZoomed");
			// Buttons 1 to 4 are the step buttons, 46 apart on the row y -18 (i = 1 gives x -69, i
			// = 4 gives x 69); button 5 is the main button, above them at y 60.
			for (int i = 1; i <= 5; i++)
			{
				GameObject button = PuzzleDeck.Part("PlasmaConButton" + i, panel.transform);
				button.transform.localPosition = i < 5 ? new Vector3(-115f + 46f * i, -18f, -0.5f) : new Vector3(0f, 60f, -0.5f);
				PuzzleDeck.Label("label", button.transform);
				// The buttons have trigger colliders and the arrow has a kinematic rigidbody, so
				// Unity reports the arrow passing over a button as trigger events, not collisions.
				PuzzleDeck.Button(button, 40f).isTrigger = true;
				button.AddComponent<PlasmaConButton>();
			}
			GameObject arrow = PuzzleDeck.Part("IndicatorArrows", PuzzleDeck.Part("IndicatorLine", panel.transform).transform);
			// The arrow starts at x -92, left of button 1 at -69, on the same row as the step
			// buttons.
			arrow.transform.localPosition = new Vector3(-92f, -18f, -0.01f);
			arrow.AddComponent<BoxCollider>().size = new Vector3(4f, 20f, 1f);
			arrow.AddComponent<Rigidbody>().isKinematic = true;
			PuzzleDeck.Label("PlConLevel1", panel.transform);
			PuzzleDeck.Label("PlConLevel2", panel.transform);
			panel.AddComponent<ZoomedInteractionToggle>();
			panel.AddComponent<PlasmaConControl>();
			PuzzleDeck.PointerLayer(panel);
			// The panel is parked far from the cameras until it is opened; the test later expects
			// it at the origin.
			panel.transform.position = new Vector3(2000f, 2000f, 2000f);
		}, typeof(UsePlasmaCon));
	}

	/// <summary>
	/// A step's light is the colour of its button's label; button 5's label is the main button's
	/// light.
	/// </summary>
	static Color Light(int button)
	{
		return GameObject.Find("PlasmaConButton" + button + "/label").GetComponent<SpriteFontTranslator>().color;
	}

	// The order the console shows, each step's light going black in turn.
	static List<int> ShownOrder()
	{
		// Index 0 of black is never used, because the steps are 1 to 4.
		List<int> order = new List<int>();
		bool[] black = new bool[5];
		Assert.True(Runtime.RunUntil(() =>
		{
			for (int i = 1; i <= 4; i++)
			{
				bool now = Light(i) == Color.black;
				// Only a change from not black to black counts, so a step shown twice in a row is
				// recorded twice only if its light leaves black in between.
				if (now && !black[i]) order.Add(i);
				black[i] = now;
			}
			// The demonstration counts as over once the arrow carries an iTween component; the
			// wait gives up after 1000 frames.
			return GameObject.Find("IndicatorArrows").GetComponent<iTween>() != null;
		}, 1000));
		return order;
	}

	// Presses the step button once the sweeping arrow, well inside it, lights it.
	static void PressWhenLit(int button)
	{
		Transform target = GameObject.Find("PlasmaConButton" + button).transform;
		Transform arrow = GameObject.Find("IndicatorArrows").transform;
		// Pointing before waiting means that, once the light and the arrow are right, only the two
		// frames of Press pass before the click lands.
		PuzzleDeck.Point(target.gameObject);
		// The button must be yellow, and the arrow within 10 units of its x (with the button at
		// -23, the arrow must be between -33 and -13); the wait gives up after 300 frames.
		Assert.True(Runtime.RunUntil(() => Light(button) == Color.yellow && Math.Abs(arrow.localPosition.x - target.localPosition.x) < 10f, 300));
		PuzzleDeck.Press();
	}

	[Fact]
	public void ThePlasmaConsoleTakesItsShownOrderOnTheSweepOverTwoLevelsAndIgnoresAWrongButtonOrAnEarlyMainPress()
	{
		List<string> errors = Framework.Errors();
		try
		{
			// Level 2's order then holds button 1 twice in a row.
			UnityEngine.Random.seed = 12;
			PlasmaConsole();
			PuzzleDeck.Click("PlasmaControls");
			List<int> order = ShownOrder();
			// Level 1 shows each of the four steps once, so sorted the order must read 1, 2, 3, 4.
			Assert.Equal(new[] { 1, 2, 3, 4 }, order.ToArray().OrderBy(b => b));
			// Clicking the touchable brings the zoomed panel from its parked place to the origin.
			Assert.Equal(Vector3.zero, GameObject.Find("PlasmaConZoomed").transform.position);

			PuzzleDeck.Click("PlasmaConButton5");
			// Pressing the second step of the order first is a wrong button; its light turns red,
			// and the full order pressed next must still turn every step green.
			PressWhenLit(order[1]);
			Assert.Equal(Color.red, Light(order[1]));
			foreach (int button in order)
			{
				PressWhenLit(button);
				Assert.Equal(Color.green, Light(button));
			}
			// The level light stays white after all the steps until the main button is pressed,
			// which turns it green.
			Assert.Equal(Color.white, GameObject.Find("PlConLevel1").GetComponent<SpriteFontTranslator>().color);
			PuzzleDeck.Click("PlasmaConButton5");
			Assert.Equal(Color.green, GameObject.Find("PlConLevel1").GetComponent<SpriteFontTranslator>().color);

			order = ShownOrder();
			// With the seed fixed, level 2 shows five steps in a fixed order, and button 1 is
			// among them twice.
			Assert.Equal(5, order.Count);
			Assert.Equal(new[] { 2, 3, 1, 1, 4 }, order);
			foreach (int button in order)
				PressWhenLit(button);
			PuzzleDeck.Click("PlasmaConButton5");
			// The main press after level 2 turns button 5's own light green and starts
			// SuccessPlasmaSeq within 100 frames.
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
			PuzzleDeck.Touchable("LifeSupport");
			GameObject panel = PuzzleDeck.Screen("LifeSupportZoomed");
			// Each button's name and its message come from the same string: "GravityOn" gives
			// GravityOnButton sending "GravityOn", placed 100 apart from x -150.
			string[] messages = { "GravityOff", "GravityOn", "VentOxUpperLev", "VentOxLowerLev" };
			for (int i = 0; i < messages.Length; i++)
			{
				GameObject button = PuzzleDeck.Part(messages[i] + "Button", panel.transform);
				button.transform.localPosition = new Vector3(-150f + 100f * i, 0f, -1f);
				PuzzleDeck.Button(button, 40f);
				button.AddComponent<LifeSupportButton>().MessageToSend = messages[i];
			}
			// The panel-wide 400-unit collider starts disabled; the test reads its enabled flag as
			// the sign that the panel is open.
			PuzzleDeck.Button(panel, 400f).enabled = false;
			panel.AddComponent<Animation>()["NavsystemOnOffSize1"].clip.length = 0.5f;
			panel.AddComponent<LifeSupportController>();
			PuzzleDeck.PointerLayer(panel);
		}, typeof(LifeSupportMouseHand));
	}

	[Fact]
	public void TheLifeSupportPanelRefusesGravityOnWhileGravityIsOnThenClosesForGravityOffAndVents()
	{
		List<string> errors = Framework.Errors();
		try
		{
			LifeSupport();
			PuzzleDeck.Click("LifeSupport");
			// The panel counts as open once its collider is on and AO.waiting has cleared, within
			// 100 frames.
			Assert.True(Runtime.RunUntil(() => GameObject.Find("LifeSupportZoomed").collider.enabled && !AO.waiting, 100));
			Assert.True(GameManager.Instance.overlayEnabled);
			PuzzleDeck.Click("GravityOnButton");
			// After 30 frames the panel must still be open and the sequence must still be the
			// touch's LifeSupportMouseHand, because gravity is already on.
			Runtime.Run(30);
			Assert.True(GameObject.Find("LifeSupportZoomed").collider.enabled);
			Assert.Equal("LifeSupportMouseHand", SequenceController.Instance.currentSequence);

			PuzzleDeck.Click("GravityOffButton");
			Assert.True(Runtime.RunUntil(() => SequenceController.Instance.currentSequence == "GravityOff", 100));
			// GravityOff closes the panel and turns off the overlay while its sequence runs.
			Assert.False(GameObject.Find("LifeSupportZoomed").collider.enabled);
			Assert.False(GameManager.Instance.overlayEnabled);
			// The sequence has to finish before the touchable is clicked again.
			Assert.True(Runtime.RunUntil(() => !SequenceController.Instance.sequenceRunning, 100));

			PuzzleDeck.Click("LifeSupport");
			Assert.True(Runtime.RunUntil(() => GameObject.Find("LifeSupportZoomed").collider.enabled && !AO.waiting, 100));
			PuzzleDeck.Click("VentOxUpperLevButton");
			// The button's message is VentOxUpperLev, but the sequence it starts is named
			// VentOxyUpper.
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
			PuzzleDeck.Touchable("CoolantLock");
			GameObject panel = PuzzleDeck.Screen("CoolantRodUnlockZoomed");
			for (int i = 1; i <= 4; i++)
			{
				// Each lock button swaps between its off and its on sprite.
				GameObject button = PuzzleDeck.Sprite("coolantUnlockButton" + i, panel.transform, "ButtonOffState", "ButtonOnState").gameObject;
				// The four buttons sit at x -90, -30, 30 and 90.
				button.transform.localPosition = new Vector3(-150f + 60f * i, 0f, -1f);
				PuzzleDeck.Button(button, 40f);
				button.AddComponent<CoolantRodLockButton>();
			}
			// The key sprite starts disabled: the key is not in the lock.
			PuzzleDeck.Sprite("KeyInCoolantLock", panel.transform).enabled = false;
			PuzzleDeck.Sprite("coolantUnlockZoomedIndicator", panel.transform, "IndicatorLocked", "IndicatorUnlocked");
			panel.AddComponent<ZoomedInteractionToggle>();
			PuzzleDeck.PointerLayer(panel);
			panel.transform.position = new Vector3(2000f, 2000f, 2000f);
		}, typeof(StartCoolantRodUnlock));
	}

	static string[] LockButtons()
	{
		// Returns the current sprite names of buttons 1 to 4, in that order.
		return Enumerable.Range(1, 4).Select(i => GameObject.Find("coolantUnlockButton" + i).GetComponent<SpriteTranslator>().CurrentSpriteName).ToArray();
	}

	[Fact]
	public void TheCoolantLockOpensOnAllFourButtonsWithTheKeyInAndResetsThemWithout()
	{
		List<string> errors = Framework.Errors();
		try
		{
			CoolantLock();
			PuzzleDeck.Click("CoolantLock");
			Assert.True(Runtime.RunUntil(() => !SequenceController.Instance.sequenceRunning && !AO.waiting, 100));
			for (int i = 1; i <= 4; i++)
				PuzzleDeck.Click("coolantUnlockButton" + i);
			// Without the key, clicking all four buttons leaves every one off and starts
			// ErrorCoolantRod.
			Assert.Equal(new[] { "ButtonOffState", "ButtonOffState", "ButtonOffState", "ButtonOffState" }, LockButtons());
			Assert.Equal("ErrorCoolantRod", SequenceController.Instance.currentSequence);
			Assert.True(Runtime.RunUntil(() => !SequenceController.Instance.sequenceRunning && !AO.waiting, 100));

			// The key is in the lock, as using it there leaves it.
			GameObject.Find("KeyInCoolantLock").GetComponent<SpriteTranslator>().enabled = true;
			PuzzleDeck.Click("coolantUnlockButton2");
			PuzzleDeck.Click("coolantUnlockButton2");
			// Clicking a button twice toggles it back off.
			Assert.Equal("ButtonOffState", LockButtons()[1]);
			foreach (int i in new[] { 4, 1, 3 })
				PuzzleDeck.Click("coolantUnlockButton" + i);
			// With three of the four buttons on, the indicator still shows locked.
			Assert.Equal("IndicatorLocked", GameObject.Find("coolantUnlockZoomedIndicator").GetComponent<SpriteTranslator>().CurrentSpriteName);
			PuzzleDeck.Click("coolantUnlockButton2");
			// The fourth button completes the set: the indicator shows unlocked and
			// SuccessGetCoolingRod runs.
			Assert.Equal("IndicatorUnlocked", GameObject.Find("coolantUnlockZoomedIndicator").GetComponent<SpriteTranslator>().CurrentSpriteName);
			Assert.Equal("SuccessGetCoolingRod", SequenceController.Instance.currentSequence);
			Assert.True(errors.Count == 0, string.Join("\n", errors));
		}
		finally { Framework.Done(); }
	}
}
