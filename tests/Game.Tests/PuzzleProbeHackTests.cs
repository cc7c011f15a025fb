/*
 * Builds the bridge's probe-hack screens on the PuzzleDeck level and plays the hack with
 * synthesised clicks. ProbeHack builds the prompt, whose button triggers the HackProbe sequence,
 * and the hack screen with its ProbeHackMasterCon. It registers a probe prefab with the runtime
 * and opens the prompt. PlayHack then polls each frame for a probe level with the sweeping firing
 * point and clicks the button of that probe's colour, or the next colour to miss on purpose. The
 * tests check the outcome through the readout text, the width of the health bar, the spawned
 * probes under Enemies and the current sequence.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

// The probe hack on the bridge, on the made-up PuzzleDeck level.
public class ProbeHackPuzzleTests
{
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
			// The prompt's button starts HackProbe, the same sequence type handed to Load.
			hack.AddComponent<SequenceClickTrigger>().sequenceToTrigger = "HackProbe";
			prompt.AddComponent<ZoomedInteractionToggle>();

			GameObject screen = PuzzleDeck.Screen("ProbeHackingZoomed");
			foreach (string part in new[] { "currentLayerStatus", "screenProbeHack", "screenProbeHit" })
				PuzzleDeck.Sprite(part, screen.transform);
			// The health bar starts at its full width of 38; the fail test measures losses against
			// that width.
			PuzzleDeck.Sprite("HackEnemyKeyInd", screen.transform).scale = new Vector2(38f, 2f);
			PuzzleDeck.Label("readout2Hack", screen.transform);
			PuzzleDeck.Part("Enemies", screen.transform);
			// The explosion has a probeExp animation clip and stays hidden until it is needed.
			SpriteTranslator explosion = PuzzleDeck.Sprite("HackEnemyExp", screen.transform, "probeExp");
			explosion.gameObject.AddComponent<exSpriteAnimation>().AddAnimation(new exSpriteAnimClip { name = "probeExp" });
			explosion.gameObject.AddComponent<SpriteAnimationTranslator>();
			explosion.enabled = false;
			Transform fireFrom = PuzzleDeck.Part("FireFrom", screen.transform).transform;
			// The shot is a child of FireFrom, so it starts wherever the sweeping firing point is.
			GameObject shot = PuzzleDeck.Sprite("shot", fireFrom).gameObject;
			shot.AddComponent<BoxCollider>().size = new Vector3(6f, 12f, 4f);
			for (int i = 1; i <= 3; i++)
			{
				GameObject button = PuzzleDeck.Part("HackButton" + i, screen.transform);
				// HackButton1 to 3 sit at x 0, 60 and 120 on row y -110; PlayHack maps ProbeColors
				// index i to HackButton(i + 1).
				button.transform.localPosition = new Vector3(-60f + 60f * i, -110f, -1f);
				PuzzleDeck.Button(button, 40f);
				button.AddComponent<ProbeHackFireButton>();
			}
			GameObject probe = PuzzleDeck.Sprite("probe", null).gameObject;
			// The probe has a trigger box and a kinematic rigidbody, so a shot hitting it is
			// reported as a trigger event.
			BoxCollider probeBox = probe.AddComponent<BoxCollider>();
			probeBox.size = new Vector3(10f, 20f, 4f);
			probeBox.isTrigger = true;
			probe.AddComponent<Rigidbody>().isKinematic = true;
			probe.AddComponent<ProbeHackEnemy>();
			// The probe template is registered with the runtime under the probe prefab's resources
			// path.
			Runtime.RegisterPrefab("PreFabs/briberio/ProbeHack/probe", probe);
			screen.AddComponent<ZoomedInteractionToggle>();
			ProbeHackMasterCon master = screen.AddComponent<ProbeHackMasterCon>();
			master.fireFromObject = fireFrom;
			master.projectile = shot;
			master.enemies = new[] { probe };
			// The master controller gets the one probe as its enemy list and an empty button
			// array.
			master.buttons = new Transform[0];
			master.successSeq = "SuccessfulProbeHack";
			PuzzleDeck.PointerLayer(screen);
			PuzzleDeck.PointerLayer(prompt);
			// The hack screen is parked far away; after a win the test expects it back there.
			screen.transform.position = new Vector3(2000f, 2000f, 2000f);

			GameObject scan = PuzzleDeck.Sprite("ScanLinesOverlay", null).gameObject;
			PuzzleDeck.Sprite("ScanLines", scan.transform);
			scan.AddComponent<ScanLines>();
			new GameObject("ScreenParticlesHack").AddComponent<ParticleSystem>();
		}, typeof(HackProbe));
		// The asteroid approach leaves the prompt up.
		AO.StartZoomedObject("HackProbeText", true);
		// Two frames let the opened prompt settle before a test clicks anything.
		Runtime.Run(2);
	}

	/// <summary>
	/// The order of the colours sets which button fires each colour: purple is HackButton1, yellow
	/// 2, blue 3.
	/// </summary>
	static readonly Color[] ProbeColors = { ProbeHackEnemy.enemyColorPurp, ProbeHackEnemy.enemyColorYellow, ProbeHackEnemy.enemyColorBlue };

	// Plays the hack as a player would: when the sweeping firing point is level with a probe (or at its top, for
	// the probes above its reach) that has not been shot at lately, clicks the button of the probe's colour (or of
	// the next colour, to miss on purpose).
	static void PlayHack(Func<bool> until, int frames, bool wrongColour = false)
	{
		// Holds the time each probe was last fired at, so the same probe is not fired at again
		// within 1.1 seconds.
		Dictionary<GameObject, float> shotAt = new Dictionary<GameObject, float>();
		Transform fireFrom = GameObject.Find("FireFrom").transform;
		for (int frame = 0; frame < frames && !until(); frame++)
		{
			GameObject target = null;
			foreach (Transform probe in GameObject.Find("Enemies").transform)
			{
				float last;
				// A probe above y 0 is treated as being at y 0, the top of the firing point's
				// sweep: a probe at y 40 lines up at 0, one at y -30 at -30.
				float lane = Math.Min(probe.localPosition.y, 0f);
				// The probe must be within 3 units of the firing point's height and right of x
				// -60; if several match, the last one in child order is taken.
				if (Mathf.Abs(lane - fireFrom.localPosition.y) < 3f && probe.localPosition.x > -60f
					&& (!shotAt.TryGetValue(probe.gameObject, out last) || Time.time - last > 1.1f))
					target = probe.gameObject;
			}
			if (target == null)
			{
				// A frame with no target just steps the runtime; clicks take frames of their own
				// through PuzzleDeck.Click.
				Runtime.Step();
				continue;
			}
			shotAt[target] = Time.time;
			int colour = Array.IndexOf(ProbeColors, target.GetComponent<SpriteTranslator>().spriteColor);
			// For a blue probe (index 2) the right button is 2 % 3 + 1 = 3; with wrongColour it is
			// (2 + 1) % 3 + 1 = 1, the purple button.
			PuzzleDeck.Click("HackButton" + ((colour + (wrongColour ? 1 : 0)) % 3 + 1));
		}
	}

	[Fact]
	public void TheProbeHackIsWonBySurvivingItsFourFirewallsShootingProbesInTheirColourAndAWrongColourLeavesAProbe()
	{
		List<string> errors = Framework.Errors();
		try
		{
			UnityEngine.Random.seed = 12;
			ProbeHack();
			PuzzleDeck.Click("HackButton");
			// Waits up to 200 frames for the first probe to spawn under Enemies.
			Assert.True(Runtime.RunUntil(() => GameObject.Find("Enemies").transform.childCount > 0, 200));
			Assert.Equal("Firewalls Remaining: 3 (((-)))", PuzzleDeck.Readout("readout2Hack"));
			// Clicking the hack button sends the prompt back to its parked place.
			Assert.Equal(new Vector3(2000f, 2000f, 2000f), GameObject.Find("HackProbeText").transform.position);
			GameObject first = GameObject.Find("Enemies").transform.GetChild(0).gameObject;
			// Plays with wrong colours until a projectile object exists with its collider
			// disabled, within 200 frames.
			PlayHack(() => GameObject.Find("projectile") != null && !GameObject.Find("projectile").collider.enabled, 200, true);
			Runtime.Step();
			// After one more frame, the first probe must still exist, because the wrong-coloured
			// shot must not destroy it; Unity's == makes a destroyed object equal null.
			Assert.True(first != null);

			// Plays correctly for up to 6000 frames until the readout says Hacking Success.
			PlayHack(() => PuzzleDeck.Readout("readout2Hack") == "Hacking Success", 6000);
			Assert.Equal("Hacking Success", PuzzleDeck.Readout("readout2Hack"));
			Assert.True(Runtime.RunUntil(() => SequenceController.Instance.currentSequence == "SuccessfulProbeHack", 300));
			// After the win no probes remain under Enemies.
			Assert.Equal(0, GameObject.Find("Enemies").transform.childCount);
			Assert.Equal(new Vector3(2000f, 2000f, 2000f), GameObject.Find("ProbeHackingZoomed").transform.position);
			Assert.True(errors.Count == 0, string.Join("\n", errors));
		}
		finally { Framework.Done(); }
	}

	[Fact]
	public void TenProbesGettingThroughFailTheHackAndItStartsOverAtThreeFirewalls()
	{
		List<string> errors = Framework.Errors();
		try
		{
			UnityEngine.Random.seed = 12;
			ProbeHack();
			PuzzleDeck.Click("HackButton");
			// No button is ever clicked here, so every probe gets through.
			SpriteTranslator health = GameObject.Find("HackEnemyKeyInd").GetComponent<SpriteTranslator>();
			Assert.True(Runtime.RunUntil(() => health.scale.x < 38f, 600));
			// After the first probe gets through, the bar's width must equal AO.TranslateScale(9,
			// 1, 10, 1, 38), to three decimal places.
			Assert.Equal(AO.TranslateScale(9, 1, 10, 1, 38), health.scale.x, 3);
			// The failure sequence ProbeHackFail must start within 3000 frames.
			Assert.True(Runtime.RunUntil(() => SequenceController.Instance.currentSequence == "ProbeHackFail", 3000));
			// At the failure the bar is at width 1.
			Assert.Equal(1f, health.scale.x, 3);
			Assert.True(Runtime.RunUntil(() => health.scale.x == 38f, 200));
			// After the bar refills to 38, the hack starts over: the readout shows three firewalls
			// again and probes spawn again.
			Assert.Equal("Firewalls Remaining: 3 (((-)))", PuzzleDeck.Readout("readout2Hack"));
			Assert.True(Runtime.RunUntil(() => GameObject.Find("Enemies").transform.childCount > 0, 300));
			Assert.True(errors.Count == 0, string.Join("\n", errors));
		}
		finally { Framework.Done(); }
	}
}
