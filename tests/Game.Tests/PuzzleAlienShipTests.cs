/*
 * Builds the alien ship's airlock pad and power room on PuzzleDeck, then drives them with clicks
 * and checks readouts, sprite states, ObjectstatesUFOInternal fields and the running sequence.
 * Airlock and PowerRoom each hand PuzzleDeck.Load a builder that adds the scene objects, plus the
 * types the level needs. Every test takes the error list from Framework.Errors before building,
 * and calls Framework.Done in a finally block, so teardown happens even when an assertion fails.
 * Code, UnitsOn and Switch wrap the repeated clicks and waits: Switch waits until no sequence runs
 * and AO is not waiting.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

// The alien ship's puzzles on the made-up PuzzleDeck level: the airlock pad and its wires, the power units of room 2.
public class AlienShipPuzzleTests
{
	/// <summary>
	/// Order sets each wire's x on the panel, −250 + 100 × index; only the first three get a spark
	/// particle object, making Red, Green and Blue live and Yellow, White and Purple dead.
	/// </summary>
	static readonly string[] Wires = { "RedWire", "GreenWire", "BlueWire", "YellowWire", "WhiteWire", "PurpleWire" };

	// The airlock pad in the ship's corridor and its close-up: the keypad, readout and cancel button, the wire
	// panel behind it (live wires carry a spark), the twisted pairs the level lists and the three indicators.
	static void Airlock()
	{
		PuzzleDeck.Load(() =>
		{
			GameObject.Find("Control Center").AddComponent<ObjectstatesUFOInternal>();
			GameObject.Find("Control Center").AddComponent<UFOInternalFunctions>();
			PuzzleDeck.Touchable("AirlockPAD");
			// The hole's collider is added disabled.
			PuzzleDeck.Sprite("AirlockPADHole", null).gameObject.AddComponent<BoxCollider>().enabled = false;

			GameObject closeUp = PuzzleDeck.Screen("AirlockPADCloseUp");
			PuzzleDeck.Label("ReadOut", closeUp.transform).transform.localPosition = new Vector3(0f, 150f, 0f);
			GameObject buttons = PuzzleDeck.Part("Buttons", closeUp.transform);
			for (int i = 0; i < 10; i++)
			{
				GameObject b = PuzzleDeck.Part("Button" + i, buttons.transform);
				// Buttons 0 to 9 are spaced 40 apart from x = −200, so Button9 sits at 160; clicks
				// address them by name.
				b.transform.localPosition = new Vector3(-200f + 40f * i, 100f, -1f);
				b.AddComponent<AirlockPadButton>();
				PuzzleDeck.Button(b);
			}
			GameObject cancel = PuzzleDeck.Label("Cancel", closeUp.transform).gameObject;
			cancel.transform.localPosition = new Vector3(250f, 100f, -1f);
			cancel.AddComponent<AirlockPadCancelButton>();
			PuzzleDeck.Button(cancel);
			// The three indicators start disabled; the wire test expects Indicator2 and then
			// Indicator3 to switch on.
			for (int i = 1; i <= 3; i++)
				PuzzleDeck.Sprite("Indicator" + i, closeUp.transform).enabled = false;

			GameObject single = PuzzleDeck.Part("SingleWires", closeUp.transform);
			for (int i = 0; i < Wires.Length; i++)
			{
				GameObject wire = PuzzleDeck.Sprite(Wires[i], single.transform).gameObject;
				wire.GetComponent<SpriteTranslator>().enabled = false;
				wire.transform.localPosition = new Vector3(-250f + 100f * i, -50f, -1f);
				// Each wire's clickable part is a child named "Collider", so clicks use paths like
				// "RedWire/Collider"; its button starts disabled.
				GameObject hit = PuzzleDeck.Part("Collider", wire.transform);
				hit.AddComponent<WireCollision2d>();
				PuzzleDeck.Button(hit, 40f).enabled = false;
				if (i < 3)
					PuzzleDeck.Part("WireElectricMeshParticle", wire.transform).AddComponent<ParticleSystem>();
			}
			GameObject twisted = PuzzleDeck.Part("WirePairs", closeUp.transform);
			List<WirePairs> pairs = new List<WirePairs>();
			// Each pair sprite is named by joining its two wire names, e.g. "RedWireGreenWire",
			// and is placed by pairs.Count before the add, at x = −250, −150, −50 and 50.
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
			// The close-up is parked at 2000 on each axis; the keypad test expects it back there
			// after Cancel.
			closeUp.transform.position = new Vector3(2000f, 2000f, 2000f);
		}, typeof(AirlockPADmouseHand));
	}

	/// <summary>
	/// Clicks one button per digit with a runtime step after each, so "45" presses Button4, steps,
	/// then presses Button5.
	/// </summary>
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
		List<string> errors = Framework.Errors();
		try
		{
			Airlock();
			PuzzleDeck.Click("AirlockPAD");
			Assert.True(Runtime.RunUntil(() => PuzzleDeck.Readout("ReadOut") == "Enter Access Code" && !AO.waiting, 100));
			Assert.True(GameManager.Instance.overlayEnabled);
			Code("123");
			// Each digit shows on the readout followed by a space.
			Assert.Equal("1 2 3 ", PuzzleDeck.Readout("ReadOut"));
			Code("45");
			// The fifth digit, 5 after "123" and "4", turns the readout to "Code Error" before the
			// prompt returns.
			Assert.True(Runtime.RunUntil(() => PuzzleDeck.Readout("ReadOut") == "Code Error", 200));
			Assert.True(Runtime.RunUntil(() => PuzzleDeck.Readout("ReadOut") == "Enter Access Code" && !AO.waiting, 200));
			// With 12345 as the first try, the three 00000 codes are tries two to four; the wait
			// accepts either readout because the fourth try ends locked.
			for (int i = 0; i < 3; i++)
			{
				Code("00000");
				Assert.True(Runtime.RunUntil(() => !AO.waiting && (PuzzleDeck.Readout("ReadOut") == "Enter Access Code" || PuzzleDeck.Readout("ReadOut") == "System locked."), 300));
			}
			Assert.Equal("System locked.", PuzzleDeck.Readout("ReadOut"));
			Code("7");
			// A digit pressed after locking leaves the readout unchanged.
			Assert.Equal("System locked.", PuzzleDeck.Readout("ReadOut"));
			Assert.True(Runtime.RunUntil(() => !AO.waiting, 200));

			PuzzleDeck.Click("Cancel");
			Assert.True(Runtime.RunUntil(() => !GameManager.Instance.overlayEnabled, 50));
			Assert.Equal(new Vector3(2000f, 2000f, 2000f), GameObject.Find("AirlockPADCloseUp").transform.localPosition);
			Assert.Equal(1, ObjectstatesUFOInternal.Instance.entryPortUnlocked);
			// On failure the message lists every logged error, one per line.
			Assert.True(errors.Count == 0, string.Join("\n", errors));
		}
		finally { Framework.Done(); }
	}

	[Fact]
	public void TheShotPadsWiresOpenTheAirlockOnThreeLiveToDeadCrossesAndATwoLiveCrossIsUndone()
	{
		List<string> errors = Framework.Errors();
		try
		{
			Airlock();
			// As the shot at the pad leaves it.
			ObjectstatesUFOInternal.Instance.entryPortUnlocked = 3;
			UFOInternalFunctions.Instance.TurnOnHoleandWires();
			PuzzleDeck.Click("AirlockPAD");
			Assert.True(Runtime.RunUntil(() => GameManager.Instance.overlayEnabled && !AO.waiting, 100));
			// With the pad shot, the keypad is shown at zero scale.
			Assert.Equal(Vector3.zero, GameObject.Find("Buttons").transform.localScale);

			PuzzleDeck.Click("RedWire/Collider");
			// Red and Green are both live: their pair sprite replaces the single red wire, and the
			// crossed count stays 0.
			PuzzleDeck.Click("GreenWire/Collider");
			Assert.False(GameObject.Find("RedWire").GetComponent<SpriteTranslator>().enabled);
			Assert.True(GameObject.Find("RedWireGreenWire").GetComponent<SpriteTranslator>().enabled);
			Assert.Equal(0, WireWatcher2d.Instance.numWiresCrossed);
			// Clicking the pair undoes the cross and shows the single red wire again.
			PuzzleDeck.Click("RedWireGreenWire/Collider");
			Assert.True(GameObject.Find("RedWire").GetComponent<SpriteTranslator>().enabled);
			Assert.False(GameObject.Find("RedWireGreenWire").GetComponent<SpriteTranslator>().enabled);

			PuzzleDeck.Click("RedWire/Collider");
			PuzzleDeck.Click("YellowWire/Collider");
			PuzzleDeck.Click("WhiteWire/Collider");
			PuzzleDeck.Click("GreenWire/Collider");
			// Red–Yellow and Green–White each join a live wire to a dead one, so the count reaches
			// 2 and Indicator2 lights.
			Assert.Equal(2, WireWatcher2d.Instance.numWiresCrossed);
			Assert.True(GameObject.Find("Indicator2").GetComponent<SpriteTranslator>().enabled);
			Assert.False(GameObject.Find("Indicator3").GetComponent<SpriteTranslator>().enabled);
			PuzzleDeck.Click("BlueWire/Collider");
			PuzzleDeck.Click("PurpleWire/Collider");
			// The third live-to-dead cross, Blue–Purple, raises entryPortUnlocked from 3 to 6.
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
			Runtime.RegisterPrefab("PreFabs/UFOInternal/electrifyWithAutoDestruct", new GameObject("electrifyWithAutoDestruct"));
			for (int i = 1; i <= 4; i++)
			{
				// Each unit shows "PlasmaControls" when on and "PlasmaControlsOFF" when off;
				// UnitsOn reads that name. Units sit 100 apart from x = −200.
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
			Camera.main.gameObject.AddComponent<CameraFollowGeneric>().enabled = false;
			Framework.ClippingPlanes();
			Framework.ItemSprites("ProbeArm");
			GameObject room = new GameObject("Room2Bak");
			room.AddComponent<PowerUnitWatcherCsharp>();
			room.AddComponent<PowerUnitWatcherJSTranslater>();
		}, typeof(ControlsRoom2), typeof(ProbeArmPowerSwitch));
	}

	/// <summary>
	/// Index 0 is Controls1; true means the unit's sprite is "PlasmaControls".
	/// </summary>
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
		List<string> errors = Framework.Errors();
		try
		{
			PowerRoom();
			Switch(1);
			// Switching unit 2 turns unit 1 back on, so one unit is off at a time, and the unit
			// fields follow.
			Assert.Equal(new[] { false, true, true, true }, UnitsOn());
			Switch(2);
			Assert.Equal(new[] { true, false, true, true }, UnitsOn());
			Assert.True(GameObject.Find("PowerUnitIndicator2").GetComponent<SpriteTranslator>().enabled);
			Assert.False(GameObject.Find("PowerUnitIndicator1").GetComponent<SpriteTranslator>().enabled);
			Assert.True(ObjectstatesUFOInternal.Instance.unit1);
			Assert.False(ObjectstatesUFOInternal.Instance.unit2);

			// The player uses the probe arm from the inventory on the first unit, as the interaction menu does.
			AO.inventory.addinv("ProbeArm");
			// Using the probe arm on Controls1 turns it off alongside unit 2, uses up the item and
			// leaves powerOn true.
			InteractionDialogue.SetActiveObject(GameObject.Find("Controls1"));
			AO.cursor.currentInvItem = "ProbeArm";
			InteractionDialogue.Instance.UseCurrentInvItem();
			Assert.True(Runtime.RunUntil(() => !SequenceController.Instance.sequenceRunning && !AO.waiting, 50));
			Assert.Equal(new[] { false, false, true, true }, UnitsOn());
			Assert.True(GameObject.Find("ProbeArmRoom2").GetComponent<SpriteTranslator>().enabled);
			Assert.DoesNotContain("ProbeArm", AO.inventory.inventory);
			Assert.True(ObjectstatesUFOInternal.Instance.powerOn);
			Switch(1);
			// With the probe arm in place, switching unit 1 plays "itsjammed" and it stays off.
			Assert.Equal("itsjammed", SequenceController.Instance.currentSequence);
			Assert.False(UnitsOn()[0]);

			// A third unit off fails the power; this is clicked directly and the test waits on the
			// sequence name instead of using Switch.
			PuzzleDeck.Click("Controls3");
			Assert.True(Runtime.RunUntil(() => SequenceController.Instance.currentSequence == "PowerDisabled", 200));
			// After the failure all four units read off, Controls4's collider is disabled and the
			// coupling's interactor state is 2.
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

	[Fact]
	public void APowerUnitSwitchedOffInRoom2IsStillOffAfterLoadingASaveMadeThere()
	{
		List<string> errors = Framework.Errors();
		try
		{
			PowerRoom();
			// Waits for the room state to finish loading before switching a unit and saving.
			SceneStatesController.Instance.SetState("RoomsEnterRoom2");
			Assert.True(Runtime.RunUntil(() => !SceneStatesController.stateLoading, 50));
			Switch(2);
			SaveSystemV1.Instance.MenuSave("Slot");

			// The slot saved as "Slot" is loaded as "Slot.sav"; the level passes through
			// LoadingScreen within 5 frames and is back within 500, with saveLoaded cleared.
			SaveSystemV1.Instance.Menuload("Slot.sav");
			Assert.True(Runtime.RunUntil(() => Application.loadedLevelName == "LoadingScreen", 5));
			Assert.True(Runtime.RunUntil(() => Application.loadedLevelName == PuzzleDeck.Level && !SaveSystemV1.Instance.saveLoaded, 500));
			Assert.Equal("RoomsEnterRoom2", SceneStatesController.Instance.GetState());
			// Unit 2 is still off after loading, with its indicator lit and unit2 false, as before
			// saving.
			Assert.Equal(new[] { true, false, true, true }, UnitsOn());
			Assert.True(GameObject.Find("PowerUnitIndicator2").GetComponent<SpriteTranslator>().enabled);
			Assert.False(ObjectstatesUFOInternal.Instance.unit2);
			Assert.True(errors.Count == 0, string.Join("\n", errors));
		}
		finally { Framework.Done(); }
	}
}
