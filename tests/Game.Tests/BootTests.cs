using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class BootTests
{
	[Fact]
	public void BootSceneLoadsTheLoadingScreenThenTheTitleLevel()
	{
		string save = Scene.Fresh();
		Scene.SetStatic(typeof(SaveSystemV1), "EasySaveObjcreated", false);
		var levels = new List<string>();
		var errors = new List<string>();
		Runtime.LogHandler = (type, text) => { if (type == LogType.Exception || type == LogType.Error) errors.Add(text); };
		try
		{
			Program.Boot(save);
			System.Action<string> populate = Runtime.LevelLoader;
			Runtime.LevelLoader = level => { levels.Add(level); populate(level); };
			Assert.True(Runtime.RunUntil(() => Application.loadedLevelName == "Bik_MainMenu", 200));
		}
		finally { Runtime.LogHandler = null; }
		Assert.Equal(new[] { "XMLSetupScene", "LoadingScreen", "Bik_MainMenu" }, levels);
		Assert.Empty(errors);
		Assert.NotNull(SaveSystemV1.Instance);
		Assert.Equal(save + "/Default.sav", SaveSystemV1.Instance.saveFile);
	}
}
