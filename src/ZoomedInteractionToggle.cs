/*
 * Shows and hides a zoomed-in overlay by moving it between its aligned position and a spot 2000
 * units away. Its animation plays forward to open and backward to close. Toggle and
 * ToggleWithInteraction reset local position, align to the pointer camera, wait out the animation
 * and set narration mode; only Toggle also sets the overlay flag. Off reverses this, and
 * ImmidiateOff does the same without animation, both only when triggered is set. The mouse wait
 * icon shows during transitions, and Off leaves it on if it was already on.
 */
using UnityEngine;
using System.Collections;
//one of the main components for zoomed in content
public class ZoomedInteractionToggle : MonoBehaviour {
	
	/// <summary>
	/// Set by both toggles and cleared by either off method. It gates the closing work, so a second
	/// close changes nothing.
	/// </summary>
	public bool triggered = false;
	public float zPosPadding, xPosPadding;
	public enum VertAlignment{
		None = 0,
		Top = 1,
		Center = 2,
		Bottom = 3
	}
	
	public enum HorzAlignment{
		None = 0,
		Left = 1,
		Center = 2,
		Right = 3
	}
	
	public VertAlignment verticalAlign;

	public HorzAlignment horizontalAlign;
	public string animationName = "NavsystemOnOff";
	
	public IEnumerator Toggle()
	{
		AO.MouseWaitIcon(true);
		triggered = true;
		// Local position is reset before Align, so any axis set to None takes the parent's
		// position on that axis.
		transform.localPosition = new Vector3(0,0,0);
		Align();
		if(GetComponent<Animation>()!=null)
		{
			// Speed 1 from time 0 plays the clip forward, and the wait lasts one clip length.
			animation[animationName].speed = 1.0f;
			animation[animationName].time = 0.0f;
			animation.Play(animationName);
			yield return new WaitForSeconds(animation[animationName].length);
		}
		
		GameManager.Instance.overlayEnabled = true;
		AO.controlcenter.GetComponent<GameManager>().narrationMode = true;
		
		AO.MouseWaitIcon(false);
	}
	
	public IEnumerator ToggleWithInteraction()
	{
		AO.MouseWaitIcon(true);
		triggered = true;
		transform.localPosition = new Vector3(0,0,0);
		Align();
		if(GetComponent<Animation>()!=null)
		{
			animation[animationName].speed = 1.0f;
			animation[animationName].time = 0.0f;
			animation.Play(animationName);
			yield return new WaitForSeconds(animation[animationName].length);
		}
		
		// Unlike Toggle, this leaves overlayEnabled unchanged.
		AO.controlcenter.GetComponent<GameManager>().narrationMode = true;
		
		AO.MouseWaitIcon(false);
	}
	
	public void ImmidiateOff()
	{
		if(triggered)
		{
			triggered = false;
			
			GameManager.Instance.overlayEnabled = false;
			
			AO.controlcenter.GetComponent<GameManager>().narrationMode = false;
			
			transform.localPosition = new Vector3(2000,2000,2000);
		}
	}
	
	public IEnumerator Off()
	{
		// Records whether the wait icon was already on, so it is turned off here only if this call
		// turned it on.
		bool moustWaitIconWasOn = true;
		if(AO.waiting)
		{
			moustWaitIconWasOn = true;
		}
		else
		{
			moustWaitIconWasOn = false;
		}
		AO.MouseWaitIcon(true);
		if(triggered)
		{
			triggered = false;
			
			if(GetComponent<Animation>()!=null)
			{
				// Speed -1 from the clip's end plays it backward, reversing the opening animation.
				animation[animationName].speed = -1.0f;
				animation[animationName].time = animation[animationName].length;
				animation.Play(animationName);
				
				yield return new WaitForSeconds(animation[animationName].length);
			}
			
			GameManager.Instance.overlayEnabled = false;
			
			AO.controlcenter.GetComponent<GameManager>().narrationMode = false;
			
			transform.localPosition = new Vector3(2000,2000,2000);
			
			if(!moustWaitIconWasOn)
			{
				AO.MouseWaitIcon(false);
			}
		}
		else
		{
			if(!moustWaitIconWasOn)
			{
				AO.MouseWaitIcon(false);
			}
			yield return null;	
		}
	}
	
	public void Align()
	{
		float posX, posZ, posY;
		switch(verticalAlign) {
		case VertAlignment.Top:
			posZ = AO.pCam.ViewportToWorldPoint( new Vector3(0f,1f,0f)).z;
			posZ -= zPosPadding;
			break;
		case VertAlignment.Bottom:
			posZ = AO.pCam.ViewportToWorldPoint( new Vector3(0f,0f,0f)).z;
			posZ += zPosPadding;
			break;
		case VertAlignment.Center:
			posZ = AO.pCam.ViewportToWorldPoint( new Vector3(0f,0.5f,0f)).z;
			break;
		default:
			posZ = transform.position.z;
			break;
		}
		
		switch(horizontalAlign) {
		case HorzAlignment.Left:
			posX = AO.pCam.ViewportToWorldPoint( new Vector3(0f,0f,0f)).x;
			posX += xPosPadding;
			break;
		case HorzAlignment.Right:
			posX = AO.pCam.ViewportToWorldPoint( new Vector3(1f,0f,0f)).x;
			posX -= xPosPadding;
			break;
		case HorzAlignment.Center:
			posX = AO.pCam.ViewportToWorldPoint( new Vector3(0.5f,0f,0f)).x;
			break;
		default:
			posX = transform.position.x;
			break;
		}
		
		posY = transform.position.y;
		transform.position = new Vector3( posX ,posY ,posZ );
	}
}
