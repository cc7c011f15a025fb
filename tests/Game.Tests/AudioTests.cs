/*
 * Exercises the game's sound scripts in a built level. Level sets up the framework, the two music
 * objects, the sound manager object and the player body; Zone adds a trigger zone at x 100; Walk
 * moves the player and steps the runtime once so triggers see the move. Each test takes the error
 * list from Framework.Errors first, asserts it is empty at the end, and calls Framework.Done in
 * finally. Tests that start global music also put the static glbPlaying back to false there, so
 * the next test does not begin with it set.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class AudioTests
{
	// A level's sound as the framework holds it: the boot objects, the two music tracks (the second with its scene
	// clip), BackgroundMusic and SoundEffects, and the player "Bik" whose collider walks into the level's triggers.
	static GameObject Level()
	{
		Framework.Fresh();
		Framework.Boot();
		Framework.AutoSaved();
		new GameObject("Background Music").AddComponent<AudioSource>();
		new GameObject("Background Music 2").AddComponent<AudioSource>().clip = Resources.Load("Music/BasteOrbitingSpaceStation") as AudioClip;
		GameObject sound = new GameObject("Sound");
		sound.AddComponent<BackgroundMusic>();
		sound.AddComponent<SoundEffects>();
		GameObject bik = new GameObject("Bik");
		bik.tag = "Player";
		bik.AddComponent<BoxCollider>();
		bik.AddComponent<Rigidbody>().useGravity = false;
		Runtime.Step();
		return bik;
	}

	// A trigger zone of the level, away from where the player stands, its script set up as the scene holds it.
	static T Zone<T>(string name, System.Action<T> setup) where T : Component
	{
		GameObject zone = new GameObject(name);
		// The zone stays inactive while its script is added and set up, and is activated only once
		// setup has filled in the script's fields.
		zone.SetActive(false);
		// At x 100 the zone is clear of the player at the origin: Walk(bik, 100f) puts him in it,
		// and Walk(bik, 0f) takes him out.
		zone.transform.position = new Vector3(100f, 0f, 0f);
		zone.AddComponent<BoxCollider>().isTrigger = true;
		zone.AddComponent<AudioSource>();
		T script = zone.AddComponent<T>();
		setup(script);
		zone.SetActive(true);
		return script;
	}

	static void Walk(GameObject bik, float x)
	{
		bik.transform.position = new Vector3(x, 0f, 0f);
		Runtime.Step();
	}

	[Fact]
	public void WalkingThroughTheCrossfadeZoneSwapsTheTracksInStepAndStopsTheFadedOne()
	{
		List<string> errors = Framework.Errors();
		try
		{
			GameObject bik = Level();
			Zone<TriggerBackgroundMusicCrossFade>("EnterForestPathMusic", z => { });
			AudioSource one = GameObject.Find("Background Music").audio, two = GameObject.Find("Background Music 2").audio;
			BackgroundMusic.Instance.ChangeBackgroundMusic("Music/BasteTheme");
			EffectsTests.RunFor(0.4f);
			Assert.False(two.isPlaying);

			Walk(bik, 100f);
			// Entering starts track two at track one's playback time, 0.4 s to 0.5 s in, so the
			// two tracks stay in step.
			Assert.True(two.isPlaying);
			Assert.InRange(two.time, 0.4f, 0.5f);
			Assert.Equal(one.time, two.time);
			EffectsTests.RunFor(0.5f);
			// Half a second in, the fade is partway: track one has dropped below 0.9, and track
			// two has risen above 0.05 but is not yet at its 0.5.
			Assert.InRange(one.volume, 0.1f, 0.9f);
			Assert.InRange(two.volume, 0.05f, 0.45f);
			EffectsTests.RunFor(6.6f);
			// By 7.1 s after entering, the fade is done: track one is stopped, and track two sits
			// at its full 0.5.
			Assert.False(one.isPlaying);
			Assert.Equal(0.5f, two.volume, 3);

			// Leaving and entering again crosses back the other way: track one restarts at track
			// two's time, and 7.1 s later it is at 1 with track two stopped.
			Walk(bik, 0f);
			Walk(bik, 100f);
			Assert.True(one.isPlaying);
			Assert.Equal(two.time, one.time);
			EffectsTests.RunFor(7.1f);
			Assert.False(two.isPlaying);
			Assert.Equal(1f, one.volume, 3);
			Assert.True(errors.Count == 0, string.Join("\n", errors));
		}
		finally { Framework.Done(); }
	}

	[Fact]
	public void VolumeSettingsSetEveryFrameLeaveEachSoundAtItsOwnLevelTimesTheSetting()
	{
		List<string> errors = Framework.Errors();
		try
		{
			GameObject bik = Level();
			TriggerRepeatingAudioLoop loop = Zone<TriggerRepeatingAudioLoop>("EngineRoomHum", z =>
			{
				z.TriggerObjectName = "Bik";
				z.maxVolume = 0.8f;
				z.fadeTime = 0.5f;
				z.audioClip = Resources.Load("Music/BikBaste") as AudioClip;
			});
			SoundEffects.SetSoundEffectsVolume(1f);
			// The ", 0.5" after the clip path is this sound's own level, as the asserts show: 0.5
			// times a setting of 0.5 gives 0.25.
			SoundEffects.PlayRepeatingSound("Music/BriberioFire, 0.5", "fire");
			BackgroundMusic.Instance.ChangeBackgroundMusic("Music/BasteTheme", 0.6f, true);
			GlobalVariablesHolder.Instance.StartCoroutine(BackgroundMusic.Instance.ChangeGlobalMusic("Music/SETIntro", 0.8f, 0.5f, true));
			Walk(bik, 100f);
			EffectsTests.RunFor(0.6f);
			AudioSource fire = GameObject.Find("RepeatingAudioClip_fire").audio, global = GlobalVariablesHolder.Instance.audio;
			Assert.True(loop.audio.isPlaying);
			Assert.Equal(0.8f, loop.audio.volume, 3);
			Assert.Equal(0.8f, global.volume, 3);

			// The menu's sliders set the volumes every frame while they are held.
			for (int frame = 0; frame < 10; frame++)
			{
				SoundEffects.SetSoundEffectsVolume(0.5f);
				BackgroundMusic.SetBackgroundMusicVolume(0.5f);
				Runtime.Step();
			}
			// Each volume is the sound's own level times the setting (loop 0.8 × 0.5, music 0.6 ×
			// 0.5, global 0.8 × 0.5), not its last volume times the setting; ten frames at 0.5
			// must not halve it ten times.
			Assert.Equal(0.25f, fire.volume, 3);
			Assert.Equal(0.4f, loop.audio.volume, 3);
			Assert.Equal(0.3f, GameObject.Find("Background Music").audio.volume, 3);
			Assert.Equal(0.4f, global.volume, 3);

			SoundEffects.SetSoundEffectsVolume(1f);
			BackgroundMusic.SetBackgroundMusicVolume(1f);
			// No step runs after the setting goes back to 1, so the setters themselves restore
			// each sound to its own level.
			Assert.Equal(0.5f, fire.volume, 3);
			Assert.Equal(0.8f, loop.audio.volume, 3);
			Assert.Equal(0.8f, global.volume, 3);
			Assert.True(errors.Count == 0, string.Join("\n", errors));
		}
		finally
		{
			Scene.SetStatic(typeof(BackgroundMusic), "glbPlaying", false);
			Framework.Done();
		}
	}

	[Fact]
	public void AGlobalTrackStartedWhileTheLastOneFadesOutPlaysOnAndALoneFadeOutEndsIt()
	{
		List<string> errors = Framework.Errors();
		try
		{
			Level();
			GlobalVariablesHolder.Instance.StartCoroutine(BackgroundMusic.Instance.ChangeGlobalMusic("Music/SETIntro", 0.8f, 0.5f, true));
			EffectsTests.RunFor(0.6f);
			BackgroundMusic.FadeOutGlobalMusic(1f);
			EffectsTests.RunFor(0.5f);
			// Credits starts 0.5 s into a 1 s fade-out of SETIntro; it must play on at its 0.8
			// rather than be ended by that fade.
			GlobalVariablesHolder.Instance.StartCoroutine(BackgroundMusic.Instance.ChangeGlobalMusic("Music/Credits", 0.8f, 0.5f, true));
			EffectsTests.RunFor(1.5f);
			AudioSource global = GlobalVariablesHolder.Instance.audio;
			Assert.True(BackgroundMusic.GlbPlaying);
			Assert.True(global.isPlaying);
			Assert.Equal("Credits", global.clip.name);
			Assert.Equal(0.8f, global.volume, 3);

			// A fade-out with nothing started after it ends the global music and removes the
			// holder's AudioSource within 1.1 s.
			BackgroundMusic.FadeOutGlobalMusic(0.5f);
			EffectsTests.RunFor(1.1f);
			Assert.False(BackgroundMusic.GlbPlaying);
			Assert.Null(GlobalVariablesHolder.Instance.GetComponent<AudioSource>());
			Assert.True(errors.Count == 0, string.Join("\n", errors));
		}
		finally
		{
			Scene.SetStatic(typeof(BackgroundMusic), "glbPlaying", false);
			Framework.Done();
		}
	}

	[Fact]
	public void AMissingClipPlaysNothingWhereAShippedOnePlaysForItsLength()
	{
		List<string> errors = Framework.Errors();
		try
		{
			GameObject bik = Level();
			// This loop zone has no audioClip set, so entering it must play nothing.
			TriggerRepeatingAudioLoop loop = Zone<TriggerRepeatingAudioLoop>("EmptyHum", z => { z.TriggerObjectName = "Bik"; z.maxVolume = 1f; });

			AO.PlayAudioClip("Sounds/NoSuchSound");
			BackgroundMusic.Instance.ChangeBackgroundMusic("Music/NoSuchTrack");
			Walk(bik, 100f);
			Assert.Null(GameObject.Find("SoundEffect_NoSuchSound"));
			Assert.False(GameObject.Find("Background Music").audio.isPlaying);
			Assert.False(loop.audio.isPlaying);

			AO.PlayAudioClip("Music/Credits, 0.6");
			AudioSource credits = GameObject.Find("SoundEffect_Credits").audio;
			Assert.True(credits.isPlaying);
			// The 0.6 after the path is the clip's own level; the asserted volume is half of it.
			Assert.Equal(0.3f, credits.volume, 3);
			EffectsTests.RunFor(1.1f);
			// The credits source has stopped by 1.1 s, and its object is gone 0.5 s after that.
			Assert.False(credits.isPlaying);
			EffectsTests.RunFor(0.5f);
			Assert.Null(GameObject.Find("SoundEffect_Credits"));
			Assert.True(errors.Count == 0, string.Join("\n", errors));
		}
		finally { Framework.Done(); }
	}
}
