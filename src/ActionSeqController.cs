/*
 * Runs a chain of named action items. RunSeq(string) finds an item in ActionList, starts its
 * sequence through SequenceController, and uses Invoke to schedule the item named by
 * NextSequenceToCall after that item's startInTime. The chain goes on until a name matches
 * nothing. A player-death event cancels any pending link. A separate static timer advances each
 * frame while running and can be reset or set through the input methods.
 */
using UnityEngine;
using System.Collections.Generic;



public class ActionSeqController : MonoBehaviour 
{
    public List<ActionSeqItem> ActionList = new List<ActionSeqItem>();
    bool timerRunning = false;
    /// <summary>
    /// Static, so all controllers share one value, and each running instance adds its own deltaTime
    /// to it every frame.
    /// </summary>
    public static float timer { get; private set; }
    ActionSeqItem _nextSeqToCall;

    void OnEnable()
    {
        ActionModeManager.PlayerDead += CancelNextSeq;
    }

    void OnDisable()
    {
        ActionModeManager.PlayerDead -= CancelNextSeq;
    }

	// Update is called once per frame
	void Update () 
	{
		if (timerRunning)
		{
			timer += 1f * Time.deltaTime;
		}
	}
    #region Input System
    public void RestartTimer()
    {
        timer = 0;
    }
    public void StartTimer()
    {
        timerRunning = true;
    }

    public void PauseTimer()
    {
        timerRunning = false;
    }

    public float GetCurrentTime()
    {
        return timer;
    }

    public void SetCurrentTime(float time)
    {
        timer = time;
    }
    #endregion
    void RunSeq(ActionSeqItem seq)
    {
        // Cancelling first keeps at most one pending link per controller, so a new run replaces
        // any earlier wait.
        CancelNextSeq();
        // The next item is queued before the current sequence starts, so its startInTime counts
        // from this call.
        _nextSeqToCall = GetSeqByIdentName(seq.NextSequenceToCall);
        if (_nextSeqToCall != null) QueNextSeq();
        
        SequenceController.Instance.StartSequence(seq.SequenceToCall);
        
        

    }

    void QueNextSeq()
    {
        if(_nextSeqToCall != null)Invoke("RunNextSequenceInQue", _nextSeqToCall.startInTime);
    }

    void RunNextSequenceInQue()
    {
        RunSeq(_nextSeqToCall);
    }


    ActionSeqItem GetSeqByIdentName(string name)
    {
        foreach (ActionSeqItem action in ActionList)
        {
            // Returns the first match, so duplicate names resolve to the earliest entry; no match
            // gives null.
            if (action.actionIdentName == name) return action;
        }
        return null;
    }

    public void RunSeq(string actionSeqIdentName)
    {
        RunSeq(GetSeqByIdentName(actionSeqIdentName));
    }

    public void CancelNextSeq()
    {
        CancelInvoke("RunNextSequenceInQue");
    }

}
