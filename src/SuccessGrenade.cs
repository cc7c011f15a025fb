/// <summary>
/// Event sequence whose own step does nothing; when it exits, it starts the CartExplode sequence.
/// </summary>
public class SuccessGrenade : DefaultEventSequence 
{
 
	System.Collections.IEnumerator cartexplode()
	{
		
		yield return null;
		
	}
	
	public override System.Collections.IEnumerator SequenceEnd()
	{

		yield return null;
	}
	
	public override void AfterExit()
	{
		SequenceController.Instance.StartSequence("CartExplode");
		
	}
}
