using System;
using System.Collections.Generic;
using System.IO;
using Boxit;
using UnityEngine;
using Xunit;

// The framework's persistent objects and the pieces of its prefabs that the save, achievement, sync and
// dialogue tests need, plus the test data folder (tests/Game.Tests/Data, laid out as Unity's Assets).
static class Framework
{
	public static string DataPath
	{
		get
		{
			for (DirectoryInfo d = new DirectoryInfo(AppContext.BaseDirectory); d != null; d = d.Parent)
				if (File.Exists(Path.Combine(d.FullName, "Game.sln")))
					return Path.Combine(d.FullName, "tests", "Game.Tests", "Data");
			throw new DirectoryNotFoundException("Game.sln not found above " + AppContext.BaseDirectory);
		}
	}

	/// <summary>A fresh engine reading its data from the test data folder, saving into a new folder or, to play a
	/// restart of the game, into the given one; call Done in finally.</summary>
	public static string Fresh(string keepSave = null)
	{
		string save = Scene.Fresh();
		if (keepSave != null)
		{
			Directory.Delete(save);
			Runtime.PersistentDataPath = save = keepSave;
		}
		Runtime.DataPath = DataPath;
		Scene.SetStatic(typeof(SaveSystemV1), "EasySaveObjcreated", false);
		Scene.SetStatic(typeof(SaveSystemV1), "instance", null);
		foreach (string e in new[] { "SaveEarly", "SaveLate", "SaveRealLate", "LoadEarly", "LoadLate", "LoadRealLate", "doneLoadingObjects" })
			Scene.SetStatic(typeof(SaveSystemV1), e, null);
		Scene.SetStatic(typeof(GlobalVariablesHolder), "loadedGlVH", false);
		Scene.SetStatic(typeof(GlobalVariablesHolder), "instance", null);
		Scene.SetStatic(typeof(GenericSaveController), "instance", null);
		Scene.SetStatic(typeof(SoundEffects), "Instance", null);
		Scene.SetStatic(typeof(BackgroundMusic), "instance", null);
		Scene.SetStatic(typeof(Achievements), "loadedAchievements", false);
		Scene.SetStatic(typeof(Achievements), "instance", null);
		Scene.SetStatic(typeof(Achievements), "AchievementMade", null);
		Scene.SetStatic(typeof(Achievements), "AchievementsChanged", null);
		foreach (Inventory.CharacterInventory c in Inventory.GetInventoriesList)
			c.SetNewInventory(new List<string>());
		LoadAdventureFramework.adventureFrameWorkLoaded = false;
		AO.cursor = null;
		AO.player = null;
		return save;
	}

	public static void Done()
	{
		Runtime.LogHandler = null;
		Runtime.DataPath = null;
		BoxitClient.RemoteFolder = null;
	}

	/// <summary>Collects the errors and exceptions logged from now on.</summary>
	public static List<string> Errors()
	{
		List<string> errors = new List<string>();
		Runtime.LogHandler = (type, text) => { if (type == LogType.Exception || type == LogType.Error) errors.Add(text); };
		return errors;
	}

	/// <summary>What the boot scene leaves alive for the whole game: the save system and the global variables.</summary>
	public static void Boot()
	{
		GameObject save = new GameObject("SaveSystem");
		save.AddComponent<SaveSystemV1>();
		save.AddComponent<GenericSaveController>();
		new GameObject("Global Variable Holder").AddComponent<GlobalVariablesHolder>();
	}

	/// <summary>The autosave notice that every level but the loading screen holds.</summary>
	public static void AutoSaved()
	{
		Text("AutoSaved", null).enabled = false;
	}

	/// <summary>The adventure framework of a level as LoadAdventureFramework and the level's prefabs build it:
	/// control center, player, pointer camera with its click catcher, cursor, hover text, fast-forward button,
	/// dialogue box, inventory, AO with the objects it looks up, and the sequence controller with the level's
	/// sequence classes.</summary>
	public static void Level(string player, params Type[] sequences)
	{
		GameObject center = new GameObject("Control Center");
		center.AddComponent<GameManager>();
		center.AddComponent<SceneStatesController>();
		center.AddComponent<InteractionDialogue>().defaultcharacterspeaking = player;
		new GameObject(player).tag = "Player";

		new GameObject("Pointer").AddComponent<Camera>();
		GameObject cancel = Child("CancelWaiting", GameObject.Find("Pointer").transform);
		cancel.AddComponent<BoxCollider>();
		cancel.AddComponent<CancelWait>();

		Sprite("PointerArrow", null, "arrow_Bik");
		Sprite("NoInteraction", null);
		Sprite("MouseWaitIcon", null);
		SpriteTranslator cursor = Sprite("MouseCursor", null, "mousePointer_Bik", "mouseWait_Bik", "mouseWalking_Bik", "mouseTalk_Bik",
			"mouseHande_Bik", "mouseLook_Bik", "mouseHide_Bik", "mouseDoor_Bik", "combineInv_Bik");
		cursor.gameObject.AddComponent<CustomCursor>().mouseCursorAtlas = cursor.spriteAtlas;

		Child("InteractWithTextBorder", null).AddComponent<exSpriteBorder>();
		SpriteFontTranslator hover = Text("InteractWithText", null);
		hover.gameObject.AddComponent<AlignObjectBase>();
		Child("DoorArrowAni", hover.transform);
		center.AddComponent<InteractorController>();
		Text("FastForward", null).gameObject.AddComponent<BoxCollider>();
		GameObject.Find("FastForward").AddComponent<FastForward>();

		DialogueBox();

		GameObject items = new GameObject("InventoryItems");
		Text("Description", Child("InventoryMenuButtons", items.transform).transform);
		GameObject inventory = Child("Inventory", items.transform);
		inventory.AddComponent<Camera>();
		inventory.AddComponent<TouchInteractionWithLayerSelect>();
		inventory.AddComponent<Inventory>();

		foreach (string name in new[] { "MouseTarget", "Camera2d", "Front Camera", "NarrationTextBox", "NarrationSpriteBorder", "NarrationFade", "FadeOutToBlack", "FadingText" })
			new GameObject(name);
		new GameObject("AO").AddComponent<AO>();

		GameObject sequenceClasses = Child("Sequences", center.transform);
		foreach (Type sequence in sequences)
			sequenceClasses.AddComponent(sequence);
		center.AddComponent<SequenceController>();
	}

	static void DialogueBox()
	{
		GameObject box = new GameObject("DialogueBox");
		box.AddComponent<AudioSource>();
		Transform area = Child("InteractiveDialogueArea", box.transform).transform;
		SpriteFontTranslator speaking = Text("SpeakingText", area);
		speaking.gameObject.AddComponent<Ex2dWrapText>();
		Child("Box", speaking.transform).AddComponent<exSpriteBorder>();
		GameObject back = Child("QuestionsBak", Child("Questions", area).transform);
		back.AddComponent<exSpriteBorder>();
		back.AddComponent<QuestionBakResize>();
		Sprite("BigHeadBox", box.transform, "bikBig", "tatenenBig");
		Child("BigHeadBoxBak", box.transform).AddComponent<exSpriteBorder>();
		Child("Box", Text("CharacterName", area).transform).AddComponent<exSpriteBorder>();

		GameObject question = new GameObject("Question");
		question.AddComponent<exSpriteFont>();
		question.AddComponent<SpriteFontTranslator>();
		question.AddComponent<BoxCollider>();
		question.AddComponent<DialogueQuestionText>();
		Runtime.RegisterPrefab("PreFabs/Question", question);
		box.AddComponent<DialogueDisplay>().questionPrefab = question;
		box.AddComponent<DialogueXmlReader>();
	}

	public static GameObject Child(string name, Transform parent)
	{
		GameObject g = new GameObject(name);
		g.transform.parent = parent;
		return g;
	}

	public static SpriteFontTranslator Text(string name, Transform parent)
	{
		GameObject g = Child(name, parent);
		g.AddComponent<exSpriteFont>();
		return g.AddComponent<SpriteFontTranslator>();
	}

	public static SpriteTranslator Sprite(string name, Transform parent, params string[] atlasNames)
	{
		GameObject g = Child(name, parent);
		exAtlas atlas = new exAtlas();
		atlas.elements = Array.ConvertAll(atlasNames, n => new exAtlas.Element { name = n });
		g.AddComponent<exSprite>().atlas = atlas;
		return g.AddComponent<SpriteTranslator>();
	}
}

public class FrameworkTests
{
	// The title-menu part of the framework that holds the achievements and their pop-up.
	static Achievements AchievementsScene(string save)
	{
		Framework.Fresh(save);
		Framework.Boot();
		Framework.AutoSaved();
		GameObject popUp = new GameObject("AchievementPopUp");
		popUp.AddComponent<AudioSource>();
		popUp.AddComponent<Animation>();
		Framework.Text("PopUpDesc", popUp.transform).gameObject.AddComponent<Ex2dWrapText>().width = 40 * 8;
		Framework.Text("PopUpTitle", popUp.transform);
		Framework.Sprite("PopUpicon", popUp.transform, "star", "medal");
		popUp.AddComponent<AchievementPopUp>();
		new GameObject("Achievements").AddComponent<Achievements>();
		Runtime.Run(2);
		return Achievements.Instance;
	}

	[Fact]
	public void AnUnlockedAchievementShowsItsPopUpAndIsStillUnlockedAfterARestart()
	{
		string save = Scene.Fresh();
		List<string> made = new List<string>();
		List<string> errors = Framework.Errors();
		try
		{
			Achievements ach = AchievementsScene(save);
			Achievements.AchievementMade += a => made.Add(a.title);
			ach.SetAchievement(1);
			Assert.Equal(new[] { "Mop Master" }, made);
			Assert.Equal("Mop Master", GameObject.Find("PopUpTitle").GetComponent<exSpriteFont>().text);
			Assert.Equal(1, GameObject.Find("PopUpicon").GetComponent<exSprite>().index);

			ach = AchievementsScene(save);
			List<Achievements.Achievement> list = ach.GetAchievementList();
			Assert.False(list[0].achieved);
			Assert.True(list[1].achieved);
			Assert.Equal(1, ach.GetAchieved());
			ach.ClearAchievements();
			Assert.Equal(0, AchievementsScene(save).GetAchieved());
			Assert.True(errors.Count == 0, string.Join("\n", errors));
		}
		finally { Framework.Done(); }
	}

	[Fact]
	public void AMisnumberedEntryIsLeftOutAndASilentOrRepeatedUnlockRaisesNoEvent()
	{
		string save = Scene.Fresh();
		int made = 0;
		List<string> errors = Framework.Errors();
		try
		{
			Achievements ach = AchievementsScene(save);
			Achievements.AchievementMade += a => made++;
			List<Achievements.Achievement> list = ach.GetAchievementList();
			Assert.Equal(new[] { "First Steps", "Mop Master" }, list.ConvertAll(a => a.title));
			Assert.Equal(25, list[1].points);
			Assert.True(list[1].hidden);

			ach.SetAchievement(0, true);
			ach.SetAchievement(0);
			Assert.Equal(0, made);
			Assert.Equal(1, ach.GetAchieved());
			Assert.Equal("", GameObject.Find("PopUpTitle").GetComponent<exSpriteFont>().text);

			Assert.True(AchievementsScene(save).GetAchievementList()[0].achieved);
			ach.SetAchievement(5);
			Assert.Equal(2, ach.GetAchievementList().Count);
			Assert.True(errors.Count == 0, string.Join("\n", errors));
		}
		finally { Framework.Done(); }
	}

	// The Dropbox panel of the main menu (MainMenuEx2d/DropBoxSync) with its buttons and status lines.
	static DropBoxSyncing SyncPanel(string remote)
	{
		Framework.Fresh();
		BoxitClient.RemoteFolder = remote;
		Framework.Boot();
		Framework.AutoSaved();
		GameObject panel = new GameObject("DropBoxSync");
		panel.AddComponent<BoxitClient>();
		foreach (string name in new[] { "DBDownloadButton", "DBLogoutButton", "DBUploadButton", "DBLoginStatus", "DBLoginStatus2", "DBLoginButton" })
			Framework.Text(name, panel.transform).gameObject.AddComponent<BoxCollider>();
		DropBoxSyncing sync = panel.AddComponent<DropBoxSyncing>();
		Runtime.Step();
		return sync;
	}

	static string Status(string line)
	{
		return GameObject.Find("DropBoxSync/" + line).GetComponent<SpriteFontTranslator>().text;
	}

	static bool Shown(string button)
	{
		GameObject b = GameObject.Find("DropBoxSync/" + button);
		return b.GetComponent<SpriteFontTranslator>().enabled && b.collider.enabled;
	}

	static string TempFolder()
	{
		string dir = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(dir);
		return dir;
	}

	[Fact]
	public void LoggingInThenUploadingCopiesOnlyTheSaveGamesToTheRemoteFolder()
	{
		string remote = TempFolder();
		List<string> errors = Framework.Errors();
		try
		{
			DropBoxSyncing sync = SyncPanel(remote);
			Assert.True(Shown("DBLoginButton"));
			Assert.False(Shown("DBUploadButton"));

			sync.Login();
			Runtime.Run(3);
			Assert.Equal("Logged in as " + BoxitClient.LocalAccount, Status("DBLoginStatus"));
			Assert.True(Shown("DBUploadButton"));
			Assert.False(Shown("DBLoginButton"));

			File.WriteAllText(SaveSystemV1.saveDirectory + "/Slot1.sav", "slot");
			File.WriteAllText(SaveSystemV1.saveDirectory + "/AS_Cave.sav", "auto");
			File.WriteAllText(SaveSystemV1.saveDirectory + "/notes.txt", "not a save");
			sync.SendMessage("Upload");
			Assert.False(Shown("DBUploadButton"));
			Runtime.Run(5);

			Assert.Equal("Uploads Successful", Status("DBLoginStatus"));
			Assert.True(Shown("DBUploadButton"));
			string[] uploaded = Array.ConvertAll(Directory.GetFiles(Path.Combine(remote, "Bik Save Games")), Path.GetFileName);
			Array.Sort(uploaded, StringComparer.Ordinal);
			Assert.Equal(new[] { "AS_Cave.sav", "Slot1.sav" }, uploaded);
			Assert.Equal("slot", File.ReadAllText(Path.Combine(remote, "Bik Save Games", "Slot1.sav")));
			Assert.True(errors.Count == 0, string.Join("\n", errors));
		}
		finally { Framework.Done(); }
	}

	[Fact]
	public void DownloadingBringsEveryRemoteSaveIntoTheSaveFolder()
	{
		string remote = TempFolder();
		Directory.CreateDirectory(Path.Combine(remote, "Bik Save Games", "Old"));
		File.WriteAllText(Path.Combine(remote, "Bik Save Games", "Slot1.sav"), "from the cloud");
		File.WriteAllText(Path.Combine(remote, "Bik Save Games", "AutoSave.sav"), "auto");
		List<string> errors = Framework.Errors();
		try
		{
			DropBoxSyncing sync = SyncPanel(remote);
			sync.Login();
			Runtime.Run(3);
			File.WriteAllText(SaveSystemV1.saveDirectory + "/Slot1.sav", "local");

			sync.SendMessage("Download");
			Assert.Equal("Downloading...", Status("DBLoginStatus"));
			Runtime.Run(6);

			Assert.Equal("Downloads Successful", Status("DBLoginStatus"));
			Assert.True(Shown("DBDownloadButton"));
			Assert.Equal("from the cloud", File.ReadAllText(SaveSystemV1.saveDirectory + "/Slot1.sav"));
			Assert.Equal("auto", File.ReadAllText(SaveSystemV1.saveDirectory + "/AutoSave.sav"));
			Assert.False(Directory.Exists(SaveSystemV1.saveDirectory + "/Old"));
			Assert.True(errors.Count == 0, string.Join("\n", errors));
		}
		finally { Framework.Done(); }
	}

	[Fact]
	public void DownloadingBeforeAnythingWasUploadedReportsAFailureAndGivesTheButtonsBack()
	{
		string remote = TempFolder();
		List<string> errors = Framework.Errors();
		try
		{
			DropBoxSyncing sync = SyncPanel(remote);
			sync.Login();
			Runtime.Run(3);

			sync.SendMessage("Download");
			Assert.False(Shown("DBDownloadButton"));
			Runtime.Run(3);

			Assert.Equal("Download failure", Status("DBLoginStatus"));
			Assert.True(Shown("DBDownloadButton"));
			Assert.True(Shown("DBUploadButton"));
			Assert.True(Shown("DBLogoutButton"));
			Assert.True(errors.Count == 0, string.Join("\n", errors));
		}
		finally { Framework.Done(); }
	}

	// The Campsite level whose sequences are in Data/StreamingAssets/XML Files/Campsite/ActionsAndEventsCampsite_BikControl.xml.
	static SequenceController SequenceScene()
	{
		Framework.Fresh();
		Runtime.LevelLoader = level =>
		{
			Framework.Boot();
			Framework.AutoSaved();
			Framework.Level("Bik", typeof(allowgivemicahcomic));
			new GameObject("Campfire").AddComponent<Objectstates>();
			new GameObject("ComicPile").AddComponent<BoxCollider>();
			new GameObject("Tent").AddComponent<BoxCollider>();
		};
		Application.LoadLevel("Campsite");
		Runtime.Run(3);
		return SequenceController.Instance;
	}

	[Fact]
	public void ASequenceRunsItsXmlStepsAndItsClassActionUnderTheWaitCursor()
	{
		List<string> errors = Framework.Errors();
		try
		{
			SequenceController seq = SequenceScene();
			Assert.Equal("Comic", Inventory.Instance.currentInventorySeq["comic"].realName);

			seq.StartSequence("allowgivemicahcomic");
			Assert.True(seq.sequenceRunning);
			Assert.Equal("mouseWait", AO.cursor.GetMouseCursor());
			Assert.True(Runtime.RunUntil(() => !seq.sequenceRunning, 20));

			Assert.True(AO.dialoguebox.deactiveQuestionsContains("askcomic"));
			Assert.Equal(3, Objectstates.Instance.mallowsState);
			Assert.False(GameObject.Find("ComicPile").collider.enabled);
			Assert.Equal("allowgivemicahcomic", seq.currentSequence);
			Assert.Equal("mousePointer", AO.cursor.GetMouseCursor());
			Assert.Empty(errors);
		}
		finally { Framework.Done(); }
	}

	[Fact]
	public void ASequenceDropsStartsWhileRunningThenRunsItsQueuedFollowUpAndAMissingOneFreesTheController()
	{
		List<string> logs = new List<string>();
		try
		{
			SequenceController seq = SequenceScene();
			Runtime.LogHandler = (type, text) => logs.Add(text);
			float start = Time.time;
			seq.StartSequence("packup");
			seq.StartSequence("douselantern");
			Runtime.Step();
			Assert.False(GameObject.Find("Tent").collider.enabled);
			Assert.False(AO.dialoguebox.deactiveQuestionsContains("asklantern"));

			Assert.True(Runtime.RunUntil(() => AO.dialoguebox.deactiveQuestionsContains("asklantern"), 60));
			Assert.True(Time.time - start >= 0.5f);
			Assert.Equal("packup", seq.previousSequence);
			Assert.True(Runtime.RunUntil(() => !seq.sequenceRunning, 5));

			seq.StartSequence("nosuchsequence");
			Assert.False(seq.sequenceRunning);
			Assert.Contains("Error, Sequence nosuchsequencedoes not exists", logs);
			Assert.NotEqual("mouseWait", AO.cursor.GetMouseCursor());
		}
		finally { Framework.Done(); }
	}
}
