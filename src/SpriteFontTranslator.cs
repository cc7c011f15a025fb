/*
 * Wraps the exSpriteFont component on the same object behind its own anchor enum, text, colour and
 * scale properties. This component's enabled flag is mirrored onto the font, so fading, blinking
 * and TurnOffSpriteIfTransparent show or hide the text by toggling enabled. Fades are iTween value
 * tweens that call ColorTo on each step. A delayed check then disables the text if it ended mostly
 * transparent.
 */
using UnityEngine;
using System.Collections;

//As of v1.0, another level of indirection to provide an API fragment that can be ported to the unity2d toolkit
public class SpriteFontTranslator : MonoBehaviour{
	
	public Anchor anchor{
		
	 get{
		return translateAnchor( spFont.anchor );
	 }
	 set{
	  spFont.anchor = translateBack( value );
	 }
	}
		
	/// <summary>
	/// Has the same nine members as exPlane.Anchor, and the two translate methods below convert
	/// between them name for name.
	/// </summary>
	public enum Anchor{
		BotLeft,
		BotCenter,
		BotRight,
		MidLeft,
		MidCenter,
		MidRight,
		TopLeft,
		TopCenter,
		TopRight
	}
	
	/// <summary>
	/// Maps each value to the exPlane.Anchor of the same name. A value outside the nine cases, such
	/// as a cast integer, falls through to MidCenter.
	/// </summary>
	exPlane.Anchor translateBack( Anchor anc ){
		
		switch(anc){
		
		case Anchor.BotCenter:
			return exPlane.Anchor.BotCenter;
		
		case Anchor.BotLeft:
			return exPlane.Anchor.BotLeft;
			
		case Anchor.BotRight:
			return exPlane.Anchor.BotRight;
		
		case Anchor.TopCenter:
			return exPlane.Anchor.TopCenter;
		
		case Anchor.TopLeft:
			return exPlane.Anchor.TopLeft;
			
		case Anchor.TopRight:
			return exPlane.Anchor.TopRight;
			
		case Anchor.MidCenter:
			return exPlane.Anchor.MidCenter;
		
		case Anchor.MidLeft:
			return exPlane.Anchor.MidLeft;
			
		case Anchor.MidRight:
			return exPlane.Anchor.MidRight;
			
		}
		
		return exPlane.Anchor.MidCenter;
	}
	
	/// <summary>
	/// Inverse of translateBack. Any unmatched exPlane.Anchor value also yields MidCenter.
	/// </summary>
	Anchor translateAnchor( exPlane.Anchor exAnc ){
		
		switch(exAnc){
		
		case exPlane.Anchor.BotCenter:
			return Anchor.BotCenter;
		
		case exPlane.Anchor.BotLeft:
			return Anchor.BotLeft;
			
		case exPlane.Anchor.BotRight:
			return Anchor.BotRight;
		
		case exPlane.Anchor.TopCenter:
			return Anchor.TopCenter;
		
		case exPlane.Anchor.TopLeft:
			return Anchor.TopLeft;
			
		case exPlane.Anchor.TopRight:
			return Anchor.TopRight;
			
		case exPlane.Anchor.MidCenter:
			return Anchor.MidCenter;
		
		case exPlane.Anchor.MidLeft:
			return Anchor.MidLeft;
			
		case exPlane.Anchor.MidRight:
			return Anchor.MidRight;
			
		}
		
		return Anchor.MidCenter;
	}
	

	exSpriteFont spFont;
	
	void Awake(){
		spFont = GetComponent<exSpriteFont>();
	}
	
	void OnEnable(){
		spFont.enabled = true;
	}
	
	void OnDisable(){
		 spFont.enabled = false;
	}
	
	/// <summary>
	/// Offset of the text's centre from the anchor point, in local units, derived from the anchor
	/// side and textRect. For example, a BotLeft anchor with a 4 by 2 rect gives x = +2 and y = +1
	/// before the offset is applied. MidCenter leaves both at 0.
	/// </summary>
	public Vector2 CenterOfSpriteLocal{
		get{
		
			bool topAnchor = false;
			bool botAnchor = false;
			bool rightAnchor = false;
			bool leftAnchor = false;
		
			switch(spFont.anchor){
				
				case exPlane.Anchor.BotCenter:
					botAnchor = true;
				break;
				
				case exPlane.Anchor.BotLeft:
					botAnchor = true;
					leftAnchor = true;
				break;
				
				case exPlane.Anchor.BotRight:
					botAnchor = true;
					rightAnchor = true;
				break;
					
				case exPlane.Anchor.TopCenter:
					topAnchor = true;
				break;
				
				case exPlane.Anchor.TopLeft:
					leftAnchor = true;
					topAnchor = true;
				break;
					
				case exPlane.Anchor.TopRight:
					topAnchor = true;
					rightAnchor = true;
				break;
					
				case exPlane.Anchor.MidCenter:
				break;
					
				case exPlane.Anchor.MidLeft:
					leftAnchor = true;
				break;
					
				case exPlane.Anchor.MidRight:
					rightAnchor = true;
				break;
				
			}
			
			float x = 0;
			float y = 0;
			
			
			//here, calculatethe the center based on rect boundaries
			if( leftAnchor ){
				x += textRect.width / 2;	
			}
			if( rightAnchor ){
				x-= textRect.width / 2;
			}
			if( topAnchor ){
				y-=textRect.height/2;
			}
			if( botAnchor ){
				y+=textRect.height/2;
			}
			
			if( spFont.offset.x > 0 ){
				x+=spFont.offset.x;
			}else if( spFont.offset.x < 0 ){
				x-=spFont.offset.x;
			}
			
			if( spFont.offset.y > 0 ){
				y-=spFont.offset.y;
			}else if( spFont.offset.y < 0 ){
				y+=spFont.offset.y;
			}
			
			return new Vector2(x,y);
			
		}
	}
	
	/// <summary>
	/// Does nothing when there is no BoxCollider. Otherwise it moves the collider's x and y centre
	/// onto the text centre and keeps its existing z.
	/// </summary>
	public void CenterBoxColliderToText(){
		if( !GetComponent<BoxCollider>() ) return;
		
		BoxCollider coll = GetComponent<BoxCollider>();
		
		Vector2 center = CenterOfSpriteLocal;
		
		coll.center = new Vector3( center.x, center.y, coll.center.z );
	}
	
	Vector2 centerOfTextWorld{
	 get{
			Debug.Log("not working");
			return textRect.center;
	 }	
	}
	

	/// <summary>
	/// Both the getter and the setter force a mesh rebuild, so the mesh and bounds match the
	/// current string right after a set.
	/// </summary>
	public string text{
	 get{
			spFont.ForceUpdateMesh( spFont.meshFilter.mesh ); 
			return spFont.text;
	 }
	 set{
			spFont.text = value;
			spFont.ForceUpdateMesh( spFont.meshFilter.mesh );
	 }	
	}
	
	public Vector2 scale{
	  get{
			return spFont.scale;
	  }
	  set{
			spFont.scale = value;
		}	
	}
	
	public Rect characterRect( int index ){
		
		return spFont.GetCharRect( index );
	}
	
	/// <summary>
	/// The getter reads only topColor. The setter writes both top and bottom, so any gradient is
	/// flattened to one colour.
	/// </summary>
	public Color color{
	 get{
			return spFont.topColor;
	 }
	 set{
		spFont.topColor = value;
		spFont.botColor = value;
	 }	
	}
	
	/// <summary>
	/// Goes through color, so setting alpha also copies topColor's rgb onto botColor.
	/// </summary>
	public float Transparency{
	 get{
		return color.a;
	 }
	 set{
		color = new Color( color.r, color.g, color.b, value );
	 }	
	}
		
	public Rect textRect{
	 get{
		return spFont.boundingRect;
	 }
	}
	
	/// <summary>
	/// A disabled text first drops to alpha 0 and is enabled, so it fades in from invisible. The
	/// check runs 0.2 s after the tween should end.
	/// </summary>
	public void FadeInText( float alphaValue, float time){
		
		if( !enabled ){
			color = new Color( color.r, color.g, color.b, 0 );
			enabled = true;
		}
		
		iTween.ValueTo(gameObject, iTween.Hash("time", time, "from", color, "to",new Color( color.r, color.g, color.b, alphaValue ),"onupdate","ColorTo", "easetype", "linear"));
		Invoke( "TurnOffSpriteIfTransparent", time+0.2f);
	}
	
	public void FadeOutText( float time ){
		
		iTween.ValueTo(gameObject, iTween.Hash("time",time, "from", color,"to",new Color( color.r, color.g, color.b, 0 ),"onupdate","ColorTo", "easetype", "linear"));
		Invoke( "TurnOffSpriteIfTransparent", time+0.2f);
	}
	
	/// <summary>
	/// A cutoff of 0.4 means a fade in to alpha 0.3 ends with the text disabled. A fade out always
	/// ends disabled.
	/// </summary>
	void TurnOffSpriteIfTransparent(){
	  if( color.a < 0.4f ){	
			enabled = false;
	  }else{
			enabled = true;
	  }
	}
	
	/// <summary>
	/// When an outline is used, it takes the new alpha but keeps its own rgb.
	/// </summary>
	void ColorTo( Color newColor){
       
		color = newColor;
		if( spFont.useOutline )
            spFont.outlineColor = new Color(spFont.outlineColor.r, spFont.outlineColor.g, spFont.outlineColor.b, newColor.a);
	}
	
	
	/// <summary>
	/// Loop condition for Blink. StopBlinking clears it and also stops the coroutine by name.
	/// </summary>
	bool blinking = false;
	
	/// <summary>
	/// Each cycle is hidden for delay, then shown for delay, so one full blink takes 2 * delay
	/// seconds.
	/// </summary>
	IEnumerator Blink( float delay ){
	
		while( blinking ){
			
			enabled = false;
			
			yield return new WaitForSeconds( delay );
			
			enabled = true;
			
			yield return new WaitForSeconds( delay );			
		}		
	}
	
	public void StartBlinking( float delay ){
		blinking = true;
		// Started by string name so that StopCoroutine("Blink") can find it.
		StartCoroutine( "Blink", delay );
	}
	
	public void StopBlinking(){
		blinking = false;
		StopCoroutine( "Blink" );
		// Leaves the text visible whichever half of the cycle it was stopped in.
		enabled = true;
	}
	
}
