/*
 * A close button for zoomed-in content. On press it can run a pre-close sequence and wait for it
 * to finish. It then runs the ZoomedInteractionToggle Off coroutine, on its parent or on itself
 * when IsParent is set. Finally it can start a follow-up sequence.
 */
using UnityEngine;
using System.Collections;

public class ZoomedInteractionOffButton : MonoBehaviour {
	
	public string preCloseSeq = string.Empty;
	public string runSeq = string.Empty;
	private Color32 regularColor;
	private Color32 hoverColor;
	public bool IsParent;

	private SpriteFontTranslator spFont;
	
	// Use this for initialization
	void Start () {
		regularColor = new Color32(255, 255, 255,255);
		hoverColor = new Color32(237, 103, 3,255);
		spFont = GetComponent<SpriteFontTranslator>();
	}
	
	IEnumerator OnInputDown()
	{
		// An empty sequence name skips that step.
		if(preCloseSeq!=string.Empty)
		{
			SequenceController.Instance.StartSequence(preCloseSeq);
			while(SequenceController.Instance.sequenceRunning){
				yield return null;}
		}		
		if(!IsParent)
		{
			yield return StartCoroutine(transform.parent.gameObject.GetComponent<ZoomedInteractionToggle>().Off());
		}
		else
		{
			yield return StartCoroutine(gameObject.GetComponent<ZoomedInteractionToggle>().Off());
		}
		if(runSeq!=string.Empty)
		{
			SequenceController.Instance.StartSequence(runSeq);
		}
	}
	
	void OnInputEnter() {
		// The colour change is skipped when no SpriteFontTranslator is attached.
		if(spFont!=null)
		{
			spFont.color = hoverColor;
		}
	}
	
	void OnInputExit() {
		if(spFont!=null)
		{
			spFont.color = regularColor;
		}
	}
	
	
	
}
