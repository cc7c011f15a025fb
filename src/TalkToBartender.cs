/// <summary>
/// Event sequence with no step of its own beyond an empty SequenceEnd.
/// </summary>
public class TalkToBartender : DefaultEventSequence 
{
 
	
	
	public override System.Collections.IEnumerator SequenceEnd()
	{

		yield return null;
	}
}
