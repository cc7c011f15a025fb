/*
 * Checks the save system: global variables saved and restored by the holder, the reset on restart,
 * menu saves and loads, named autosaves, name clashes and the early or late restore of SaveGeneric
 * objects. Holder boots the framework for the tests that need only the globals. Campsite installs
 * Populate as the level loader and loads Campsite, so saves have a level, characters and saved
 * objects to write. Most tests read the written values straight from ES2, with keys of the form
 * file path + "?tag=" + name. G stands for GlobalVariablesHolder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;
using G = GlobalVariablesHolder;

public class SaveTests
{
	static G Holder()
	{
		Framework.Fresh();
		Framework.Boot();
		// Framework.Fresh runs before Boot, and the booted holder singleton is returned.
		return G.Instance;
	}

	// The loading screen holds its loading bar; the Campsite level is booted into on its first load, and holds the
	// framework, the camp's object states and two objects saved by SaveGeneric, one of them restored late.
	static void Populate(string level)
	{
		if (!Framework.LevelStart(level))
			return;
		// The Lantern is restored in the early pass; the Tent, with lateRestore set, waits for the
		// late pass.
		Framework.Level("Bik");
		new GameObject("Campfire").AddComponent<Objectstates>();
		new GameObject("Lantern").AddComponent<SaveGeneric>().transformLocalPosSave = true;
		SaveGeneric tent = new GameObject("Tent").AddComponent<SaveGeneric>();
		tent.transformLocalPosSave = true;
		tent.lateRestore = true;
	}

	static string Campsite()
	{
		// Fresh returns the save directory, which the tests put in front of slot file names.
		string save = Framework.Fresh();
		// Populate is called for every load from here on, including the return to Campsite after a
		// menu load.
		Runtime.LevelLoader = Populate;
		Application.LoadLevel("Campsite");
		Runtime.Run(3);
		return save;
	}

	[Fact]
	public void GlobalVariablesComeBackFromTheSaveSlot()
	{
		try
		{
			G g = Holder();
			g.SetGlobalBoolVar(G.GLBoolVarsEnums.hasMop, true);
			g.SetGlobalFloatVar(G.GLFloatVarsEnums.MusicVolume, 0.25f);
			g.CurrentLateroursState = G.BriberioState.AfterEscape;
			g.CurrentBasteFarmState = G.BasteFarmState.CliffArea;
			g.CurrentSETRuralState = G.SETRuralState.RoadToFarm;
			g.ufoState = "Landed";
			g.failedAsteroid = 2;
			// Non-default values are saved, then overwritten with defaults, so only the restore
			// can bring them back.
			g.SaveGlobalVars();

			g.SetGlobalBoolVar(G.GLBoolVarsEnums.hasMop, false);
			g.SetGlobalFloatVar(G.GLFloatVarsEnums.MusicVolume, 1f);
			g.CurrentLateroursState = G.BriberioState.Default;
			g.CurrentBasteFarmState = G.BasteFarmState.Default;
			g.CurrentSETRuralState = G.SETRuralState.Default;
			g.ufoState = "Default";
			g.failedAsteroid = 0;
			g.RestoreGlobalVars();

			Assert.True(g.GetGlobalBoolVar(G.GLBoolVarsEnums.hasMop));
			// Variables never set keep their defaults through the save and restore: hasFireExt
			// false, PlayerWalkSpeed 70.
			Assert.False(g.GetGlobalBoolVar(G.GLBoolVarsEnums.hasFireExt));
			Assert.Equal(0.25f, g.GetGlobalFloatVar(G.GLFloatVarsEnums.MusicVolume));
			Assert.Equal(70f, g.GetGlobalFloatVar(G.GLFloatVarsEnums.PlayerWalkSpeed));
			Assert.Equal(G.BriberioState.AfterEscape, g.CurrentLateroursState);
			Assert.Equal(G.BasteFarmState.CliffArea, g.CurrentBasteFarmState);
			Assert.Equal(G.SETRuralState.RoadToFarm, g.CurrentSETRuralState);
			Assert.Equal("Landed", g.ufoState);
			Assert.Equal(2, g.failedAsteroid);
		}
		finally { Framework.Done(); }
	}

	[Fact]
	public void ASaveWithoutTheRuralStateAndSettingsKeepsTheCurrentOnes()
	{
		try
		{
			G g = Holder();
			g.SetGlobalBoolVar(G.GLBoolVarsEnums.hasLunchMeat, true);
			g.SaveGlobalVars();
			// Deleting two tags from the holder's saved data leaves a save without the rural state
			// and the float settings.
			string file = SaveSystemV1.Instance.saveFile + "?tag=" + g.name;
			ES2.Delete(file + "CurrentSETRuralState");
			ES2.Delete(file + "saveFloatVars");

			g.CurrentSETRuralState = G.SETRuralState.BikJunkyard;
			g.SetGlobalFloatVar(G.GLFloatVarsEnums.MainVolume, 0.4f);
			g.SetGlobalBoolVar(G.GLBoolVarsEnums.hasLunchMeat, false);
			g.RestoreGlobalVars();

			// A tag missing from the save leaves the current value in place, while hasLunchMeat,
			// which is present, comes back true.
			Assert.Equal(G.SETRuralState.BikJunkyard, g.CurrentSETRuralState);
			Assert.Equal(0.4f, g.GetGlobalFloatVar(G.GLFloatVarsEnums.MainVolume));
			Assert.True(g.GetGlobalBoolVar(G.GLBoolVarsEnums.hasLunchMeat));
		}
		finally { Framework.Done(); }
	}

	[Fact]
	public void ARestartKeepsTheSettingsButForgetsTheStoryAndTheInventories()
	{
		try
		{
			G g = Holder();
			SoundEffects.SetSoundEffectsVolume(0.2f);
			BackgroundMusic.SetBackgroundMusicVolume(0.3f);
			g.SetGlobalFloatVar(G.GLFloatVarsEnums.MainVolume, 0.6f);
			g.SetGlobalFloatVar(G.GLFloatVarsEnums.PlayerWalkSpeed, 90f);
			g.SetGlobalBoolVar(G.GLBoolVarsEnums.completedSandwichPuzzle, true);
			g.CurrentLateroursState = G.BriberioState.ENDWander;
			g.ufoState = "Crashed";
			g.failedAsteroid = 4;
			Inventory.InjectSingleItem("Ammut", "blaster");
			SaveSystemV1.Instance.timer = 500f;

			// RESET has to keep the volume and walk-speed settings but clear the story flags, the
			// states, the inventories and the play timer.
			g.RESET();

			Assert.Same(g, G.Instance);
			Assert.Equal(0.2f, g.GetGlobalFloatVar(G.GLFloatVarsEnums.EffectsVolume));
			Assert.Equal(0.3f, g.GetGlobalFloatVar(G.GLFloatVarsEnums.MusicVolume));
			Assert.Equal(0.6f, g.GetGlobalFloatVar(G.GLFloatVarsEnums.MainVolume));
			// After the reset, the main volume setting of 0.6 is also the audio listener's volume.
			Assert.Equal(0.6f, AudioListener.volume);
			Assert.Equal(90f, g.GetGlobalFloatVar(G.GLFloatVarsEnums.PlayerWalkSpeed));
			Assert.False(g.GetGlobalBoolVar(G.GLBoolVarsEnums.completedSandwichPuzzle));
			Assert.Equal(G.BriberioState.Default, g.CurrentLateroursState);
			Assert.Equal("Default", g.ufoState);
			Assert.Equal(0, g.failedAsteroid);
			Assert.Empty(Inventory.GetInventory("Ammut"));
			Assert.Equal(0f, SaveSystemV1.Instance.timer);
		}
		finally { Framework.Done(); }
	}

	[Fact]
	public void AMenuSaveHoldsTheGameAndLoadingItRestoresTheGlobalsThenReturnsToTheSavedLevel()
	{
		List<string> errors = Framework.Errors();
		try
		{
			string save = Campsite();
			G.Instance.SetGlobalBoolVar(G.GLBoolVarsEnums.hasMop, true);
			Inventory.Instance.addinvSTART("mop, bucket");
			Inventory.InjectSingleItem("Ammut", "blaster");
			AO.dialoguebox.DeactivateQuestion("askship");
			AO.dialoguebox.page = 3;
			Objectstates.Instance.stick = 3;
			// The play timer is captured before saving; it must come back unchanged after loading.
			float played = SaveSystemV1.Instance.timer;

			SaveSystemV1.Instance.MenuSave("Slot");

			// MenuSave("Slot") writes save + "/Slot.sav", and each value sits under its own tag in
			// that file.
			string slot = save + "/Slot.sav?tag=";
			Assert.Equal("Campsite", ES2.Load<string>(slot + "CurrentLevel"));
			Assert.Equal("Bik", ES2.Load<string>(slot + "SaveLeadCharacter"));
			Assert.Equal(new[] { "mop", "bucket" }, ES2.LoadList<string>(slot + "inventory"));
			Assert.Equal(new[] { "mop", "bucket" }, ES2.LoadList<string>(slot + "characterInventory_Bik"));
			Assert.Equal(new[] { "blaster" }, ES2.LoadList<string>(slot + "characterInventory_Ammut"));
			Assert.Equal(new[] { "askship" }, ES2.LoadList<string>(slot + "DialogueBoxdeactiveQuestions"));
			Assert.Equal(3, ES2.Load<int>(slot + "DialogueBoxpage"));
			// An object's saved field is tagged with the object name and the field name: Campfire
			// plus stick gives "Campfirestick".
			Assert.Equal(3, ES2.Load<int>(slot + "Campfirestick"));
			Assert.True(ES2.LoadDictionary<string, Vector3>(slot + "vector3Dictionary").ContainsKey("Lantern_TransformSave_TransformLocalPos"));

			G.Instance.SetGlobalBoolVar(G.GLBoolVarsEnums.hasMop, false);
			// Ten frames pass between save and load, and the load still has to restore the timer
			// to the saved value.
			Runtime.Run(10);
			SaveSystemV1.Instance.Menuload("Slot.sav");

			Assert.True(G.Instance.GetGlobalBoolVar(G.GLBoolVarsEnums.hasMop));
			Assert.Equal(played, SaveSystemV1.Instance.timer);
			Assert.True(SaveSystemV1.Instance.saveLoaded);
			// The load goes through LoadingScreen within 2 frames, then reaches Campsite within
			// 80.
			Assert.True(Runtime.RunUntil(() => Application.loadedLevelName == "LoadingScreen", 2));
			Assert.True(Runtime.RunUntil(() => Application.loadedLevelName == "Campsite", 80));
			Assert.Equal(save + "/Slot.sav", SaveSystemV1.Instance.saveFile);
			Assert.Empty(errors);
		}
		finally { Framework.Done(); }
	}

	[Fact]
	public void ANamedAutoSaveCleansTheNameShowsItsNoticeAndBecomesTheLatestAutoSave()
	{
		List<string> errors = Framework.Errors();
		try
		{
			string save = Campsite();
			exSpriteFont notice = GameObject.Find("AutoSaved").GetComponent<exSpriteFont>();
			SaveSystemV1.Instance.AutoSaveNoYield();
			Runtime.Run(60);
			// The unnamed autosave is back-dated by an hour, so the named autosave that follows is
			// the newer file.
			File.SetLastWriteTime(save + "/AutoSave.sav", DateTime.Now.AddHours(-1));

			// The name is cleaned and prefixed: "Forest/Cave!" loses its slash and becomes
			// AS_ForestCave!.sav.
			SaveSystemV1.Instance.AutoSaveNoYield("Forest/Cave!");
			Assert.Equal("Saving...", notice.text);
			Assert.True(notice.enabled);
			// The notice shows "Saving..." in the same frame and "Game Saved" one frame later, and
			// is hidden after 60 more frames.
			Runtime.Step();
			Assert.Equal("Game Saved", notice.text);
			Assert.Equal("Campsite", ES2.Load<string>(save + "/AS_ForestCave!.sav?tag=CurrentLevel"));
			Runtime.Run(60);
			Assert.False(notice.enabled);

			SaveSystemV1.Instance.MenuSave("Slot");
			// The most recent autosave is the named one, not the back-dated AutoSave.sav.
			Assert.Equal("AS_ForestCave!.sav", SaveSystemV1.Instance.LatestAutoSaveName);
			Assert.Empty(errors);
		}
		finally { Framework.Done(); }
	}

	[Fact]
	public void AMenuSaveUnderATakenNameGoesToTheOneExtraSlot()
	{
		try
		{
			string save = Campsite();
			SaveSystemV1.Instance.MenuSave("Slot");
			SaveSystemV1.Instance.timer = 1f;
			SaveSystemV1.Instance.MenuSave("Slot");
			SaveSystemV1.Instance.timer = 2f;
			// The first save writes Slot.sav, the second Slot_1.sav with timer 1, and the third
			// overwrites Slot_1.sav with timer 2; Slot.sav keeps its first timer and no
			// Slot_1_1.sav appears.
			SaveSystemV1.Instance.MenuSave("Slot");

			Assert.Equal(2f, ES2.Load<float>(save + "/Slot_1.sav?tag=timer"));
			Assert.NotEqual(2f, ES2.Load<float>(save + "/Slot.sav?tag=timer"));
			Assert.False(File.Exists(save + "/Slot_1_1.sav"));
			Assert.True(SaveSystemV1.Instance.SaveExists("Slot"));
		}
		finally { Framework.Done(); }
	}

	[Fact]
	public void SavedObjectsAreRestoredEarlyOrLateAsTheyAsked()
	{
		try
		{
			Campsite();
			Transform lantern = GameObject.Find("Lantern").transform;
			Transform tent = GameObject.Find("Tent").transform;
			lantern.localPosition = new Vector3(1, 2, 3);
			tent.localPosition = new Vector3(4, 5, 6);
			SaveSystemV1.Instance.MenuSave("Slot");
			lantern.localPosition = Vector3.zero;
			tent.localPosition = Vector3.zero;
			// The objects are moved back to zero and the save file is set to the bare slot name,
			// then both restore passes are run by hand.
			SaveSystemV1.Instance.saveFile = "Slot.sav";

			GenericSaveController.Instance.Restore();
			Assert.Equal(new Vector3(1, 2, 3), lantern.localPosition);
			// The early pass restores the Lantern and leaves the Tent, which asked for the late
			// pass, untouched until LateRestore.
			Assert.Equal(Vector3.zero, tent.localPosition);

			GenericSaveController.Instance.LateRestore();
			Assert.Equal(new Vector3(4, 5, 6), tent.localPosition);
		}
		finally { Framework.Done(); }
	}
}
