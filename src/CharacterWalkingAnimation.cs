/*
 * Chooses walking animations and standing sprites for a four-direction character from the movement
 * state of its AIFollowNew component. SetupAnimationNames builds the eight names from NameOverride
 * or the object's name, and snapshots them so ResetToOriginalSpritesAndAni can restore them later.
 * Each frame, while auto animation is allowed, the current direction selects an animation, and
 * playback speed follows the AI's speed. When movement stops, a matching still sprite is set once.
 * Face mirrors the sprite for left and right and raises FacedDirection.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class CharacterWalkingAnimation : MonoBehaviour
{
	public AngleToTarget angle;
	private SpriteAnimationTranslator spAnim;
	private SpriteTranslator sp;
	public string NameOverride = string.Empty;
	public string top;
	public string bottom;
	public string right;
	public string left;
	public string StillTop;
	public string StillBottom;
	public string StillRight;
	public string StillLeft;
	/// <summary>
	/// Horizontal scale applied when facing right or left. With the defaults (1 and -1), a single
	/// right-facing animation also serves for left.
	/// </summary>
	public int rightFlip = 1;
	public int leftFlip = -1;
	public float animSpeedModifier = .055f;
	public bool playsWalkingSound;
	public AudioClip walkingSound;
	private bool audTriggered;
	private AIFollowNew ai;
	
	public bool setSeparateLeftAni;
	
	public bool allowAutoWalkingAnimation = true;
	
	private string originalWalkingAni = string.Empty;
	private string originalStandingSprites = string.Empty;
	
	/// <summary>
	/// Holds the last direction passed to Face. Unknown directions are stored as "down".
	/// </summary>
	public string currentFacing = "down";
	
	public delegate void FaceDelegate(string direction);
	
	public event FaceDelegate FacedDirection;
	
	public void SetNameOverride(string newName)
	{
		NameOverride = newName;
	}
	
	void Start()
	{
		SetupAnimationNames();
		angle = GetComponent<AngleToTarget>();
		spAnim = GetComponent<SpriteAnimationTranslator>();
		sp = GetComponent<SpriteTranslator>();
		ai = GetComponent<AIFollowNew>();
	}
	
	public void SetupAnimationNames()
	{
		// With NameOverride "Guard", this gives top "GuardBack", StillRight "Guard-Side" and left
		// "GuardRight" (or "GuardLeft" when setSeparateLeftAni is set).
		if (NameOverride != string.Empty)
		{
			top = NameOverride + "Back";
			bottom = NameOverride + "Front";
			right = NameOverride + "Right";
			
			if (!setSeparateLeftAni)
				left = NameOverride + "Right";
			else
				left = NameOverride + "Left";
			
			StillTop = NameOverride + "-Back";
			StillBottom = NameOverride + "-Front";
			StillRight = NameOverride + "-Side";
			
			if (!setSeparateLeftAni)
				StillLeft = NameOverride + "-Side";
			else
				StillLeft = NameOverride + "-SideLeft";
		}
		
		// Each name still empty or null falls back to the object's name with the same suffixes.
		// This only takes effect when no override was given and the field was not set in the
		// Inspector.
		if (top == string.Empty || top == null)
		{
			top = gameObject.name + "Back";
		}
		if (bottom == string.Empty || bottom == null)
		{
			bottom = gameObject.name + "Front";
		}
		if (right == string.Empty || right == null)
		{
			right = gameObject.name + "Right";
		}
		if (left == string.Empty || left == null)
		{
			if (!setSeparateLeftAni) 
				left = gameObject.name + "Right";
			else
				left = gameObject.name + "Left";
		}
		
		if (StillTop == string.Empty || StillTop == null)
		{
			StillTop = gameObject.name + "-Back";
		}
		if (StillBottom == string.Empty || StillBottom == null)
		{
			StillBottom = gameObject.name + "-Front";
		}
		if (StillRight == string.Empty || StillRight == null)
		{
			StillRight = gameObject.name + "-Side";
		}
		if (StillLeft == string.Empty || StillLeft == null)
		{
			if (!setSeparateLeftAni) 
				StillLeft = gameObject.name + "-Side";
			else
				StillLeft = gameObject.name + "-SideLeft";
		}
		
		// Stores the names as comma lists in up, down, right, left order, the format
		// ResetToOriginalSpritesAndAni splits back apart.
		originalWalkingAni = top + "," + bottom + "," + right + "," + left; 
		originalStandingSprites = StillTop + "," + StillBottom + "," + StillRight + "," + StillLeft; 
	}
	
	void Update()
	{
		if (allowAutoWalkingAnimation)
			PlayAnimationPointToMove();
	}
	
	public void ResetToOriginalSpritesAndAni()
	{	
		// Spaces are removed before splitting, so "A, B" and "A,B" give the same names.
		string[] animNames = originalWalkingAni.Replace(" ", string.Empty).Split(',');
		string[] spriteNames = originalStandingSprites.Replace(" ", string.Empty).Split(',');
		
		SetNewSpritesAndAnims(animNames, spriteNames);
		StopAndFaceAuto();
	}
	
	//set the names of all animations
	public void SetNewSpritesAndAnims(string[] animNames, string[] spriteNames)
	{
		// Both arrays need at least four entries, in the order up, down, right, left.
		top = animNames[0];
		bottom = animNames[1];
		right = animNames[2];
		left = animNames[3];
		
		StillTop = spriteNames[0];
		StillBottom = spriteNames[1];
		StillRight = spriteNames[2];
		StillLeft = spriteNames[3];
		
		
	}
	
	public void SetNewSpritesAndAnims(string animNames, string spriteNames)
	{
		string[] tempAnimNames = animNames.Replace(" ", string.Empty).Split(',');
		string[] tempSpriteNames = spriteNames.Replace(" ", string.Empty).Split(',');
		
		SetNewSpritesAndAnims(tempAnimNames, tempSpriteNames);
		// Keeps the current facing but shows its new still sprite. ResetToOriginalSpritesAndAni
		// instead faces angle.movingdir.
		StopFace(currentFacing);
	}
	
	public void PlayAnimationPointToMove()
	{
		// audTriggered stays set until the clip ends, so footstep sounds never overlap.
		if (!audTriggered && ai.moving && playsWalkingSound)
		{
			StartCoroutine(PlayWalkingSound());
		}
		if (ai.moving)
		{
			// Clearing the flag lets the still pose be set once the next time movement stops.
			stopTriggered = false;
			angle.doesNotMove = true;
			switch(ai.direction)
			{
				case AIFollowNew.directions.up:
					Face("up");
					// The animation is only started if it is not already playing, so it is not
					// restarted every frame.
					if (!spAnim.IsPlaying(top))
						spAnim.PlayAnim(top);
					break;
				case AIFollowNew.directions.down:
					Face("down");
					if (!spAnim.IsPlaying(bottom))
						spAnim.PlayAnim(bottom);
					break;
				case AIFollowNew.directions.right:
					Face("right");
					if (!spAnim.IsPlaying(right))
						spAnim.PlayAnim(right);
					break;
				case AIFollowNew.directions.left:
					Face("left");
					if (!spAnim.IsPlaying(left))
						spAnim.PlayAnim(left);
					break;
			}
			// Example: AI speed 400 × 0.055 = 22, which is clamped to 17.
			float animspeed = ai.speed * animSpeedModifier;
			if (animspeed > 17)
				animspeed = 17;
			if (spAnim.IsPlaying())
			spAnim.SetAnimSpeed(animspeed);
		}
		else if (!stopTriggered)
		{	
			stopTriggered = true;
			// The enum value's name, such as "up", matches the cases in StopFace.
			StopFace(ai.direction.ToString());
		}
	}
	
	/// <summary>
	/// Set once the still pose has been applied, so StopFace runs only once per stop rather than
	/// every idle frame.
	/// </summary>
	private bool stopTriggered;
	
	public void StopAndFaceAuto()
	{
		StopFace(angle.movingdir);
	}
	
	public void StopFace(string dir)
	{
		//handles if sprite is destroyed.
		if (spAnim == null)
			return;
		// Strings other than the four directions leave the animation and sprite unchanged.
		switch(dir)
		{
			case "up":
				spAnim.StopAnimation();
				Face("up");
				sp.SetSprite(StillTop);
				break;
			case "down":
				spAnim.StopAnimation();
				Face("down");
				sp.SetSprite(StillBottom);
				break;
			case "left":
				spAnim.StopAnimation();
				Face("left");
				sp.SetSprite(StillLeft);
				break;
			case "right":
				spAnim.StopAnimation();
				Face("right");
				sp.SetSprite(StillRight);
				break;
		}
	}

	/// <summary>
	/// Up and down reset the x scale to 1, undoing any earlier flip. Any other string is treated as
	/// down.
	/// </summary>
	public void Face(string dir)
	{
		switch(dir)
		{
			case "up":
				sp.scale = new Vector2(1f, sp.scale.y);
				break;
			case "down":
				sp.scale = new Vector2(1f, sp.scale.y);
				break;
			case "left":
				sp.scale = new Vector2(leftFlip, sp.scale.y);
				break;
			case "right":
				sp.scale = new Vector2(rightFlip, sp.scale.y);
				break;
			default:
			sp.scale = new Vector2(1f, sp.scale.y);
			dir = "down";
			break;
		}
		// Handlers run before currentFacing is updated, so during the event it still holds the
		// previous direction.
		if (FacedDirection != null)
			FacedDirection(dir);
		currentFacing = dir;
	}
	
	IEnumerator PlayWalkingSound()
	{
		audTriggered = true;
		// Each sound gets its own temporary object. It is polled every frame until the clip stops,
		// then destroyed.
		GameObject tempAud = new GameObject();
		tempAud.AddComponent<AudioSource>();
		tempAud.audio.clip = walkingSound;
		tempAud.audio.Play();
		while(tempAud.audio.isPlaying)
		{
			yield return null;
		}
		audTriggered = false;
		Destroy(tempAud);
		yield break;
	}
	
}
