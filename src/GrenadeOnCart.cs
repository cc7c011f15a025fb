using UnityEngine;
using System.Collections;

public class GrenadeOnCart : DefaultEventSequence
{
	public GrenadeOnCart()
	{
	}
	
	IEnumerator hidegrenade()
	{
		// For example, a cart at z = -50 is above -67, so the walk goes to (-10429, -3); a cart at
		// z = -100 sends it to (-10357, -177).
		if( GameObject.Find("Cart").transform.position.z > -67f )
		{
			yield return StartCoroutine( AO.Instance.AIWalkToPoint(new Vector2(-10429,-3)) );	
		}
		else
		{
			yield return StartCoroutine( AO.Instance.AIWalkToPoint(new Vector2(-10357,-177)) );		
		}
		
		AO.dialoguebox.DeactivateQuestion("takebackgonc,takebacktoncNog,takebacktoncWg,pullpin");
		
		yield return null;
		
		if( ObjectstatesSETCityOne.Instance.trayoncartNoG )
		{
			ObjectstatesSETCityOne.Instance.ActivateGrenadeInTrayOnCart();
		}
		else
		{
			ObjectstatesSETCityOne.Instance.ActivateGrenadeOnCartNoTray();
		}		
	}
	
	public override IEnumerator SequenceEnd ()
	{
		yield return null;	
	}
}
