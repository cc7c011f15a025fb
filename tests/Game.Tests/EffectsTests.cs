/*
 * Checks the screen effects on a bare scene. Effects builds the camera objects and the
 * image-effects hierarchy, adds ImageEffectsRenvevik last and steps one frame so it can start.
 * Each test starts coroutines or calls effect methods, runs a span of game time with RunFor, and
 * checks sprite visibility, scale, colour and the effect object's transform. When an effect ends,
 * is dropped or is cut off by pausing time, everything must be back at rest: grab hidden, scale 1,
 * local position (0, 5, 0), scan lines off.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class EffectsTests
{
	static ImageEffectsRenvevik Effects()
	{
		Framework.Fresh();
		new GameObject("Camera2d").AddComponent<Camera>();
		ImageEffectsRenvevik fx = ImageEffects();
		Runtime.Step();
		return fx;
	}

	/// <summary>The framework's image-effects object as its prefab holds it: the grab sprite with its renderer and
	/// overlays (all hidden), the speed lines, the scan lines, and the main camera with its frame; the level holds
	/// the "Camera2d" it looks up.</summary>
	internal static ImageEffectsRenvevik ImageEffects()
	{
		GameObject main = new GameObject("Main Camera");
		// Tagged so Camera.main finds it.
		main.tag = "MainCamera";
		main.AddComponent<Camera>();
		new GameObject("Main Camera FrameWork");

		// A null parent makes the grab a root object named ImageEffects, the path prefix Overlay
		// looks up.
		SpriteTranslator grab = Framework.Sprite("ImageEffects", null);
		grab.gameObject.AddComponent<MeshRenderer>();
		foreach (string overlay in new[] { "ImageEffectBak", "ImageEffects_Overlay1", "ImageEffects_RedOverlay", "ImageEffects_Glitch1",
			"ImageEffectBlackFade", "ImageEffects_WhiteOverlay", "ImageEffects_Intense" })
			Framework.Sprite(overlay, grab.transform).enabled = false;
		Framework.Child("SpeedLines", grab.transform).AddComponent<ParticleSystem>();
		// The rest position that shaking effects must restore.
		grab.transform.localPosition = new Vector3(0f, 5f, 0f);

		SpriteTranslator scan = Framework.Sprite("ScanLinesOverlay", null);
		Framework.Sprite("ScanLines", scan.transform);
		scan.gameObject.AddComponent<ScanLines>();

		// Added after every child exists, so its startup finds them.
		return grab.gameObject.AddComponent<ImageEffectsRenvevik>();
	}

	static SpriteTranslator Overlay(string name)
	{
		return GameObject.Find("ImageEffects/" + name).GetComponent<SpriteTranslator>();
	}

	/// <summary>Runs the frames of the given game time.</summary>
	internal static void RunFor(float seconds)
	{
		// Rounds game time to a whole frame count; with a FrameTime of 0.02, 0.5 s would run 25
		// frames, and very short spans can round to 0.
		Runtime.Run((int)System.Math.Round(seconds / Runtime.FrameTime));
	}

	[Fact]
	public void TheDistortEffectFadesZoomsAndShakesOverTheGrabThenRestoresIt()
	{
		List<string> errors = Framework.Errors();
		try
		{
			ImageEffectsRenvevik fx = Effects();
			SpriteTranslator grab = fx.GetComponent<SpriteTranslator>();
			Assert.False(grab.enabled);

			fx.StartCoroutine(fx.PlayEffect(ImageEffectsRenvevik.OneTimeEffects.Distort1Effect2, 2f));
			// Half a second in: grab, backing and first overlay shown, scan lines on, slightly
			// zoomed, half faded and shaken off its rest x.
			RunFor(0.5f);
			Assert.True(grab.enabled);
			Assert.True(Overlay("ImageEffectBak").enabled);
			Assert.True(Overlay("ImageEffects_Overlay1").enabled);
			Assert.True(ScanLines.Instance.AreScanLinesOn());
			Assert.InRange(grab.scale.x, 1.01f, 1.04f);
			Assert.InRange(grab.spriteColor.a, 0.3f, 0.7f);
			Assert.NotEqual(0f, fx.transform.localPosition.x);

			// At 1.2 s the first overlay is off while zoom and fade go on.
			RunFor(0.7f);
			Assert.False(Overlay("ImageEffects_Overlay1").enabled);
			Assert.InRange(grab.scale.x, 1.01f, 1.05f);
			Assert.True(grab.spriteColor.a < 0.9f);

			// At 2.2 s, past the 2-second length, everything is back at rest.
			RunFor(1f);
			Assert.False(grab.enabled);
			Assert.False(Overlay("ImageEffectBak").enabled);
			Assert.Equal(new Vector2(1f, 1f), grab.scale);
			Assert.Equal(1f, grab.spriteColor.a);
			Assert.Equal(new Vector3(0f, 5f, 0f), fx.transform.localPosition);
			Assert.False(ScanLines.Instance.AreScanLinesOn());
			Assert.True(errors.Count == 0, string.Join("\n", errors));
		}
		finally { Framework.Done(); }
	}

	[Fact]
	public void Intense1ShowsTheOverlayAtDoubleSizeShrinksItToHalfHeightAndHidesIt()
	{
		List<string> errors = Framework.Errors();
		try
		{
			ImageEffectsRenvevik fx = Effects();
			SpriteTranslator intense = Overlay("ImageEffects_Intense");

			// Takes effect on the call itself: the overlay is shown at scale 2 before any frame
			// runs.
			fx.Intense1(1f, 4f);
			Assert.True(intense.enabled);
			Assert.Equal(new Vector2(2f, 2f), intense.scale);
			RunFor(0.5f);
			Assert.Equal(2f, intense.scale.x);
			// Halfway through, y has shrunk to about 1.5 while x stays 2, and the overlay has
			// moved off zero.
			Assert.InRange(intense.scale.y, 1.45f, 1.55f);
			Assert.NotEqual(Vector3.zero, intense.transform.localPosition);
			RunFor(0.6f);
			Assert.False(intense.enabled);
			Assert.InRange(intense.scale.y, 1f, 1.05f);
			Assert.True(errors.Count == 0, string.Join("\n", errors));
		}
		finally { Framework.Done(); }
	}

	[Fact]
	public void TheZoomTwistGlitchBlinkAndFlashEffectsChangeTheirSpritesOverFramesAndEndClean()
	{
		List<string> errors = Framework.Errors();
		try
		{
			ImageEffectsRenvevik fx = Effects();
			SpriteTranslator grab = fx.GetComponent<SpriteTranslator>();

			fx.StartCoroutine(fx.PlayEffect(ImageEffectsRenvevik.OneTimeEffects.ZoomTwistFadeEffect, 1f));
			RunFor(1.06f);
			// Just past its 1-second length the zoom nears 3, the grab is twisted and tinted to
			// green 198/255; 1.2 s more restores everything.
			Assert.InRange(grab.scale.x, 2.9f, 3f);
			Assert.NotEqual(0f, fx.transform.localEulerAngles.z);
			Assert.Equal(198f / 255f, grab.spriteColor.g, 2);
			RunFor(1.2f);
			Assert.False(grab.enabled);
			Assert.Equal(new Vector2(1f, 1f), grab.scale);
			Assert.Equal(0f, fx.transform.localEulerAngles.z, 2);

			SpriteTranslator glitch = Overlay("ImageEffects_Glitch1");
			// StartCoroutine runs the coroutine to its first yield at once, so the glitch sprites
			// show before any frame.
			fx.StartCoroutine(fx.Glitch1());
			Assert.True(glitch.enabled);
			Assert.True(Overlay("ImageEffectBlackFade").enabled);
			Assert.Equal(new Vector2(0.5f, 0.7f), glitch.scale);
			RunFor(0.06f);
			// A few frames in, the glitch is flipped on at least one axis.
			Assert.True(glitch.scale.x < 0f || glitch.scale.y < 0f);
			RunFor(0.2f);
			Assert.False(glitch.enabled);
			Assert.False(Overlay("ImageEffectBlackFade").enabled);

			SpriteTranslator red = Overlay("ImageEffects_RedOverlay");
			fx.StartCoroutine(fx.RedAlertBlink(0.5f));
			// The red overlay is expected on, off, on again, and off once several seconds have
			// passed.
			RunFor(0.4f);
			Assert.True(red.enabled);
			RunFor(0.5f);
			Assert.False(red.enabled);
			RunFor(0.8f);
			Assert.True(red.enabled);
			RunFor(6f);
			Assert.False(red.enabled);

			SpriteTranslator white = Overlay("ImageEffects_WhiteOverlay");
			fx.StartCoroutine(fx.PlayEffect(ImageEffectsRenvevik.OneTimeEffects.SingleWhiteFlash, 0.3f));
			// The white flash shows within 0.1 s and is gone by 0.5 s, leaving the grab hidden.
			RunFor(0.1f);
			Assert.True(white.enabled);
			RunFor(0.4f);
			Assert.False(white.enabled);
			Assert.False(grab.enabled);
			Assert.True(errors.Count == 0, string.Join("\n", errors));
		}
		finally { Framework.Done(); }
	}

	[Fact]
	public void AnEffectAskedForWhileOneRunsIsDroppedAndPausingTimeEndsTheRunningOne()
	{
		List<string> errors = Framework.Errors();
		try
		{
			ImageEffectsRenvevik fx = Effects();
			SpriteTranslator grab = fx.GetComponent<SpriteTranslator>();

			fx.StartCoroutine(fx.PlayEffect(ImageEffectsRenvevik.OneTimeEffects.Distort1Effect, 2f));
			RunFor(0.2f);
			// Started while Distort1Effect runs, so it is dropped: the scale stays in the distort
			// range instead of nearing 3.
			fx.StartCoroutine(fx.PlayEffect(ImageEffectsRenvevik.OneTimeEffects.ZoomTwistFadeEffect, 1f));
			RunFor(0.6f);
			Assert.InRange(grab.scale.x, 1.01f, 1.05f);

			Assert.True(ScanLines.Instance.AreScanLinesOn());
			// A time scale of 0 ends the running effect on the next frame and resets the grab.
			Time.timeScale = 0f;
			Runtime.Step();
			Assert.False(grab.enabled);
			Assert.False(ScanLines.Instance.AreScanLinesOn());
			Assert.Equal(new Vector2(1f, 1f), grab.scale);
			Assert.Equal(new Vector3(0f, 5f, 0f), fx.transform.localPosition);

			Time.timeScale = 1f;
			Runtime.Step();
			// With time running again, the effect dropped earlier now plays in full.
			fx.StartCoroutine(fx.PlayEffect(ImageEffectsRenvevik.OneTimeEffects.ZoomTwistFadeEffect, 1f));
			RunFor(1.06f);
			Assert.True(grab.enabled);
			Assert.InRange(grab.scale.x, 2.9f, 3f);
			Assert.True(errors.Count == 0, string.Join("\n", errors));
		}
		finally { Framework.Done(); }
	}
}
