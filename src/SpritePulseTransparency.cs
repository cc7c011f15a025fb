/*
 * Pulses a SpriteTranslator's alpha with two chained iTween value tweens. The first rises from the
 * current colour to alpha 1 over timeIn. The second starts 0.2 s after that, falls from 1 to 0
 * over timeOut, and on completion calls Pulse again while pulsing stays true.
 */
using UnityEngine;

public class SpritePulseTransparency : MonoBehaviour{
	
	
	bool pulsing = false;
	
	float FadeIntime, FadeOutTime;
	
	SpriteTranslator sp;
	
	
	public void StartPulse( float timeIn, float timeOut ){
		
		// sp is fetched here, so StartPulse must precede Pulse and ColorTo.
		sp = GetComponent<SpriteTranslator>();
		
		pulsing = true;
		FadeIntime = timeIn;
		FadeOutTime = timeOut;
		
		Pulse();
	}
	
	public void StopPulse(){
		
		pulsing = false;
		// iTween.Stop halts every tween on this GameObject, not only the pulse.
		iTween.Stop( gameObject );
	}
	
	void Pulse(){
		if(pulsing){
			iTween.ValueTo(gameObject, iTween.Hash("time", FadeIntime, "from", sp.spriteColor, "to"
					,new Color( sp.spriteColor.r, sp.spriteColor.g, sp.spriteColor.b, 1f ),"onupdate","ColorTo", "easetype", "linear"));
			
			iTween.ValueTo(gameObject, iTween.Hash("delay",FadeIntime+0.2f, "time", FadeOutTime, "from", 
						new Color( sp.spriteColor.r, sp.spriteColor.g, sp.spriteColor.b, 1f )
					,"to", new Color( sp.spriteColor.r, sp.spriteColor.g, sp.spriteColor.b, 0f ),"onupdate","ColorTo", "easetype", "linear"
						,"oncomplete","Pulse" ));
		}
	}
	
	void ColorTo( Color color ){
		sp.spriteColor = color;
	}
}
