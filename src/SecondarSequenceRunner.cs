using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Xml;

/// <summary>
/// Runs side sequences alongside the main one; the runningSideSequences list is the single source
/// of truth for what is active, and removing a name is how a run is cancelled.
/// </summary>
public class SecondarSequenceRunner : MonoBehaviour
{
    private static SecondarSequenceRunner instance = null;
    /// <summary>
    /// Null while the component is disabled.
    /// </summary>
    public static SecondarSequenceRunner Instance
    {
        get { return instance; }
    }

    void OnDisable()
    {
        instance = null;
    }

    void OnEnable()
    {
        instance = this;
    }

    List<string> runningSideSequences = new List<string>();
    Dictionary<string, int> sideSeqRuns = new Dictionary<string, int>();

    private int CurrentRun(string seq)
    {
        int run;
        sideSeqRuns.TryGetValue(seq, out run);
        return run;
    }
    public List<string> GetRunningSideSeqs
    {
        get {return runningSideSequences;}
    }

    /// <summary>
    /// Fires off a side sequence.
    /// A sequence will always finish until the end, however if flagged, will loop until stopped.
    /// </summary>
    /// <param name='seq'>
    /// Reference name to seuqence to run.
    /// </param>
    /// <param name='loop'>
    /// Loop the sequence If loop is set to <c>true</c>.
    /// </param>
    public void RunSideSequence(string seq, bool loop)
    {
        //return if the sequence is already runner
        if (runningSideSequences.Contains(seq))
        { return; }

        //add it to the list of running sequences
        runningSideSequences.Add(seq);
        sideSeqRuns[seq] = CurrentRun(seq) + 1;

        //run the sequence
        if (!loop)
        {
            // Started by name to pass the argument; StopAllSideSequences stops them all together.
            StartCoroutine("RunSeq", seq);
        }
        else
        {
            StartCoroutine("LoopSeq", seq);
        }
    }

    // Cancels the secondary sequence.
    public void StopSideSequence(string seq)
    {
        // Does not stop the coroutine at once; the runner notices at its next node or loop pass
        // and ends there.
        runningSideSequences.Remove(seq);
    }

    // Cancels the all secondary sequences.
    public void StopAllSideSequences()
    {
        runningSideSequences.Clear();
        StopAllCoroutines();
    }

    IEnumerator LoopSeq(string seq)
    {
        //this secondary sequence will itterate through the sequence until it is removed from the secondarySeq list
        int run = CurrentRun(seq);
        while (runningSideSequences.Contains(seq) && CurrentRun(seq) == run)
        {
            yield return StartCoroutine(RunSecondarySeq(seq));
        }

        //sequence has been removed from the secondary seq list, end it. Sequence can be restarted.
        if (CurrentRun(seq) == run)
            EndSeq(seq);
    }

    IEnumerator RunSeq(string seq)
    {
        int run = CurrentRun(seq);
        yield return StartCoroutine(RunSecondarySeq(seq));
        if (CurrentRun(seq) == run)
            EndSeq(seq);
    }

    IEnumerator RunSecondarySeq(string seq)
    {
        // Returns immediately when the id is not found, which makes a looping run of a missing
        // sequence spin every pass without yielding a frame.
        int run = CurrentRun(seq);
        Debug.Log("Secondary Seq Started: " + seq);string nodePath = "//functions/fncName[@id='" + seq + "']";
        XmlNode _node = SequenceController.Instance.sequenceDoc.DocumentElement.SelectSingleNode(nodePath);
        if (_node == null)
        {
            Debug.Log("Error, Sequence " + seq + "does not exists");
            yield break;
        }

        XmlNodeList nodeList = _node.ChildNodes;
        _node = null;

        // If any action node exists the sequence is handed to its DefaultEventSequence class;
        // otherwise only speak and predefined action nodes are played here.
        bool containsAction = false;
        foreach (XmlNode node in nodeList)
        {
            if(node.LocalName=="action")
            {
                containsAction =true;
                break;
            }
        }

        foreach (XmlNode node in nodeList)
        {
            if (!runningSideSequences.Contains(seq) || CurrentRun(seq) != run)
            {
                break;
            }

            if (!containsAction)
            {
                if (node.LocalName == "preDefinedAction")
                {
                    yield return StartCoroutine(SequenceController.Instance.PreDefNode(node));
                }
                else if (node.LocalName.ToLower() == "speak")
                {
                    string character = node.Attributes["spkChar"].Value;
                    yield return StartCoroutine(SequenceController.Instance.SpeakNode(node, character));
                }
            }
            else
            {
                //trigger loaded sequence (idol layer, load early becareful) and play
                //preload
                SequenceController.Instance.GetSeqDictionary[seq].SequencePreload();

                //sequence
                yield return StartCoroutine(SequenceController.Instance.GetSeqDictionary[seq].PerformSequence());

                //destroy code and do conditional code
                SequenceController.Instance.GetSeqDictionary[seq].AfterExit();
                break;
            }
        }

  
    }

    /// <summary>
    /// Removing the name allows the same sequence to be started again.
    /// </summary>
    private void EndSeq(string seq)
    {
        runningSideSequences.Remove(seq);
        Debug.Log("Secondary Seq Ended: " + seq);
    }
}
