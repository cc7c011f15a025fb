using UnityEngine;

/// <summary>
/// A copy of the parent sprite's frame, flipped and sheared away from one light, refreshed every
/// updateFrequency seconds.
/// </summary>
public class SpriteShadow : MonoBehaviour {

	SpriteShadowLight lightSource;
	Transform lightSourceTrans;
	SpriteTranslator parentSprite;
	SpriteTranslator sp;
	Transform parentSpriteTrans;
	
	public float updateFrequency = 0.02f;
	
	public float shadowStrength = 0.3f;
	
	Transform trans;
	
	public float shadowLength = 0.5f;
	
	void OnDisable()
	{
		CancelInvoke("ProcessShadow");
		sp.enabled = false;
	}
	
	/// <summary>
	/// Must run before StartShadow or OnDisable, as it fills every reference they use.
	/// </summary>
	public void SetupShadow(Transform parentTrans, Transform lightTrans )
	{
		trans = transform;
		lightSource = lightTrans.GetComponent<SpriteShadowLight>();
		lightSourceTrans = lightTrans;

		parentSpriteTrans = parentTrans;
		parentSprite = parentTrans.GetComponent<SpriteTranslator>();
		sp = GetComponent<SpriteTranslator>();
		
		sp.SetSprite( parentSprite.index,parentSpriteTrans.GetComponent<exSprite>().atlas  );
		sp.enabled = true;
		
		// Clamped to 1 so it stays a valid alpha.
		if( shadowStrength > 1){
			shadowStrength = 1;
		}
		sp.Transparency = shadowStrength;
	}
	
	public void StartShadow()
	{
		sp.enabled = true;
		// A shadow already running is restarted rather than updated twice.
		CancelInvoke("ProcessShadow");
		InvokeRepeating("ProcessShadow", updateFrequency, updateFrequency );
	}
	
	void ProcessShadow(){
		
		// Determine Light-to-Shadow Distance
		float distance = Vector3.Distance(parentSpriteTrans.position,lightSourceTrans.position);
		
		// Check if shadow should be enabled based on distance
		if( distance > lightSource.shadowFalloffDistance ){
			// Beyond the falloff distance the sprite is hidden, but the rest of the update still
			// runs.
			sp.enabled = false;

		}else{
			sp.enabled = true;

		}
		
		// Shadow matches frame of parent sprite
		sp.SetSprite( parentSprite.index,parentSprite.spriteAtlas );
		
		// Shadow length
		sp.scale = new Vector2( parentSprite.scale.x, -shadowLength );
		
		// Shadow Shear is based on relative x positions to light source
		float shear = lightSourceTrans.position.x - parentSpriteTrans.position.x;
		
		
		// Adjust Light source intensity based on distance. Simulates falloff of light.
		// So shadow is even smaller farther from light.
		float modIntensity = lightSource.intensity;
		if(distance<lightSource.shadowFalloffDistance){
			// Nearer the light the divisor moves from intensity toward 100, so shear grows as the
			// sprite approaches.
			modIntensity = AO.ConvertScale(distance, 0, lightSource.shadowFalloffDistance, 100, lightSource.intensity);
		}
		
		// E.g. an x gap of 200 at full intensity 2000 gives a shear of 0.35.
		shear = shear / modIntensity * 3.5f;
		
		// If lightsource is up 
		if( parentSpriteTrans.position.z > lightSourceTrans.position.z ){
			
			// When the light is on the other side in z the shadow flips to point the other way and
			// sits 0.01 behind.
			sp.scale = new Vector2( sp.scale.x, shadowLength );
			shear = shear*-1;
			trans.localPosition = new Vector3( 0,0,0.010f);
			
		}else{
			trans.localPosition = Vector3.zero;
		}
		
		sp.shear = new Vector2( shear, sp.shear.y );
		
		// Alpha value is affected by light falloff distance.
		// Meets Limit when alpha is 0
		// If not met, has alpha applied
		if(distance>lightSource.shadowFalloffDistance){
			distance = lightSource.shadowFalloffDistance;
		}
		
		// Alpha falls linearly from shadowStrength at the light to 0 at the falloff distance.
		sp.Transparency = AO.ConvertScale(distance,0,lightSource.shadowFalloffDistance,shadowStrength,0);
		
		
		
	}
}
