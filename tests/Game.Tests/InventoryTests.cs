/*
 * Exercises the inventory on the TradingPost level: picking up an item, examining icons, using an
 * item with an object, giving the coin to the Trader, combining items, the hover label, page
 * turning, and handing control between Bik and Ammut. TradingPost.Load takes the starting items.
 * OpenWith opens the pack from an object's pop-up, Description reads the pack's label, and
 * Switched checks everything that must follow a change of player. Each test fails with the
 * collected errors joined into the assertion message, and Framework.Done always runs in a finally
 * block.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class InventoryTests
{
	// Opens the inventory from the pop-up of the object that Bik will use an item with.
	static void OpenWith(string name)
	{
		TradingPost.Choose(name, "InventoryPopOut");
		// Waits up to 10 frames for the inventory to be open and AO.waiting to be cleared, both in
		// the same frame.
		Assert.True(Runtime.RunUntil(() => Inventory.Instance.iMode && !AO.waiting, 10));
	}

	static SpriteFontTranslator Description()
	{
		return GameObject.Find("Description").GetComponent<SpriteFontTranslator>();
	}

	[Fact]
	public void TouchingTheWrenchPicksItUpIntoThePackAndTakesItOutOfTheRoom()
	{
		List<string> errors = Framework.Errors();
		try
		{
			TradingPost.Load();
			GameObject wrench = GameObject.Find("wrench");
			TradingPost.Choose("wrench", "mouseHand");
			// The item count and the cleared wait must hold together before the pack is checked.
			Assert.True(Runtime.RunUntil(() => Inventory.Instance.inventory.Count == 1 && !AO.waiting, 20));
			Assert.Equal(new[] { "wrench" }, Inventory.Instance.inventory);
			// Icons are named "INV" plus the item id, while realName holds the display name. For
			// example, the wrench item has the icon INVwrench and the name Wrench.
			Assert.Equal(new[] { "INVwrench" }, TradingPost.Icons());
			Assert.Equal("Wrench", GameObject.Find("INVwrench").GetComponent<IconInventory>().realName);
			// The wrench's object still exists but is hidden and can no longer be clicked.
			Assert.False(wrench.GetComponent<SpriteTranslator>().enabled);
			Assert.False(wrench.collider.enabled);
			Assert.Equal("mousePointer", AO.cursor.GetMouseCursor());
			Assert.True(errors.Count == 0, string.Join("\n", errors));
		}
		finally { Framework.Done(); }
	}

	[Fact]
	public void ExaminingAnIconNarratesItsDescriptionAndTheInventoryStaysOpen()
	{
		List<string> errors = Framework.Errors();
		try
		{
			TradingPost.Load("wrench", "coin");
			OpenWith("Crate");
			// Opening the inventory pauses game time. Closing it with a use sets timeScale back to
			// 1.
			Assert.Equal(0f, Time.timeScale);
			// The label joins a fixed prefix, a newline and the chosen object's display name, so
			// Crate shows as Old Crate.
			Assert.Equal("Use an item with: \nOld Crate", Description().text);
			TradingPost.Click("InventoryLookButton");
			Assert.Equal(Inventory.InventoryModes.Examine, Inventory.Instance.getCurrentInvMode);
			Assert.Equal("mouseLook", AO.cursor.GetMouseCursor());

			TradingPost.Point(GameObject.Find("INVcoin"));
			Assert.Equal("Examine:\nCoin", Description().text);
			TradingPost.Click();
			// The narration is held for 5 frames before a click dismisses it, and the pack is
			// still open afterwards.
			Assert.True(Runtime.RunUntil(() => TradingPost.Narration() == "A shiny coin.", 10));
			Runtime.Run(5);
			TradingPost.Click();
			Assert.True(Runtime.RunUntil(() => TradingPost.Narration() == null && !AO.waiting, 5));
			Assert.True(Inventory.Instance.iMode);
			Assert.Equal(new[] { "wrench", "coin" }, Inventory.Instance.inventory);
			Assert.True(errors.Count == 0, string.Join("\n", errors));
		}
		finally { Framework.Done(); }
	}

	[Fact]
	public void ThePackButtonOpensTheInventoryWithNoObjectChosenAndItsUseButtonStillWorks()
	{
		List<string> errors = Framework.Errors();
		try
		{
			TradingPost.Load("wrench", "coin");
			TradingPost.Click("buttonInventory");
			Assert.True(Runtime.RunUntil(() => Inventory.Instance.iMode && !AO.waiting, 10));
			Assert.Equal(0f, Time.timeScale);
			// With no object chosen, nothing follows the prefix and newline.
			Assert.Equal("Use an item with: \n", Description().text);
			TradingPost.Click("InventoryLookButton");
			Assert.Equal(Inventory.InventoryModes.Examine, Inventory.Instance.getCurrentInvMode);
			// The interact button switches back from Examine to Use, and the cursor becomes the
			// hand.
			TradingPost.Click("InventoryInteractButton");
			Assert.Equal(Inventory.InventoryModes.Use, Inventory.Instance.getCurrentInvMode);
			Assert.Equal("mouseHand", AO.cursor.GetMouseCursor());
			Assert.True(errors.Count == 0, string.Join("\n", errors));
		}
		finally { Framework.Done(); }
	}

	[Fact]
	public void UsingTheWrenchOnTheCrateClosesTheInventoryAndBikAnswers()
	{
		List<string> errors = Framework.Errors();
		try
		{
			TradingPost.Load("wrench", "coin");
			OpenWith("Crate");
			// Opened for the Crate, the coin's icon cannot be clicked, while the wrench's icon
			// can.
			Assert.False(GameObject.Find("INVcoin").collider.enabled);
			TradingPost.Click("INVwrench");
			Assert.True(Runtime.RunUntil(() => TradingPost.Says("Bik") == "It won't fit the lid.", 20));
			Assert.False(Inventory.Instance.iMode);
			Assert.Equal(1f, Time.timeScale);
			// After the pack closes, the used item stays as the cursor's current item.
			Assert.Equal("wrench", AO.cursor.currentInvItem);
			// Bik's line must end within 200 frames, and using the wrench leaves the pack
			// unchanged.
			Assert.True(Runtime.RunUntil(() => TradingPost.Says("Bik") == null && !AO.waiting, 200));
			Assert.Equal(new[] { "wrench", "coin" }, Inventory.Instance.inventory);
			Assert.True(errors.Count == 0, string.Join("\n", errors));
		}
		finally { Framework.Done(); }
	}

	[Fact]
	public void GivingTheCoinToTheTraderRunsTheTradeForTheMap()
	{
		List<string> errors = Framework.Errors();
		try
		{
			TradingPost.Load("wrench", "coin");
			OpenWith("Trader");
			TradingPost.Click("INVcoin");
			Assert.True(Runtime.RunUntil(() => TradingPost.Says("Trader") == "Thanks. Take this map.", 20));
			// The coin leaves the pack as soon as the Trader speaks. The map is added only by the
			// givecoin sequence, once it has stopped running.
			Assert.Equal(new[] { "wrench" }, Inventory.Instance.inventory);
			Assert.True(Runtime.RunUntil(() => !SequenceController.Instance.sequenceRunning, 200));
			Assert.Equal("givecoin", SequenceController.Instance.currentSequence);
			Assert.Equal(new[] { "wrench", "map" }, Inventory.Instance.inventory);
			Assert.Equal(new[] { "INVwrench", "INVmap" }, TradingPost.Icons());
			Assert.True(errors.Count == 0, string.Join("\n", errors));
		}
		finally { Framework.Done(); }
	}

	[Fact]
	public void CombiningTheHookWithTheRopeMakesTheGrappleAndAPairThatDoesNotGoGetsTheDefaultReaction()
	{
		List<string> errors = Framework.Errors();
		try
		{
			TradingPost.Load("wrench", "rope", "hook");
			OpenWith("Crate");
			TradingPost.Click("InventoryCombineButton");
			Assert.Equal("combineInv", AO.cursor.GetMouseCursor());
			TradingPost.Click("INVhook");
			// After the hook is picked, the cursor shows the hook until the second item is
			// clicked.
			Assert.Equal("hook", AO.cursor.GetMouseCursor());
			TradingPost.Click("INVrope");
			Assert.True(Runtime.RunUntil(() => TradingPost.Narration() == "The hook ties on.", 10));
			// The grapple replaces both the hook and the rope, leaving two items.
			Assert.Equal(new[] { "wrench", "grapple" }, Inventory.Instance.inventory);
			Assert.Equal(new[] { "INVwrench", "INVgrapple" }, TradingPost.Icons());
			Runtime.Run(5);
			TradingPost.Click();
			Assert.True(Runtime.RunUntil(() => TradingPost.Narration() == null && !AO.waiting, 5));
			// After the narration is dismissed, the cursor goes back to combine mode, so a second
			// pair can be tried at once.
			Assert.Equal("combineInv", AO.cursor.GetMouseCursor());

			TradingPost.Click("INVgrapple");
			TradingPost.Click("INVwrench");
			// A pair with no recipe only narrates and leaves both items in place.
			Assert.True(Runtime.RunUntil(() => TradingPost.Narration() == "That doesn't work.", 10));
			Assert.Equal(new[] { "wrench", "grapple" }, Inventory.Instance.inventory);
			Assert.True(errors.Count == 0, string.Join("\n", errors));
		}
		finally { Framework.Done(); }
	}

	[Fact]
	public void AfterTheInventoryClosedTheHoverLabelNamesTheItemPutBackOnTheCursor()
	{
		List<string> errors = Framework.Errors();
		try
		{
			TradingPost.Load("wrench", "coin");
			OpenWith("Crate");
			TradingPost.Click("INVwrench");
			// Allows up to 250 frames for Bik's reply, the wait and the pack all to finish.
			Assert.True(Runtime.RunUntil(() => TradingPost.Says("Bik") == null && !AO.waiting && !Inventory.Instance.iMode, 250));
			// This button puts the wrench back on the cursor.
			TradingPost.Click("buttonCurrentInv");
			Assert.True(Runtime.RunUntil(() => AO.cursor.GetMouseCursor() == "wrench", 10));

			TradingPost.Point(GameObject.Find("Trader"));
			// One frame lets the hover label update for the new pointer target.
			Runtime.Step();
			// Checking the errors both before and after Hover() separates errors raised by
			// pointing from errors raised by reading the label.
			Assert.True(errors.Count == 0, string.Join("\n", errors));
			Assert.Equal("Use Wrench with Trader", TradingPost.Hover());
			Assert.True(errors.Count == 0, string.Join("\n", errors));
		}
		finally { Framework.Done(); }
	}

	[Fact]
	public void MoreThanEightItemsGoOnASecondPageThatThePageButtonsTurnTo()
	{
		List<string> errors = Framework.Errors();
		try
		{
			// Ten items at eight to a page leave pebble3 and pebble4 alone on page2.
			TradingPost.Load("wrench", "coin", "rope", "hook", "grapple", "map", "pebble1", "pebble2", "pebble3", "pebble4");
			OpenWith("Crate");
			Transform pages = GameObject.Find("InventoryItems/Pages").transform;
			Assert.Equal(8, pages.Find("page1").childCount);
			Assert.Equal(new[] { "INVpebble3", "INVpebble4" }, new[] { pages.Find("page2").GetChild(0).name, pages.Find("page2").GetChild(1).name });
			Assert.Equal("Item", pages.Find("page2/INVpebble3").GetComponent<IconInventory>().realName);
			// The page in view sits at local zero. On the first page pgUp is disabled, and on the
			// last page pgDown is disabled.
			Assert.Equal(Vector3.zero, pages.Find("page1").localPosition);
			Assert.False(GameObject.Find("pgUp").collider.enabled);

			TradingPost.Click("pgDown");
			Assert.Equal(Vector3.zero, pages.Find("page2").localPosition);
			Assert.NotEqual(Vector3.zero, pages.Find("page1").localPosition);
			Assert.False(GameObject.Find("pgDown").collider.enabled);
			// pgUp2 turns back to page1 and enables pgDown again.
			TradingPost.Click("pgUp2");
			Assert.Equal(Vector3.zero, pages.Find("page1").localPosition);
			Assert.True(GameObject.Find("pgDown").collider.enabled);
			Assert.True(errors.Count == 0, string.Join("\n", errors));
		}
		finally { Framework.Done(); }
	}

	static void Switched(string player)
	{
		// Runs one extra frame after the switch settles, so the camera has caught up before it is
		// checked.
		Assert.True(Runtime.RunUntil(() => AO.player.name == player && !SceneStatesController.stateLoading && !AO.waiting, 20));
		Runtime.Step();
		Assert.Same(AO.player.transform, Camera.main.GetComponent<CameraFollowGeneric>().target);
		// The cast truncates toward zero. A player at x 12.7 needs the camera at exactly 12.
		Assert.Equal((int)AO.player.transform.position.x, Camera.main.transform.position.x);
		// The cursor sprite name ends in the player's name, for example mousePointer_Ammut.
		Assert.Equal("mousePointer_" + player, AO.cursor.GetComponent<SpriteTranslator>().CurrentSpriteName);
		Assert.Equal(player, InteractionDialogue.Instance.defaultcharacterspeaking);
	}

	[Fact]
	public void TalkingToAmmutHandsHimTheControlWithHisOwnPackAndCameraAndCursorFollowEachHandOver()
	{
		List<string> errors = Framework.Errors();
		try
		{
			TradingPost.Load("coin");
			TradingPost.Choose("Ammut", "mouseTalk");
			Switched("Ammut");
			// Handing over control puts Bik under the NPC parent. Ammut starts with his own empty
			// pack, while the coin stays with Bik.
			Assert.Equal("NPC", GameObject.Find("Bik").transform.parent.name);
			Assert.Empty(Inventory.Instance.inventory);
			TradingPost.Choose("wrench", "mouseHand");
			Assert.True(Runtime.RunUntil(() => Inventory.Instance.inventory.Count == 1 && !AO.waiting, 20));
			Assert.Equal("Wrench", GameObject.Find("INVwrench").GetComponent<IconInventory>().realName);

			TradingPost.Choose("Bik", "mouseTalk");
			Switched("Bik");
			Assert.Equal(new[] { "coin" }, Inventory.Instance.inventory);
			Assert.Equal(new[] { "INVcoin" }, TradingPost.Icons());
			// Ammut's wrench is still listed under his name after control returns to Bik.
			Assert.Equal(new[] { "wrench" }, Inventory.GetInventory("Ammut"));
			Assert.True(errors.Count == 0, string.Join("\n", errors));
		}
		finally { Framework.Done(); }
	}
}
