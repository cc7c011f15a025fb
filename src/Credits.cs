/*
 * Builds and scrolls a list of text credits added through AddCredit. StartCreditsRolling makes a
 * container under AO.pCam and spawns one ScrollingCredit prefab per entry, with its text wrapped
 * and its scale set. It stacks the prefabs by cumulative height, then moves the container along
 * local z with iTween. When the move ends, iTween calls DoneScrolling on this object, which starts
 * the named sequence if one was given.
 */
using System.Collections.Generic;
using UnityEngine;

/** Beginnings of a scrolling credits system with variable fonts for different sections of the credits.
 */

public class Credits : MonoBehaviour {
	
	/// <summary>
	/// One credit entry: its text, the uniform scale applied as its font size, and the height it
	/// adds to the stack.
	/// </summary>
	public class SingleCredit {
		
		public SingleCredit (string creditText, float creditFontSize, float creditHeight) {
			this.text = creditText;
			this.fontSize = creditFontSize;
			this.height = creditHeight;
		}
		
		public string text {
			get; private set;
		}
		public float fontSize {
			get; private set;
		}
		
		public float height {
			get; private set;
		}
		
	}
	
	public static Credits Instance {
		get {
			return instance;
		}
	}
	
	public static float largeFont {
		get {
			return _largeFont;
		}
	}
	
	public static float normalFont {
		get {
			return _normalFont;
		}
	}
	
	public static float smallFont {
		get {
			return _smallFont;
		}
	}
	
	static Credits instance;
	Transform creditsGameObj;
	Transform creditsContainer;
	
	/// <summary>
	/// Preset values for a SingleCredit's font size, read through largeFont, normalFont and
	/// smallFont.
	/// </summary>
	static float _largeFont = 0.3f;
	static float _normalFont = 0.2f;
	static float _smallFont = 0.1f;
	
	List<SingleCredit> creditsList = new List<SingleCredit>();
	
	public string seqToRunAfter = string.Empty;
	
	
	void OnEnable() {
		instance = this;	
	}
	
	void OnDisable() {
		instance = null;
	}
	
	public void StartCreditsRolling(float time, bool reverse, string seqToRun, float zEndPoint) {
		// Each call builds a new ScrollingCredits hierarchy, and creditsContainer is repointed to
		// the newest one.
		CreateObjects();
		
		float totalHeight = 0f;
		
		if (reverse) {
			// Reverse reorders creditsList in place, so a later call with reverse true flips it
			// back again.
			creditsList.Reverse();
		}
		// Height is added before placing, so the first credit sits at its own height rather than
		// at zero. With heights 2 and 3, the credits land at y 2 and y 5.
		foreach (SingleCredit credit in creditsList) {
			totalHeight += credit.height;
			Transform newCredit = CreateCredit();
			Ex2dWrapText wrapText = newCredit.GetComponent<Ex2dWrapText>();
			wrapText.displayWrapTextThisObject(credit.text);
			SpriteFontTranslator spTranslator = newCredit.GetComponent<SpriteFontTranslator>();
			spTranslator.scale = new Vector2(credit.fontSize, credit.fontSize);
			newCredit.localPosition = new Vector3(0, totalHeight, 0);
			Debug.Log(newCredit.position);
			Debug.Log(totalHeight);
		}
		
		// The container starts at z -300 minus the stack height, for example -305 for a total
		// height of 5, so a taller list starts further out.
		creditsContainer.transform.localPosition = new Vector3(0, 1, -300 - totalHeight);
		
		// time goes to iTween as a speed, not a duration, so a longer path at the same value takes
		// longer. DoneScrolling is looked up on this gameObject.
		iTween.MoveTo(
			creditsContainer.gameObject, 
			iTween.Hash(
				"speed", 			time,
				"z", 				zEndPoint,
				"islocal", 			true,
				"easetype", 		iTween.EaseType.linear,
				"oncomplete", 		"DoneScrolling",
				"oncompletetarget",	gameObject));
		
		// Stored after the move starts. DoneScrolling reads it when the move completes, and an
		// empty value starts nothing.
		seqToRunAfter = seqToRun;
	}
	
	void DoneScrolling() {
		if (seqToRunAfter != string.Empty) {
			SequenceController.Instance.StartSequence(seqToRunAfter);	
		}
	}
	
	Transform CreateCredit() {
		GameObject newCredit = Instantiate(Resources.Load("PreFabs/Credits/ScrollingCredit") as GameObject) as GameObject;
		
		newCredit.transform.parent = creditsContainer;
		newCredit.transform.localPosition = Vector3.zero;
		newCredit.transform.localEulerAngles = Vector3.zero;
		return newCredit.transform;
	}
	
	void CreateObjects() {
		
		creditsGameObj = new GameObject("ScrollingCredits").transform;
		creditsGameObj.parent = AO.pCam.transform;
		creditsGameObj.localPosition = new Vector3(0,150,0);
		
		creditsContainer = new GameObject("ScrollingCredit").transform;
		creditsContainer.parent = creditsGameObj;
		creditsContainer.localPosition = new Vector3(0, 1, 0);
		creditsContainer.localEulerAngles = new Vector3(90, 0, 0);
		
	}

	public void AddCredit(SingleCredit credit) {
		
		creditsList.Add(credit);
		
	}
	
	
}
