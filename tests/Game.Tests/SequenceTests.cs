/*
 * Tests that drive the Outpost level through the inputs a player uses: a click, a walk, holding
 * the fast-forward button. Each test builds its scene in the callback it passes to Outpost.Load,
 * then steps the runtime with Runtime.Run or Runtime.RunUntil. It then checks the cursor, the
 * deactivated dialogue questions, trigger colliders, the time scale and object positions. Every
 * test takes the error list from Framework.Errors before loading, asserts it empty at the end, and
 * calls Framework.Done in a finally block so the next test starts from a torn-down scene.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

// Event sequences and cutscenes of the Outpost level (Data/StreamingAssets/XML Files/Outpost), started as a
// player starts them: a click on a sequence trigger, a walk into a trigger box, the fast-forward button.
public class SequenceTests
{
	/// <summary>
	/// Read on every access rather than cached, so it gives whatever instance
	/// SequenceController.Instance holds at the time of the call.
	/// </summary>
	static SequenceController Seq { get { return SequenceController.Instance; } }

	// A box that starts a sequence when clicked.
	static void ClickTrigger(string name, float x, float z, string sequence)
	{
		Outpost.Box(name, x, z).AddComponent<SequenceClickTrigger>().sequenceToTrigger = sequence;
	}

	/// <summary>
	/// True while the beacon's SpriteTranslator is enabled, so blinking shows as this value
	/// flipping; it needs a scene that made a Beacon sprite, since GameObject.Find returns null
	/// otherwise.
	/// </summary>
	static bool Beacon()
	{
		return GameObject.Find("Beacon").GetComponent<SpriteTranslator>().enabled;
	}

	[Fact]
	public void TheIntroBlinksTheBeaconInASideSequenceBesideItsOwnStepsAndStopsItAtItsEnd()
	{
		List<string> errors = Framework.Errors();
		try
		{
			Outpost.Load(() =>
			{
				ClickTrigger("Hatch", 60f, 0f, "IntroSequence");
				Framework.Sprite("Beacon", null, "beacon");
			}, typeof(IntroSequence));
			Outpost.Click(Outpost.At(GameObject.Find("Hatch")));
			Assert.True(Seq.sequenceRunning);
			Assert.Equal("mouseWait", AO.cursor.GetMouseCursor());

			// A set of the beacon states seen each frame; ending with both true and false proves
			// the beacon changed at least once while the main sequence ran.
			HashSet<bool> seen = new HashSet<bool>();
			Assert.True(Runtime.RunUntil(() =>
			{
				if (!Seq.sequenceRunning) return true;
				seen.Add(Beacon());
				return false;
			}, 100));
			Assert.Equal(new HashSet<bool> { true, false }, seen);
			Assert.False(GameObject.Find("Hatch").collider.enabled);

			// Side sequences can outlive the main one, so wait until none are left, then sample
			// the beacon, run 40 more frames and expect no change, which shows the blinking was
			// stopped rather than paused.
			Assert.True(Runtime.RunUntil(() => SecondarSequenceRunner.Instance.GetRunningSideSeqs.Count == 0, 30));
			bool beacon = Beacon();
			Runtime.Run(40);
			Assert.Equal(beacon, Beacon());
			Assert.Equal("mousePointer", AO.cursor.GetMouseCursor());
			Assert.Empty(errors);
		}
		finally { Framework.Done(); }
	}

	[Fact]
	public void WalkingIntoATriggerBoxRunsItsSequenceOnce()
	{
		List<string> errors = Framework.Errors();
		try
		{
			Outpost.Load(() =>
			{
				// The box only fires for the character named Bik; clicking the floor at x 120
				// makes him walk through it at x 60.
				SequenceTrigger trigger = Outpost.Box("AlarmTrigger", 60f, 0f).AddComponent<SequenceTrigger>();
				trigger.SequenceName = "alarm";
				trigger.characterNameToTrigger = "Bik";
			});
			Outpost.Click(Outpost.Floor(120f, 0f));
			Assert.True(Runtime.RunUntil(() => Seq.currentSequence == "alarm", 100));
			Assert.True(Runtime.RunUntil(() => !Seq.sequenceRunning, 10));
			Assert.True(AO.dialoguebox.deactiveQuestionsContains("askalarm"));
			// A disabled collider keeps the box from firing again when Bik walks back through it.
			Assert.False(GameObject.Find("AlarmTrigger").collider.enabled);

			Assert.True(Runtime.RunUntil(() => !Outpost.Bik.GetComponent<AIFollowNew>().moving, 100));
			// Walking back to x 0 crosses the box a second time; Bik must get there, within 3
			// units, with no new sequence begun.
			Outpost.Click(Outpost.Floor(0f, 0f));
			Assert.True(Runtime.RunUntil(() => !Outpost.Bik.GetComponent<AIFollowNew>().moving, 200));
			Assert.InRange(Outpost.Bik.transform.position.x, -3f, 3f);
			Assert.Equal("", Seq.previousSequence);
			Assert.Empty(errors);
		}
		finally { Framework.Done(); }
	}

	[Fact]
	public void AStateCheckRunsItsSequenceInsideOnlyWhenTheStateMatchesAndEitherWayGoesOn()
	{
		List<string> errors = Framework.Errors();
		try
		{
			Outpost.Load(() =>
			{
				ClickTrigger("Console", 60f, 0f, "checkcrate");
				// The crate starts in state 1, which the sequence's state check does not match.
				Outpost.Box("Crate", -60f, 0f).AddComponent<Interactor>().objectState = 1;
			});
			Outpost.Click(Outpost.At(GameObject.Find("Console")));
			Assert.True(Runtime.RunUntil(() => !Seq.sequenceRunning, 20));
			// With state 1, the inner part is skipped and askalarm stays active, yet the steps
			// after the check still run and deactivate askcrate.
			Assert.False(AO.dialoguebox.deactiveQuestionsContains("askalarm"));
			Assert.True(AO.dialoguebox.deactiveQuestionsContains("askcrate"));
			Assert.Equal("mousePointer", AO.cursor.GetMouseCursor());

			// State 2 matches the check, so the second click also runs the inner part.
			GameObject.Find("Crate").GetComponent<Interactor>().objectState = 2;
			Outpost.Click(Outpost.At(GameObject.Find("Console")));
			Assert.True(Runtime.RunUntil(() => !Seq.sequenceRunning, 20));
			Assert.True(AO.dialoguebox.deactiveQuestionsContains("askalarm"));
			// currentSequence still names the last sequence after it has finished.
			Assert.Equal("checkcrate", Seq.currentSequence);
			Assert.Empty(errors);
		}
		finally { Framework.Done(); }
	}

	// Runs the repairs, holding the fast-forward button once it shows if asked; gives the frames it took.
	static int Repairs(bool fastForward)
	{
		Outpost.Load(() =>
		{
			ClickTrigger("Console", 60f, 0f, "repairs");
			Outpost.Box("Crate", -60f, 0f);
			Framework.Sprite("Beacon", null, "beacon");
		});
		// Frames are counted from just before the click, so loading is not included.
		int start = Time.frameCount;
		Outpost.Click(Outpost.At(GameObject.Find("Console")));
		Assert.True(Seq.sequenceRunning);
		if (fastForward)
		{
			// The button only shows while a sequence runs.
			Assert.False(FastForward.Instance.hidden);
			Outpost.Point(Outpost.At(FastForward.Instance.gameObject));
			Outpost.Press(true);
			Assert.Equal(2.5f, Time.timeScale);
		}
		Assert.True(Runtime.RunUntil(() => !Seq.sequenceRunning, 300));
		int frames = Time.frameCount - start;
		// Once the sequence ends, the time scale is back to 1 and the button hidden even though
		// the press is still held; the release comes after.
		Assert.Equal(1f, Time.timeScale);
		Assert.True(FastForward.Instance.hidden);
		Outpost.Press(false);
		return frames;
	}

	[Fact]
	public void HoldingFastForwardRunsASequenceFasterToTheSameEnd()
	{
		List<string> errors = Framework.Errors();
		try
		{
			// The first run at normal speed gives the baseline frame count and end state.
			int frames = Repairs(false);
			Vector3 crate = GameObject.Find("Crate").transform.position;
			Assert.Equal(new Vector3(100f, 10f, 60f), crate);
			Assert.False(Beacon());
			Assert.True(AO.dialoguebox.deactiveQuestionsContains("askrepairs"));
			// Tearing down here lets the second run load a fresh scene within the same test.
			Framework.Done();

			int fast = Repairs(true);
			// At 2.5 times speed, 200 normal frames should take about 80; the range allowed is 66
			// to 100.
			Assert.InRange(fast, frames / 3, frames / 2);
			Assert.Equal(crate, GameObject.Find("Crate").transform.position);
			Assert.False(Beacon());
			Assert.True(AO.dialoguebox.deactiveQuestionsContains("askrepairs"));
			Assert.Empty(errors);
		}
		finally { Framework.Done(); }
	}

	[Fact]
	public void TheFastForwardButtonKeepsToTheScreenCornerWhenTheWindowNarrows()
	{
		List<string> errors = Framework.Errors();
		try
		{
			Outpost.Load(() =>
			{
				ClickTrigger("Console", 60f, 0f, "repairs");
				Outpost.Box("Crate", -60f, 0f);
				Framework.Sprite("Beacon", null, "beacon");
			});
			Screen.SetResolution(1280, 720, false);
			// Two frames let the layout follow the new resolution before the click.
			Runtime.Run(2);
			Outpost.Click(Outpost.At(GameObject.Find("Console")));
			Assert.False(FastForward.Instance.hidden);
			Screen.SetResolution(1024, 768, false);
			Runtime.Run(2);
			Vector3 button = AO.pCam.WorldToScreenPoint(FastForward.Instance.transform.position);
			// Screen y counts up from the bottom, so the button must sit within 100 pixels of the
			// bottom right corner of the narrowed 1024 by 768 window.
			Assert.InRange(button.x, 924f, 1024f);
			Assert.InRange(button.y, 0f, 100f);
			Outpost.Point(button);
			Outpost.Press(true);
			Assert.Equal(2.5f, Time.timeScale);
			Outpost.Press(false);
			Assert.Empty(errors);
		}
		finally { Framework.Done(); }
	}

	// What the jump to the credits looks up: the ship's exterior with its cutscene stars, the exterior camera, the
	// starfields and scan lines of the ship view, the music players, and the credits roller with its line prefab.
	static void CreditsScene()
	{
		ClickTrigger("Launch", 60f, 0f, "JumpToCredits");
		GameObject music = new GameObject("Background Music");
		music.AddComponent<AudioSource>();
		Framework.Child("Background Music 2", music.transform).AddComponent<AudioSource>();
		music.AddComponent<BackgroundMusic>();
		GameObject exterior = new GameObject("BriberioExterior");
		exterior.AddComponent<Animation>();
		Framework.Child("MovingStars", Framework.Child("BriberioCutScenes", exterior.transform).transform).AddComponent<ParticleSystem>();
		GameObject shipCamera = new GameObject("ExteriorShipCamera");
		shipCamera.AddComponent<Camera>().enabled = false;
		shipCamera.AddComponent<Animation>();
		new GameObject("ExteriorShipCamStars").AddComponent<SGT_Starfield>();
		new GameObject("MainCamStars").AddComponent<SGT_Starfield>();
		SpriteTranslator scan = Framework.Sprite("ScanLineOverlay", null);
		Framework.Sprite("ScanLines", scan.transform);
		scan.gameObject.AddComponent<ScanLines>();
		new GameObject("Credits").AddComponent<Credits>();
		GameObject line = new GameObject("ScrollingCredit");
		line.AddComponent<exSpriteFont>();
		line.AddComponent<SpriteFontTranslator>();
		line.AddComponent<Ex2dWrapText>();
		Runtime.RegisterPrefab("PreFabs/Credits/ScrollingCredit", line);
	}

	[Fact]
	public void TheJumpRollsTheCreditsUnderFastForwardThenTheFollowUpSequenceSendsTheShipToEarth()
	{
		List<string> errors = Framework.Errors();
		// The roll takes over two minutes of game time: ten frames a second keep the run short.
		Runtime.FrameTime = 0.1f;
		try
		{
			Outpost.Load(CreditsScene, typeof(JumpToCredits), typeof(SetStateToUFOAroundEarth));
			Outpost.Click(Outpost.At(GameObject.Find("Launch")));
			Assert.Equal("JumpToCredits", Seq.currentSequence);
			Outpost.Point(Outpost.At(FastForward.Instance.gameObject));
			Outpost.Press(true);
			Assert.Equal(2.5f, Time.timeScale);

			// The roller makes an object named ScrollingCredits, whose ScrollingCredit child holds
			// one child per line.
			Assert.True(Runtime.RunUntil(() => GameObject.Find("ScrollingCredits") != null, 80));
			Assert.True(GameObject.Find("ExteriorShipCamera").camera.enabled);
			Assert.Equal("Credits", GameObject.Find("Background Music").audio.clip.name);
			Transform roll = GameObject.Find("ScrollingCredits/ScrollingCredit").transform;
			Assert.Equal(36, roll.childCount);
			Assert.Equal("Thanks for playing!", roll.GetChild(roll.childCount - 1).GetComponent<SpriteFontTranslator>().text);
			Assert.Equal("mouseWait", AO.cursor.GetMouseCursor());
			Assert.False(FastForward.Instance.hidden);
			// Releasing and pressing again must still speed the game up while the credits roll.
			Outpost.Press(false);
			Outpost.Press(true);
			Assert.Equal(2.5f, Time.timeScale);

			Assert.True(Runtime.RunUntil(() => Seq.currentSequence == "SetStateToUFOAroundEarth", 600));
			// The roll has scrolled to z -50, checked to three decimal places.
			Assert.Equal(-50f, roll.localPosition.z, 3);
			// The follow-up sequence loads the Briberio level.
			Assert.True(Runtime.RunUntil(() => Application.loadedLevelName == "Briberio", 40));
			Assert.Equal(GlobalVariablesHolder.BriberioState.UFOsAroundEarth, GlobalVariablesHolder.Instance.CurrentLateroursState);
			Assert.Empty(errors);
		}
		finally
		{
			// Restored in finally, so a failed assertion does not leave ten frames a second in
			// force for later tests.
			Runtime.FrameTime = 0.02f;
			Framework.Done();
		}
	}
}
