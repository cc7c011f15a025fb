/*
 * A configurable text button that snaps to an edge of the pointer camera's viewport, reacts to
 * hover and press, and can register its state with the save system. OnEnable adds any missing
 * font, zoom toggle and box collider components, picks the font anchor from the two alignment
 * choices and centres the collider on the text. Align shows the button and subscribes to
 * resolution changes; ReAlign re-runs it. Hide unsubscribes, disables rendering and the collider,
 * and moves the button away. A press can start a sequence, send a message, tint the text and
 * briefly lock out further presses.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class TextButtonBase : MonoBehaviour {

	/// <summary>
	/// Starts true so the first Align call is allowed to place and show the button.
	/// </summary>
	private bool _hidden = true;
	private SpriteFontTranslator spFont;
	
	public bool hidden { get { return _hidden; }}
	
	//for standard save system
	public bool useActiveColor;
	public Color32 regularColor = new Color32(255, 255, 255,255);
	public Color32 hoverColor = new Color32(237, 103, 3,255);
	public Color32 activeColor = new Color32(237, 103, 3,255);
	public string sequenceToRun;
	public bool save;
	public float delayPresses;
	/// <summary>
	/// The registration object handed to the save controller when save is set.
	/// </summary>
	private GenericSaveController.RegesteredSaveObject newSaveObj;
	/// <summary>
	/// On mobile, moves the press from the down event to the enter event.
	/// </summary>
	public bool switchForMobile;
	public bool runSequence = true;
	public bool sendmessage;
	public bool isButton = true;
	public GameObject messageObject;
	public string message = string.Empty;
	
	public enum VertAlignment{
		None = 0,
		Top = 1,
		Center = 2,
		Bottom = 3
	}
	
	public enum HorzAlignment{
		None = 0,
		Left = 1,
		Center = 2,
		Right = 3
	}
	
	public VertAlignment verticalAlign;

	public HorzAlignment horizontalAlign;
	public float ZPadding, XPadding;

	public void ReAlign()
	{
		if(!_hidden)
		{
			// Unsubscribes before Align subscribes again, so the handler is not added twice.
			CameraZoom.ResolutionChange -= ReAlign;
			_hidden = true;
			Align();
		}
	}
	
	public void Align() {
		// Align only runs while hidden, so ReAlign marks a shown button hidden before it moves
		// the button.
		if(!_hidden)
		{
			return;
		}
		float posX, posZ, posY;
		switch(verticalAlign) {
		case VertAlignment.Top:
			posZ = AO.pCam.ViewportToWorldPoint( new Vector3(0f,1f,0f)).z;
			posZ = posZ - (spFont.textRect.height / 2 - ZPadding);
			break;
		case VertAlignment.Bottom:
			posZ = AO.pCam.ViewportToWorldPoint( new Vector3(0f,0f,0f)).z;
			posZ = posZ + ( spFont.textRect.height / 2 + ZPadding);
			break;
		case VertAlignment.Center:
			posZ = AO.pCam.ViewportToWorldPoint( new Vector3(0f,0.5f,0f)).z;
			break;
		default:
			posZ = transform.position.z;
			break;
		}
		
		switch(horizontalAlign) {
		case HorzAlignment.Left:
			posX = AO.pCam.ViewportToWorldPoint( new Vector3(0f,0f,0f)).x;
			// The text's half width is added so the text sits inside the edge. For example, with
			// the left edge at x = -10, a width of 4 and XPadding 1, posX is -10 + (2 + 1) = -7.
			posX = posX + ( spFont.textRect.width / 2 + XPadding );
			break;
		case HorzAlignment.Right:
			posX = AO.pCam.ViewportToWorldPoint( new Vector3(1f,0f,0f)).x;
			posX = posX - (spFont.textRect.width / 2 - XPadding);
			break;
		case HorzAlignment.Center:
			posX = AO.pCam.ViewportToWorldPoint( new Vector3(0.5f,0f,0f)).x;
			break;
		default:
			posX = transform.position.x;
			break;
		}
		_hidden = false;
		spFont.enabled = true;
		collider.enabled = true;
		posY = transform.position.y;
		transform.position = new Vector3(posX , posY ,posZ);
		
		// A second Align while shown returns at the _hidden check, so each show adds at most one
		// subscription. ReAlign and Hide remove it.
		CameraZoom.ResolutionChange += ReAlign;
	}
	
	public void Hide()
	{
		// Hiding an already hidden button returns early, so ExtraExitMethod runs once per hide.
		if(_hidden)
		{
			return;
		}
		CameraZoom.ResolutionChange -= ReAlign;
		_hidden = true;
		spFont.enabled = false;
		collider.enabled = false;
		transform.position+=new Vector3(2000f,0f,2000);
		ExtraExitMethod();
	}
	
	/// <summary>
	/// A hook for subclasses, called at the end of Hide after the button is disabled and moved.
	/// </summary>
	public virtual void ExtraExitMethod(){
		
	}
	
	void OnEnable() {
		if(GetComponent<SpriteFontTranslator>()==null)
			gameObject.AddComponent<SpriteFontTranslator>();
		if(gameObject.GetComponent<ZoomedInteractionToggle>()==null)
			gameObject.AddComponent<ZoomedInteractionToggle>();
		spFont = GetComponent<SpriteFontTranslator>();
		spFont.color = regularColor;
		if(tag=="Default")
		{
			tag = "pointer";
		}
		// Only the nine combinations with neither axis set to None assign an anchor. If either
		// axis is None, the anchor is left unchanged.
		if(verticalAlign == VertAlignment.Top && horizontalAlign == HorzAlignment.Left)
			spFont.anchor = SpriteFontTranslator.Anchor.TopLeft;
		if(verticalAlign == VertAlignment.Top && horizontalAlign == HorzAlignment.Right)
			spFont.anchor = SpriteFontTranslator.Anchor.TopRight;
		if(verticalAlign == VertAlignment.Top && horizontalAlign == HorzAlignment.Center)
			spFont.anchor = SpriteFontTranslator.Anchor.TopCenter;
		if(verticalAlign == VertAlignment.Bottom && horizontalAlign == HorzAlignment.Left)
			spFont.anchor = SpriteFontTranslator.Anchor.BotLeft;
		if(verticalAlign == VertAlignment.Bottom && horizontalAlign == HorzAlignment.Right)
			spFont.anchor = SpriteFontTranslator.Anchor.BotRight;
		if(verticalAlign == VertAlignment.Bottom && horizontalAlign == HorzAlignment.Center)
			spFont.anchor = SpriteFontTranslator.Anchor.BotCenter;
		if(verticalAlign == VertAlignment.Center && horizontalAlign == HorzAlignment.Left)
			spFont.anchor = SpriteFontTranslator.Anchor.MidLeft;
		if(verticalAlign == VertAlignment.Center && horizontalAlign == HorzAlignment.Right)
			spFont.anchor = SpriteFontTranslator.Anchor.MidRight;
		if(verticalAlign == VertAlignment.Center && horizontalAlign == HorzAlignment.Center)
			spFont.anchor = SpriteFontTranslator.Anchor.MidCenter;
		// The collider is sized to the text only when it is first added. An existing collider
		// keeps its size but is still centred on the text below.
		if(gameObject.GetComponent<BoxCollider>()==null)
		{
			gameObject.AddComponent<BoxCollider>();
			GetComponent<BoxCollider>().size = new Vector3(spFont.textRect.width, spFont.textRect.height, 0.2f);
		}
		spFont.CenterBoxColliderToText();
	}
	
	public virtual void Start()
	{
		if(save)
		{
			// Builds one TextButtonBaseSave entry, keyed by the object name plus TextButtonBase,
			// and registers it with the save controller.
			List<SaveType> regesterTypes = new List<SaveType>();
			SaveType newData = new TextButtonBaseSave();
			newData.SetupNonGeneric(gameObject);
			newData.ExtraSetup();
			regesterTypes.Add(newData);
			string goName = name;
			newSaveObj = new GenericSaveController.RegesteredSaveObject(regesterTypes, goName+"TextButtonBase", gameObject);
			GenericSaveController.Instance.RegesterGameObjectSave(newSaveObj, false);
		}
	}
	private void Push()
	{
		if(runSequence)
		{
			SequenceController.Instance.StartSequence(sequenceToRun);
		}
		if(sendmessage)
		{
			messageObject.SendMessage(message,SendMessageOptions.DontRequireReceiver);
		}
		if(useActiveColor)
		{
			spFont.color = activeColor;
		}
		// With a positive delayPresses, the collider is switched off for that many seconds.
		if(delayPresses>0)
		{
			StartCoroutine(DelayInput());
		}
		// On mobile, the hover colour is reset right after the press by calling OnInputExit.
		if(GlobalVariablesHolder.currentPlatform == GlobalVariablesHolder.Platform.Mobile)
		{
			OnInputExit();
		}
	}
	/// <summary>
	/// Off mobile this always pushes. On mobile it pushes only when switchForMobile is off;
	/// otherwise OnInputEnter does.
	/// </summary>
	public virtual void OnInputDown() {
		if(GlobalVariablesHolder.currentPlatform != GlobalVariablesHolder.Platform.Mobile)
		{
			Push();
		}
		else if(GlobalVariablesHolder.currentPlatform == GlobalVariablesHolder.Platform.Mobile && !switchForMobile)
		{
			Push();
		}
	}
	
	IEnumerator DelayInput()
	{
		collider.enabled = false;
		yield return new WaitForSeconds(delayPresses);
		collider.enabled = true;
	}
		
	/// <summary>
	/// Tinting is skipped when isButton is false. The mobile push below still happens.
	/// </summary>
	public virtual void OnInputEnter() {
		if(isButton)
		{
			spFont.color = hoverColor;
		}
		if(switchForMobile && GlobalVariablesHolder.currentPlatform == GlobalVariablesHolder.Platform.Mobile)
		{
			Push();
		}
	}
	
	public virtual void OnInputExit() {
		if(isButton)
		{
			spFont.color = regularColor;
		}
	}
	
}
