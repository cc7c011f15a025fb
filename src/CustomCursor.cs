/*
 * Drives a sprite cursor. In LateUpdate it follows the mouse unless joystick mode is on,
 * converting screen to world through the Pointer camera at a depth set by mouseZIndex. Update
 * publishes its screen position through ScreenPos. SetMouseCursor maps a pointer name to a sprite
 * index in mouseCursorAtlas and treats unknown names as InventoryAtlas sprites. It also records
 * previousPointer, so wait and pointer modes can restore the last tool. ChangePointerColors
 * reloads every index for a colour suffix. CycleMouseCursor steps through walk, talk, look, hand
 * and a held-item slot, or presses inventory buttons in inventory mode.
 */
using UnityEngine;

public class CustomCursor : MonoBehaviour
{
	
	public enum MousePointers
	{
		mouseHand = 0,
		mouseLook = 1,
		mouseTalk = 2,
		mouseWalk = 3,
		mouseWait = 4,
		mousePointer = 5,
	}
	
	public enum MouseZMode
	{
		adventureMode = 0,
		MainMenuMode = 1,
		SpaceMode = 2
	}
	
	private float _mouseZIndex = 1f;
	public float cursorZIndex {
		get {
			return this._mouseZIndex;
		}
	}
	
	/// <summary>
	/// Setting the mode also sets the depth passed to ScreenToWorldPoint: -90 for MainMenuMode and
	/// 1 for every other value.
	/// </summary>
	public MouseZMode mouseZIndex {
		get { 
			return _mouseZindexMode;
		}
		set {
			_mouseZindexMode = value;
			switch (value) {
			case MouseZMode.adventureMode:
				_mouseZIndex = 1f;
				break;
			case MouseZMode.MainMenuMode:
				_mouseZIndex = -90f;
				break;
			case MouseZMode.SpaceMode:
				_mouseZIndex = 1f;
				break;
			default:
				_mouseZIndex = 1f;
				break;
			}
		}
		
	}
	
	public string currentInvItem = string.Empty;
	/// <summary>
	/// Pointers are stored as enum names in strings, so the same fields can also hold inventory
	/// item sprite names.
	/// </summary>
	public string currentPointer = MousePointers.mouseWait.ToString();
	public string previousPointer = MousePointers.mouseWait.ToString();
	public exAtlas InventoryAtlas;
	public exAtlas mouseCursorAtlas;
	public bool mouseHoveringOverObject;
	public bool noClickevent;
	
	public ParticleSystem target;
	public BoxCollider waitClicker;
	
	Transform trans;
	SpriteTranslator sprite;
	Camera cam;
	SpriteTranslator pointerArrow;
	SpriteTranslator noInteractionArrow;
	SpriteTranslator mouseWaitIcon;
	
	static Vector3 _ScreenPos = new Vector3(0,0,0);
	/// <summary>
	/// Index into mouseCycles for CycleMouseCursor. The value equal to mouseCycles.Length stands
	/// for the held inventory item, and CyclePlus wraps after it.
	/// </summary>
	int i = 3;
	
	/// <summary>
	/// Sprite indices into the cursor atlas, filled by ChangePointerColors for the current colour
	/// suffix.
	/// </summary>
	int waitPointerIndex;
	int walkingPointerIndex;
	int talkingPointerIndex;
	int handPointerIndex;
	int eyePointerIndex;
	int pointerPointerIndex;
	int hidePointerIndex;
	int doorPointerIndex;
	int combinePointerIndex;
	
	mouseIcons buttonInteract;
	mouseIcons buttonLook;
	mouseIcons buttonTalk;
	mouseIcons buttonWalk;
	CurrentInvItem buttonCurrentInv;
	
	public bool noMenuBarMode = false;
	
	string[] mouseCycles;
	
	public static Vector3 ScreenPos {
		get { return _ScreenPos; }
	}
	
	public bool showingMouseCursor { get; private set; }
	
	private MouseZMode _mouseZindexMode;
	
	int counterTest = 0;
	
	void Awake() {
		// Awake needs GameObjects named Control Center, CancelWaiting, Pointer, PointerArrow,
		// NoInteraction and MouseWaitIcon. Find returns null for a missing one, and the access
		// that follows throws.
		GameManager gm = GameObject.Find("Control Center").GetComponent<GameManager>();
		if (gm.spaceScene) {
			noMenuBarMode = true;             
		}
	   
		
		
		
		
		 trans = GetComponent<Transform>();
		 sprite = GetComponent<SpriteTranslator>();
		 waitClicker = GameObject.Find("CancelWaiting").GetComponent<BoxCollider>();
		 cam = GameObject.Find("Pointer").camera;
		 pointerArrow = GameObject.Find("PointerArrow").GetComponent<SpriteTranslator>();
		 noInteractionArrow = GameObject.Find("NoInteraction").GetComponent<SpriteTranslator>();
		 mouseWaitIcon = GameObject.Find("MouseWaitIcon").GetComponent<SpriteTranslator>();
		 
		 // Runs only after sprite and pointerArrow are set, because it uses both. currentPointer
		 // still starts as mouseWait, so the early pointer switch inside is skipped; the indices
		 // load first, and the wait sprite is then applied.
		 ChangePointerColors("Bik");
		
		// Cycle order is walk, talk, look, hand, matching CycleMouseCursor's indices 0 to 3.
		mouseCycles = new string[4];
		mouseCycles[0] = MousePointers.mouseWalk.ToString();
		mouseCycles[1] = MousePointers.mouseTalk.ToString();
		mouseCycles[2] = MousePointers.mouseLook.ToString();
		mouseCycles[3] = MousePointers.mouseHand.ToString();
		
		showingMouseCursor = true;
		
		
	}
	
	void Start() {
		SetPlatform();
	}
	
	/// <summary>
	/// Mobile hides the cursor, and every other platform shows it.
	/// </summary>
	public void SetPlatform() {
		if (GlobalVariablesHolder.currentPlatform == GlobalVariablesHolder.Platform.Mobile)
			this.HideCursor();
		else
			this.ShowCursor();
	}
	
	
	public void ShowCursor() {
		pointerArrow.Transparency = 1f;
		sprite.Transparency = 1f;
		
		showingMouseCursor = true;
		sprite.enabled = true;
	}
	
	public void HideCursor() {
		pointerArrow.Transparency = 0f;
		sprite.Transparency = 0f;	
		
		showingMouseCursor = false;
		sprite.enabled = false;
	}
	
	void Update() {
		 // Read before this frame's LateUpdate moves the cursor, so in mouse mode it reflects the
		 // position set on the previous frame.
		 _ScreenPos = cam.WorldToScreenPoint(trans.position);
	}
	
	void LateUpdate() {
			
		// In joystick mode the cursor keeps whatever position it was last given, for example
		// through the DirectlySet methods.
		if (showingMouseCursor) {
			if (InputManagerRenvevik.joystickMode==false) {
				DirectlySet2dScreenPos(new Vector2(Input.mousePosition.x, Input.mousePosition.y));
			}
		}
		else
		{
			// A hidden cursor is moved to this fixed point every frame, which overrides any other
			// placement.
			trans.position = new Vector3(55000, 55000, 55000);
		}
			
	}
	

	public void DirectlySet2dScreenPos(Vector2 pos) {
		// _mouseZIndex is the z distance from the Pointer camera that ScreenToWorldPoint uses, and
		// it follows the mouseZIndex mode.
		trans.position = cam.ScreenToWorldPoint(new Vector3(pos.x, pos.y, _mouseZIndex));
	}
	
	/// <summary>
	/// Projects through AO.camera2d, then back out through the Pointer camera, so the cursor lands
	/// at the same screen spot as the given world point.
	/// </summary>
	public void DirectlySetWorldScreenPosFromWorldPos(Vector3 worldPos) {
 		Vector3 newScreenPos = AO.camera2d.WorldToScreenPoint(worldPos);
		DirectlySet2dScreenPos(new Vector2(newScreenPos.x, newScreenPos.y));
	}
	
	public void DirectlySetWorldScreenPosFromMenuPos(Vector3 worldPos) {
 		Vector3 newScreenMenuPos = AO.pCam.WorldToScreenPoint(worldPos);
		DirectlySet2dScreenPos(new Vector2(newScreenMenuPos.x, newScreenMenuPos.y));
	}
	
	/// <summary>
	/// Passing false restores previousPointer, which SetMouseCursor never sets to mousePointer or
	/// mouseWait, so leaving pointer mode returns to the last tool or item.
	/// </summary>
	public void CursorPointerMode(bool pointer) {
		if (pointer)
			SetMouseCursor(CustomCursor.MousePointers.mousePointer);
		else
			SetMouseCursor(previousPointer);
	}
	
	public void SetNoInteractionArrow(bool enable) {
		if (enable) {
			noInteractionArrow.enabled = true;	
		}
		else {
			noInteractionArrow.enabled = false;
		}
		
	}
	
	/// <summary>
	/// true blocks clicks through noClickevent, enables the CancelWaiting collider and shows the
	/// wait cursor, with the wait icon shown only on mobile. false undoes these, restores
	/// previousPointer, and then switches to the plain pointer unless Inventory is in iMode.
	/// </summary>
	public void MouseWaitIcon(bool wait) {
		counterTest +=1;
		if (wait) {
			noClickevent = true;
			if (GlobalVariablesHolder.currentPlatform == GlobalVariablesHolder.Platform.Mobile) {
				mouseWaitIcon.enabled = true;	
			}
			waitClicker.enabled = true;
			SetMouseCursor(MousePointers.mouseWait);
		} else {
			noClickevent = false;
			mouseWaitIcon.enabled = false;
			waitClicker.enabled = false;
			SetMouseCursor(previousPointer);
			if (!Inventory.Instance.iMode)
				CursorPointerMode(true);
		}
	}
	
	public void SetMouseCursorPrevious() {
		SetMouseCursor(previousPointer);
	}
	
	public string GetMouseCursor() {
		return currentPointer;
	}
	
	public void SetMouseCursor(MousePointers pointer) {
		SetMouseCursor(pointer.ToString());
	}
	
	public void SetMouseCursor(string type) {
		
		// Leaving mousePointer or mouseWait, or reselecting the same type, keeps the old
		// previousPointer. Trace: walk, then wait, stores walk. Then SetMouseCursor(walk) from
		// wait leaves previousPointer as walk.
		if (currentPointer != MousePointers.mousePointer.ToString() && 
				currentPointer != MousePointers.mouseWait.ToString() && 
				currentPointer != type)
			previousPointer = currentPointer;
		
		currentPointer = type;
		
		pointerArrow.enabled = false;
		
		// Scale and offset are reset on every call because the inventory case shrinks and shifts
		// the sprite.
		sprite.scale = new Vector2(1f, 1f);
		sprite.offset = new Vector2(0f, 0f);
		
		switch (type) {
		case "mouseWait":
			sprite.SetSprite(waitPointerIndex, mouseCursorAtlas);
			break;
		case "mouseLook":
			sprite.SetSprite(eyePointerIndex, mouseCursorAtlas);
			break;
		case "mouseTalk":
			sprite.SetSprite(talkingPointerIndex, mouseCursorAtlas);
			break; 
		case "mouseHand":
			sprite.SetSprite(handPointerIndex, mouseCursorAtlas);
			break;
		case "mouseWalk":
			sprite.SetSprite(walkingPointerIndex, mouseCursorAtlas);
			break;
		case "mousePointer":
			sprite.SetSprite(pointerPointerIndex, mouseCursorAtlas);
			break;
		// An empty name falls back to the pointer sprite and stores mousePointer rather than the
		// empty string.
		case "":
			currentPointer = "mousePointer";
			sprite.SetSprite(pointerPointerIndex, mouseCursorAtlas);
			break;
		case "mouseHide":
			sprite.SetSprite(hidePointerIndex, mouseCursorAtlas);
			break;
		case "mouseDoor":
			sprite.SetSprite(doorPointerIndex, mouseCursorAtlas);
			break; 
		case "combineInv":
			sprite.SetSprite(combinePointerIndex, mouseCursorAtlas);
			break;
		// Any other name is taken as a sprite name in InventoryAtlas and drawn at half size with
		// an offset. The arrow is enabled alongside it except on mobile.
		default:
			if (GlobalVariablesHolder.currentPlatform != GlobalVariablesHolder.Platform.Mobile)
				pointerArrow.enabled = true;
			
			sprite.scale = new Vector2(0.5f, 0.5f);
			sprite.offset = new Vector2(6f, -4.5f); 
			sprite.SetSprite(type, InventoryAtlas);
			break;
		}
		
		
		
		
	}
	
	/// <summary>
	/// Runs only outside noMenuBarMode, inventory mode and waiting. If the held-item slot is
	/// reached while an item is held, the call returns without changing the cursor; with no item
	/// held, the slot is skipped. A landing on the current tool advances once more. Trace: i is 3
	/// (hand) with no item, CyclePlus gives 4, that slot is skipped, and i wraps to 0, which
	/// selects walk.
	/// </summary>
	public void CycleMouseCursor() {
		
		if (!noMenuBarMode && !AO.controlcenter.GetComponent<GameManager>().iMode && !AO.waiting) {
			
			CyclePlus();
				
			if (i == mouseCycles.Length && AO.cursor.currentInvItem != string.Empty) {
				return;}
			else if (i == mouseCycles.Length) {
				CyclePlus();
			}
			if (mouseCycles[i] == currentPointer)
			{
				CyclePlus();
				if (i == mouseCycles.Length && AO.cursor.currentInvItem != string.Empty)
					return;
				else if (i == mouseCycles.Length)
					CyclePlus();
			}
			
			SetMouseCursor(mouseCycles[i]); //this sets the colour of pointers etc
			
		}
		
		// In inventory mode no cycling happens. Instead, a button is pressed through SendMessage:
		// hand presses InventoryLookButton, look presses InventoryInteractButton, and anything
		// else presses InventoryLookButton.
		if (AO.inventory.iMode && !AO.waiting) {
			if (currentPointer == MousePointers.mouseHand.ToString()) {
				GameObject.Find("InventoryLookButton").SendMessage("OnInputDown"); //this calls onclick in our enabled (inventory) mode
			} else if (currentPointer == MousePointers.mouseLook.ToString()) {
				GameObject.Find("InventoryInteractButton").SendMessage("OnInputDown");
			} else {
				GameObject.Find("InventoryLookButton").SendMessage("OnInputDown");
			}
		}
	}
	
	/// <summary>
	/// i runs from 0 to mouseCycles.Length, one past the array's last index, before wrapping to 0;
	/// with four entries that is 0 to 4.
	/// </summary>
	void CyclePlus() {
		i += 1;
		if (i >= mouseCycles.Length + 1) {
			i = 0;
		}
	}
	
	/// <summary>
	/// Unless waiting, it first switches to the pointer using the old indices. It then loads every
	/// index from a prefix plus "_" plus the suffix, updates the wait icon and arrow, and reapplies
	/// currentPointer so the visible sprite takes the new colour.
	/// </summary>
	public void ChangePointerColors(string name) {
		
		string colourName = name;
		if (this.currentPointer != "mouseWait") {
			this.SetMouseCursor(MousePointers.mousePointer);	
		}
		
		waitPointerIndex = sprite.GetSpriteIndex("mouseWait_" + colourName);
		walkingPointerIndex = sprite.GetSpriteIndex("mouseWalking_" + colourName);
		talkingPointerIndex = sprite.GetSpriteIndex("mouseTalk_" + colourName);
		handPointerIndex = sprite.GetSpriteIndex("mouseHande_" + colourName);
		eyePointerIndex = sprite.GetSpriteIndex("mouseLook_" + colourName);
		pointerPointerIndex = sprite.GetSpriteIndex("mousePointer_" + colourName);
		hidePointerIndex = sprite.GetSpriteIndex("mouseHide_" + colourName);	
		doorPointerIndex = sprite.GetSpriteIndex("mouseDoor_" + colourName);
		combinePointerIndex = sprite.GetSpriteIndex("combineInv_" + colourName);
		
		mouseWaitIcon.SetSprite(waitPointerIndex);
		pointerArrow.SetSprite("arrow_" + colourName);
		
		SetMouseCursor(currentPointer);
	}
	
	
}
