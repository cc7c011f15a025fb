/// <summary>
/// Event sequence that changes the two move-to triggers, records that the bar customer was talked
/// to and may unlock the gem question.
/// </summary>
public class TalkBarCustomerSecondState : DefaultEventSequence 
{
 
	System.Collections.IEnumerator activateareas()
	{	
		TriggerMoveToNewArea.SetMoveToTrigger(false, "MoveToDeptStore", string.Empty, TriggerMoveToNewArea.SequencePosition.End);
		
		TriggerMoveToNewArea.SetMoveToTrigger(false, "MoveToThugRoom", string.Empty, TriggerMoveToNewArea.SequencePosition.End);
		
		ObjectstatesSETCityOne.Instance.talkedToBarCustomer = true;
		
		// The gem question is offered only if the player had already asked for help, as recorded
		// in askedhelpme.
		if(ObjectstatesSETCityOne.Instance.askedhelpme)
		{
			AO.dialoguebox.ActivateQuestion("gem");
		}
		
		yield return null;
		
	}
	
	public override System.Collections.IEnumerator SequenceEnd()
	{

		yield return null;
	}
}
