/*
 * Checks how SceneStatesController picks, switches, saves and restores a level's scene state,
 * using two state components that write each implement and exit call into the static list Ran. The
 * constructor gives every test a fresh engine holding the save system, a kept sequence controller
 * marked as running, and a level loader that rebuilds the test level's control center on any load.
 * Tests step frames until Loaded holds, compare Ran's order and require the error list to stay
 * empty; Ran is shared static state, which the assembly's disabled test parallelisation keeps to
 * one test at a time.
 */
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

// A level's state components, named as the game names them (State_<Level>_<State>).
public class State_TestCell_Default : DefaultSceneStateClass
{
	public override void SetupState() { stateName = "Default"; }
	/// <summary>
	/// Records before yielding, so Ran shows the entry in the same frame the state's coroutine
	/// starts.
	/// </summary>
	public override IEnumerator ImplementState() { SceneStateTests.Ran.Add("Default"); yield return null; }
	/// <summary>
	/// Tests expect this entry before the next state's own entry, which shows the old state exits
	/// first.
	/// </summary>
	public override void ExitState() { SceneStateTests.Ran.Add("exit Default"); }
}

public class State_TestCell_HoldingCell : DefaultSceneStateClass
{
	public override void SetupState() { stateName = "HoldingCell"; }
	public override IEnumerator ImplementState() { SceneStateTests.Ran.Add("HoldingCell"); yield return null; }
	/// <summary>
	/// The half-second wait keeps the sub-state's load running across frames, which lets a test see
	/// stateLoading still true after 15 frames.
	/// </summary>
	public override IEnumerator ImplementState(string subState)
	{
		SceneStateTests.Ran.Add("HoldingCell " + subState);
		yield return new WaitForSeconds(0.5f);
	}
}

public class SceneStateTests : System.IDisposable
{
	/// <summary>
	/// Static because the state components are built by the level loader and hold no reference to
	/// the test instance; the constructor clears it.
	/// </summary>
	public static readonly List<string> Ran = new List<string>();
	readonly List<string> errors = new List<string>();
	const string LevelName = "TestCell";

	// The objects that outlive a level: the save system, the save controller and a sequence controller
	// with a cutscene running (so loading a state leaves the mouse cursor, absent here, alone).
	public SceneStateTests()
	{
		Framework.Fresh();
		Ran.Clear();
		Runtime.LogHandler = (type, text) => { if (type == LogType.Error || type == LogType.Exception) errors.Add(text); };
		// Static and outliving a test, so it is emptied here before any level loads.
		SceneStatesController.overrideStateOnLevelLoad = string.Empty;
		LoadAdventureFramework.adventureFrameWorkLoaded = true;
		Scene.Add<SaveSystemV1>("SaveSystem");
		Object.DontDestroyOnLoad(Scene.Add<GenericSaveController>("GenericSave"));
		GameObject sequences = new GameObject("Sequences");
		// Inactive, so the controller added below does not wake; its instance and its running flag
		// are set by reflection instead.
		sequences.SetActive(false);
		Object.DontDestroyOnLoad(sequences);
		SequenceController sequence = sequences.AddComponent<SequenceController>();
		Scene.SetStatic(typeof(SequenceController), "instance", sequence);
		typeof(SequenceController).GetField("_sequenceRunning", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(sequence, true);
		Scene.Add<exSpriteFont>("AutoSaved");
		// Every load, whatever level is named, rebuilds the test level.
		Runtime.LevelLoader = level => BuildLevel();
	}

	public void Dispose()
	{
		Framework.Done();
		LoadAdventureFramework.adventureFrameWorkLoaded = false;
	}

	static void BuildLevel()
	{
		Scene.Add<exSpriteFont>("AutoSaved");
		GameObject controlCenter = new GameObject("Control Center");
		controlCenter.AddComponent<SceneStatesController>();
		controlCenter.AddComponent<State_TestCell_Default>();
		controlCenter.AddComponent<State_TestCell_HoldingCell>();
	}

	/// <summary>
	/// Ran must hold an entry because stateLoading is also false before any state has started.
	/// </summary>
	static bool Loaded()
	{
		return Ran.Count > 0 && !SceneStatesController.stateLoading;
	}

	[Fact]
	public void LoadNewLevelWithAStateStartsTheLevelInThatStateOnlyOnce()
	{
		// Asking for a state at load must run it instead of Default, and only once.
		AO.LoadNewLevel(LevelName, "HoldingCell");
		Assert.True(Runtime.RunUntil(Loaded, 100));
		Assert.Equal(new[] { "HoldingCell" }, Ran);
		Assert.Equal("HoldingCell", SceneStatesController.Instance.GetState());

		Ran.Clear();
		AO.LoadNewLevel(LevelName);
		Assert.True(Runtime.RunUntil(Loaded, 100));
		Assert.Equal(new[] { "Default" }, Ran);
		Assert.Empty(errors);
	}

	[Fact]
	public void SetStateWithSubStateExitsTheRunningStateAndLoadsUntilTheNewOneEnds()
	{
		BuildLevel();
		Assert.True(Runtime.RunUntil(Loaded, 100));

		// currentState joins name and sub-state at once: "HoldingCell" with "2" reads
		// "HoldingCell2".
		SceneStatesController.Instance.SetState("HoldingCell", "2");
		Assert.Equal("HoldingCell2", SceneStatesController.currentState);
		Runtime.Run(15);
		Assert.True(SceneStatesController.stateLoading);
		Assert.True(Runtime.RunUntil(() => !SceneStatesController.stateLoading, 30));
		Assert.Equal(new[] { "Default", "exit Default", "HoldingCell 2" }, Ran);
		Assert.Empty(errors);
	}

	[Fact]
	public void SetStateYieldResumesItsCallerOnceTheStateHasLoaded()
	{
		BuildLevel();
		Assert.True(Runtime.RunUntil(Loaded, 100));
		IEnumerator Caller()
		{
			// Yielding the started coroutine resumes the caller only after SetStateYield ends, so
			// its entry shows stateLoading already False.
			yield return SceneStatesController.Instance.StartCoroutine(SceneStatesController.Instance.SetStateYield("HoldingCell"));
			Ran.Add("caller, loading " + SceneStatesController.stateLoading);
		}
		SceneStatesController.Instance.StartCoroutine(Caller());
		Runtime.Run(10);
		Assert.Equal(new[] { "Default", "exit Default", "HoldingCell", "caller, loading False" }, Ran);
		Assert.Empty(errors);
	}

	[Fact]
	public void ALevelAskedForAStateItLacksLogsAnErrorAndEndsLoading()
	{
		// A state the level lacks: the name is still kept, one error names it, loading ends and no
		// state runs.
		AO.LoadNewLevel(LevelName, "CliffArea");
		Runtime.Run(3);
		Assert.False(SceneStatesController.stateLoading);
		Assert.Equal("CliffArea", SceneStatesController.currentState);
		Assert.Empty(Ran);
		Assert.Single(errors);
		Assert.Contains("CliffArea", errors[0]);
	}

	[Theory]
	[InlineData(true, "HoldingCell3", "HoldingCell 3")]
	[InlineData(false, "Default", "Default")]
	public void ALoadedSaveStartsTheLevelInTheSavedStateOrDefault(bool saved, string state, string ran)
	{
		BuildLevel();
		Assert.True(Runtime.RunUntil(Loaded, 100));
		// Renames the state without running it, so Ran still holds only Default.
		SceneStatesController.Instance.OverrideStateName("HoldingCell", "3");
		Assert.Equal("HoldingCell3", SceneStatesController.Instance.GetState());
		Assert.Equal(new[] { "Default" }, Ran);
		if (saved)
		{
			SceneStatesController.Instance.SaveSceneState();
			Assert.True(File.Exists(SaveSystemV1.Instance.saveFile));
		}

		Ran.Clear();
		// Marks a save load: after the reload nothing runs until RestoreSceneState is called.
		SaveSystemV1.Instance.saveLoaded = true;
		Application.LoadLevel(LevelName);
		Runtime.Run(5);
		Assert.Empty(Ran);
		SceneStatesController.Instance.RestoreSceneState();
		Assert.True(Runtime.RunUntil(Loaded, 100));
		Assert.Equal(state, SceneStatesController.Instance.GetState());
		// Saved, "HoldingCell3" restores as HoldingCell with sub-state 3; unsaved, the level falls
		// back to Default.
		Assert.Equal(new[] { ran }, Ran);
		Assert.Empty(errors);
	}
}
