/*
 * Tests character movement, facing and a moving platform against the game's runtime. The
 * constructor runs before each test: it resets the framework and routes Error and Exception log
 * messages into a list. It then creates the scene objects the game code looks up, holds AO on an
 * inactive Control Center and registers the character prefabs. Tests build characters through
 * Character and Dress, step the runtime a set number of frames or until a condition holds, and end
 * by asserting that nothing was logged as an error. Dispose tears the framework down after each
 * test.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class MovementTests : System.IDisposable
{
	/// <summary>
	/// Collects the text of Error and Exception log messages only; each test's last assertion is
	/// that this list is empty.
	/// </summary>
	readonly List<string> errors = new List<string>();
	readonly AO ao;

	public MovementTests()
	{
		Framework.Fresh();
		// Warnings and plain log messages are ignored, so only errors and exceptions fail a test.
		Runtime.LogHandler = (type, text) => { if (type == LogType.Error || type == LogType.Exception) errors.Add(text); };
		Scene.Add<GenericSaveController>("GenericSave");
		Scene.Add<GlobalVariablesHolder>("GlobalVariables");
		// Static fields on AO are set before the AO component exists, so they are already in place
		// when it is added.
		AO.camera2d = Scene.Add<Camera>("Camera2d");
		AO.mouseTarget = new GameObject("MouseTarget");
		GameObject controlCenter = new GameObject("Control Center");
		// AO is added while its object is inactive, and the constructor never activates it.
		controlCenter.SetActive(false);
		ao = controlCenter.AddComponent<AO>();
		CharacterPrefabs();
	}

	// The character prefabs that CharacterAISettings instantiates.
	internal static void CharacterPrefabs()
	{
		// The four children sit 20 units from the parent on the x and z axes; the Face test picks
		// them by name, expecting Top to face up and Bottom to face down.
		GameObject facing = new GameObject("Manual Facing Targets");
		Child(facing, "Top", new Vector3(0f, 0f, 20f));
		Child(facing, "Bottom", new Vector3(0f, 0f, -20f));
		Child(facing, "Left", new Vector3(-20f, 0f, 0f));
		Child(facing, "Right", new Vector3(20f, 0f, 0f));
		Runtime.RegisterPrefab("PreFabs/Character/Manual Facing Targets", facing);
		Runtime.RegisterPrefab("PreFabs/Character/activeOvoidanceObject", new GameObject("activeOvoidanceObject"));
		GameObject overhead = new GameObject("TextOverhead");
		overhead.AddComponent<exSpriteFont>();
		overhead.AddComponent<Ex2dWrapText>();
		Runtime.RegisterPrefab("PreFabs/Character/TextOverhead", overhead);
	}

	public void Dispose()
	{
		Framework.Done();
	}

	/// <summary>
	/// The parent is assigned before localPosition, so the offset is measured from the parent
	/// rather than from the world origin.
	/// </summary>
	static void Child(GameObject parent, string name, Vector3 localPosition)
	{
		GameObject child = new GameObject(name);
		child.transform.parent = parent.transform;
		child.transform.localPosition = localPosition;
	}

	// A character as a level places it: its walk target, sprite, animation clips and collider, then
	// CharacterAISettings, which adds the rest.
	internal static GameObject Character(string name, string tag, Vector3 position)
	{
		// Non-player characters get a separate walk-target object named name plus "Target" at the
		// same spot; the follower test moves "AmmutTarget" to make Ammut walk again. A Player gets
		// none.
		if (tag != "Player")
		{
			new GameObject(name + "Target").transform.position = position;
		}
		GameObject character = new GameObject(name);
		character.tag = tag;
		character.transform.position = position;
		Dress(character);
		return character;
	}

	internal static void Dress(GameObject character)
	{
		// The character's name prefixes every sprite and clip name, so "Ammut" yields elements
		// "Ammut-Front", "Ammut-Back", "Ammut-Side" and "AmmutWalk" at indices 0 to 3.
		string name = character.name;
		exAtlas atlas = new exAtlas();
		var elements = new List<exAtlas.Element>();
		foreach (string sprite in new[] { "-Front", "-Back", "-Side", "Walk" })
		{
			elements.Add(new exAtlas.Element { name = name + sprite });
		}
		atlas.elements = elements.ToArray();
		character.AddComponent<exSprite>().atlas = atlas;
		exSpriteAnimation animation = character.AddComponent<exSpriteAnimation>();
		// Each of the three looping clips has one frame at atlas index 3, the walk element; clip
		// names are e.g. "AmmutRight", which the NPC test expects to be playing.
		foreach (string clipName in new[] { "Front", "Back", "Right" })
		{
			exSpriteAnimClip clip = new exSpriteAnimClip { name = name + clipName, wrapMode = WrapMode.Loop };
			clip.frameInfos.Add(new exSpriteAnimClip.FrameInfo { atlas = atlas, index = 3 });
			animation.animations.Add(clip);
		}
		character.AddComponent<BoxCollider>();
		character.AddComponent<CharacterAISettings>();
	}

	static string SpriteName(GameObject character)
	{
		exSprite sprite = character.GetComponent<exSprite>();
		// Returns the name of the element the sprite currently shows, e.g. index 2 on Ammut gives
		// "Ammut-Side".
		return sprite.atlas.elements[sprite.index].name;
	}

	[Fact]
	public void NPCWalkToPointWalksAtSpeedAnimatedAndStopsWithinStopDistance()
	{
		GameObject ammut = Character("Ammut", "Untagged", new Vector3(0f, 2f, 0f));
		exSpriteAnimation animation = ammut.GetComponent<exSpriteAnimation>();
		// One frame runs before the walk starts.
		Runtime.Run(1);
		bool done = false;
		// The wrapper yields on the walk coroutine, so done turns true only once NPCWalkToPoint
		// has finished.
		IEnumerator Walk()
		{
			yield return ammut.GetComponent<CharacterAISettings>().StartCoroutine(ao.NPCWalkToPoint(new Vector3(100f, 2f, 0f), "Ammut"));
			done = true;
		}
		ammut.GetComponent<CharacterAISettings>().StartCoroutine(Walk());

		Runtime.Run(10);
		// Ten frames at 70 units per second from x = 0, compared to three decimals; a frame time
		// of 0.02 s would give 14.
		Assert.Equal(70f * Runtime.FrameTime * 10, ammut.transform.position.x, 3);
		Assert.True(animation.IsPlaying("AmmutRight"));
		// The clip speed is the walk speed scaled by 0.055: 70 × 0.055 = 3.85.
		Assert.Equal(70f * 0.055f, animation.GetCurrentAnimation().speed, 3);
		Assert.False(done);

		Assert.True(Runtime.RunUntil(() => done, 100));
		// The NPC stops between 0.5 and 3 units short of x = 100, so x ends between 97 and 99.5.
		Assert.InRange(100f - ammut.transform.position.x, 0.5f, 3f);
		Assert.False(ammut.GetComponent<SpriteAnimationTranslator>().IsPlaying());
		Assert.Equal("Ammut-Side", SpriteName(ammut));
		Assert.Empty(errors);
	}

	/// <summary>
	/// Ten frames at a PlayerWalkSpeed of 100 cover 20 units walking and 40 sprinting.
	/// </summary>
	[Theory]
	[InlineData(false, 20f)]
	[InlineData(true, 40f)]
	public void ThePlayerWalksAtThePlayerWalkSpeedSettingDoubledBySprint(bool sprint, float distance)
	{
		GameObject bik = Character("Bik", "Player", new Vector3(0f, 2f, 0f));
		AO.player = bik;
		GlobalVariablesHolder.Instance.SetGlobalFloatVar(GlobalVariablesHolder.GLFloatVarsEnums.PlayerWalkSpeed, 100f);
		bik.GetComponent<AIFollowNew>().sprint = sprint;
		Runtime.Run(1);

		// The target's 2D y becomes world z: the test checks movement along z and an up direction.
		ao.AIWalkToPointNoYield(new Vector2(0f, 500f));
		Runtime.Run(10);
		Assert.Equal(distance, bik.transform.position.z, 3);
		Assert.Equal(AIFollowNew.directions.up, bik.GetComponent<AIFollowNew>().direction);
		Assert.Empty(errors);
	}

	[Fact]
	public void AFollowerStopsAtFollowDistanceAndStandsOnceFollowModeEnds()
	{
		GameObject ammut = Character("Ammut", "Untagged", new Vector3(0f, 2f, 0f));
		AIFollowNew ai = ammut.GetComponent<AIFollowNew>();
		GameObject bik = new GameObject("Bik");
		bik.tag = "Player";
		bik.transform.position = new Vector3(200f, 2f, 0f);
		AO.player = bik;
		Runtime.Run(1);

		ao.Follow("Ammut", "Bik");
		// The x > 0 check keeps the condition from passing on the first frames, before Ammut has
		// started to move.
		Assert.True(Runtime.RunUntil(() => !ai.moving && ammut.transform.position.x > 0f, 300));
		// With Bik at x = 200, the follower stops between 38.5 and 40 units short of him.
		Assert.InRange(200f - ammut.transform.position.x, 38.5f, 40f);

		ao.FollowModeOff("Ammut");
		Vector3 stood = ammut.transform.position;
		Runtime.Run(20);
		Assert.Equal(stood.x, ammut.transform.position.x);
		Assert.Equal(stood.z, ammut.transform.position.z);

		// Once follow mode is off, moving Ammut's own target 100 along z makes it walk again.
		GameObject.Find("AmmutTarget").transform.position = new Vector3(stood.x, 2f, 100f);
		Runtime.Run(5);
		Assert.True(ammut.transform.position.z > stood.z);
		Assert.Empty(errors);
	}

	[Theory]
	[InlineData("Left", "left", -1f, "Ammut-Side")]
	[InlineData("Right", "right", 1f, "Ammut-Side")]
	[InlineData("Top", "up", 1f, "Ammut-Back")]
	[InlineData("Bottom", "down", 1f, "Ammut-Front")]
	public void FaceTurnsACharacterTowardItsManualFacingTarget(string target, string direction, float scaleX, string sprite)
	{
		GameObject ammut = Character("Ammut", "Untagged", new Vector3(50f, 2f, 50f));
		Runtime.Run(1);

		ao.Face("Ammut", target);
		Assert.Equal(direction, ammut.GetComponent<AngleToTarget>().movingdir);
		Assert.Equal(direction, ammut.GetComponent<CharacterWalkingAnimation>().currentFacing);
		// Left mirrors the side sprite with a scale of −1; Right uses the same sprite unmirrored.
		Assert.Equal(scaleX, ammut.GetComponent<exSprite>().scale.x);
		Assert.Equal(sprite, SpriteName(ammut));
		Assert.Empty(errors);
	}

	[Fact]
	public void AnObjectEnteringThePlatformIsCarriedToItsStopInTwoSeconds()
	{
		// The platform's trigger box lies 20 below its stop; the crate (with a kinematic body) is moved onto it.
		GameObject platform = new GameObject("Elevator");
		platform.transform.position = new Vector3(158.2261f, -17.1f, -139.2849f);
		BoxCollider floor = platform.AddComponent<BoxCollider>();
		floor.size = new Vector3(10f, 1f, 10f);
		floor.isTrigger = true;
		platform.AddComponent<ElevatorCSharp>();
		GameObject crate = new GameObject("Crate");
		// The crate starts about 58 units from the platform on x, outside the 10-wide trigger.
		crate.transform.position = new Vector3(100f, -17.1f, -139.2849f);
		crate.AddComponent<BoxCollider>();
		crate.AddComponent<Rigidbody>().isKinematic = true;
		// One step shows the crate is not moved while outside the trigger.
		Runtime.Step();
		Assert.Equal(100f, crate.transform.position.x);

		crate.transform.position = platform.transform.position;
		// A step after the move lets the trigger pick up the crate before the two seconds are
		// timed.
		Runtime.Step();
		EffectsTests.RunFor(2f);
		// Expected stop y is 2.9 = −17.1 + 20; the position string is the failure message.
		Assert.True(Vector3.Distance(new Vector3(158.2261f, 2.9f, -139.2849f), crate.transform.position) < 0.001f, crate.transform.position.ToString());
		Assert.Empty(errors);
	}
}
