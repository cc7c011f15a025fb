/*
 * Registers with SpriteShadowMaster on Start, waits 0.2 s, then builds one AniShadow child from a
 * Resources prefab for each light registered at that moment. Later, children are found by the name
 * AniShadow to turn their shadows off and on again.
 */
using UnityEngine;
using System.Collections;

public class SpriteShadowCaster : MonoBehaviour {

	
	public float maxShadowStrength = 0.3f;
		
	IEnumerator Start()
	{
		SpriteShadowMaster.Instance.AddShadowCaster(this);
		yield return new WaitForSeconds(0.2f);
		CreateShadows();
	}
		
	void CreateShadows()
	{
		
		foreach(SpriteShadowLight light in SpriteShadowMaster.Instance.GetLights())
		{
			
			
			GameObject obj = Instantiate(Resources.Load("MultiLevel/AniShadow") as GameObject) as GameObject;
			
			obj.transform.parent = transform;
			obj.transform.localPosition = Vector3.zero;
			obj.transform.localEulerAngles = Vector3.zero;
			
			// Set the layer
			obj.layer = gameObject.layer;
			
			obj.name = "AniShadow";
			SpriteShadow shadow = obj.GetComponent<SpriteShadow>();
			
			shadow.shadowStrength=maxShadowStrength;
			
			
			
			shadow.SetupShadow(transform, light.transform);
			
			// Shadows created while this component is disabled are set up but not started.
			if(enabled)
			{
				shadow.StartShadow();
			}
			
		}
		
	}
	
	public void TurnOffShadows()
	{
		
		foreach(Transform child in transform)
		{
			
			// Depends on the name assigned when the shadow was created.
			if(child.name == "AniShadow")
			{
				
				child.GetComponent<SpriteShadow>().enabled = false;
			}
		}
		
	}
	
	public void ResumeShadows(){
		
		// A disabled caster keeps its shadows off.
		if(!enabled)
			return;
		
		foreach(Transform child in transform){
			
			if( child.name == "AniShadow" ){
				SpriteShadow shadow = child.GetComponent<SpriteShadow>();
				// Enabled again, so the next TurnOffShadows runs its OnDisable.
				shadow.enabled = true;
				shadow.StartShadow();
			}
		}
	}
}
