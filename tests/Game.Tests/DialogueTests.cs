/*
 * Exercises the dialogue box on the Campsite and TradingPost levels. A test starts a conversation,
 * then reads speaker and line from the on-screen sprite fonts. It clicks through lines and picks
 * questions by sending OnInputDown, and every helper steps frames so the box can react. Campsite
 * installs a level loader that builds the framework, Bik and Tatenen before loading. The tests
 * check which lines and question pages show and that answered questions vanish. They also check
 * that a second talk plays another entry, that the save keeps who was met, and what a conversation
 * function does to achievements and object state.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class DialogueTests
{
	// The Campsite level with the framework and Tatenen to talk to, and what else the level holds for a test; his
	// lines are in Data/StreamingAssets/XML Files/Campsite/TatenenCampsite_BikControl.xml.
	static void Campsite(System.Action more = null)
	{
		Framework.Fresh();
		// The loader is set before LoadLevel so the level is built by it; three frames then let
		// the new objects start.
		Runtime.LevelLoader = level =>
		{
			Framework.Boot();
			Framework.AutoSaved();
			Framework.Level("Bik");
			// A bare object with no components, named Tatenen, is all the conversations here need
			// of him.
			new GameObject("Tatenen");
			// Test-specific objects are added inside the same load, after the shared ones.
			if (more != null)
				more();
		};
		Application.LoadLevel("Campsite");
		Runtime.Run(3);
	}

	static string Line()
	{
		exSpriteFont text = GameObject.Find("SpeakingText").GetComponent<exSpriteFont>();
		// Null while the speaking text is hidden, which is how the tests tell questions rather
		// than a line are on screen; otherwise "Name: line".
		return text.enabled ? GameObject.Find("CharacterName").GetComponent<exSpriteFont>().text + ": " + text.text : null;
	}

	// The player reads what is shown for a frame before clicking.
	static bool Says(string line)
	{
		// False if the line does not appear within 10 frames; the extra step runs either way.
		bool said = Runtime.RunUntil(() => Line() == line, 10);
		Runtime.Step();
		return said;
	}

	static void Click()
	{
		// A click is simulated by messaging the CancelWaiting object, then one frame lets the box
		// advance.
		GameObject.Find("CancelWaiting").SendMessage("OnInputDown");
		Runtime.Step();
	}

	static List<GameObject> Questions()
	{
		List<GameObject> shown = new List<GameObject>();
		// Only children with DialogueQuestionText count, in child order, so the list matches the
		// numbering shown.
		foreach (Transform q in GameObject.Find("Questions").transform)
			if (q.GetComponent<DialogueQuestionText>() != null)
				shown.Add(q.gameObject);
		return shown;
	}

	static bool Offers(params string[] questions)
	{
		// Compares the whole page as one "|"-joined string, so texts and order must both match; no
		// arguments match an empty page.
		bool offered = Runtime.RunUntil(() => string.Join("|", Questions().ConvertAll(q => q.GetComponent<exSpriteFont>().text)) == string.Join("|", questions), 10);
		Runtime.Step();
		return offered;
	}

	static void Choose(string question)
	{
		// Matched by ending because shown texts carry a number prefix such as "1: "; if none
		// matches, Find returns null and the call fails.
		Questions().Find(q => q.GetComponent<exSpriteFont>().text.EndsWith(question)).SendMessage("OnInputDown");
	}

	[Fact]
	public void AConversationSpeaksALineAClickThenOffersItsPageAndAnAnsweredQuestionGoesAway()
	{
		List<string> errors = Framework.Errors();
		try
		{
			Campsite();
			AO.dialoguebox.startoverlay("Tatenen", "start");
			Assert.True(Says("Tatenen: Welcome to the camp."));
			// Five frames without a click must leave the same line: lines wait for a click.
			Runtime.Run(5);
			Assert.Equal("Tatenen: Welcome to the camp.", Line());
			Assert.True(AO.dialoguebox.inDialogue);
			Click();
			Assert.True(Says("Bik: Thanks."));
			Click();
			Assert.True(Offers("1: Why the fire?", "2: Whose tent is that?", "3: Bye."));
			Assert.Null(Line());

			Choose("Why the fire?");
			Assert.True(Says("Tatenen: It keeps the bugs away."));
			// Choosing clears the question page at once while the answer is spoken.
			Assert.Empty(Questions());
			Click();
			// The answered question is gone and the rest are renumbered.
			Assert.True(Offers("1: Whose tent is that?", "2: Bye."));
			Assert.Empty(errors);
		}
		finally { Framework.Done(); }
	}

	[Fact]
	public void TalkingAgainAfterLeavingPlaysTheTriggeredEntryAndTheSaveKeepsWhoWasMet()
	{
		List<string> errors = Framework.Errors();
		try
		{
			Campsite();
			AO.dialoguebox.startoverlay("Tatenen", "start");
			Assert.True(Says("Tatenen: Welcome to the camp."));
			Click();
			Assert.True(Says("Bik: Thanks."));
			Click();
			Assert.True(Offers("1: Why the fire?", "2: Whose tent is that?", "3: Bye."));
			Choose("Bye.");
			Assert.True(Says("Tatenen: See you."));
			Click();
			// The box must close and the questions clear before the second talk starts.
			Assert.True(Runtime.RunUntil(() => !AO.dialoguebox.inDialogue && Questions().Count == 0, 10));

			// The same start entry now plays the entry for a second talk.
			AO.dialoguebox.startoverlay("Tatenen", "start");
			Assert.True(Says("Tatenen: Back again?"));
			Click();
			Assert.True(Offers("1: What now?", "2: Bye."));

			SaveSystemV1.Instance.MenuSave("Slot");
			// The save is expected to hold the met characters as a string list under this tag in
			// the save file.
			Assert.Equal(new[] { "Tatenen" }, ES2.LoadList<string>(SaveSystemV1.Instance.saveFile + "?tag=DialogueBoxtiggeredList"));
			Assert.Empty(errors);
		}
		finally { Framework.Done(); }
	}

	// The ranger (Data/StreamingAssets/XML Files/Campsite/RangerCampsite_BikControl.xml) has one line and no
	// entry for a second talk.
	[Fact]
	public void TalkingAgainToSomeoneWithNothingMoreToSayClosesTheBoxAndLeavesOthersToTalkTo()
	{
		List<string> errors = Framework.Errors();
		try
		{
			Campsite(() => new GameObject("Ranger"));
			AO.dialoguebox.startoverlay("Ranger", "start");
			Assert.True(Says("Ranger: Move along."));
			Click();
			Assert.True(Runtime.RunUntil(() => !AO.dialoguebox.inDialogue, 10));

			AO.dialoguebox.startoverlay("Ranger", "start");
			// A second start with nothing to say must leave the box closed within 10 frames.
			Assert.True(Runtime.RunUntil(() => !AO.dialoguebox.inDialogue, 10));
			AO.dialoguebox.startoverlay("Tatenen", "start");
			Assert.True(Says("Tatenen: Welcome to the camp."));
			Assert.Empty(errors);
		}
		finally { Framework.Done(); }
	}

	// Bik talks to the trader of the TradingPost level through his pop-up's talk verb (his lines are in
	// Data/StreamingAssets/XML Files/TradingPost/TraderTradingPost_BikControl.xml) and clicks the opening line away.
	static void TalkToTheTrader(string opening)
	{
		TradingPost.Choose("Trader", "mouseTalk");
		Assert.True(Says(opening));
		Click();
	}

	[Fact]
	public void AnAnswerCanTurnToTheSecondPageOfQuestionsAndAnotherBackToTheFirst()
	{
		List<string> errors = Framework.Errors();
		try
		{
			TradingPost.Load();
			TalkToTheTrader("Trader: Looking to trade?");
			Assert.True(Offers("1: What do you sell?", "2: Bye."));
			Choose("What do you sell?");
			Assert.True(Says("Trader: Rope, hooks, maps."));
			Click();
			Assert.True(Offers("1: Tell me about the rope.", "2: Something else."));
			Choose("Something else.");
			// Choosing "Something else." has Bik say it, and the click after turns back to the
			// first page.
			Assert.True(Says("Bik: Something else."));
			Click();
			Assert.True(Offers("1: What do you sell?", "2: Bye."));
			// The logged errors become the assertion message, so a failure shows what was logged.
			Assert.True(errors.Count == 0, string.Join("\n", errors));
		}
		finally { Framework.Done(); }
	}

	[Fact]
	public void AQuestionTheOpeningEntryHidesIsOfferedOnceAnEventHasShownIt()
	{
		List<string> errors = Framework.Errors();
		try
		{
			TradingPost.Load();
			TalkToTheTrader("Trader: Looking to trade?");
			Assert.True(Offers("1: What do you sell?", "2: Bye."));
			Choose("Bye.");
			Assert.True(Says("Trader: Bye now."));
			Click();
			// Also waits for AO.waiting to clear so the noticeboard click is not made while the
			// game waits.
			Assert.True(Runtime.RunUntil(() => !AO.dialoguebox.inDialogue && !AO.waiting, 10));

			TradingPost.Choose("Noticeboard", "mouseHand");
			// Waits up to 300 frames for the takeposter sequence to be current and finished, the
			// event that shows the hidden question.
			Assert.True(Runtime.RunUntil(() => SequenceController.Instance.currentSequence == "takeposter" && !SequenceController.Instance.sequenceRunning, 300));
			TalkToTheTrader("Trader: Back again?");
			Assert.True(Offers("1: What do you sell?", "2: About that poster...", "3: Bye."));
			Choose("About that poster...");
			Assert.True(Says("Trader: I put that poster up."));
			Click();
			// Once answered, the poster question is gone again.
			Assert.True(Offers("1: What do you sell?", "2: Bye."));
			Assert.True(errors.Count == 0, string.Join("\n", errors));
		}
		finally { Framework.Done(); }
	}

	[Fact]
	public void LeavingMicahsConversationUnlocksAchievementTwoAndCountsTowardTheRaccoon()
	{
		List<string> errors = Framework.Errors();
		try
		{
			// The camp's object states, Micah with his conversation functions, and the framework's achievements
			// (the shipped list) with their pop-up.
			Campsite(() =>
			{
				new GameObject("Campfire").AddComponent<Objectstates>();
				new GameObject("Micah").AddComponent<MicahFunctions_campscene>();
				Framework.Achievements();
			});
			// The loaded camp is expected to have the raccoon trigger at 1; exitconv raises it to
			// 2.
			Assert.Equal(1, Objectstates.Instance.raccooncampsitetrigger);

			// exitconv is called directly by message, without any conversation running.
			GameObject.Find("Micah").SendMessage("exitconv");
			Assert.True(Achievements.Instance.GetAchievementList()[2].achieved);
			Assert.Equal("Achievement 2", GameObject.Find("PopUpTitle").GetComponent<exSpriteFont>().text);
			Assert.Equal(2, Objectstates.Instance.raccooncampsitetrigger);
			Assert.True(errors.Count == 0, string.Join("\n", errors));
		}
		finally { Framework.Done(); }
	}
}
