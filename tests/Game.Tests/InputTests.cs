/*
 * Drives the Outpost level through each input mode and checks that a press or tap reaches the same
 * walk-to click, which the tests read back from AO.mouseTarget and Bik's AIFollowNew. Inputs runs
 * inside the Outpost.Load setup and adds the menu objects, the input manager and the joystick
 * cursor. Key, TouchAt and Target turn keys, floor coordinates and the click result into single
 * calls. Each test collects errors through Framework.Errors, asserts the list is empty, and calls
 * Framework.Done in a finally block.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

// The input modes on the Outpost level: the key bindings (InputManagerRenvevik's defaults in cInput, a row of
// the menu's key page to rebind one), the joystick cursor and touch taps, all reaching testTouch's click.
public class InputTests
{
	// The menu prefab's part that the input scripts look up (MainMenuEx2d.Instance and the mode marker), the
	// input manager (it binds its defaults once a run, and Framework.Fresh starts one) and the joystick cursor.
	static void Inputs()
	{
		GameObject menu = new GameObject("MainMenuEx2d");
		Transform top = Framework.Child("TopLevelMenu", menu.transform).transform;
		foreach (string name in new[] { "RateButton", "TopMenuClipping", "MenuLogo" })
			Framework.Child(name, top);
		foreach (string name in new[] { "PlayTime", "Option1", "Option2", "AreYouSure" })
			Framework.Text(name, menu.transform);
		Framework.Child("selectedPoint", menu.transform);
		menu.AddComponent<MainMenuEx2d>();
		// GameObject.Find returns null when nothing has that name, so this step needs the level
		// load to have created "Control Center" already.
		GameObject center = GameObject.Find("Control Center");
		center.AddComponent<InputManagerRenvevik>();
		center.AddComponent<JoystickCursorMovement>();
	}

	/// <summary>
	/// Holds the key for one frame and then releases it for one, so the press shows as a single
	/// down edge followed by an up edge.
	/// </summary>
	static void Key(KeyCode key)
	{
		Input.SetKey(key, true);
		Runtime.Step();
		Input.SetKey(key, false);
		Runtime.Step();
	}

	/// <summary>
	/// Maps a floor point to the screen and keeps only x and y, because a touch carries a 2D
	/// position.
	/// </summary>
	static Vector2 TouchAt(float x, float z)
	{
		Vector3 screen = Outpost.Floor(x, z);
		return new Vector2(screen.x, screen.y);
	}

	static Vector3 Target()
	{
		return AO.mouseTarget.transform.position;
	}

	[Fact]
	public void ARebindingOfTheActionKeyOnTheKeyPageClicksWithTheNewKey()
	{
		List<string> errors = Framework.Errors();
		try
		{
			Outpost.Load(() =>
			{
				Inputs();
				Outpost.Button("Action", 0f, 60f).AddComponent<ChangeInputScript>();
			});
			SpriteFontTranslator row = GameObject.Find("Action").GetComponent<SpriteFontTranslator>();
			// Waits up to 110 frames for the row to show the default binding. Until then Action is
			// on joystick button 0, so pressing E below leaves the target at x 0.
			Assert.True(Runtime.RunUntil(() => row.text == "Action - JoystickButton0", 110));
			Outpost.Point(Outpost.Floor(100f, 50f));
			Key(KeyCode.E);
			Assert.Equal(0f, Target().x);

			// Clicking the row starts key scanning, and the row asks for a button. The next key
			// pressed becomes the binding and ends the scan.
			Outpost.Click(Outpost.At(row.gameObject));
			Assert.Equal("Action - Press a button...", row.text);
			Key(KeyCode.E);
			Assert.Equal("Action - E", row.text);
			Assert.False(cInput.scanning);

			Outpost.Point(Outpost.Floor(100f, 50f));
			Key(KeyCode.E);
			// Precision 2 compares to two decimal places. After the rebind, E clicks at the
			// pointed floor spot (100, 50) and Bik starts walking.
			Assert.Equal(100f, Target().x, 2);
			Assert.Equal(50f, Target().z, 2);
			Assert.True(Outpost.Bik.GetComponent<AIFollowNew>().moving);
			Assert.Empty(errors);
		}
		finally { Framework.Done(); }
	}

	[Fact]
	public void TheJoystickTakesOverTheCursorAndItsButtonClicksWhereItPointsUntilTheMouseMoves()
	{
		List<string> errors = Framework.Errors();
		try
		{
			Outpost.Load(Inputs);
			Vector3 mouse = Outpost.Floor(0f, 0f);
			Outpost.Point(mouse);
			Input.SetAxis("Joy1 Axis 1", 1f);
			// The stick is held for 20 frames and then released. Mouse position stays where it
			// was, because only CustomCursor.ScreenPos moves.
			Runtime.Run(20);
			Input.SetAxis("Joy1 Axis 1", 0f);
			Runtime.Run(2);
			Assert.True(InputManagerRenvevik.joystickMode);
			Assert.Equal(mouse, Input.mousePosition);
			// The stick pushes the cursor 5 units a frame across the pointer camera's view while it is held.
			float moved = AO.pCam.ScreenToWorldPoint(CustomCursor.ScreenPos).x - AO.pCam.ScreenToWorldPoint(mouse).x;
			// At 5 units a frame for 20 frames the cursor travels 100 units, and the range 95 to
			// 105 allows one frame either way.
			Assert.InRange(moved, 19 * 5f, 21 * 5f);
			Vector3 aim = AO.camera2d.ScreenToWorldPoint(CustomCursor.ScreenPos);
			// The aim must lie well away from the mouse's floor point at x 0, so a click landing
			// there proves the joystick cursor is used.
			Assert.True(aim.x > 10f);

			Input.SetKey("joystick button 0", true);
			Runtime.Step();
			Input.SetKey("joystick button 0", false);
			Runtime.Step();
			Assert.Equal(aim.x, Target().x, 2);
			Assert.Equal(aim.z, Target().z, 2);
			Assert.True(Outpost.Bik.GetComponent<AIFollowNew>().moving);

			// Moving the real mouse ends joystick mode and snaps the cursor back to the mouse
			// position.
			Outpost.Point(new Vector3(300f, 200f, 0f));
			Assert.False(InputManagerRenvevik.joystickMode);
			Assert.Equal(300f, CustomCursor.ScreenPos.x, 2);
			Assert.Empty(errors);
		}
		finally { Framework.Done(); }
	}

	[Fact]
	public void TheStickHeldIntoACornerKeepsTheCursorInsideTheScreen()
	{
		List<string> errors = Framework.Errors();
		try
		{
			Outpost.Load(Inputs);
			Outpost.Point(Outpost.Floor(0f, 0f));
			Input.SetAxis("Joy1 Axis 1", 1f);
			Input.SetAxis("Joy1 Axis 2", 1f);
			Runtime.Run(300);
			// Pushed right and down for five seconds, the cursor stops 2 pixels inside the bottom-right corner.
			Assert.InRange(CustomCursor.ScreenPos.x, Screen.width - 3f, Screen.width - 1f);
			Assert.InRange(CustomCursor.ScreenPos.y, 1f, 3f);
			Assert.Empty(errors);
		}
		finally { Framework.Done(); }
	}

	[Fact]
	public void AOneFingerTapWalksBikThereAndHidesTheCursorButATwoFingerTouchDoesNothing()
	{
		List<string> errors = Framework.Errors();
		try
		{
			// No extra setup is passed, so only touch input is in play.
			Outpost.Load(null);
			Vector2 tap = TouchAt(-80f, 40f);
			Input.SetTouches(new Touch(tap, TouchPhase.Began));
			Runtime.Step();
			Assert.False(AO.cursor.showingMouseCursor);
			// A touch alone switches the static platform to Mobile and hides the mouse cursor.
			Assert.Equal(GlobalVariablesHolder.Platform.Mobile, GlobalVariablesHolder.currentPlatform);
			Assert.NotNull(GameObject.Find("TouchPointV2(Clone)"));
			Input.SetTouches(new Touch(tap, TouchPhase.Ended));
			Runtime.Step();
			Input.SetTouches();
			Assert.Equal(-80f, Target().x, 2);
			Assert.Equal(40f, Target().z, 2);
			// Bik must stop within 200 frames, within 3 units of the tapped spot, and the touch
			// marker must be gone by then.
			Assert.True(Runtime.RunUntil(() => !Outpost.Bik.GetComponent<AIFollowNew>().moving, 200));
			Assert.InRange(Outpost.Distance(Outpost.Bik, new Vector3(-80f, 0f, 40f)), 0f, 3f);
			Assert.Null(GameObject.Find("TouchPointV2(Clone)"));

			Runtime.Run(30);
			Vector2 other = TouchAt(0f, -60f);
			// Both fingers begin and end in the same frames. The target keeps z 40 from the first
			// tap instead of -60, and Bik stays still.
			Input.SetTouches(new Touch(other, TouchPhase.Began), new Touch(tap, TouchPhase.Began));
			Runtime.Step();
			Input.SetTouches(new Touch(other, TouchPhase.Ended), new Touch(tap, TouchPhase.Ended));
			Runtime.Step();
			Input.SetTouches();
			Runtime.Run(5);
			Assert.Equal(40f, Target().z, 2);
			Assert.False(Outpost.Bik.GetComponent<AIFollowNew>().moving);
			Assert.Empty(errors);
		}
		finally
		{
			// The tap left the static platform set to Mobile. Resetting it here, even after a
			// failure, keeps later tests on Default.
			Scene.SetStatic(typeof(GlobalVariablesHolder), "_currentPlatform", GlobalVariablesHolder.Platform.Default);
			Framework.Done();
		}
	}
}
