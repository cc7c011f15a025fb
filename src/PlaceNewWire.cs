using UnityEngine;
using System.Collections;

public class PlaceNewWire : DefaultEventSequence
{
	public PlaceNewWire()
	{
		
	}
	
	IEnumerator checkBothNodes()
	{
		yield return null;
		
		// If either fuse connector is still shown, the extra node has to be removed first.
		if( GameObject.Find("RightFuseConnector").GetComponent<SpriteTranslator>().enabled 
			|| GameObject.Find("LeftFuseConnector").GetComponent<SpriteTranslator>().enabled )
		{
			yield return StartCoroutine( SequenceController.Instance.StartInnerSequence("NeedRemoveExtraNode") );
		}
		else
		{
			yield return StartCoroutine( SequenceController.Instance.StartInnerSequence("NoNeedRemoveExtraNode") );
		}
		
		// The wire is removed after either branch ends.
		Inventory.Instance.loseinv("extraWire");
	}
	
	public override IEnumerator SequenceEnd ()
	{
		yield return null;	
	}
}
