/// <summary>
/// Event sequence that defines only an empty SequenceEnd step.
/// </summary>
public class takepartsSuccess : DefaultEventSequence 
{
	public override System.Collections.IEnumerator SequenceEnd()
	{

		yield return null;
	}
}
