using UnityEngine;
using System.Collections;

/// <summary>
/// A pool holds named sequence coroutines; the timeline keys it by its class name via SetupName.
/// </summary>
public abstract class SpaceSeqPoolBase : MonoBehaviour {
	
	public string seqName { get; set; }
	public void SetupName()
	{
		seqName = GetType().Name;
	}
	
	private string currentlyRunning;
	
	private bool _seqRunning;
	public bool seqRunning {
		get {
			return _seqRunning;
		}
	}
	
	IEnumerator RunSequence(string seqToRun)
	{
		currentlyRunning = seqToRun;
		_seqRunning = true;
		// seqRunning stays true until the named coroutine completes, which the timeline polls.
		yield return StartCoroutine( currentlyRunning );
		currentlyRunning = string.Empty;
		_seqRunning = false;
	}
		
	public void StartSeq(string seqToRun) 
	{
		StartCoroutine("RunSequence", seqToRun);
	}
	
	public void StopSeq()
	{
		StopCoroutine("RunSequence");
		// Stopping only RunSequence would leave the inner named coroutine running, so both are
		// stopped, and _seqRunning is cleared so polling ends.
		StopCoroutine(currentlyRunning);
		currentlyRunning = string.Empty;
		_seqRunning = false;
	}
}
