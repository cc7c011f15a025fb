/*
 * Starts the player walking toward (2959, 483) without waiting. After one second it marks the
 * junkyard as re-entered and sets the rural state to BikJunkyard.
 */
using System.Collections;
using UnityEngine;

public class EnterJunkyard : DefaultEventSequence
{
   private IEnumerator enterscrap()
   {
      yield return null;
      AO.Instance.AIWalkToPointNoYield(new Vector2(2959f,483f));
      yield return new WaitForSeconds(1f);
      ObjectstatesSETRuralArea.Instance.RenterJunkyard=true;
      GlobalVariablesHolder.Instance.SetSETRuralState(GlobalVariablesHolder.SETRuralState.BikJunkyard);
      // Polls each frame until the scene-state load has finished, then holds for two more seconds
      // before the coroutine ends.
      while (SceneStatesController.stateLoading)
      {
        yield return null; 
      }
      yield return new WaitForSeconds(2f);
   }

   public override IEnumerator SequenceEnd()
   {
      yield return null;
   }
}
