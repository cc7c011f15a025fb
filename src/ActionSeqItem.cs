/*
 * Serializable data for one link in a chain run by ActionSeqController.
 */
using System;
using UnityEngine;

[Serializable]
public class ActionSeqItem
{
	public string actionIdentName;
	public float startInTime;
	public string SequenceToCall;
    public string NextSequenceToCall;
}
