/*
 * Gives scripted scenes one place to drive characters, cameras, dialogue, sprites and sound,
 * mostly by looking up scene objects by name with GameObject.Find. Awake caches the player, mouse
 * target, cameras, dialogue box and narration box into static fields, and nearly every other
 * member reads them, so Awake must run before any call. Walking works by moving a target transform
 * that the character's AIFollowNew and AngleToTarget point at, then polling AIFollowNew.moving.
 * Timed waits for speech and narration share the endTime and cancelWait fields, so a new wait
 * resets the deadline and cancel flag of any wait still running. Static members that run
 * coroutines start them on the stored instance.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

/// <summary>
/// Awake assigns the static instance unconditionally, so if several AO components wake, the last
/// one is the one all static members use.
/// </summary>
public class AO : MonoBehaviour {
  /// <summary>
  /// Set in Awake and cleared in OnApplicationQuit; static coroutine helpers dereference it, so
  /// they fail when it is null.
  /// </summary>
  private static AO instance;

  /// <summary>
  /// Set to 1 by startdialogue and back to 0 by enddialogue and Awake.
  /// </summary>
  public static int clickcheck;

	/// <summary>
	/// True only while Speak or SpeakEvent is inside its chars call.
	/// </summary>
	public bool waittrigger;

  public static Inventory inventory;

  public static GameObject mouseTarget;

  public static GameObject player;

  public static GameObject gamePointer;

  public static GlobalSounds sounds;

  public static DialogueDisplay dialoguebox;

  public static GameObject controlcenter;

  public static CustomCursor cursor;

  public static Camera camera2d;

  public static Camera cameraFront;

  public static GameObject narrationTextBox;

  private Transform narrationTextBoxTrans;

  private exSpriteBorder narrationBorder;

  private SpriteTranslator narrationFade;

  public static GameObject fadeoutobj;

  public static Camera pCam;

  /// <summary>
  /// Mirrors the last value passed to MouseWaitIcon.
  /// </summary>
  public static bool waiting;

  /// <summary>
  /// One entry per Follow call, removed by FollowModeOff; getFollowingList hands out this same
  /// list, so changes made through it change this one.
  /// </summary>
  private List<AO.followObject> followingList = new List<AO.followObject>();

  public FadingText fadingText;

  /// <summary>
  /// Cleared at the start of Wait, WaitExact and WaitForClick and only read by them; a wait ends
  /// early once this becomes true, and WaitForClick ends only that way. Because the flag is shared,
  /// starting any of the three clears a cancel meant for another one still running.
  /// </summary>
  public bool cancelWait;

  /// <summary>
  /// Deadline of the current Wait or WaitExact; a second wait started while one runs overwrites it,
  /// and both loops then end at the later deadline.
  /// </summary>
  public float endTime;

  /// <summary>
  /// True while MoveObjTowards runs; two overlapping calls share it, so the first to finish sets it
  /// false.
  /// </summary>
  public bool movingObj;

  /// <summary>
  /// Scratch reference reused by TalkingAnimate.
  /// </summary>
  private Transform temptalkobj;

  /// <summary>
  /// Returns the field itself, not a copy.
  /// </summary>
  public List<AO.followObject> getFollowingList
  {
    get
    {
      return this.followingList;
    }
  }

  public static AO Instance
  {
    get
    {
      return AO.instance;
    }
  }

  public AO()
  {
  }

  /// <summary>
  /// Invariant culture makes "1.5" parse the same on every system locale; malformed text throws a
  /// FormatException instead of returning a default.
  /// </summary>
  public static float parseStringToFloat(string stringToConvert)
  {
    return float.Parse(stringToConvert, CultureInfo.InvariantCulture);
  }

  public static int parseStringToInt(string stringToConvert)
  {
    return int.Parse(stringToConvert, CultureInfo.InvariantCulture);
  }

  /// <summary>
  /// Starts the walk, gives the move 0.4 s to begin before AIFollowNew.moving is polled each frame,
  /// and finishes one frame after moving goes false.
  /// </summary>
  public IEnumerator AIWalkToPoint(Vector3 walkToPoint)
  {
    this.AIWalkToPointNoYield(walkToPoint);
    AIFollowNew aiFollow = AO.player.GetComponent<AIFollowNew>();
    yield return new WaitForSeconds(0.4f);
    while (aiFollow.moving) {
      yield return null;
    }
    yield return null;
  }

  /// <summary>
  /// Maps the 2D point onto the ground plane at height 2: (10, 5) becomes (10, 2, 5).
  /// </summary>
  public IEnumerator AIWalkToPoint(Vector2 walkToPoint)
  {
    yield return base.StartCoroutine(this.AIWalkToPoint(new Vector3(walkToPoint.x, 2f, walkToPoint.y)));
  }

  /// <summary>
  /// Moves the shared MouseTarget object, the same target the player walks to on a click, so this
  /// overrides any pending click destination; both the follower and the facing component are
  /// pointed at it before moving starts.
  /// </summary>
  public void AIWalkToPointNoYield(Vector3 walkToPoint)
  {
    AO.mouseTarget.transform.position = walkToPoint;
    CharacterWalkingAnimation characterWalkingAnimation = AO.player.GetComponent<CharacterWalkingAnimation>();
    AngleToTarget angleToTarget = AO.player.GetComponent<AngleToTarget>();
    AIFollowNew aiFollowNew = AO.player.GetComponent<AIFollowNew>();
    characterWalkingAnimation.enabled = true;
    aiFollowNew.target = AO.mouseTarget.transform;
    angleToTarget.target = AO.mouseTarget.transform;
    aiFollowNew.StartAIMoving();
  }

  /// <summary>
  /// Same x→x, y→z mapping at height 2 as the coroutine overload.
  /// </summary>
  public void AIWalkToPointNoYield(Vector2 walkToPoint)
  {
    this.AIWalkToPointNoYield(new Vector3(walkToPoint.x, 2f, walkToPoint.y));
  }

  /// <summary>
  /// With on true, the facing and walking-animation components are switched off so the sprite clip
  /// plays alone, then the coroutine waits for the clip to end plus one second. With on false, the
  /// clip starts at frame 39 with speed -1 so it runs backwards, and the two components are
  /// re-enabled once it stops.
  /// </summary>
  public IEnumerator AmmutGunRaise(bool on)
  {
    exSpriteAnimation ammutAnimation = GameObject.Find("Ammut").GetComponent<exSpriteAnimation>();
    if (on) {
      ammutAnimation.GetComponent<AngleToTarget>().enabled = false;
      GameObject.Find("Ammut").GetComponent<CharacterWalkingAnimation>().enabled = false;
      ammutAnimation.enabled = true;
      ammutAnimation.Play("AmmutGunRaise");
      // One frame passes after Play before IsPlaying is first checked.
      yield return null;
      while (ammutAnimation.IsPlaying("AmmutGunRaise")) {
        yield return null;
      }
      yield return new WaitForSeconds(1f);
    } else {
      ammutAnimation.Play("AmmutGunRaise", 39);
      ammutAnimation.GetCurrentAnimation().speed = -1f;
      while (ammutAnimation.IsPlaying("AmmutGunRaise")) {
        yield return null;
      }
      ammutAnimation.GetComponent<AngleToTarget>().enabled = true;
      GameObject.Find("Ammut").GetComponent<CharacterWalkingAnimation>().enabled = true;
    }
  }

  /// <summary>
  /// These overloads forward straight to the BackgroundMusic singleton.
  /// </summary>
  public void ChangeBackgroundMusic(string clipName)
  {
    BackgroundMusic.Instance.ChangeBackgroundMusic(clipName);
  }

  public void ChangeBackgroundMusic(string clipName, bool looping)
  {
    BackgroundMusic.Instance.ChangeBackgroundMusic(clipName, looping);
  }

  public void ChangeBackgroundMusic(string clipName, float volume, bool playMusic)
  {
    BackgroundMusic.Instance.ChangeBackgroundMusic(clipName, volume, playMusic);
  }

  public void ChangeBackgroundMusicTwo(string clipName)
  {
    BackgroundMusic.Instance.ChangeBackgroundMusicTwo(clipName);
  }

  public void ChangeBackgroundMusicTwo(string clipName, float volume)
  {
    BackgroundMusic.Instance.ChangeBackgroundMusicTwo(clipName, volume);
  }

  public void ChangeColors(string name)
  {
    GameObject obj = GameObject.Find("Menus");
    obj.GetComponent<changeInterfaceColors>().ChangeInterface(name);
  }

  /// <summary>
  /// A static method cannot call StartCoroutine itself, so the stored instance runs the music
  /// change and the caller waits on it.
  /// </summary>
  public static IEnumerator ChangeGlobalMusic(string clipName, float volume, float fadeintime, bool loop)
  {
    yield return AO.instance.StartCoroutine(BackgroundMusic.Instance.ChangeGlobalMusic(clipName, volume, fadeintime, loop));
  }

  /// <summary>
  /// Sends one line of dialogue to a display chosen by the character string. A name ending in
  /// "BIGHEAD" goes to the dialogue box with that suffix removed, e.g. "BikBIGHEAD" speaks as
  /// "Bik". iMode, narration mode, an empty name, "narration" or "narrationbox" use the
  /// click-to-close narration box; "narrationautotime" uses the timed box. Any other name shows
  /// overhead text on that object. The narration names are matched case-insensitively, but
  /// "BIGHEAD" and "enter character" must match exactly.
  /// </summary>
  public IEnumerator chars(string text, string character)
  {
    if (character.EndsWith("BIGHEAD")) {
      yield return base.StartCoroutine(AO.dialoguebox.SpeakDirect(character.Replace("BIGHEAD", string.Empty), text));
      yield break;
    }
    // "enter character" stands for whoever is the player right now.
    if (character == "enter character") {
      character = AO.player.name;
    }
    if (AO.controlcenter.GetComponent<GameManager>().iMode) {
      yield return base.StartCoroutine(this.NarrationBoxToggle(text, character));
    } else if (AO.controlcenter.GetComponent<GameManager>().narrationMode || character.ToLower() == "narration" || character == string.Empty || character.ToLower() == "narrationbox") {
      yield return base.StartCoroutine(this.NarrationBoxToggle(text, character));
    } else if (character.ToLower() == "narrationautotime") {
      // StopCoroutine with a string only stops coroutines started with a string, which is why the
      // timed box is started by name on the next line: a previous timed line is cut off before the
      // new one shows.
      base.StopCoroutine("NarrationBoxAutoWaitTime");
      AO.MouseWaitIcon(true);
      yield return base.StartCoroutine("NarrationBoxAutoWaitTime", text);
    } else {
      // A name with no matching object skips the line silently.
      GameObject speaker = GameObject.Find(character);
      if (speaker == null) {
        yield break;
      }
      // Each speaker gets its overhead text object once, parented to it, placed 16 units above its
      // sprite height and at z -50; a sprite 64 high puts the text at y 80.
      if (speaker.transform.Find("TextOverhead") == null) {
        GameObject newOverhead = UnityEngine.Object.Instantiate(Resources.Load("PreFabs/Character/TextOverhead") as GameObject) as GameObject;
        newOverhead.name = "TextOverhead";
        newOverhead.transform.parent = speaker.transform;
        newOverhead.transform.localEulerAngles = Vector3.zero;
        SpriteTranslator speakerSprite = speaker.GetComponent<SpriteTranslator>();
        float yPos = 16f;
        if (speakerSprite != null) {
          yPos = speakerSprite.SpriteRect.height + 16f;
        }
        newOverhead.transform.localPosition = new Vector3(0f, yPos, -50f);
      }
      Transform textOverhead = speaker.transform.Find("TextOverhead");
      // The start position is kept so it can be put back after MoveText has shifted the text.
      Vector3 startPos = textOverhead.localPosition;
      exSpriteFont overheadFont = textOverhead.gameObject.GetComponent<exSpriteFont>();
      overheadtextadjustment textAdjustment = textOverhead.gameObject.GetComponent<overheadtextadjustment>();
      overheadFont.text = textOverhead.gameObject.GetComponent<Ex2dWrapText>().WrapText(text);
      textAdjustment.speaking = true;
      yield return null;
      base.StartCoroutine(textAdjustment.MoveText());
      PointLineAtCharacter pointLine = textOverhead.Find("PointLine").GetComponent<PointLineAtCharacter>();
      pointLine.StartFacing();
      this.TalkingAnimate(true, speaker);
      // Display time is characters times textTimer, then Wait raises anything under 3 s to 3 s; 40
      // characters at a textTimer of 0.05 gives 2 s, shown for 3 s.
      yield return base.StartCoroutine(this.Wait(text.Length * menuSystemVer2.textTimer));
      this.TalkingAnimate(false, speaker);
      textAdjustment.speaking = false;
      overheadFont.text = string.Empty;
      // Clearing the text and restoring the position leaves the overhead object ready for the
      // speaker's next line.
      textOverhead.localPosition = startPos;
      pointLine.StopFacing();
    }
  }

  /// <summary>
  /// Linear remap of a value from one range to another, not clamped: 5 in [0, 10] mapped to [100,
  /// 200] gives 150, and 15 gives 250. Equal old_min and old_max divide by zero and give infinity
  /// or NaN.
  /// </summary>
  public static float ConvertScale(float old_value, float old_min, float old_max, float new_min, float new_max)
  {
    return (old_value - old_min) / (old_max - old_min) * (new_max - new_min) + new_min;
  }

  /// <summary>
  /// Same formula as ConvertScale.
  /// </summary>
  public static float TranslateScale(float old_value, float old_min, float old_max, float new_min, float new_max)
  {
    return (old_value - old_min) / (old_max - old_min) * (new_max - new_min) + new_min;
  }

  /// <summary>
  /// Each lookup needs its named scene object; a missing one makes GameObject.Find return null and
  /// the chained GetComponent or transform access throws, stopping the rest of Awake.
  /// </summary>
  private void Awake()
  {
    AO.instance = this;
    AO.player = GameObject.FindGameObjectWithTag("Player");
    AO.gamePointer = GameObject.Find("MouseCursor");
    AO.inventory = GameObject.Find("Inventory").GetComponent<Inventory>();
    AO.mouseTarget = GameObject.Find("MouseTarget");
    AO.sounds = base.GetComponent<GlobalSounds>();
    AO.dialoguebox = GameObject.Find("DialogueBox").GetComponent<DialogueDisplay>();
    AO.controlcenter = GameObject.Find("Control Center");
    AO.cursor = GameObject.Find("MouseCursor").GetComponent<CustomCursor>();
    AO.camera2d = GameObject.Find("Camera2d").camera;
    AO.cameraFront = GameObject.Find("Front Camera").camera;
    AO.waiting = false;
    AO.narrationTextBox = GameObject.Find("NarrationTextBox");
    // Needs NarrationTextBox found on the line above.
    this.narrationTextBoxTrans = AO.narrationTextBox.transform;
    this.narrationBorder = GameObject.Find("NarrationSpriteBorder").GetComponent<exSpriteBorder>();
    this.narrationFade = GameObject.Find("NarrationFade").GetComponent<SpriteTranslator>();
    AO.fadeoutobj = GameObject.Find("FadeOutToBlack");
    AO.pCam = GameObject.Find("Pointer").camera;
    AO.clickcheck = 0;
    this.fadingText = GameObject.Find("FadingText").GetComponent<FadingText>();
  }

  private void OnApplicationQuit()
  {
    AO.instance = null;
  }

  /// <summary>
  /// Stops any movement first so the AI does not undo the pose. Left uses a Y angle of 270 and
  /// right -270, with X held at 90; CharacterGetUp restores Y to 0.
  /// </summary>
  public static void CharacterFallOver(string charName, AO.fallDirection direction)
  {
    AO.instance.StopAIMoving(charName);
    float x = 270f;
    switch (direction) {
      case AO.fallDirection.left: {
        x = 270f;
        break;
      }

      case AO.fallDirection.right: {
        x = -270f;
        break;
      }
    }
    GameObject.Find(charName).transform.localEulerAngles = new Vector3(90f, x, 0f);
  }

  public static void CharacterGetUp(string charName)
  {
    GameObject.Find(charName).transform.localEulerAngles = new Vector3(90f, 0f, 0f);
  }

  /// <summary>
  /// Static entry point that runs NPCWalkToPoint on the instance and waits for it.
  /// </summary>
  public static IEnumerator CharacterAiMoveTo(string character, Vector3 targPos)
  {
    yield return AO.Instance.StartCoroutine(AO.Instance.NPCWalkToPoint(targPos, character));
  }

  public static void ChangeSprite(GameObject spriteObject, string newSpriteName)
  {
    spriteObject.GetComponent<SpriteTranslator>().SetSprite(newSpriteName);
  }

  /// <summary>
  /// The object is found by name and must carry a SpriteTranslator.
  /// </summary>
  public void ChangeSpriteScaleOverTime(Vector2 newScale, float time, string spriteName)
  {
    GameObject obj = GameObject.Find(spriteName);
    obj.GetComponent<SpriteTranslator>().ChangeSpriteScaleOverTime(newScale, time);
  }

  public void clear(string character)
  {
  }

  public void DisableCameraFollow()
  {
    Camera.main.GetComponent<CameraFollowGeneric>().enabled = false;
  }

  public void DisableCameraLimit()
  {
    Camera.main.GetComponent<CameraFollowGeneric>().limit = false;
  }

  /// <summary>
  /// Turns off click walking for the player; EnablePlayerCharacterWalking also switches on
  /// JoystickButtons, which this method leaves as it is.
  /// </summary>
  public void DisablePlayerCharacterWalking()
  {
    AO.player.GetComponent<AIFollowNew>().enabled = false;
    AO.player.GetComponent<CharacterWalkingAnimation>().enabled = false;
    AO.camera2d.GetComponent<TargetMoverForAIFollow>().enabled = false;
  }

  /// <summary>
  /// Hides the sprite and turns off the object's collider, so it can no longer be clicked or hit.
  /// </summary>
  public static void DisableSpriteObject(string obj)
  {
    GameObject obj2 = GameObject.Find(obj);
    obj2.GetComponent<SpriteTranslator>().enabled = false;
    obj2.collider.enabled = false;
  }

  /// <summary>
  /// Takes the obstacle out by lifting it to y 1000 and refreshing it with ManualUpdateNOMove;
  /// EnableGridObstacle lowers it to y 0, so an obstacle that started at another height does not
  /// return there.
  /// </summary>
  public static void DisableGridObstacle(string obstacleName)
  {
    GameObject obj = GameObject.Find(obstacleName);
    obj.transform.position = new Vector3(obj.transform.position.x, 1000f, obj.transform.position.z);
    obj.GetComponent<DynamicGridObstacleRenvevikVer>().ManualUpdateNOMove();
  }

  public static void EnableGridObstacle(string obstacleName)
  {
    GameObject obj = GameObject.Find(obstacleName);
    obj.transform.position = new Vector3(obj.transform.position.x, 0f, obj.transform.position.z);
    obj.GetComponent<DynamicGridObstacleRenvevikVer>().ManualUpdateNOMove();
  }

  /// <summary>
  /// ForceMoveAvoid runs before the collider and sprite are turned off. EnableCharacter also
  /// enables the Interactor, which this method leaves untouched.
  /// </summary>
  public static void DisableCharacter(string characterName)
  {
    GameObject obj = GameObject.Find(characterName);
    obj.GetComponent<AIFollowNew>().ForceMoveAvoid();
    obj.collider.enabled = false;
    obj.GetComponent<SpriteTranslator>().enabled = false;
  }

  public static void DisableCharacterWalkingAni(string character)
  {
    GameObject obj = GameObject.Find(character);
    obj.GetComponent<CharacterWalkingAnimation>().enabled = false;
  }

  /// <summary>
  /// Acts on whatever InteractionDialogue currently holds as its active object.
  /// </summary>
  public static void DisableActiveObject()
  {
    InteractionDialogue.activeObject.GetComponent<SpriteTranslator>().enabled = false;
    InteractionDialogue.activeObject.collider.enabled = false;
  }

  /// <summary>
  /// Waits a fixed second, then re-finds the named object every frame until its AIFollowNew stops
  /// moving.
  /// </summary>
  public IEnumerator eventWaitMove(string name)
  {
    yield return new WaitForSeconds(1f);
    while (GameObject.Find(name).GetComponent<AIFollowNew>().moving) {
      yield return null;
    }
  }

  /// <summary>
  /// Requires a collider, a SpriteTranslator and an Interactor on the object.
  /// </summary>
  public static void EnableCharacter(string characterName)
  {
    GameObject obj = GameObject.Find(characterName);
    obj.collider.enabled = true;
    obj.GetComponent<SpriteTranslator>().enabled = true;
    obj.GetComponent<Interactor>().enabled = true;
  }

  public void EnableCameraFollow()
  {
    Camera.main.GetComponent<CameraFollowGeneric>().enabled = true;
  }

  public void EnableCameraLimit()
  {
    Camera.main.GetComponent<CameraFollowGeneric>().limit = true;
  }

  /// <summary>
  /// Reverses DisablePlayerCharacterWalking and also enables JoystickButtons on the 2D camera.
  /// </summary>
  public void EnablePlayerCharacterWalking()
  {
    AO.player.GetComponent<AIFollowNew>().enabled = true;
    AO.player.GetComponent<CharacterWalkingAnimation>().enabled = true;
    AO.camera2d.GetComponent<TargetMoverForAIFollow>().enabled = true;
    AO.camera2d.GetComponent<JoystickButtons>().enabled = true;
  }

  public static void EnableCharacterWalkingAni(string character)
  {
    GameObject obj = GameObject.Find(character);
    obj.GetComponent<CharacterWalkingAnimation>().enabled = true;
  }

  /// <summary>
  /// Runs the zoomed object's Off coroutine on this instance without waiting for it;
  /// EndZoomedObjectImmidiate switches it off in the same call.
  /// </summary>
  public static void EndZoomedObject(string objName)
  {
    AO.instance.StartCoroutine(GameObject.Find(objName).GetComponent<ZoomedInteractionToggle>().Off());
  }

  public static void EndZoomedObjectImmidiate(string objName)
  {
    GameObject.Find(objName).GetComponent<ZoomedInteractionToggle>().ImmidiateOff();
  }

  /// <summary>
  /// Counterpart of startdialogue: resets clickcheck and clears the Interactor's active flag when
  /// there is one.
  /// </summary>
  public void enddialogue(GameObject gameobj)
  {
    AO.clickcheck = 0;
    if (gameobj.GetComponent<Interactor>() != null) {
      gameobj.GetComponent<Interactor>().activeobject = false;
    }
  }

  /// <summary>
  /// Static wrapper so callers can wait on the global-music fade.
  /// </summary>
  public static IEnumerator FadeOutChangeGlobalMusic(float time)
  {
    yield return AO.instance.StartCoroutine(BackgroundMusic.Instance.FadeOutChangeGlobalMusic(time));
  }

  public void FadeInBackgroundMusic(float time)
  {
    BackgroundMusic.Instance.FadeInBackgroundMusic(time);
  }

  public void FadeInBackgroundMusic(float time, float volume)
  {
    BackgroundMusic.Instance.FadeInBackgroundMusic(time, volume);
  }

  public void FadeInBackgroundMusicTwo(float time)
  {
    BackgroundMusic.Instance.FadeInBackgroundMusicTwo(time);
  }

  public void FadeInBackgroundMusicTwo(float time, float volume)
  {
    BackgroundMusic.Instance.FadeInBackgroundMusicTwo(time, volume);
  }

  /// <summary>
  /// Fades the named sprite toward alphaValue over time seconds.
  /// </summary>
  public void FadeInSprite(string ObjectName, float alphaValue, float time)
  {
    GameObject obj = GameObject.Find(ObjectName);
    obj.GetComponent<SpriteTranslator>().FadeInSprite(alphaValue, time);
  }

  public void FadingTextLine(string text)
  {
    this.fadingText.StartFadingText(text);
  }

  /// <summary>
  /// Fading the FadeOutToBlack sprite to alpha 1 covers the screen.
  /// </summary>
  public void FadeOut(float time)
  {
    this.FadeInSprite("FadeOutToBlack", 1f, time);
  }

  /// <summary>
  /// The color is forced to opaque white first, so the fade always starts from fully covered even
  /// if FadeOut never ran.
  /// </summary>
  public void FadeIn(float time)
  {
    AO.fadeoutobj.GetComponent<SpriteTranslator>().spriteColor = new Color(1f, 1f, 1f, 1f);
    this.FadeInSprite("FadeOutToBlack", 0f, time);
  }

  public void FadeOutBackgroundMusic(float time)
  {
    BackgroundMusic.Instance.FadeOutBackgroundMusic(time);
  }

  public void FadeOutBackgroundMusicTwo(float time)
  {
    BackgroundMusic.Instance.FadeOutBackgroundMusicTwo(time);
  }

  public static void FadeOutGlobalMusic(float time)
  {
    BackgroundMusic.FadeOutGlobalMusic(time);
  }

  public void FadeOutSprite(string ObjectName, float time)
  {
    GameObject obj = GameObject.Find(ObjectName);
    obj.GetComponent<SpriteTranslator>().FadeOutSprite(time);
  }

  /// <summary>
  /// Enum names "Top", "Bottom", "Left" and "Right" are exactly the keywords Face(string, string)
  /// checks for.
  /// </summary>
  public void Face(string objOrChar, AO.FacingDir direction)
  {
    this.Face(objOrChar, direction.ToString());
  }

  public AO.FacingDir GetCharacterFacingDir(string character)
  {
    return this.GetCharacterFacingDir(GameObject.Find(character));
  }

  /// <summary>
  /// Maps the walking animation's facing word to the enum; an unknown word is logged and treated as
  /// Bottom.
  /// </summary>
  public AO.FacingDir GetCharacterFacingDir(GameObject Character)
  {
    switch (Character.GetComponent<CharacterWalkingAnimation>().currentFacing) {
      case "up":
        return AO.FacingDir.Top;
      case "down":
        return AO.FacingDir.Bottom;
      case "left":
        return AO.FacingDir.Left;
      case "right":
        return AO.FacingDir.Right;
      default:
        UnityEngine.Debug.Log("Error invalid direction");
        return AO.FacingDir.Bottom;
    }
  }

  /// <summary>
  /// The walking animation, if the object has one, is switched off before the new sprite is set and
  /// stays off until something enables it again.
  /// </summary>
  public void FaceAndShowSprite(string character, AO.FacingDir direction, string newSpriteName)
  {
    GameObject characterObj = GameObject.Find(character);
    this.Face(character, direction.ToString());
    CharacterWalkingAnimation walkingAnimation = characterObj.GetComponent<CharacterWalkingAnimation>();
    if (walkingAnimation != null) {
      walkingAnimation.enabled = false;
    }
    characterObj.GetComponent<SpriteTranslator>().SetSprite(newSpriteName);
  }

  /// <summary>
  /// Throws obj in an arc: inner rises lobAmnt over the first half with easeOutQuad and falls back
  /// over the second half with easeInCubic, while obj slides linearly to destination and
  /// innerRotate spins. With time 2 and lobAmnt 30, inner goes up 30 in 1 s and down 30 by 2 s. The
  /// wait adds 0.1 s to cover the spin tween.
  /// </summary>
  public IEnumerator lobObject(GameObject obj, GameObject inner, GameObject innerRotate, Vector3 destination, float rotationAmnt, float lobAmnt, float time)
  {
    innerRotate.GetComponent<SpriteTranslator>().enabled = true;
    float halfTime = time / 2f;
    iTween.MoveBy(inner, iTween.Hash("y", lobAmnt, "time", halfTime, "easeType", iTween.EaseType.easeOutQuad));
    iTween.MoveBy(inner, iTween.Hash("y", -lobAmnt, "time", halfTime, "delay", halfTime, "easeType", iTween.EaseType.easeInCubic));
    iTween.RotateBy(innerRotate, iTween.Hash("z", rotationAmnt, "time", time + 0.1f));
    iTween.MoveTo(obj, iTween.Hash("position", destination, "time", time, "easeType", iTween.EaseType.linear));
    yield return new WaitForSeconds(time + 0.1f);
  }

  /// <summary>
  /// obj2 is either a direction keyword, which aims at the child "Manual Facing
  /// Targets/&lt;dir&gt;", or the name of any scene object. Objects without an AngleToTarget are
  /// left as they are.
  /// </summary>
  public void Face(string obj1, string obj2)
  {
    GameObject gameObject = GameObject.Find(obj1);
    if (gameObject == null) {
      return;
    }
    if (!gameObject.GetComponent<AngleToTarget>()) {
      return;
    }
    GameObject targetObj;
    switch (obj2) {
      case "Top":
        targetObj = gameObject.transform.Find("Manual Facing Targets/Top").gameObject;
        break;
      case "Bottom":
        targetObj = gameObject.transform.Find("Manual Facing Targets/Bottom").gameObject;
        break;
      case "Left":
        targetObj = gameObject.transform.Find("Manual Facing Targets/Left").gameObject;
        break;
      case "Right":
        targetObj = gameObject.transform.Find("Manual Facing Targets/Right").gameObject;
        break;
      default:
        targetObj = GameObject.Find(obj2);
        break;
    }
    if (gameObject == null || targetObj == null) {
      return;
    }
    AngleToTarget angleToTarget = gameObject.GetComponent<AngleToTarget>();
    angleToTarget.target = targetObj.transform;
    // Update is called directly so the new angle is worked out now rather than on the next frame,
    // before StopAndFaceAuto picks the facing.
    angleToTarget.Update();
    gameObject.GetComponent<CharacterWalkingAnimation>().StopAndFaceAuto();
    // When the player is turned toward something, that thing also becomes the active interaction
    // object.
    if (gameObject.tag == "Player") {
      InteractionDialogue.SetActiveObject(targetObj);
    }
  }

  /// <summary>
  /// Moves at speed units per second until the object is within 1 unit of the target on both x and
  /// z; y is not checked. A destroyed transform ends the loop.
  /// </summary>
  public IEnumerator MoveObjTowards(Transform obj1, Vector3 targVector3, float speed)
  {
    this.movingObj = true;
    while (obj1 != null && (Mathf.Abs(obj1.position.x - targVector3.x) > 1f || Mathf.Abs(obj1.position.z - targVector3.z) > 1f)) {
      obj1.position = Vector3.MoveTowards(obj1.position, targVector3, speed * Time.deltaTime);
      yield return null;
    }
    this.movingObj = false;
  }

  public IEnumerator MoveobjTowardsOverTime(Vector3 destination, string obj, float time)
  {
    GameObject foundObj = GameObject.Find(obj);
    yield return base.StartCoroutine(this.MoveobjTowardsOverTime(destination, foundObj, time));
  }

  public IEnumerator MoveobjTowardsOverTime(Vector2 destination, string obj, float time)
  {
    yield return base.StartCoroutine(this.MoveobjTowardsOverTime(destination, GameObject.Find(obj), time));
  }

  /// <summary>
  /// The 2D destination keeps the object's current height.
  /// </summary>
  public IEnumerator MoveobjTowardsOverTime(Vector2 destination, GameObject obj, float time)
  {
    Vector3 destination3d = new Vector3(destination.x, obj.transform.position.y, destination.y);
    yield return base.StartCoroutine(this.MoveobjTowardsOverTime(destination3d, obj, time));
  }

  /// <summary>
  /// Existing iTween tweens on obj are stopped first. For the main camera, the follow component is
  /// pointed at a temporary object that starts at the current follow target, or at the camera's x
  /// and z with y 0 when follow is off, and that object is tweened. A time of 0 instead turns
  /// follow off and sets the camera's own position after one frame. Either way follow ends disabled
  /// and its old target is restored. Any other object is tweened directly, carrying an
  /// AdjustPixelMovement that is destroyed afterwards.
  /// </summary>
  public IEnumerator MoveobjTowardsOverTime(Vector3 destination, GameObject obj, float time, iTween.EaseType easeType)
  {
    iTween.Stop(obj);
    Camera mainCam = Camera.main;
    if (obj == mainCam.gameObject) {
      CameraFollowGeneric camFollow = mainCam.GetComponent<CameraFollowGeneric>();
      Transform previousTarget = camFollow.target;
      GameObject tempObj = new GameObject("tempObj");
      if (camFollow.enabled) {
        tempObj.transform.position = camFollow.target.position;
      } else {
        tempObj.transform.position = new Vector3(mainCam.transform.position.x, 0f, mainCam.transform.position.z);
      }
      camFollow.target = tempObj.transform;
      // Follow has to be on for the camera to track the temporary object.
      AO.Instance.EnableCameraFollow();
      if (time == 0f) {
        camFollow.enabled = false;
        yield return null;
        mainCam.transform.position = destination;
      } else {
        yield return null;
        iTween.MoveTo(tempObj, iTween.Hash("time", time, "easetype", easeType, "position", destination));
      }
      // The extra 0.1 s allows the iTween move to finish before the target is swapped back.
      yield return new WaitForSeconds(time + 0.1f);
      camFollow.enabled = false;
      camFollow.target = previousTarget;
      UnityEngine.Object.Destroy(tempObj);
    } else {
      if (!base.GetComponent<AdjustPixelMovement>()) {
        obj.AddComponent<AdjustPixelMovement>();
      }
      if (time == 0f) {
        obj.transform.position = destination;
      } else {
        iTween.MoveTo(obj, iTween.Hash("time", time, "easetype", easeType, "position", destination));
      }
      yield return new WaitForSeconds(time);
      UnityEngine.Object.Destroy(obj.GetComponent<AdjustPixelMovement>());
    }
  }

  /// <summary>
  /// Same as the eased overload with a linear curve.
  /// </summary>
  public IEnumerator MoveobjTowardsOverTime(Vector3 destination, GameObject obj, float time)
  {
    yield return base.StartCoroutine(this.MoveobjTowardsOverTime(destination, obj, time, iTween.EaseType.linear));
  }

  /// <summary>
  /// Lerps the local position using elapsed / time, then sets newPos exactly so the end point does
  /// not depend on frame timing; a time of 0 or less jumps straight there.
  /// </summary>
  public IEnumerator MoveObjectOverTimeLerpLocal(Transform obj, Vector3 newPos, float time)
  {
    if (time > 0f) {
      Vector3 startPos = obj.localPosition;
      float elapsed = 0f;
      while (elapsed < time) {
        obj.localPosition = Vector3.Lerp(startPos, newPos, elapsed / time);
        elapsed += Time.deltaTime;
        yield return null;
      }
    }
    obj.localPosition = newPos;
  }

  public IEnumerator MoveObjectOverTimeLerp(Transform obj, Vector3 newPos, float time)
  {
    if (time > 0f) {
      Vector3 startPos = obj.position;
      float elapsed = 0f;
      while (elapsed < time) {
        obj.position = Vector3.Lerp(startPos, newPos, elapsed / time);
        elapsed += Time.deltaTime;
        yield return null;
      }
    }
    obj.position = newPos;
  }

  /// <summary>
  /// Only x and z are lerped; y is re-read from the object each frame, so height changes made
  /// during the move are kept.
  /// </summary>
  public IEnumerator MoveObjectOverTimeLerp(Transform obj, Vector2 newPos, float time)
  {
    if (time > 0f) {
      Vector2 startPos = new Vector2(obj.position.x, obj.position.z);
      float elapsed = 0f;
      while (elapsed < time) {
        Vector2 lerped = Vector2.Lerp(startPos, newPos, elapsed / time);
        obj.position = new Vector3(lerped.x, obj.position.y, lerped.y);
        elapsed += Time.deltaTime;
        yield return null;
      }
    }
    obj.position = new Vector3(newPos.x, obj.position.y, newPos.y);
  }

  /// <summary>
  /// Follow is turned off before the move and left off afterwards.
  /// </summary>
  public IEnumerator MoveMainCameraToPosOverTime(Vector3 destination, float time)
  {
    AO.Instance.DisableCameraFollow();
    yield return base.StartCoroutine(this.MoveobjTowardsOverTime(destination, Camera.main.gameObject, time));
  }

  public IEnumerator MoveMainCameraToPosOverTime(Vector2 destination, float time)
  {
    AO.Instance.DisableCameraFollow();
    Vector3 destination3d = new Vector3(destination.x, Camera.main.transform.position.y, destination.y);
    yield return base.StartCoroutine(this.MoveobjTowardsOverTime(destination3d, Camera.main.gameObject, time));
  }

  /// <summary>
  /// The destination is the object's x and z taken when the call starts, at the camera's own
  /// height; later movement of obj is not tracked.
  /// </summary>
  public IEnumerator MoveMainCameraToObj(Transform obj1, float speed)
  {
    AO.Instance.DisableCameraFollow();
    Transform camTrans = Camera.main.transform;
    yield return base.StartCoroutine(this.MoveObjTowards(camTrans, new Vector3(obj1.position.x, camTrans.position.y, obj1.position.z), speed));
  }

  /// <summary>
  /// Shows or hides the wait cursor and keeps the waiting flag in step with it.
  /// </summary>
  public static void MouseWaitIcon(bool trigger)
  {
    AO.cursor.MouseWaitIcon(trigger);
    if (trigger) {
      AO.waiting = true;
    } else {
      AO.waiting = false;
    }
  }

  /// <summary>
  /// Walks the player up to gameobj before an interaction. A positive distanceToOverrideMoveTo
  /// turns the player toward the Interactor, and from that distance on the coroutine stops without
  /// walking. With useAutoMoveToPoint and a pathfinding node near the object, the object's own
  /// position becomes the target and a long stop distance is set. Vector3.zero means no move point.
  /// The walk only happens at 20 or more units from the object, or when moveToPointExact is set: at
  /// 12 units without exact, the player only turns to face it.
  /// </summary>
  public IEnumerator movetopointfunction(Vector3 moveToPoint, bool overrideMoveToPoint, bool moveToPointExact, GameObject gameobj, bool playAnimation)
  {
    Vector3 targetPos = moveToPoint;
    Interactor interactor = gameobj.GetComponent<Interactor>();
    if (interactor) {
      if (interactor.distanceToOverrideMoveTo > 0f) {
        float distance = Vector3.Distance(AO.player.transform.position, interactor.transform.position);
        this.Face(AO.player.name, interactor.name);
        yield return null;
        if (distance >= interactor.distanceToOverrideMoveTo) {
          yield break;
        }
      }
      if (interactor.useAutoMoveToPoint && AstarPath.active.GetNearest(gameobj.transform.position, Pathfinding.NNConstraint.Default).node != null) {
        targetPos = gameobj.transform.position;
        AO.player.GetComponent<AIFollowNew>().SetLongStopDist();
      }
    }
    if (targetPos != Vector3.zero && !overrideMoveToPoint) {
      float distancecheck = Vector3.Distance(AO.player.transform.position, gameobj.transform.position);
      if (distancecheck >= 20f || moveToPointExact) {
        yield return base.StartCoroutine(this.AIWalkToPoint(targetPos));
        yield return null;
      }
      this.Face(AO.player.name, gameobj.name);
      if (InteractionDialogue.Instance.interactionType != "mouseTalk" && playAnimation) {
        yield return base.StartCoroutine(this.playerInteractAni());
      }
    }
    // The stop distance is reset unless the player is in follow mode; the early exit above skips
    // this.
    if (!AO.player.GetComponent<AIFollowNew>().isFollowing) {
      AO.player.GetComponent<AIFollowNew>().SetRegStopDist();
    }
  }

  /// <summary>
  /// Keeps the 2D camera's height and moves only its x and z.
  /// </summary>
  public IEnumerator MoveTwoDCameraToObj(Transform obj1, float speed)
  {
    Transform camTrans = AO.camera2d.transform;
    yield return base.StartCoroutine(this.MoveObjTowards(camTrans, new Vector3(obj1.position.x, camTrans.position.y, obj1.position.z), speed));
  }

  public IEnumerator MoveTwoDCameraToVector2(Vector2 newPosXZ, float time)
  {
    Vector3 destination = new Vector3(newPosXZ.x, AO.camera2d.transform.position.y, newPosXZ.y);
    yield return base.StartCoroutine(this.MoveobjTowardsOverTime(destination, AO.camera2d.gameObject, time));
  }

  /// <summary>
  /// The destination is the main camera's position when the call starts.
  /// </summary>
  public IEnumerator Move2dCameraBackToMainCam(float time)
  {
    yield return base.StartCoroutine(this.MoveobjTowardsOverTime(Camera.main.transform.position, AO.camera2d.gameObject, time));
  }

  public void Force2dCamBackToMainCam()
  {
    AO.camera2d.transform.position = Camera.main.transform.position;
  }

  /// <summary>
  /// Inventory is saved and the save controller prepared before the scene changes, then unused
  /// assets are unloaded.
  /// </summary>
  public static void LoadNewLevel(string levelName)
  {
    if (Inventory.Instance != null) {
      Inventory.Instance.SaveCurrentInventoryToCurrentPlayer();
    }
    GenericSaveController.Instance.SetupForNewLevel();
    Application.LoadLevel(levelName);
    Resources.UnloadUnusedAssets();
  }

  /// <summary>
  /// The state override is set before the load so that the loaded level can read it.
  /// </summary>
  public static void LoadNewLevel(string levelName, string state)
  {
    SceneStatesController.overrideStateOnLevelLoad = state;
    AO.LoadNewLevel(levelName);
  }

  /// <summary>
  /// Shows a narration line for a time based on its length. The text is set while transparent, and
  /// the border is sized 30 units larger than the text rect after one frame. The box is shown by
  /// moving it to local x 0 and hidden by moving it to x 4000. The wait goes through Wait, so the 3
  /// s floor applies and cancelWait ends it early.
  /// </summary>
  public IEnumerator NarrationBoxAutoWaitTime(string text)
  {
    SpriteFontTranslator narrationText = AO.narrationTextBox.GetComponent<SpriteFontTranslator>();
    narrationText.Transparency = 0f;
    narrationText.text = AO.narrationTextBox.GetComponent<Ex2dWrapText>().WrapText(text);
    yield return null;
    this.narrationBorder.width = narrationText.textRect.width + 30f;
    this.narrationBorder.height = narrationText.textRect.height + 30f;
    narrationText.enabled = true;
    this.narrationBorder.enabled = true;
    this.narrationFade.enabled = true;
    narrationText.Transparency = 1f;
    Vector3 boxPos = this.narrationTextBoxTrans.localPosition;
    this.narrationTextBoxTrans.localPosition = new Vector3(0f, boxPos.y, boxPos.z);
    yield return base.StartCoroutine(this.Wait(text.Length * menuSystemVer2.textTimer));
    boxPos = this.narrationTextBoxTrans.localPosition;
    this.narrationTextBoxTrans.localPosition = new Vector3(4000f, boxPos.y, boxPos.z);
    this.narrationBorder.enabled = false;
    this.narrationFade.enabled = false;
    narrationText.enabled = false;
  }

  /// <summary>
  /// Shows narration until a click and pauses time-scaled play while it is up. Time.timeScale is
  /// saved before the two frames that let the text be laid out, set to 0 and restored after the
  /// click. WaitForClick polls every frame, which still happens at timeScale 0, whereas Wait would
  /// never end because Time.time stops advancing.
  /// </summary>
  public IEnumerator NarrationBoxToggle(string text, string charc)
  {
    AO.MouseWaitIcon(true);
    float previousTimeScale = Time.timeScale;
    SpriteFontTranslator narrationText = AO.narrationTextBox.GetComponent<SpriteFontTranslator>();
    narrationText.Transparency = 0f;
    narrationText.text = AO.narrationTextBox.GetComponent<Ex2dWrapText>().WrapText(text);
    yield return null;
    yield return null;
    Time.timeScale = 0f;
    this.narrationBorder.width = narrationText.textRect.width + 30f;
    this.narrationBorder.height = narrationText.textRect.height + 30f;
    narrationText.enabled = true;
    this.narrationBorder.enabled = true;
    this.narrationFade.enabled = true;
    narrationText.Transparency = 1f;
    Vector3 boxPos = this.narrationTextBoxTrans.localPosition;
    this.narrationTextBoxTrans.localPosition = new Vector3(0f, boxPos.y, boxPos.z);
    yield return base.StartCoroutine(this.WaitForClick());
    Time.timeScale = previousTimeScale;
    boxPos = this.narrationTextBoxTrans.localPosition;
    this.narrationTextBoxTrans.localPosition = new Vector3(4000f, boxPos.y, boxPos.z);
    this.narrationBorder.enabled = false;
    this.narrationFade.enabled = false;
    narrationText.enabled = false;
  }

  /// <summary>
  /// Sets the flag chars reads to send every speaker to the narration box.
  /// </summary>
  public void NarrationMode(bool toggle)
  {
    if (toggle) {
      AO.controlcenter.GetComponent<GameManager>().narrationMode = true;
    } else {
      AO.controlcenter.GetComponent<GameManager>().narrationMode = false;
    }
  }

  /// <summary>
  /// Like AIWalkToPoint but for a named NPC: same 0.4 s grace before polling, without the extra
  /// final frame.
  /// </summary>
  public IEnumerator NPCWalkToPoint(Vector3 walkToPoint, string NPCName)
  {
    this.NPCWalkToPointNoYield(walkToPoint, NPCName);
    AIFollowNew npcAi = GameObject.Find(NPCName).GetComponent<AIFollowNew>();
    yield return new WaitForSeconds(0.4f);
    while (npcAi.moving) {
      yield return null;
    }
  }

  /// <summary>
  /// Requires a scene object named after the NPC plus "Target", e.g. "Ammut" uses "AmmutTarget",
  /// which is moved to the destination and used as both walk and facing target.
  /// </summary>
  public void NPCWalkToPointNoYield(Vector3 walkToPoint, string NPCName)
  {
    GameObject npcTarget = GameObject.Find(NPCName + "Target");
    npcTarget.transform.position = walkToPoint;
    GameObject npc = GameObject.Find(NPCName);
    CharacterWalkingAnimation characterWalkingAnimation = npc.GetComponent<CharacterWalkingAnimation>();
    AIFollowNew aiFollowNew = npc.GetComponent<AIFollowNew>();
    characterWalkingAnimation.enabled = true;
    aiFollowNew.target = npcTarget.transform;
    npc.GetComponent<AngleToTarget>().target = npcTarget.transform;
    aiFollowNew.StartAIMoving();
  }

  /// <summary>
  /// Plain explosion, laid flat with a rotation of (90, 0, 0).
  /// </summary>
  public static void Play2dExplosion(Vector3 pos, bool sound, Vector2 scale)
  {
    AO.instance.StartCoroutine(AO._Play2DExplosion(pos, sound, scale, false, new Vector3(90f, 0f, 0f)));
  }

  public static void Play2dExplosion3dLayer(Vector3 pos, bool sound, Vector2 scale, Vector3 rot)
  {
    AO.instance.StartCoroutine(AO._Play2DExplosion(pos, sound, scale, true, rot));
  }

  /// <summary>
  /// Loads and spawns the explosion prefab, optionally plays the explode sound at half volume, and
  /// destroys the object after 1.1 s. The 3D-layer version skips the flat rotation and puts the
  /// object on layer 16.
  /// </summary>
  private static IEnumerator _Play2DExplosion(Vector3 pos, bool sound, Vector2 scale, bool cam3d, Vector3 localRot)
  {
    GameObject explosionPrefab = Resources.Load("PreFabs/2dExplosion") as GameObject;
    if (sound) {
      SoundEffects.PlayAudioClip("Sounds/Baste/RobotExplode", 0.5f);
    }
    GameObject explosion = UnityEngine.Object.Instantiate(explosionPrefab) as GameObject;
    SpriteTranslator explosionSprite = explosion.GetComponent<SpriteTranslator>();
    explosionSprite.enabled = true;
    explosionSprite.scale = scale;
    Transform explosionTrans = explosion.transform;
    if (!cam3d) {
      explosionTrans.localEulerAngles = new Vector3(90f, 0f, 0f);
    }
    if (cam3d) {
      explosion.layer = 16;
    }
    explosionTrans.position = pos;
    SpriteAnimationTranslator explosionAnim = explosion.GetComponent<SpriteAnimationTranslator>();
    explosionAnim.enabled = true;
    explosionAnim.PlayAnim("Explosion2d");
    yield return new WaitForSeconds(1.1f);
    UnityEngine.Object.Destroy(explosion);
  }

  public static void PlayAudioClip(string clipName, float volume)
  {
    SoundEffects.PlayAudioClip(clipName, volume);
  }

  public static void PlayAudioClipReverse(string clipName, float volume)
  {
    SoundEffects.PlayAudioClipReverse(clipName, volume);
  }

  /// <summary>
  /// Plays at full volume.
  /// </summary>
  public static void PlayAudioClip(string clipName)
  {
    AO.PlayAudioClip(clipName, 1f);
  }

  /// <summary>
  /// Static wrapper so callers can wait until the clip finishes.
  /// </summary>
  public static IEnumerator PlayAudioClipYield(string clipName, float volume)
  {
    yield return AO.instance.StartCoroutine(SoundEffects.PlayAudioClipYield(clipName, volume));
  }

  public static void PlayRepeatingSound(string audClip, string id)
  {
    SoundEffects.PlayRepeatingSound(audClip, id);
  }

  public static void PlaySuccessSound()
  {
    SoundEffects.PlaySuccessSound();
  }

  public void PlayBackgroundMusicOne()
  {
    BackgroundMusic.Instance.PlayBackgroundMusicOne();
  }

  public void PlayBackgroundMusicTwo()
  {
    BackgroundMusic.Instance.PlayBackgroundMusicTwo();
  }

  /// <summary>
  /// Facing and walking animation are switched off so they cannot replace the clip being played.
  /// </summary>
  public void PlayCharacterAnim(GameObject character, string ani)
  {
    AngleToTarget angleToTarget = character.GetComponent<AngleToTarget>();
    CharacterWalkingAnimation characterWalkingAnimation = character.GetComponent<CharacterWalkingAnimation>();
    SpriteAnimationTranslator spriteAnimationTranslator = character.GetComponent<SpriteAnimationTranslator>();
    angleToTarget.enabled = false;
    characterWalkingAnimation.enabled = false;
    spriteAnimationTranslator.enabled = true;
    spriteAnimationTranslator.PlayAnim(ani);
  }

  /// <summary>
  /// Builds the player's reach clip name from player name, a direction part and the override
  /// suffix: "Bik" facing left with no override plays "Bik_SideArm". A direction other than the
  /// four listed plays nothing, but the 1 s wait and StopCharacterAnim still run.
  /// </summary>
  protected IEnumerator playerInteractAni()
  {
    yield return null;
    AO.player.GetComponent<CharacterWalkingAnimation>().StopFace(AO.player.GetComponent<AngleToTarget>().movingdir);
    string overrideAni = AO.player.GetComponent<CharacterAISettings>().overrideInteractionAni;
    switch (AO.player.GetComponent<AngleToTarget>().movingdir) {
      case "left":
      case "right":
        this.PlayCharacterAnim(AO.player, AO.player.name + "_SideArm" + overrideAni);
        break;
      case "up":
        this.PlayCharacterAnim(AO.player, AO.player.name + "_BackArm" + overrideAni);
        break;
      case "down":
        this.PlayCharacterAnim(AO.player, AO.player.name + "_FrontArm" + overrideAni);
        break;
    }
    yield return new WaitForSeconds(1f);
    this.StopCharacterAnim(AO.player);
  }

  /// <summary>
  /// Same as the player version for any named character, with OverrideAnimationCharacterName
  /// replacing the name used in the clip when it is set, and without the StopFace step.
  /// </summary>
  public IEnumerator PlayCharacterInteractionAni(string character)
  {
    yield return null;
    GameObject characterObj = GameObject.Find(character);
    CharacterAISettings aiSettings = characterObj.GetComponent<CharacterAISettings>();
    string aniCharacterName = character;
    if (!string.IsNullOrEmpty(aiSettings.OverrideAnimationCharacterName)) {
      aniCharacterName = aiSettings.OverrideAnimationCharacterName;
    }
    string overrideAni = aiSettings.overrideInteractionAni;
    switch (characterObj.GetComponent<AngleToTarget>().movingdir) {
      case "left":
      case "right":
        this.PlayCharacterAnim(characterObj, aniCharacterName + "_SideArm" + overrideAni);
        break;
      case "up":
        this.PlayCharacterAnim(characterObj, aniCharacterName + "_BackArm" + overrideAni);
        break;
      case "down":
        this.PlayCharacterAnim(characterObj, aniCharacterName + "_FrontArm" + overrideAni);
        break;
    }
    yield return new WaitForSeconds(1f);
    this.StopCharacterAnim(characterObj);
  }

  /// <summary>
  /// Plays the same reach clip but switches the current clip to loop and never stops it;
  /// StopCharacterAnim ends it.
  /// </summary>
  public void PlayCharacterInteractionAniLooping(string character)
  {
    GameObject characterObj = GameObject.Find(character);
    CharacterAISettings aiSettings = characterObj.GetComponent<CharacterAISettings>();
    string aniCharacterName = character;
    if (!string.IsNullOrEmpty(aiSettings.OverrideAnimationCharacterName)) {
      aniCharacterName = aiSettings.OverrideAnimationCharacterName;
    }
    string overrideAni = aiSettings.overrideInteractionAni;
    switch (characterObj.GetComponent<AngleToTarget>().movingdir) {
      case "left":
      case "right":
        this.PlayCharacterAnim(characterObj, aniCharacterName + "_SideArm" + overrideAni);
        break;
      case "up":
        this.PlayCharacterAnim(characterObj, aniCharacterName + "_BackArm" + overrideAni);
        break;
      case "down":
        this.PlayCharacterAnim(characterObj, aniCharacterName + "_FrontArm" + overrideAni);
        break;
    }
    characterObj.GetComponent<exSpriteAnimation>().GetCurrentAnimation().wrapMode = WrapMode.Loop;
  }

  public void PlaySpriteAnimation(GameObject obj, string animation)
  {
    obj.GetComponent<SpriteAnimationTranslator>().PlayAnim(animation);
  }

  public void PlaySpriteAnimation(string obj, string animation)
  {
    this.PlaySpriteAnimation(GameObject.Find(obj), animation);
  }

  /// <summary>
  /// Needs a child called "GearItem" holding a CharacterGearDisplay.
  /// </summary>
  public static void PutOnGearItem(string characterName, string itemName)
  {
    GameObject obj = GameObject.Find(characterName);
    obj.transform.Find("GearItem").GetComponent<CharacterGearDisplay>().NewGearItem(itemName);
  }

  public static void TakeOffGearItem(string characterName)
  {
    GameObject obj = GameObject.Find(characterName);
    obj.transform.Find("GearItem").GetComponent<CharacterGearDisplay>().TurnOffGearItem();
  }

  /// <summary>
  /// Glides the camera back to its follow target instead of snapping. It waits until IsMoving says
  /// the camera is still, adding that component if missing, then follows a temporary object placed
  /// at the camera's x, height 2 and z minus adjustZpos. It tweens that object to the original
  /// target's position taken at that moment, then restores the real target and follow. With the
  /// camera at (100, y, 50) and adjustZpos 20, the temporary object starts at (100, 2, 30).
  /// </summary>
  public IEnumerator ReturnCameraToFollowTarget(float time)
  {
    if (!Camera.main.GetComponent<IsMoving>()) {
      Camera.main.gameObject.AddComponent<IsMoving>();
    }
    while (Camera.main.GetComponent<IsMoving>().itsmoving) {
      yield return null;
    }
    AO.Instance.DisableCameraFollow();
    CameraFollowGeneric camFollow = Camera.main.GetComponent<CameraFollowGeneric>();
    Transform originalTarget = camFollow.target;
    Vector3 camPos = Camera.main.transform.position;
    GameObject tempObj = new GameObject("tempObjReturn");
    tempObj.transform.position = new Vector3(camPos.x, 2f, camPos.z - camFollow.adjustZpos);
    camFollow.target = tempObj.transform;
    AO.Instance.EnableCameraFollow();
    yield return null;
    iTween.MoveTo(tempObj, iTween.Hash("time", time, "easetype", "linear", "position", originalTarget.position));
    yield return new WaitForSeconds(time);
    camFollow.target = originalTarget;
    UnityEngine.Object.Destroy(tempObj);
    AO.Instance.EnableCameraFollow();
  }

  /// <summary>
  /// The new target is set while follow is off, so the camera then glides to it through
  /// ReturnCameraToFollowTarget.
  /// </summary>
  public IEnumerator ChangeCamFollowTarget(Transform newTarget, float moveCamToNewTargTime)
  {
    AO.Instance.DisableCameraFollow();
    yield return null;
    Camera.main.GetComponent<CameraFollowGeneric>().target = newTarget;
    yield return base.StartCoroutine(AO.Instance.ReturnCameraToFollowTarget(moveCamToNewTargTime));
  }

  /// <summary>
  /// Sets the four camera bounds and whether they are enforced.
  /// </summary>
  public void SetNewCameraFollowConstraints(float rightMax, float leftMax, float topMax, float bottomMax, bool limitMovement)
  {
    CameraFollowGeneric cameraFollowGeneric = Camera.main.GetComponent<CameraFollowGeneric>();
    cameraFollowGeneric.RightMax = rightMax;
    cameraFollowGeneric.LeftMax = leftMax;
    cameraFollowGeneric.TopMax = topMax;
    cameraFollowGeneric.BottomMax = bottomMax;
    cameraFollowGeneric.limit = limitMovement;
  }

  /// <summary>
  /// A comma list sets every named object to the same state. With a single name, a missing object
  /// is logged and left alone.
  /// </summary>
  public static void SetObjectState(string ObjectName, int newState)
  {
    if (ObjectName.Contains(",")) {
      // Spaces next to the commas are trimmed by splitStringToArray, so "A, B" names "A" and "B".
      string[] array = AO.splitStringToArray(ObjectName, ',');
      for (int i = 0; i < array.Length; i++) {
        string name = array[i];
        GameObject stateObj = GameObject.Find(name);
        stateObj.GetComponent<Interactor>().objectState = newState;
      }
    } else {
      GameObject stateObj = GameObject.Find(ObjectName);
      if (stateObj == null) {
        UnityEngine.Debug.Log("Error in XML " + ObjectName);
        return;
      }
      stateObj.GetComponent<Interactor>().objectState = newState;
    }
  }

  /// <summary>
  /// Throws when the object is missing or has no Interactor.
  /// </summary>
  public static int GetObjectState(string objectName)
  {
    return GameObject.Find(objectName).GetComponent<Interactor>().objectState;
  }

  public static int GetObjectState(GameObject obj)
  {
    return obj.GetComponent<Interactor>().objectState;
  }

  /// <summary>
  /// Accepts one name or a comma list, like the other toggles below.
  /// </summary>
  public static void TurnOnSprite(string ObjectName)
  {
    if (ObjectName.Contains(",")) {
      string[] array = AO.splitStringToArray(ObjectName, ',');
      for (int i = 0; i < array.Length; i++) {
        GameObject.Find(array[i]).GetComponent<SpriteTranslator>().enabled = true;
      }
    } else {
      GameObject.Find(ObjectName).GetComponent<SpriteTranslator>().enabled = true;
    }
  }

  public static void TurnOffSprite(string ObjectName)
  {
    if (ObjectName.Contains(",")) {
      string[] array = AO.splitStringToArray(ObjectName, ',');
      for (int i = 0; i < array.Length; i++) {
        GameObject.Find(array[i]).GetComponent<SpriteTranslator>().enabled = false;
      }
    } else {
      GameObject.Find(ObjectName).GetComponent<SpriteTranslator>().enabled = false;
    }
  }

  public static void TurnOnSpriteAndCollider(string Objectname)
  {
    if (Objectname.Contains(",")) {
      string[] array = AO.splitStringToArray(Objectname, ',');
      for (int i = 0; i < array.Length; i++) {
        AO.SetSpriteAndCollider(GameObject.Find(array[i]), true);
      }
    } else {
      AO.SetSpriteAndCollider(GameObject.Find(Objectname), true);
    }
  }

  public static void TurnOffSpriteAndCollider(string Objectname)
  {
    if (Objectname.Contains(",")) {
      string[] array = AO.splitStringToArray(Objectname, ',');
      for (int i = 0; i < array.Length; i++) {
        AO.SetSpriteAndCollider(GameObject.Find(array[i]), false);
      }
    } else {
      AO.SetSpriteAndCollider(GameObject.Find(Objectname), false);
    }
  }

  /// <summary>
  /// The generic collider and any BoxCollider are both set, so an object with a BoxCollider plus
  /// another collider type gets both changed.
  /// </summary>
  private static void SetSpriteAndCollider(GameObject obj, bool enable)
  {
    obj.GetComponent<SpriteTranslator>().enabled = enable;
    if (obj.collider != null) {
      obj.collider.enabled = enable;
    }
    BoxCollider boxCollider = obj.GetComponent<BoxCollider>();
    if (boxCollider) {
      boxCollider.enabled = enable;
    }
  }

  /// <summary>
  /// Turns off the trigger's colliders and its Interactor, when it has one, so it neither fires nor
  /// accepts clicks.
  /// </summary>
  public static void TurnOffTriggerCollider(string triggerName)
  {
    if (triggerName.Contains(",")) {
      string[] array = AO.splitStringToArray(triggerName, ',');
      for (int i = 0; i < array.Length; i++) {
        GameObject trigger = GameObject.Find(array[i]);
        BoxCollider boxCollider = trigger.GetComponent<BoxCollider>();
        if (boxCollider) {
          boxCollider.enabled = false;
        }
        trigger.collider.enabled = false;
        Interactor interactor = trigger.GetComponent<Interactor>();
        if (interactor) {
          interactor.enabled = false;
        }
      }
    } else {
      GameObject trigger = GameObject.Find(triggerName);
      trigger.collider.enabled = false;
      BoxCollider boxCollider = trigger.GetComponent<BoxCollider>();
      if (boxCollider) {
        boxCollider.enabled = false;
      }
      Interactor interactor = trigger.GetComponent<Interactor>();
      if (interactor) {
        interactor.enabled = false;
      }
    }
  }

  public static void TurnOnTriggerCollider(string triggerName)
  {
    if (triggerName.Contains(",")) {
      string[] array = AO.splitStringToArray(triggerName, ',');
      for (int i = 0; i < array.Length; i++) {
        AO.EnableTrigger(GameObject.Find(array[i]));
      }
    } else {
      AO.EnableTrigger(GameObject.Find(triggerName));
    }
  }

  /// <summary>
  /// Reverses TurnOffTriggerCollider for one object.
  /// </summary>
  private static void EnableTrigger(GameObject trigger)
  {
    trigger.collider.enabled = true;
    BoxCollider boxCollider = trigger.GetComponent<BoxCollider>();
    if (boxCollider) {
      boxCollider.enabled = true;
    }
    Interactor interactor = trigger.GetComponent<Interactor>();
    if (interactor) {
      interactor.enabled = true;
    }
  }

  /// <summary>
  /// Removes one space on each side of every separator, then splits: "A, B ,C" becomes "A,B,C" and
  /// then A, B and C. Only one space per side goes, so "A,  B" keeps " B"; spaces at either end of
  /// the whole string stay, and ",," yields an empty entry.
  /// </summary>
  public static string[] splitStringToArray(string inputString, char splitChar)
  {
    return inputString.Replace(splitChar + " ", string.Empty + splitChar).Replace(" " + splitChar, string.Empty + splitChar).Split(new char[] {
      splitChar
    });
  }

  /// <summary>
  /// Fisher–Yates shuffle in place; Random.Range with int bounds excludes the maximum, so i + 1
  /// lets element i stay where it is. Arrays of length 0 or 1 are unchanged.
  /// </summary>
  public static void RandomizeBuiltinArray(UnityEngine.Object[] arr)
  {
    for (int i = arr.Length - 1; i > 0; i--) {
      int swapIndex = UnityEngine.Random.Range(0, i + 1);
      UnityEngine.Object temp = arr[i];
      arr[i] = arr[swapIndex];
      arr[swapIndex] = temp;
    }
  }

  /// <summary>
  /// C# remainder keeps the sign, so -3 % 2 is -1 and negatives are still classified correctly.
  /// </summary>
  public static bool IsEven(int value)
  {
    return value % 2 == 0;
  }

  /// <summary>
  /// Empty text does nothing, not even startdialogue. Otherwise: startdialogue, 0.1 s pause, the
  /// line through chars, then enddialogue.
  /// </summary>
  public IEnumerator Speak(string character, string text, GameObject gameobj)
  {
    if (text != string.Empty) {
      this.startdialogue(gameobj);
      yield return new WaitForSeconds(0.1f);
      this.waittrigger = true;
      yield return base.StartCoroutine(this.chars(text, character));
      this.enddialogue(gameobj);
      this.waittrigger = false;
    }
  }

  /// <summary>
  /// Unlike Speak, this neither skips empty text nor calls startdialogue or enddialogue, so gameobj
  /// is not used.
  /// </summary>
  public IEnumerator SpeakEvent(string character, string text, GameObject gameobj)
  {
    yield return new WaitForSeconds(0.1f);
    this.waittrigger = true;
    yield return base.StartCoroutine(this.chars(text, character));
    this.waittrigger = false;
  }

  /// <summary>
  /// A null object means the player. The player turns to face the other object only when it is not
  /// the player and its walking animation is enabled.
  /// </summary>
  public void startdialogue(GameObject gameobj)
  {
    AO.clickcheck = 1;
    if (gameobj == null) {
      gameobj = AO.player;
    }
    if (gameobj.GetComponent<Interactor>() != null) {
      gameobj.GetComponent<Interactor>().activeobject = true;
    }
    if (gameobj.tag != "Player" && AO.player.GetComponent<CharacterWalkingAnimation>().enabled) {
      AO.player.GetComponent<AngleToTarget>().NewTarget(gameobj.transform);
      AO.player.GetComponent<CharacterWalkingAnimation>().StopFace(AO.player.GetComponent<AngleToTarget>().movingdir);
    }
  }

  /// <summary>
  /// Runs the zoomed object's toggle on this instance without waiting for it.
  /// </summary>
  public static void StartZoomedObject(string objName, bool withInteractionMenus)
  {
    if (withInteractionMenus) {
      AO.instance.StartCoroutine(GameObject.Find(objName).GetComponent<ZoomedInteractionToggle>().ToggleWithInteraction());
    } else {
      AO.instance.StartCoroutine(GameObject.Find(objName).GetComponent<ZoomedInteractionToggle>().Toggle());
    }
  }

  /// <summary>
  /// The player is stopped through its own method; any other character is found by name and
  /// force-stopped.
  /// </summary>
  public void StopAIMoving(string Character)
  {
    if (Character == AO.player.name) {
      this.StopPlayerCharacterMoving();
      return;
    }
    Transform characterTrans = GameObject.Find(Character).transform;
    characterTrans.GetComponent<AIFollowNew>().ForceStop();
  }

  /// <summary>
  /// Undoes PlayCharacterAnim only in part: AngleToTarget is re-enabled, but
  /// CharacterWalkingAnimation is not.
  /// </summary>
  public void StopCharacterAnim(GameObject character)
  {
    SpriteAnimationTranslator spriteAnimationTranslator = character.GetComponent<SpriteAnimationTranslator>();
    CharacterWalkingAnimation characterWalkingAnimation = character.GetComponent<CharacterWalkingAnimation>();
    AngleToTarget angleToTarget = character.GetComponent<AngleToTarget>();
    spriteAnimationTranslator.StopAnimation();
    characterWalkingAnimation.StopAndFaceAuto();
    angleToTarget.enabled = true;
  }

  public void StopCharacterAutoWalkAnimation(GameObject character)
  {
    character.GetComponent<CharacterWalkingAnimation>().allowAutoWalkingAnimation = false;
  }

  public void StartCharacterAutoWalkingAnimation(GameObject character)
  {
    character.GetComponent<CharacterWalkingAnimation>().allowAutoWalkingAnimation = true;
  }

  public void StopPlayerCharacterMoving()
  {
    AO.player.GetComponent<AIFollowNew>().ForceStop();
  }

  public static void StopRepeatingSound(string id, float fadeOutTime)
  {
    SoundEffects.StopRepeatingSound(id, fadeOutTime);
  }

  public void StopBackgroundMusic()
  {
    BackgroundMusic.Instance.StopBackgroundMusic();
  }

  public void StopBackgroundMusicTwo()
  {
    BackgroundMusic.Instance.StopBackgroundMusicTwo();
  }

  public void StopSpriteAnimation(GameObject obj)
  {
    obj.GetComponent<SpriteAnimationTranslator>().StopAnimation();
  }

  public void StopSpriteAnimation(string obj)
  {
    this.StopSpriteAnimation(GameObject.Find(obj));
  }

  /// <summary>
  /// Hands control to another character. The old player is saved, moved under "NPC", untagged and
  /// re-aimed at its "&lt;name&gt;Target"; the new one is tagged, aimed at MouseTarget, followed by
  /// the camera, unparented and stored in AO.player before its inventory loads. The action file
  /// path is built from the level and character, e.g. level "Level1" and "Bik" give
  /// "Level1/ActionsAndEventsLevel1_BikControl". With the same name, only the current-item display
  /// is turned off and the colors set.
  /// </summary>
  public void SwitchPlayerControl(string char1)
  {
    GameObject gameObject = GameObject.FindGameObjectWithTag("Player");
    if (gameObject.name != char1) {
      Inventory.Instance.SaveCurrentInventoryToCurrentPlayer();
      gameObject.transform.parent = GameObject.Find("NPC").transform;
      gameObject.tag = "Untagged";
      gameObject.GetComponent<AIFollowNew>().target = GameObject.Find(gameObject.name + "Target").transform;
      gameObject.GetComponent<AngleToTarget>().target = GameObject.Find(gameObject.name + "Target").transform;
      GameObject newPlayer = GameObject.Find(char1);
      newPlayer.tag = "Player";
      newPlayer.GetComponent<AngleToTarget>().target = GameObject.Find("MouseTarget").transform;
      newPlayer.GetComponent<AIFollowNew>().target = GameObject.Find("MouseTarget").transform;
      Camera.main.gameObject.GetComponent<CameraFollowGeneric>().target = newPlayer.transform;
      AO.controlcenter.GetComponent<InteractionDialogue>().defaultcharacterspeaking = newPlayer.name;
      newPlayer.transform.parent = null;
      AO.player = newPlayer;
      Inventory.Instance.loadCurrentPlayerInventory();
      AO.controlcenter.GetComponent<InteractionDialogue>().switchPlayer(char1, Application.loadedLevelName + "/ActionsAndEvents" + Application.loadedLevelName + "_" + char1 + "Control");
    }
    if (GameObject.Find("InventoryCurrentInv") != null) {
      GameObject.Find("InventoryCurrentInv").GetComponent<CurrentInvItem>().turnOff();
    }
    this.ChangeColors(char1);
  }

  /// <summary>
  /// Enum names are used as scene object names.
  /// </summary>
  public void SwitchPlayerControl(AO.Players player)
  {
    this.SwitchPlayerControl(player.ToString());
  }

  /// <summary>
  /// Same swap without the interface color change or the current-item display; with changeInv false
  /// the inventory is still saved but neither loaded nor switched to the new action file.
  /// </summary>
  public void SwitchPlayerControlNoInterfaceChange(string char1, bool changeInv)
  {
    GameObject gameObject = GameObject.FindGameObjectWithTag("Player");
    if (gameObject.name != char1) {
      Inventory.Instance.SaveCurrentInventoryToCurrentPlayer();
      gameObject.transform.parent = GameObject.Find("NPC").transform;
      gameObject.tag = "Untagged";
      gameObject.GetComponent<AIFollowNew>().target = GameObject.Find(gameObject.name + "Target").transform;
      gameObject.GetComponent<AngleToTarget>().target = GameObject.Find(gameObject.name + "Target").transform;
      GameObject newPlayer = GameObject.Find(char1);
      newPlayer.tag = "Player";
      newPlayer.GetComponent<AngleToTarget>().target = GameObject.Find("MouseTarget").transform;
      newPlayer.GetComponent<AIFollowNew>().target = GameObject.Find("MouseTarget").transform;
      Camera.main.gameObject.GetComponent<CameraFollowGeneric>().target = newPlayer.transform;
      AO.controlcenter.GetComponent<InteractionDialogue>().defaultcharacterspeaking = newPlayer.name;
      newPlayer.transform.parent = null;
      AO.player = newPlayer;
      if (changeInv) {
        Inventory.Instance.loadCurrentPlayerInventory();
        AO.controlcenter.GetComponent<InteractionDialogue>().switchPlayer(char1, Application.loadedLevelName + "/ActionsAndEvents" + Application.loadedLevelName + "_" + char1 + "Control");
      }
    }
  }

  /// <summary>
  /// Needs a "TalkingContainer/Talking" child or does nothing. When turned on, the child played
  /// follows the walking facing: down uses Talking, right TalkingRight, left TalkingLeft, and up
  /// plays none. An object without a walking animation uses Talking.
  /// </summary>
  public void TalkingAnimate(bool on, GameObject character)
  {
    this.temptalkobj = character.transform.Find("TalkingContainer/Talking");
    if (this.temptalkobj == null) {
      return;
    }
    if (on) {
      if (character.GetComponent<CharacterWalkingAnimation>() != null) {
        CharacterWalkingAnimation characterWalkingAnimation = character.GetComponent<CharacterWalkingAnimation>();
        if (characterWalkingAnimation.currentFacing == "down") {
          this.temptalkobj = character.transform.Find("TalkingContainer/Talking");
          this.temptalkobj.gameObject.animation.Play();
        }
        if (characterWalkingAnimation.currentFacing == "right") {
          this.temptalkobj = character.transform.Find("TalkingContainer/TalkingRight");
          this.temptalkobj.gameObject.animation.Play();
        }
        if (characterWalkingAnimation.currentFacing == "left") {
          this.temptalkobj = character.transform.Find("TalkingContainer/TalkingLeft");
          this.temptalkobj.gameObject.animation.Play();
        }
      } else {
        this.temptalkobj.gameObject.animation.Play();
      }
    } else if (this.temptalkobj != null) {
      this.TurnOffTalkingAnimation(character.transform);
    }
  }

  /// <summary>
  /// Needs all three talking children; each one's animation is stopped and its sprite hidden.
  /// </summary>
  private void TurnOffTalkingAnimation(Transform talkObjTrans)
  {
    Transform talking = talkObjTrans.Find("TalkingContainer/Talking");
    talking.gameObject.animation.Stop();
    talking.GetComponent<SpriteTranslator>().enabled = false;
    Transform talkingRight = talkObjTrans.Find("TalkingContainer/TalkingRight");
    talkingRight.gameObject.animation.Stop();
    talkingRight.GetComponent<SpriteTranslator>().enabled = false;
    Transform talkingLeft = talkObjTrans.Find("TalkingContainer/TalkingLeft");
    talkingLeft.gameObject.animation.Stop();
    talkingLeft.GetComponent<SpriteTranslator>().enabled = false;
  }

  /// <summary>
  /// followingPlayer is set when obj2 is the player, or when obj2 is itself listed as following the
  /// player, one level deep: if A follows the player and B then follows A, B is marked too. Calling
  /// it twice for the same follower adds two entries.
  /// </summary>
  public void Follow(string obj1, string obj2)
  {
    AO.followObject followObject = new AO.followObject();
    followObject.objectName = obj1;
    followObject.isFollowingName = obj2;
    if (obj2 == AO.player.name) {
      followObject.followingPlayer = true;
    }
    for (int i = 0; i < this.followingList.Count; i++) {
      AO.followObject followObject2 = this.followingList[i];
      if (followObject2.objectName == obj2 && followObject2.followingPlayer) {
        followObject.followingPlayer = true;
      }
    }
    this.followingList.Add(followObject);
    GameObject follower = GameObject.Find(obj1);
    follower.GetComponent<AIFollowNew>().StartFollowMode(obj2);
  }

  /// <summary>
  /// Keeps the last entry named obj and removes only that one, so a duplicate added earlier stays
  /// in the list; follow mode ends only if the object still exists.
  /// </summary>
  public void FollowModeOff(string obj)
  {
    AO.followObject followObject = null;
    for (int i = 0; i < this.followingList.Count; i++) {
      AO.followObject followObject2 = this.followingList[i];
      if (followObject2.objectName == obj) {
        followObject = followObject2;
      }
    }
    if (followObject != null) {
      this.followingList.Remove(followObject);
    }
    if (GameObject.Find(obj) != null) {
      GameObject follower = GameObject.Find(obj);
      follower.GetComponent<AIFollowNew>().EndFollowMode();
    }
  }

  /// <summary>
  /// Positive times under 3 s are raised to 3 s, so 1.2 waits 3 s; 0 or a negative time ends
  /// without waiting. Time.time follows timeScale, so the wait stops progressing at timeScale 0.
  /// </summary>
  public IEnumerator Wait(float waitTime)
  {
    if (waitTime < 3f && waitTime > 0f) {
      waitTime = 3f;
    }
    this.cancelWait = false;
    this.endTime = Time.time + waitTime;
    while (Time.time < this.endTime && !this.cancelWait) {
      yield return null;
    }
  }

  /// <summary>
  /// Same as Wait without the 3 s floor.
  /// </summary>
  public IEnumerator WaitExact(float waitTime)
  {
    this.cancelWait = false;
    this.endTime = Time.time + waitTime;
    while (Time.time < this.endTime && !this.cancelWait) {
      yield return null;
    }
  }

  /// <summary>
  /// Ends only when cancelWait becomes true.
  /// </summary>
  public IEnumerator WaitForClick()
  {
    this.cancelWait = false;
    while (!this.cancelWait) {
      yield return null;
    }
  }

  /// <summary>
  /// Same pattern as NPCWalkToPoint's wait, for a character already moving.
  /// </summary>
  public IEnumerator WaitForCharacterToMove(string Character)
  {
    AIFollowNew Ai = GameObject.Find(Character).GetComponent<AIFollowNew>();
    yield return new WaitForSeconds(0.4f);
    while (Ai.moving) {
      yield return null;
    }
    yield return null;
  }

  /// <summary>
  /// Requires an Interactor on gameobj. After 0.4 s, loops until the player stops or is under 15
  /// units from MouseTarget; the first check uses the distance read before the delay. The player
  /// then faces the object and the wait cursor clears after another 0.5 s.
  /// </summary>
  public IEnumerator waitMove(GameObject gameobj)
  {
    AO.MouseWaitIcon(true);
    gameobj.GetComponent<Interactor>().activeobject = true;
    float distToTarget = Vector3.Distance(AO.player.transform.position, AO.mouseTarget.transform.position);
    yield return new WaitForSeconds(0.4f);
    while (distToTarget >= 15f) {
      distToTarget = Vector3.Distance(AO.player.transform.position, AO.mouseTarget.transform.position);
      if (!AO.player.GetComponent<AIFollowNew>().moving) {
        break;
      }
      yield return null;
    }
    AO.player.GetComponent<AngleToTarget>().target = gameobj.transform;
    yield return new WaitForSeconds(0.5f);
    AO.MouseWaitIcon(false);
  }

  /// <summary>
  /// Same as waitMove with a 1-unit arrival distance.
  /// </summary>
  public IEnumerator waitMoveExact(GameObject gameobj)
  {
    AO.MouseWaitIcon(true);
    gameobj.GetComponent<Interactor>().activeobject = true;
    float distToTarget = Vector3.Distance(AO.player.transform.position, AO.mouseTarget.transform.position);
    yield return new WaitForSeconds(0.4f);
    while (distToTarget >= 1f) {
      distToTarget = Vector3.Distance(AO.player.transform.position, AO.mouseTarget.transform.position);
      if (!AO.player.GetComponent<AIFollowNew>().moving) {
        break;
      }
      yield return null;
    }
    AO.player.GetComponent<AngleToTarget>().target = gameobj.transform;
    yield return new WaitForSeconds(0.5f);
    AO.MouseWaitIcon(false);
  }

  /// <summary>
  /// Sets the local position, so target is relative to the parent; WarpMoveGlobal uses world space.
  /// </summary>
  public static void warpmove(string obj, Vector3 target)
  {
    GameObject.Find(obj).transform.localPosition = target;
  }

  public static void WarpMoveGlobal(string obj, Vector3 target)
  {
    GameObject.Find(obj).transform.position = target;
  }

  /// <summary>
  /// Moving the "&lt;name&gt;Target" object along with the character keeps its walk target at the
  /// new spot.
  /// </summary>
  public static void WarpMoveGlobalAICharacter(string charac, Vector3 target)
  {
    if (charac == AO.player.name) {
      AO.WarpMoveGlobalPlayerCharacter(target);
      return;
    }
    AO.Instance.StopAIMoving(charac);
    GameObject.Find(charac).transform.position = target;
    GameObject.Find(charac + "Target").transform.position = target;
  }

  public static void WarpMoveGlobalAICharacter(string charac, Vector2 target)
  {
    AO.WarpMoveGlobalAICharacter(charac, new Vector3(target.x, 2f, target.y));
  }

  /// <summary>
  /// MouseTarget is moved along with the player so the player's walk target matches its new
  /// position.
  /// </summary>
  public static void WarpMoveGlobalPlayerCharacter(Vector3 targetPos)
  {
    AO.Instance.StopPlayerCharacterMoving();
    AO.mouseTarget.transform.position = targetPos;
    AO.player.transform.position = targetPos;
  }

  public static void WarpMoveGlobalPlayerCharacter(Vector2 targetPos)
  {
    AO.WarpMoveGlobalPlayerCharacter(new Vector3(targetPos.x, 2f, targetPos.y));
  }

  /// <summary>
  /// One Follow call: the follower's name, the name it follows, and whether the chain leads to the
  /// player.
  /// </summary>
  public class followObject {
    public bool followingPlayer;

    public string objectName;

    public string isFollowingName;

    public followObject()
    {
    }
  }

  /// <summary>
  /// Member names are the strings Face(string, string) matches.
  /// </summary>
  public enum FacingDir {
    Top = 0,
    Bottom = 1,
    Left = 2,
    Right = 3
  }

  /// <summary>
  /// Names are passed as scene object names to SwitchPlayerControl.
  /// </summary>
  public enum Players {
    Bik = 0,
    Ammut = 1
  }

  /// <summary>
  /// CharacterFallOver turns left into a Y angle of 270 and right into -270.
  /// </summary>
  public enum fallDirection {
    left = 0,
    right = 1
  }
}
