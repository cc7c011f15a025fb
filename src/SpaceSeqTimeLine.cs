/*
 * Plays a list of queued sequences in order against a static timer. Awake collects every
 * SpaceSeqPoolBase on the Pools child into a dictionary keyed by class name. Each queued entry
 * waits its runInSeconds of timer time, then starts the named coroutine on its pool and waits
 * until that pool reports it has finished. The player-death event ends the timeline.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class SpaceSeqTimeLine : MonoBehaviour {
	#region General Variables
	
	public enum SequenceNames { AS1_seq1, AS1_End }
	
	private SpaceSeqPoolBase currentRunningSeq;
	
	private bool running;
	private float timeLeft;
	private float totalTime;
	/// <summary>
	/// Sum of queued delays minus the static timer, so it can drop below zero once sequences take
	/// time to run.
	/// </summary>
	public float TimeLeft
	{
		get
		{	
			return TotalTime - timer;	
		}
	}
	public float TotalTime
	{
		get	
		{
			return totalTime;	
		}
	}
	
	private Dictionary<string, SpaceSeqPoolBase> sequenceDictionary;
	[System.Serializable]
	public class SeqQue
	{
	public float runInSeconds;
	public SequenceNames seq;
	}
	public List<SeqQue> sequenceQue = new List<SeqQue>();
	
	private bool timerRunning;
	public static float timer { get; private set; }
	public void ResumeTimer()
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
	
	#endregion
	
	#region Create Sequences
	
	private void SetupSequences()
	{
		sequenceDictionary = new Dictionary<string, SpaceSeqPoolBase>();
		
		Component[] Sequences = transform.Find("Pools").gameObject.GetComponents( typeof( SpaceSeqPoolBase ) );
		foreach(Component sequence in Sequences)
		{
			SpaceSeqPoolBase seq = sequence as  SpaceSeqPoolBase;
			// Two pools of the same class would give the same key and make Add throw.
			seq.SetupName();
			sequenceDictionary.Add(seq.seqName, sequence as SpaceSeqPoolBase);
		}
	}
	#endregion
	
	#region Init
	
	void OnEnable()
	{
		PlayerDeath.PlayerHasDied += PlayerDied;
		timer = 0f;
	}
	
	void OnDisable()
	{
		PlayerDeath.PlayerHasDied -= PlayerDied;
	}
	
	void Awake()
	{
		SetupSequences();
	}
	
	#endregion
	
	void Update()
	{
		if(timerRunning)
		{
			timer += Time.deltaTime * 1f;
		}
	}
	
	public void BeginTimeLine()
	{		
		running = true;
		StartCoroutine( "RunTimeLine" );
	}
	public void EndTimeLine()
	{
		running = false;
		PauseTimer();
		StopCoroutine( "RunTimeLine" );
		if(currentRunningSeq != null)
			currentRunningSeq.StopSeq();
	}
	
	IEnumerator RunSeq( SequenceNames seq, float runInSeconds )
	{
		// The wait uses the timer, so pausing it stalls the wait. The running check lets
		// EndTimeLine stop this coroutine, which StopCoroutine on RunTimeLine does not reach.
		float timeToRun = timer + runInSeconds;
		while(timer < timeToRun)
		{
			if(!running)
				yield break;
			yield return null;
		}
				
		// Enum names split on the underscore into pool and coroutine, so AS1_seq1 starts seq1 on
		// the AS1 pool.
		string[] names = seq.ToString().Split('_');
		
		currentRunningSeq = sequenceDictionary[ names[0] ];
		
		currentRunningSeq.StartSeq( names[1] );
		
		yield return null;
		
		while(currentRunningSeq.seqRunning)
		{
			yield return null;
		}
	}
	
	IEnumerator RunTimeLine()
	{
		totalTime = 0f;
		foreach(SeqQue seq in sequenceQue)
		{
			// totalTime is cleared at the start of each run, so it holds only this run's total.
			totalTime += seq.runInSeconds;
		}
		
		timer = 0f;
		ResumeTimer();
		foreach(SeqQue seq in sequenceQue)
		{
			yield return StartCoroutine( RunSeq(seq.seq, seq.runInSeconds) );	
		}
	}
	
	// = = = EVENTS = = =
	
	void PlayerDied() {
		EndTimeLine();
	}
}
