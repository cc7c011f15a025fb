/// <summary>
/// Event sequence that marks the grenade pin as pulled and swaps the exitconv dialogue question for
/// exitPinPulled.
/// </summary>
public class pullpin : DefaultEventSequence
{
	System.Collections.IEnumerator pull()
	{
		
		ObjectstatesSETCityOne.Instance.pinpulled = true;
		
		AO.dialoguebox.DeactivateQuestion("exitconv");
		AO.dialoguebox.ActivateQuestion("exitPinPulled");
		
		yield return null;
	}
	
	public override System.Collections.IEnumerator SequenceEnd()
	{

		yield return null;
	}
}
