/*
 * Tests three game areas through the test Framework and Runtime: achievements and their pop-up,
 * the Dropbox sync panel, and the sequence controller. Each helper builds a fresh scene and runs
 * frames before returning the component under test. Each test takes the error list from
 * Framework.Errors before it starts and calls Framework.Done in finally, so the scene is torn down
 * even when an assert fails. The achievements helper reuses one save folder, so a second call acts
 * as a restart that reads what the first one stored.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Boxit;
using UnityEngine;
using Xunit;

public class FrameworkTests
{
	// The title-menu part of the framework that holds the achievements and their pop-up.
	static Achievements AchievementsScene(string save)
	{
		// Passing the same save folder on each call is what lets a later call see the unlocks an
		// earlier one saved.
		Framework.Fresh(save);
		Framework.Boot();
		Framework.AutoSaved();
		Framework.Achievements();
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
			// The handler is added after the scene is built, so only unlocks made from here on
			// reach the made list.
			Achievements.AchievementMade += a => made.Add(a.title);
			ach.SetAchievement(1);
			Assert.Equal(new[] { "Achievement 1" }, made);
			Assert.Equal("Achievement 1", GameObject.Find("PopUpTitle").GetComponent<exSpriteFont>().text);
			// The pop-up's icon index follows the unlocked id, 1 here.
			Assert.Equal(1, GameObject.Find("PopUpicon").GetComponent<exSprite>().index);

			// Rebuilding with the same save checks that the unlock was stored: id 0 stays locked,
			// id 1 is unlocked, and the count is 1.
			ach = AchievementsScene(save);
			List<Achievements.Achievement> list = ach.GetAchievementList();
			Assert.False(list[0].achieved);
			Assert.True(list[1].achieved);
			Assert.Equal(1, ach.GetAchieved());
			ach.ClearAchievements();
			// A further rebuild reads 0, so ClearAchievements empties the saved state as well as
			// the live list.
			Assert.Equal(0, AchievementsScene(save).GetAchieved());
			Assert.True(errors.Count == 0, string.Join("\n", errors));
		}
		finally { Framework.Done(); }
	}

	[Fact]
	public void ASilentOrRepeatedUnlockRaisesNoEventAndAnUnknownIdIsDropped()
	{
		string save = Scene.Fresh();
		int made = 0;
		List<string> errors = Framework.Errors();
		try
		{
			Achievements ach = AchievementsScene(save);
			Achievements.AchievementMade += a => made++;
			List<Achievements.Achievement> list = ach.GetAchievementList();
			Assert.Equal(12, list.Count);
			Assert.Equal("Achievement 11", list[11].title);
			Assert.Equal(10, list[1].points);

			// Passing true unlocks id 0 without the event or pop-up. The plain call that follows
			// raises nothing because id 0 is already unlocked, so made stays 0 and the title stays
			// empty.
			ach.SetAchievement(0, true);
			ach.SetAchievement(0);
			Assert.Equal(0, made);
			Assert.Equal(1, ach.GetAchieved());
			Assert.Equal("", GameObject.Find("PopUpTitle").GetComponent<exSpriteFont>().text);

			// A rebuilt scene still shows id 0 unlocked, so a silent unlock is saved like any
			// other.
			Assert.True(AchievementsScene(save).GetAchievementList()[0].achieved);
			// Id 12 is one past the last of the 12 entries (0 to 11); it adds no entry and leaves
			// the count at 1.
			ach.SetAchievement(12);
			Assert.Equal(12, ach.GetAchievementList().Count);
			Assert.Equal(1, ach.GetAchieved());
			Assert.True(errors.Count == 0, string.Join("\n", errors));
		}
		finally { Framework.Done(); }
	}

	// The Dropbox panel of the main menu (MainMenuEx2d/DropBoxSync) with its buttons and status lines.
	static DropBoxSyncing SyncPanel(string remote)
	{
		Framework.Fresh();
		// The remote folder is set before Boot and before BoxitClient is added, so the client
		// works against the test's temp folder.
		BoxitClient.RemoteFolder = remote;
		Framework.Boot();
		Framework.AutoSaved();
		GameObject panel = new GameObject("DropBoxSync");
		panel.AddComponent<BoxitClient>();
		// Each line gets a BoxCollider because Shown reads the collider's enabled flag as well as
		// the text's.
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
		// A button counts as shown only when both its text and its collider are enabled; either
		// one off reads as hidden.
		return b.GetComponent<SpriteFontTranslator>().enabled && b.collider.enabled;
	}

	static string TempFolder()
	{
		// A new GUID folder under the temp path keeps each test's remote files apart.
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

			// Of the three files, only the two .sav files are expected in the remote "Bik Save
			// Games" folder.
			File.WriteAllText(SaveSystemV1.saveDirectory + "/Slot1.sav", "slot");
			File.WriteAllText(SaveSystemV1.saveDirectory + "/AS_Cave.sav", "auto");
			File.WriteAllText(SaveSystemV1.saveDirectory + "/notes.txt", "not a save");
			sync.SendMessage("Upload");
			// The upload button is hidden at once, before any frame runs, and comes back when the
			// upload ends.
			Assert.False(Shown("DBUploadButton"));
			Runtime.Run(5);

			Assert.Equal("Uploads Successful", Status("DBLoginStatus"));
			Assert.True(Shown("DBUploadButton"));
			string[] uploaded = Array.ConvertAll(Directory.GetFiles(Path.Combine(remote, "Bik Save Games")), Path.GetFileName);
			// The ordinal sort makes the check independent of GetFiles order: "AS_Cave.sav" sorts
			// before "Slot1.sav".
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
		// The remote "Old" subfolder must not show up locally, so the download brings only files.
		Directory.CreateDirectory(Path.Combine(remote, "Bik Save Games", "Old"));
		File.WriteAllText(Path.Combine(remote, "Bik Save Games", "Slot1.sav"), "from the cloud");
		File.WriteAllText(Path.Combine(remote, "Bik Save Games", "AutoSave.sav"), "auto");
		List<string> errors = Framework.Errors();
		try
		{
			DropBoxSyncing sync = SyncPanel(remote);
			sync.Login();
			Runtime.Run(3);
			// The local Slot1 is written after login so that the download can be seen overwriting
			// it with the remote text.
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
		// The remote folder stays empty with no "Bik Save Games" inside, which is what makes the
		// download fail.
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
		// The loader runs when Application.LoadLevel("Campsite") loads the level, so these objects
		// exist as part of that load.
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
			// A bounded wait: the assert fails if the sequence is still running after 20 frames.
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
			// The handler is set after the scene is built, so logs holds only messages from the
			// starts below.
			Runtime.LogHandler = (type, text) => logs.Add(text);
			float start = Time.time;
			seq.StartSequence("packup");
			// Started while packup runs, this start is dropped. douselantern's effect comes later
			// only as packup's queued follow-up, at least 0.5 s on.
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
			// The message is matched exactly as the controller writes it, with the name joined to
			// "does".
			Assert.Contains("Error, Sequence nosuchsequencedoes not exists", logs);
			// A missing sequence leaves the controller free and the wait cursor off.
			Assert.NotEqual("mouseWait", AO.cursor.GetMouseCursor());
		}
		finally { Framework.Done(); }
	}
}
