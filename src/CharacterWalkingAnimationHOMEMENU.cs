/*
 * Drives a home-menu character's sprite animation from the movement state that a sibling
 * IsMovingHOMEYAxis reports each frame. While the character moves, it plays the clip named for the
 * direction. When the character is idle, it freezes on the first frame of the bottom or top clip,
 * depending on face.
 */
using UnityEngine;

public class CharacterWalkingAnimationHOMEMENU : MonoBehaviour {
	
	IsMovingHOMEYAxis ismoving;
	exSpriteAnimation spAnim;
	public string face = "front";
	
	public string top;
	public string bottom;
	public string right;
	public string left;
	
	exSprite sp;
	
	void Start ()
	{
		ismoving = GetComponent<IsMovingHOMEYAxis>();
		spAnim = GetComponent<exSpriteAnimation>();
		sp = GetComponent<exSprite>();
		// Update reapplies this speed on every moving frame, because Play switches the current
		// animation to another clip.
		spAnim.GetCurrentAnimation().speed = 3;
		faceFront();
	}
	
	void Update ()
	{
		if (ismoving.itsmoving && ismoving.direction == "up")
		{
			// Checking IsPlaying first keeps Play from restarting the clip from frame one on every
			// frame.
			if(!spAnim.IsPlaying(top))
			{
				spAnim.Play(top);
			}
			sp.scale = Vector2.one;
			
		}
		else if(ismoving.itsmoving && ismoving.direction == "down")
		{
			if(!spAnim.IsPlaying(bottom))
			{
				spAnim.Play(bottom);
			}
			sp.scale = Vector2.one;
		}
		else if(ismoving.itsmoving && ismoving.direction == "right")
		{
			if(!spAnim.IsPlaying(right))
			{
				spAnim.Play(right);
			}
			sp.scale = Vector2.one;;
		}
		else if(ismoving.itsmoving && ismoving.direction == "left")
		{
			if(!spAnim.IsPlaying(left))
			{
				spAnim.Play(left);
			}
			// The left clip is drawn mirrored by the negative X scale, and every other branch
			// resets the scale to one.
			sp.scale = new Vector2(-1f,1);
		}
		else if(!ismoving.itsmoving && face == "front")
		{
			spAnim.Stop();
			spAnim.SetFrame(bottom, 0);
			sp.scale = Vector2.one;
		}
		else if(!ismoving.itsmoving && face == "back")
		{
			spAnim.Stop();
			spAnim.SetFrame(top, 0);
			sp.scale = Vector2.one;
		}
		
		if(ismoving.itsmoving)
		{
			spAnim.GetCurrentAnimation().speed = 3;	
		}
	}
	
	void faceBack()
	{
		face = "back";
		sp.scale = Vector2.one;
	}
	
	void faceFront()
	{
		face = "front";
		sp.scale = Vector2.one;

	}
}
