/*
 * Wraps the exSprite on the same GameObject, passing size, scale, shear, color, atlas and offset
 * through to it, and adds timed visual effects on top. Fades, iTween scaling and color changes run
 * as iTween value tweens that call private update methods by name, while the Lerp methods,
 * blinking and the hit flash are coroutines that change values over time. Turning this component
 * on or off also turns the exSprite on or off. With hasShadow set, fades and enable changes are
 * passed on to a SpriteTranslator on a child named "Shadow" or "shadow". The flags changingColor,
 * blinking, hitRunning and runningColorSeq stop effects from starting twice, or let them be
 * stopped.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class SpriteTranslator : MonoBehaviour 
{
	/// <summary>
	/// Cached in Awake and read by every property and method below, so none of them work before
	/// Awake has run.
	/// </summary>
	private exSprite sp;
	public bool hasShadow;
	
	public bool RunColorSeqOnStart;
	public bool startBlink = false;
	private bool changingColor = false;
	private bool blinking = false;
	/// <summary>
	/// Played in order by RunColorSequence, and repeated from the start of the list until
	/// StopColorSeq is called.
	/// </summary>
	public List<ColorChangeItem> colorChangeSequence = new List<ColorChangeItem>();
	
	/// <summary>
	/// One step: tween to colorToChangeTo over timeToChangeToColor seconds, then wait
	/// delayAfterChange seconds, but only if that value is positive.
	/// </summary>
	[System.Serializable]
	public class ColorChangeItem
	{
		public Color colorToChangeTo;
		public float timeToChangeToColor;
		public float delayAfterChange;
	}
	
	void Awake () 
	{
		sp = GetComponent<exSprite>();
	}
	
	void Start () 
	{
		if (RunColorSeqOnStart)
		{
			StartCoroutine(RunColorSequence());
		}
		
		if (startBlink)
		{
			// Blinking started from the Inspector flag uses a fixed half-second on and off period.
			StartBlinking(0.5f);
		}
	}

	/// <summary>
	/// The sprite shows or hides with this component's enabled flag, so fades, Blink and Hit work
	/// by setting enabled. Both spellings of the shadow child are checked, and each child that is
	/// found must carry a SpriteTranslator.
	/// </summary>
	void OnEnable()
	{
		sp.enabled = true;
		
		if (hasShadow)
		{
		 	if (transform.Find("Shadow"))
			{
				transform.Find("Shadow").GetComponent<SpriteTranslator>().enabled = true;
			}
			
		 	if (transform.Find("shadow"))
			{
				transform.Find("shadow").GetComponent<SpriteTranslator>().enabled = true;
			}
		}
	}
	
	void OnDisable()
	{
		sp.enabled = false;
		
		if (hasShadow)
		{
		 	if (transform.Find("Shadow"))
			{
				transform.Find("Shadow").GetComponent<SpriteTranslator>().enabled = false;
			}
			
		 	if (transform.Find("shadow"))
			{
				transform.Find("shadow").GetComponent<SpriteTranslator>().enabled = false;
			}
		}
	}
	
	public float width
	{
		set
		{
			sp.width = value;
		}
		get
		{
			return sp.width;
		}
	}
	
	public float height
	{
		set
		{
			sp.height = value;
		}
		get
		{
			return sp.height;
		}
	}
	
	public Vector2 scale
	{
		set
		{
			sp.scale = value;
		}
		get
		{
			return sp.scale;
		}
	}
	
	public Vector2 shear
	{
		set
		{
			sp.shear = value;
		}
		get
		{
			return sp.shear;
		}
	}
	
	public bool customSize
	{
		set
		{
			sp.customSize = value;
		}
		get
		{
			return sp.customSize;
		}
	}
	
	public Color spriteColor
	{
		set
		{
			sp.color = value;
		}
		get
		{
			return sp.color;
		}
	}
	
	/// <summary>
	/// Reads and writes the same sp.color as spriteColor.
	/// </summary>
	public Color color
	{
		set
		{
			sp.color = value;
		}
		get
		{
			return sp.color;
		}
	}
	
	/// <summary>
	/// Replaces only the alpha channel and keeps r, g and b.
	/// </summary>
	public float Transparency
	{
		set
		{
			sp.color = new Color(sp.color.r,sp.color.g,sp.color.b,value);
		}
		get
		{
			return sp.color.a;
		}
	}
	
	public int GetSpriteIndex(string spriteName)
	{
		return sp.atlas.GetIndexByName(spriteName);
	}
	
	public exAtlas spriteAtlas
	{
		get
		{
			return sp.atlas;
		}
	}
	
	public Camera renderCamera
	{
		set
		{
			sp.renderCamera = value;
		}
		get
		{
			return sp.renderCamera;
		}
	}
	
	public void SetSprite(int spriteIndex)
	{
		sp.SetSprite(sp.atlas, spriteIndex, false);
	}
	
	/// <summary>
	/// The name is looked up in the current atlas, not in a new one.
	/// </summary>
	public void SetSprite(string spriteName)
	{
		int spriteIndex = GetSpriteIndex(spriteName);
		
		SetSprite(spriteIndex);
	}
	
	public void SetSprite(string spriteName, exAtlas newAtlas)
	{
		sp.SetSprite(newAtlas, newAtlas.GetIndexByName(spriteName), false);
	}
	
	public void SetSprite(int spriteIndex, exAtlas newAtlas)
	{
		if (spriteIndex == -1)
		{
			Debug.Log("error");
		}
		sp.SetSprite(newAtlas, spriteIndex, false);
	}
	
	public int index
	{
		get
		{
			return sp.index;
		}
	}
	
	public void HFlip()
	{
		sp.HFlip();
	}
	
	public void VFlip()
	{
		sp.VFlip();
	}
	
	public Vector2 offset
	{
		get
		{
			return sp.offset;
		}
		set
		{
			sp.offset = value;
		}
	}
	
	public bool useOffset
	{
		get
		{
			return sp.useTextureOffset;
		}
		set
		{
			sp.useTextureOffset = value;
		}
	}
	
	/// <summary>
	/// Without an atlas this does not query the sprite. It returns "NOATLAS_" followed by the
	/// GameObject's name.
	/// </summary>
	public string CurrentSpriteName
	{
		get
		{
			if (sp.atlas != null)
			{
				return sp.GetCurrentElement().name;
			}
			else
			{
				return "NOATLAS_"+name;
			}
		}
	}
	
	public Rect SpriteRect
	{
		get
		{
			return sp.boundingRect;
		}
	}
	
	public void FadeInSprite(float alphaValue, float time)
	{
		// If the component is disabled, alpha is set to 0 before it is enabled again, so the fade
		// starts from invisible and not from the old alpha.
		if (!enabled)
		{
			color = new Color(color.r,color.g,color.b,0);
			enabled = true;
		}
		
		if(time>0)
		{
			iTween.ValueTo(gameObject, iTween.Hash("time",time, "from",spriteColor, "to",new Color(spriteColor.r,spriteColor.g,spriteColor.b,alphaValue), "onupdate","ColorTo", "easetype", "linear"));
		}
		else
		{
			spriteColor = new Color(spriteColor.r,spriteColor.g,spriteColor.b,alphaValue);	
		}
		// The final visibility is decided 0.2 s after the fade ends. For example,
		// FadeInSprite(0.3f, 1f) tweens to alpha 0.3, and at 1.2 s the sprite is disabled because
		// 0.3 is below 0.4.
		Invoke("TurnOffSpriteIfTransparent", time + 0.2f);
		
	 	if (hasShadow)
		{
			if (transform.Find("Shadow"))
			{
				transform.Find("Shadow").GetComponent<SpriteTranslator>().FadeInSprite(alphaValue, time);
			}
			
		 	if (transform.Find("shadow"))
			{
				transform.Find("shadow").GetComponent<SpriteTranslator>().FadeInSprite(alphaValue, time);
			}
		}
	}
	
	/// <summary>
	/// Works like FadeInSprite with a target alpha of 0, but does not change enabled first. The
	/// delayed check then always disables the sprite.
	/// </summary>
	public void FadeOutSprite(float time)
	{

		if(time>0)
		{
			iTween.ValueTo(gameObject, iTween.Hash("time",time, "from",spriteColor, "to",new Color(spriteColor.r,spriteColor.g,spriteColor.b,0f), "onupdate","ColorTo", "easetype", "linear"));
		}
		else
		{
			spriteColor = new Color(spriteColor.r,spriteColor.g,spriteColor.b,0);	
		}
		Invoke("TurnOffSpriteIfTransparent", time + 0.2f);
		
	 	if (hasShadow)
		{
			if (transform.Find("Shadow"))
			{
				transform.Find("Shadow").GetComponent<SpriteTranslator>().FadeOutSprite(time);
			}
			
		 	if (transform.Find("shadow"))
			{
				transform.Find("shadow").GetComponent<SpriteTranslator>().FadeOutSprite(time);
			}
		}
	}
	
	void TurnOffSpriteIfTransparent()
	{
		if (color.a < 0.4f)
		{
			enabled = false;
		}
		else
		{
			enabled = true;
		}
	}
	
	/// <summary>
	/// Named as the iTween "onupdate" callback, so renaming it silently stops the fades.
	/// </summary>
	void ColorTo (Color color)
	{
		spriteColor = color;
	}
	
	/// <summary>
	/// Starts from the transform's x and z. Based on the anchor, it moves by half the bounding rect
	/// to reach the middle. For example, BotLeft at (10, _, 4) with a 6×2 rect sets moveUp and
	/// moveLeft, giving (13, 5).
	/// </summary>
	public Vector2 CenterOfSprite
	{
		get
		{
			float x = transform.position.x;
			float y = transform.position.z;
			
			bool moveDown = false;
			bool moveUp = false;
			bool moveLeft = false;
			bool moveRight = false;
			
			switch(sp.anchor) 
			{
				case (exPlane.Anchor.BotCenter): 
					moveUp = true;
					break;
				case (exPlane.Anchor.BotLeft): 
					moveUp = true;
					moveLeft = true;
					break;
				case (exPlane.Anchor.BotRight): 
					moveUp = true;
					moveRight = true;
					break;
				case (exPlane.Anchor.TopCenter): 
					moveDown = true;
					break;
				case (exPlane.Anchor.TopLeft): 
					moveLeft = true;
					moveDown = true;
					break;
				case (exPlane.Anchor.TopRight): 
					moveDown = true;
					moveRight = true;
					break;
				case (exPlane.Anchor.MidCenter): 
					break;
				case (exPlane.Anchor.MidLeft): 
					moveLeft = true;
					break;
				case (exPlane.Anchor.MidRight): 
					moveRight = true;
					break;
			}
			
			if (moveLeft)
			{
				x += (SpriteRect.width/2);
			}
			
			if (moveRight)
			{
				x -= (SpriteRect.width/2);
			}
			
			if (moveDown)
			{
				y -= (SpriteRect.height/2);
			}
			
			if (moveUp)
			{
				y += (SpriteRect.height/2);
			}
			
			// x always grows by the size of offset.x and y always shrinks by the size of offset.y,
			// whatever their signs. An offset of (-2, 3) gives x += 2 and y -= 3.
			if (offset.x > 0)
			{
				x += offset.x;
			}
			else if (offset.x < 0)
			{
				x -= offset.x;
			}
			
			if (offset.y > 0)
			{
				y -= offset.y;
			}
			else if (offset.y < 0)
			{
				y += offset.y;
			}
			
			return new Vector2(x,y);
		}
	}
	
	/// <summary>
	/// Must be run with StartCoroutine. Each frame sets the scale using t = elapsed/time, then adds
	/// deltaTime. A time of zero or less sets scaleTo at once and yields one frame.
	/// </summary>
	public IEnumerator ChangeSpriteScaleLerp(Vector2 scaleTo, float time)
	{
		if (time > 0)
		{
		    float elapsedTime = 0;
		    Vector2 startScale = scale;
		    while (elapsedTime < time)
		    {
				scale = Vector2.Lerp(startScale, scaleTo, (elapsedTime / time));
		        elapsedTime += Time.deltaTime;
		        yield return null;
		    }
		}
		else
		{
			scale = scaleTo;
			yield return null;
		}
	}
	
	/// <summary>
	/// Same frame-by-frame pattern as ChangeSpriteScaleLerp, applied to shear.
	/// </summary>
	public IEnumerator ChangeSpriteShearLerp(Vector2 shearTo, float time)
	{
		if (time > 0)
		{
		    float elapsedTime = 0;
		    Vector2 startShear = shear;
		    while (elapsedTime < time)
		    {
				shear = Vector2.Lerp(startShear, shearTo, (elapsedTime / time));
		        elapsedTime += Time.deltaTime;
		        yield return null;
		    }
		}
		else
		{
			shear = shearTo;
			yield return null;
		}
	}
	
	/// <summary>
	/// The iTween version of the scale change. It uses ScaleSpriteTo as its onupdate callback.
	/// </summary>
	public void ChangeSpriteScaleOverTime(Vector2 newScale, float time)
	{
		Vector2 startScale = scale;
		if (time > 0)
		{
			iTween.ValueTo(gameObject, iTween.Hash("time",time, "from", startScale, "to",newScale, "onupdate","ScaleSpriteTo", "easetype", "linear"));
		}
		else
		{
			scale = newScale;	
		}
	}
	
	/// <summary>
	/// Stops every iTween on this GameObject, including fades and color tweens, not only scale
	/// tweens.
	/// </summary>
	public void StopTween()
	{
		iTween.Stop(gameObject);
	}
	
	void ScaleSpriteTo(Vector2 scale)
	{
		this.scale = scale;
	}
	
	/// <summary>
	/// Ping-pongs between the current color and newColor with no end. changingColor blocks a second
	/// loop and also blocks ChangeSpriteColorOverTime until StopColorLoop is called.
	/// </summary>
	public void ChangeSpriteColorOverTimeLoop( Color newColor, float time)
	{
		if (!changingColor)
		{
			changingColor = true;
			iTween.ValueTo(gameObject, iTween.Hash("time",time, "from",color, "to",newColor, "onupdate","ChangeColor", "easetype", "linear", "looptype", iTween.LoopType.pingPong));
		}
	}
	
	public void StopColorLoop()
	{
		iTween.Stop(gameObject);
		changingColor = false;
	}
	
	public void ChangeSpriteColorOverTime(Color newColor, float time)
	{
		if (!changingColor)
		{
			iTween.ValueTo(gameObject, iTween.Hash("time",time, "from",color, "to",newColor, "onupdate","ChangeColor", "easetype", "linear"));
		}
	}
	
	void ChangeColor(Color newColor)
	{
		color = newColor;
	}
	
	/// <summary>
	/// changingColor is cleared only after the call, so while a loop is running the tween to white
	/// is not started. The loop is not stopped here either.
	/// </summary>
	public void ResetColor(float time)
	{
		ChangeSpriteColorOverTime(new Color(1,1,1,1), time);
		changingColor = false;
	}
	
	
	/// <summary>
	/// Runs only while blinking is true. StartBlinking starts it by name so that StopBlinking can
	/// stop it by the same name.
	/// </summary>
	IEnumerator Blink(float delay)
	{
		while(blinking)
		{
			enabled = true;
			yield return new WaitForSeconds(delay);
			enabled = false;
			yield return new WaitForSeconds(delay);
		}
	}
	
	public void StartBlinking(float delay)
	{
		blinking = true;
		StartCoroutine("Blink",delay);
	}
	
	public void StopBlinking()
	{
		blinking = false;
		StopCoroutine("Blink");
	}
	
	/// <summary>
	/// Waits delay seconds, then starts the flash.
	/// </summary>
	public IEnumerator Hit(float delay)
	{
		yield return new WaitForSeconds(delay);
		StartCoroutine(Hit());
	}
	
	/// <summary>
	/// Toggles enabled with gaps of 0.1, 0.1, 0.1, 0.1, 0.2, 0.2 and 0.25 s and ends enabled.
	/// hitRunning stays set for another 0.25 s, so calls within the 1.3 s total return at once.
	/// </summary>
	public IEnumerator Hit()
	{
		if (hitRunning)
		{
			yield break;	
		}
		
		hitRunning = true;
		
		enabled = false;
		yield return new WaitForSeconds(0.1f);
		enabled = true;
		yield return new WaitForSeconds(0.1f);
		enabled = false;
		yield return new WaitForSeconds(0.1f);
		enabled = true;
		yield return new WaitForSeconds(0.1f);
		enabled = false;
		yield return new WaitForSeconds(0.2f);
		enabled = true;
		yield return new WaitForSeconds(0.2f);
		enabled = false;
		yield return new WaitForSeconds(0.25f);
		enabled = true;
		
		yield return new WaitForSeconds(0.25f);
		hitRunning = false;
	}
	
	bool hitRunning = false;
	bool runningColorSeq = false;
	/// <summary>
	/// Each step starts a tween through ChangeSpriteColorOverTime, which does nothing while a color
	/// loop is active. The flag is checked only between full passes, so after StopColorSeq the
	/// remaining steps of the current pass still run. The yield after each pass keeps an empty list
	/// from looping forever within one frame.
	/// </summary>
	public IEnumerator RunColorSequence()
	{
		runningColorSeq = true;
		while(runningColorSeq)
		{
			foreach(ColorChangeItem colorChangeItem in colorChangeSequence)
			{
				ChangeSpriteColorOverTime(colorChangeItem.colorToChangeTo,colorChangeItem.timeToChangeToColor);
				yield return new WaitForSeconds(colorChangeItem.timeToChangeToColor);
				if (colorChangeItem.delayAfterChange>0)
				{
					yield return new WaitForSeconds(colorChangeItem.delayAfterChange);	
				}
			}
			yield return null;
		}
	}
	
	public void StopColorSeq()
	{
		runningColorSeq = false;
		iTween.Stop(gameObject);
	}
	
	/// <summary>
	/// Fetches the exSprite again instead of using sp. If AO.IsEven is false for the rounded width,
	/// offset.x is 0, x is a whole number and the anchor ends in neither Right nor Left, a vector
	/// with x 0.5 is added to the offset.
	/// </summary>
	public void AdjustOffset()
	{
		exSprite sprite = GetComponent<exSprite>();
		
		string spriteAnchor = sprite.anchor.ToString();
		
		if (!AO.IsEven((int)Mathf.Round(sprite.width)))
		{
			if (sprite.offset.x==0)
			{
				if ( transform.position.x%1==0 )
				{
					if (!spriteAnchor.EndsWith("Right")&&!spriteAnchor.EndsWith("Left"))
					{
						sprite.offset += new Vector2(0.5f, sprite.offset.y);
					}
				}
			}
		}
		
		// The same check for height, using the z position and anchors that start with neither Bot
		// nor Top.
		if (!AO.IsEven((int)Mathf.Round(sprite.height)))
		{
			if (sprite.offset.y==0)
			{
				if ( transform.position.z%1==0 )
				{
					if (!spriteAnchor.StartsWith("Bot")&&!spriteAnchor.StartsWith("Top"))
					{
						sprite.offset += new Vector2(0, 0.5f);
					}
				}
			}
		}
	}
}
