/*
 * Waits one frame, then opens a fixed web address through Application.OpenURL.
 */
using UnityEngine;
using System.Collections;

public class OpenWebsite : DefaultEventSequence {




	private IEnumerator open()
	{
		yield return null;
		
		Application.OpenURL("http://www.studio-site.example");
		
		
	}
	
	public override IEnumerator SequenceEnd ()
	{
		yield return null;
	}
	
	
	
	
}
