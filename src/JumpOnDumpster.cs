using UnityEngine;
using System.Collections;

public class JumpOnDumpster : DefaultEventSequence
{
	public JumpOnDumpster()
	{
	}
	
	IEnumerator checkEnterBuild()
	{
		// Align runs only when the clothes line has been rotated from zero on y.
		if( GameObject.Find("clothesLineRight").transform.localEulerAngles.y != 0 )
		{
			GameObject.Find("EnterBuilding").GetComponent<TextButtonBase>().Align();
		}
		
		yield return null;
	}
	
	public override IEnumerator SequenceEnd ()
	{
		yield return null;
	}
}
