using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class InteractionTests
{
	[Fact]
	public void HoveringNamesTheObjectAndAClickOpensThePopUpWithTheVerbsThatHaveNoRepliesGreyed()
	{
		List<string> errors = Framework.Errors();
		try
		{
			TradingPost.Load();
			TradingPost.Point(GameObject.Find("Crate"));
			Runtime.Step();
			Assert.Equal("Old Crate", TradingPost.Hover());

			TradingPost.Click();
			Runtime.Step();
			Transform popUp = TradingPost.PopUp();
			Assert.NotNull(popUp);
			Assert.Equal(0f, Time.timeScale);
			Assert.Null(TradingPost.Hover());
			Assert.Equal(0.4f, popUp.Find("mouseTalk").GetComponent<SpriteTranslator>().Transparency);
			Assert.False(popUp.Find("mouseTalk").collider.enabled);
			Assert.True(popUp.Find("mouseLook").collider.enabled);
			Assert.True(popUp.Find("mouseHand").collider.enabled);
			Assert.True(errors.Count == 0, string.Join("\n", errors));
		}
		finally { Framework.Done(); }
	}

	[Fact]
	public void ALookedAtReplyStaysOverBikForItsLengthAndAClickCutsTheNextOneShort()
	{
		List<string> errors = Framework.Errors();
		try
		{
			TradingPost.Load();
			TradingPost.Choose("Crate", "mouseLook");
			Assert.True(Runtime.RunUntil(() => TradingPost.Says("Bik") != null, 20));
			Assert.Equal("A sturdy crate, nailed shut and stamped twice.", TradingPost.Says("Bik").Replace("\n", " "));
			Assert.Equal("mouseWait", AO.cursor.GetMouseCursor());
			float shown = Time.time;
			Assert.True(Runtime.RunUntil(() => TradingPost.Says("Bik") == null, 400));
			Assert.InRange(Time.time - shown, 46 * menuSystemVer2.textTimer, 46 * menuSystemVer2.textTimer + 0.05f);
			Assert.Equal("mousePointer", AO.cursor.GetMouseCursor());

			TradingPost.Choose("Crate", "mouseLook");
			Assert.True(Runtime.RunUntil(() => TradingPost.Says("Bik") != null, 20));
			Runtime.Run(5);
			shown = Time.time;
			TradingPost.Click();
			Assert.True(Runtime.RunUntil(() => TradingPost.Says("Bik") == null, 5));
			Assert.True(Time.time - shown < 0.5f, (Time.time - shown) + " " + Time.timeScale);
			Assert.True(Runtime.RunUntil(() => AO.cursor.GetMouseCursor() == "mousePointer", 5));
			Assert.True(errors.Count == 0, string.Join("\n", errors));
		}
		finally { Framework.Done(); }
	}

	[Fact]
	public void TouchingTheCrateRunsItsSequenceWhichOpensItAndGivesTheRope()
	{
		List<string> errors = Framework.Errors();
		try
		{
			TradingPost.Load();
			TradingPost.Choose("Crate", "mouseHand");
			Assert.True(Runtime.RunUntil(() => SequenceController.Instance.currentSequence == "opencrate" && !SequenceController.Instance.sequenceRunning, 20));
			Assert.False(GameObject.Find("Crate").collider.enabled);
			Assert.Equal(new[] { "rope" }, Inventory.Instance.inventory);
			Assert.Equal(new[] { "INVrope" }, TradingPost.Icons());
			Assert.Equal("mousePointer", AO.cursor.GetMouseCursor());
			Assert.True(errors.Count == 0, string.Join("\n", errors));
		}
		finally { Framework.Done(); }
	}

	[Fact]
	public void LookingAtThePosterInTheNoticeboardsZoomedViewNarratesWithTimeFrozenUntilAClick()
	{
		List<string> errors = Framework.Errors();
		try
		{
			TradingPost.Load();
			TradingPost.Choose("Noticeboard", "mouseLook");
			Assert.True(Runtime.RunUntil(() => GameManager.Instance.narrationMode && !AO.waiting, 20), string.Join("\n", errors) + AO.waiting + GameManager.Instance.narrationMode);
			TradingPost.Click("buttonLook");
			Assert.True(Runtime.RunUntil(() => AO.cursor.GetMouseCursor() == "mouseLook", 10));

			TradingPost.Click("Poster");
			Assert.True(Runtime.RunUntil(() => TradingPost.Narration() == "Wanted: a rusty wrench.", 20));
			Assert.Equal(0f, Time.timeScale);
			float frozen = Time.time;
			Runtime.Run(100);
			Assert.Equal(frozen, Time.time);
			Assert.Equal("Wanted: a rusty wrench.", TradingPost.Narration());

			TradingPost.Click();
			Assert.True(Runtime.RunUntil(() => TradingPost.Narration() == null, 5));
			Assert.Equal(1f, Time.timeScale);
			Assert.True(Time.time > frozen);
			Assert.Equal("mousePointer", AO.cursor.GetMouseCursor());
			Assert.True(errors.Count == 0, string.Join("\n", errors));
		}
		finally { Framework.Done(); }
	}
}
