/*
 * Boots the game on a fresh save folder, records each level it loads, and checks that it reaches
 * the main menu through the setup and loading scenes with no errors logged.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class BootTests
{
	[Fact]
	public void BootSceneLoadsTheLoadingScreenThenTheTitleLevelWithTheSaveSystemAndGlobals()
	{
		string save = Framework.Fresh();
		var levels = new List<string>();
		List<string> errors = Framework.Errors();
		try
		{
			Program.Boot(save);
			System.Action<string> populate = Runtime.LevelLoader;
			// Wraps whatever loader is set after Boot, so each level is recorded and then still
			// populated.
			Runtime.LevelLoader = level => { levels.Add(level); populate(level); };
			Assert.True(Runtime.RunUntil(() => Application.loadedLevelName == "Bik_MainMenu", 200));
		}
		finally { Framework.Done(); }
		Assert.Equal(new[] { "XMLSetupScene", "LoadingScreen", "Bik_MainMenu" }, levels);
		Assert.Empty(errors);
		Assert.NotNull(SaveSystemV1.Instance);
		Assert.Equal(save + "/Default.sav", SaveSystemV1.Instance.saveFile);
		Assert.NotNull(GenericSaveController.Instance);
		Assert.NotNull(GameObject.Find("Global Variable Holder").GetComponent<GlobalVariablesHolder>());
	}
}
