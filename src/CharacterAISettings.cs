/*
 * Makes a character object ready at Awake by adding each missing helper component and child
 * object, loading its animation clips from Resources, and configuring those parts from the public
 * override fields. Each addition is guarded by a presence check, so components or children already
 * on the object are kept. Settings for follow movement, facing, saving and walking animation are
 * applied only when this script itself adds those components, so values on existing ones stay
 * untouched, while the CharacterController and BoxCollider are reshaped on every Awake.
 */
using UnityEngine;
public class CharacterAISettings : MonoBehaviour {
	public string OverrideAnimationCharacterName = string.Empty;
	public float AIspeedOverride = 0f;
	public float walkingAnimationSpeedOverride = 0f;
	public AudioClip walkingSound = null;
	public bool separateLeftWalkAnimation = false;
	public string overrideInteractionAni = string.Empty;
	
	void Awake() {
		if (GetComponent<SpriteTranslator>() == null) {
			gameObject.AddComponent<SpriteTranslator>();
		}
		if (GetComponent<SpriteAnimationTranslator>() == null) {
			gameObject.AddComponent<SpriteAnimationTranslator>();
		}
		
		// Fetched after the add above, so it is present here; its rect and offset are read later
		// to place the overhead text.
		SpriteTranslator sprite = GetComponent<SpriteTranslator>();
		// The exSpriteAnimation is not added by this method, so the object must already carry one
		// before the clip loop below uses it.
		exSpriteAnimation translator = GetComponent<exSpriteAnimation>();
		Object[] ani;
		// Clips load from a Resources folder named after the GameObject, or after
		// OverrideAnimationCharacterName when that is non-empty, so one character can reuse
		// another's clips; a missing folder gives an empty array and adds nothing.
		if (this.OverrideAnimationCharacterName == string.Empty) {
			ani = Resources.LoadAll("Animations/Characters/" + name, typeof( exSpriteAnimClip ));
		} else {
			ani = Resources.LoadAll("Animations/Characters/" + this.OverrideAnimationCharacterName, typeof( exSpriteAnimClip ));
		}
		exSpriteAnimClip bwani;
		foreach(Object obj in ani) {
			bwani = (exSpriteAnimClip)obj;
			// Clips already in the list are skipped so none is added twice.
			if (!translator.animations.Contains(bwani)) {
				translator.AddAnimation(bwani);
			}
		}
    
		// Children are looked up by exact name, so each instantiated copy is renamed to drop
		// Unity's "(Clone)" suffix; otherwise these checks, and lookups such as the TextOverhead
		// search in CharacterTalkingOptions, would miss it.
		if (this.transform.Find("Manual Facing Targets") == null) {
			GameObject manualtargets = Instantiate((GameObject)Resources.Load("PreFabs/Character/Manual Facing Targets")) as GameObject;
			manualtargets.name = "Manual Facing Targets";
			manualtargets.transform.parent = this.transform;
			manualtargets.transform.localPosition = Vector3.zero;
			manualtargets.transform.localEulerAngles = Vector3.zero;
		}
		if (this.transform.Find("activeOvoidanceObject") == null) {
			GameObject targets = Instantiate((GameObject)Resources.Load("PreFabs/Character/activeOvoidanceObject")) as GameObject;
			targets.name = "activeOvoidanceObject";
			targets.transform.parent = this.transform;
			targets.transform.localPosition = Vector3.zero;
			targets.transform.localEulerAngles = new Vector3(270f, 0f, 0f);
		}
		if (this.transform.Find("TextOverhead") == null) {
			GameObject text = Instantiate((GameObject)Resources.Load("PreFabs/Character/TextOverhead")) as GameObject;
			text.name = "TextOverhead";
			text.transform.parent = transform;
			text.transform.localEulerAngles = new Vector3(0f, 0f, 0f);
			// The text sits 16 units above the sprite rect height and is pushed further out by the
			// size of the sprite offset on each axis, whatever its sign: height 48 with offset
			// (-3, 5) gives x 3 and y 69.
			float ypos = sprite.SpriteRect.height + 16.0f;
			float xpos = 0.0f;
			if (sprite.offset.y > 0.0f) {
				ypos = ypos + sprite.offset.y;
			} else {
				if (sprite.offset.y < 0.0f) {
					ypos = ypos - sprite.offset.y;
				}
			}
			if (sprite.offset.x > 0.0f) {
				xpos = xpos + sprite.offset.x;
			} else {
				if (sprite.offset.x < 0.0f) {
					xpos = xpos - sprite.offset.x;
				}
			}
			text.transform.localPosition = new Vector3(xpos, ypos, -50.0f);
		}
		if (GetComponent<AIFollowNew>() == null) {
			gameObject.AddComponent<AIFollowNew>();
			if (this.AIspeedOverride != 0f) {
				GetComponent<AIFollowNew>().speed = this.AIspeedOverride;
			}
			// The player follows MouseTarget, and other characters follow an object named after
			// themselves plus "Target"; that object must exist in the scene when Awake runs, or
			// reading its transform fails.
			if (gameObject.tag == "Player") {
				GetComponent<AIFollowNew>().target = GameObject.Find("MouseTarget").transform;
			} else {
				GetComponent<AIFollowNew>().target = GameObject.Find(this.name + "Target").transform;
			}
		}
		if (GetComponent<CharacterController>() == null) {
			gameObject.AddComponent<CharacterController>();
		}
		// Sets radius and height to 3 and slope limit to 0, and shifts the center along z by the
		// radius.
		CharacterController component = GetComponent<CharacterController>();
		component.radius = 3f;
		component.height = 3f;
		component.slopeLimit = 0f;
		component.center = new Vector3(component.center.x, component.center.y, component.radius);
		// A BoxCollider must already be present, since none is added; center z becomes minus half
		// the size, so size z 10 gives center z -5 and the box spans from the origin toward -z.
		BoxCollider collider = GetComponent< BoxCollider >();
		collider.center = new Vector3(collider.center.x, collider.center.y, (collider.size.z / 2f) * -1f);
		if (GetComponent<Baseline>() == null) {
			gameObject.AddComponent<Baseline>();
		}
		// Chooses which state the save component stores, but only when it is created here.
		if( this.GetComponent<SaveGeneric>() == null)
		{
			gameObject.AddComponent<SaveGeneric>();
			SaveGeneric generic = GetComponent<SaveGeneric>();
			generic.aIFollowNewSave = true;
			generic.transformLocalPosSave = true;
			generic.ex2dSave = true;
			generic.colliderSave = true;
		}
		if (GetComponent<IsMoving>() == null) {
			gameObject.AddComponent<IsMoving>();
		}
		if (GetComponent<AngleToTarget>() == null) {
			gameObject.AddComponent<AngleToTarget>();
			GetComponent<AngleToTarget>().character = gameObject;
			if (gameObject.tag == "Player") {
				GetComponent<AngleToTarget>().target = GameObject.Find("MouseTarget").transform;
			} else {
				GetComponent<AngleToTarget>().target = GameObject.Find(this.name + "Target").transform;
			}
			GetComponent<AngleToTarget>().doesNotMove = true;
		}
		if (GetComponent<Pathfinding.FunnelModifier>() == null) {
			gameObject.AddComponent<Pathfinding.FunnelModifier>();
		}
		if (GetComponent<CharacterWalkingAnimation>() == null) {
			gameObject.AddComponent<CharacterWalkingAnimation>();
			// leftFlip is set to 1 only together with a separate left animation; otherwise the
			// component keeps its own value.
			if (this.separateLeftWalkAnimation) {
				GetComponent<CharacterWalkingAnimation>().setSeparateLeftAni = true;
				GetComponent<CharacterWalkingAnimation>().leftFlip = 1;
			}
			// SetNameOverride must come before SetupAnimationNames so the names are built from the
			// override; SetupAnimationNames runs again below in every case, after the speed
			// override.
			if (this.OverrideAnimationCharacterName != string.Empty) {
				GetComponent<CharacterWalkingAnimation>().SetNameOverride(this.OverrideAnimationCharacterName);
				GetComponent<CharacterWalkingAnimation>().SetupAnimationNames();
			}
			if (this.walkingAnimationSpeedOverride != 0f) {
				GetComponent<CharacterWalkingAnimation>().animSpeedModifier = this.walkingAnimationSpeedOverride;
			}
			GetComponent<CharacterWalkingAnimation>().SetupAnimationNames();
			if (walkingSound != null) {
				GetComponent<CharacterWalkingAnimation>().walkingSound = this.walkingSound;
				GetComponent<CharacterWalkingAnimation>().playsWalkingSound = true;
				// After the clip is handed to the walking component, this component no longer
				// holds it.
				this.walkingSound = null;
			}
		}
	}
}
