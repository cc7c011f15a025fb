/*
 * Checks Ex2dWrapText's word wrapping in two ways: through the credits roll, where a credit's text
 * is wrapped to the width set on the registered ScrollingCredit prefab, and directly through
 * WrapText on a sprite font object. Each test starts from Scene.Fresh, so no objects carry over
 * between them.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class TextWrapTests
{
	[Fact]
	public void RolledCreditsAreWrappedOnWordsToTheCreditPrefabsWidth()
	{
		Scene.Fresh();
		var errors = new List<string>();
		// Errors and exceptions logged while the credits start are collected here; the handler is
		// cleared in finally, and the list is checked only after the text.
		Runtime.LogHandler = (type, text) => { if (type == LogType.Error || type == LogType.Exception) errors.Add(text); };
		try
		{
			GameObject prefab = new GameObject("ScrollingCredit");
			prefab.AddComponent<exSpriteFont>();
			prefab.AddComponent<SpriteFontTranslator>();
			// The expected second line, "Programming, Story,", has exactly 19 characters.
			prefab.AddComponent<Ex2dWrapText>().width = 19 * 8;
			Runtime.RegisterPrefab("PreFabs/Credits/ScrollingCredit", prefab);
			AO.pCam = Scene.Add<Camera>("Pointer");
			Credits credits = Scene.Add<Credits>("Credits");
			credits.AddCredit(new Credits.SingleCredit("Music, Sound, Programming, Story, Puzzles", Credits.normalFont, 120));

			credits.StartCreditsRolling(20f, false, string.Empty, 500f);
		}
		finally { Runtime.LogHandler = null; }
		Transform credit = AO.pCam.transform.Find("ScrollingCredits/ScrollingCredit").GetChild(0);
		Assert.Equal("Music, Sound,\nProgramming, Story,\nPuzzles", credit.GetComponent<exSpriteFont>().text);
		Assert.Empty(errors);
	}

	[Theory]
	[InlineData("Use Gem with: \nthe rusty old door", 80, "Use Gem\nwith:\nthe rusty\nold door")]
	[InlineData("a Supercalifragilistic  b", 80, "a\nSupercalifragilistic\nb")]
	public void WrapTextKeepsLineBreaksAndGivesAnOverlongWordItsOwnLine(string text, int width, string wrapped)
	{
		Scene.Fresh();
		Ex2dWrapText wrap = Scene.Add<exSpriteFont>("ItemTextUse").gameObject.AddComponent<Ex2dWrapText>();
		wrap.width = width;
		Assert.Equal(wrapped, wrap.WrapText(text));
	}
}
