/*
 * Plays a list of pool sequences in order, each after its own delay, while a static timer feeds
 * the time-left meter. BeginTimeLine adds up the delays into TotalTime, resets and starts the
 * timer, and starts the three HUD meters. For each entry in turn it waits runInSeconds of timer
 * time, starts that sequence on ChaseSequenceSeqPool1, and waits until the pool stops reporting it
 * as running. A player-death event or EndTimeLine stops the timer, the coroutine and the pool's
 * sequence.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ChaseSequenceMainTimeLine : MonoBehaviour 
{
    [System.Serializable]
    public class SeqQue
    {
        public float runInSeconds;
        public ChaseSequenceSeqPool1.Sequence seq;
    }


    public List<SeqQue> sequenceQue = new List<SeqQue>(); 


    ChaseSequenceSeqPool1 pool1;
    bool running;
    static public float timer { get; private set; }
    float timeLeft;
    float totalTime;

    bool timerRunning = false;
    /// <summary>
    /// TotalTime counts only the delays and the timer keeps running while sequences play, so
    /// TimeLeft can go below zero.
    /// </summary>
    public float TimeLeft { get { return TotalTime - timer; } }
    public float TotalTime { get { return totalTime; } }

    void OnEnable()
    {
        ActionModeManager.PlayerDead += PlayerDied;
        timer = 0;
    }

    void OnDisable()
    {
        ActionModeManager.PlayerDead -= PlayerDied;
    }

    void Awake()
    {
        pool1 = GetComponent<ChaseSequenceSeqPool1>();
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
    #endregion
    public void BeginTimeLine()
    {
        running = true;
        StartCoroutine("RunTimeLine");
    }

    public void EndTimeLine()
    {
        running = false;
        PauseTimer();
        StopCoroutine("RunTimeLine");
        pool1.StopSeq();
    }

    IEnumerator RunSeq(ChaseSequenceSeqPool1.Sequence seq, float runInSeconds)
    {
        // The delay counts from when this entry's turn begins; for example, with entries of 5 and
        // 10 seconds, the second starts 10 seconds after the first sequence ends.
        float timeToRun = timer + runInSeconds;

        while (timer < timeToRun)
        {
            // This flag lets a pending wait give up after EndTimeLine without starting its
            // sequence.
            if (!running) yield break;
            yield return null;
        }

        //start sequence
        pool1.StartSeq(seq);
        //should take at least one frame to load
        yield return null;
        //wait for seq to finish
        while (pool1.seqRunning)
        {
            yield return null;
        }

    }

    IEnumerator RunTimeLine()
    {
        totalTime = 0;
        foreach (SeqQue seq in sequenceQue)
        {
            // totalTime is reset at the start of each run, so it holds only this run's total.
            totalTime += seq.runInSeconds;
        }
        timer = 0;
        StartTimer();

        //start time tracker
        GameObject.Find("TimeLeftLine").GetComponent<ChaseSeqDistanceMeter>().StartMeter();
        GameObject.Find("DamageInd").GetComponent<ChaseSeqDamageDisplay>().StartMeter();
        GameObject.Find("WeaponCooldown").GetComponent<ChaseSeqWeaponCooldown>().StartMeter();

        foreach (SeqQue seq in sequenceQue)
        {
            yield return StartCoroutine(RunSeq(seq.seq, seq.runInSeconds));
        }
    }

    void PlayerDied()
    {
        EndTimeLine();
    }
}
