/*
 * Places and toggles four clip-plane sprites, found as named children, at the edges of the main
 * camera's CameraFollowGeneric limits. MatchCamFollowLimits derives the four edge midpoints from
 * those limits and passes them to SetClippings. SetClippings positions the planes at one shared
 * height and enables their sprites and colliders, and DisableClippings turns both off.
 * clippingActive reports which of the two ran last. The static Instance points to this object only
 * while it is enabled.
 */
using UnityEngine;

public class ClippingPlanesController : MonoBehaviour {

	public bool clippingActive {
		get { 
			return _clippingActive;
		}
	}
	public static ClippingPlanesController Instance
	{
		get { return instance; }
	}
	
	private SpriteTranslator Top;
	private SpriteTranslator Bot;
	private SpriteTranslator Right;
	private SpriteTranslator Left;

	private Transform TopTrans;
	private Transform BotTrans;
	private Transform RightTrans;
	private Transform LeftTrans;
	
	// reference CameraFollowGeneric
	private CameraFollowGeneric camFollow;
	
	private bool _clippingActive;
	
	static ClippingPlanesController instance;
	
	void Awake() {
		
		// Last one to wake or be enabled wins; OnDisable clears it, so Instance is null while this is disabled.
		instance = this;
		
		Transform CpParent = this.transform;
		// Awake throws if any of the four named children is missing, since Find returns null
		// before GetComponent is called. MatchCamFollowLimits also needs Camera.main to carry
		// CameraFollowGeneric.
		Top = CpParent.Find("TopClipPlane").GetComponent<SpriteTranslator>();
		TopTrans = Top.transform;
		
		Bot = CpParent.Find("BottomClipPlane").GetComponent<SpriteTranslator>();
		BotTrans = Bot.transform;

		Right = CpParent.Find("RightClipPlane").GetComponent<SpriteTranslator>();
		RightTrans = Right.transform;

		Left = CpParent.Find("LeftClipPlane").GetComponent<SpriteTranslator>();
		LeftTrans = Left.transform;
		
		camFollow = Camera.main.GetComponent<CameraFollowGeneric>();
		
	}
	
	void OnEnable() {
		instance = this;
	}
	
	void OnDisable() {
		instance = null;	
	}
	
	public void MatchCamFollowLimits() {

		// need all 4 points
		// X: Middle = (left + right) / 2
		// Y: Middle = (top + bottom) / 2
		float horizDistance = camFollow.RightMax - camFollow.LeftMax;
		float vertDistance = camFollow.TopMax - camFollow.BottomMax;
		
		// Worked example: LeftMax -10 and RightMax 30 give horizDistance 40 and middleX 10. The
		// top and bottom planes sit at that X, and the left and right planes at middleY.
		float middleX = camFollow.LeftMax + horizDistance / 2;
		float middleY = camFollow.BottomMax + vertDistance / 2;
		
		//middle, top, middle, bottom, right, left respectfully
		Vector2 topPos = new Vector2(middleX, camFollow.TopMax);
		Vector2 botPos = new Vector2(middleX, camFollow.BottomMax);
		Vector2 rightPos = new Vector2(camFollow.RightMax, middleY);
		Vector2 leftPos = new Vector2(camFollow.LeftMax, middleY);
		
		this.SetClippings(topPos, botPos, rightPos, leftPos, 23f);
		
	}
	
	/// <summary>
	/// Each Vector2 holds a plane's world x and world z, and yPos sets the shared world height. For
	/// example, topPos (10, 5) with yPos 23 lands at (10, 23, 5).
	/// </summary>
	public void SetClippings(Vector2 topPos, Vector2 botPos, Vector2 rightPos, Vector2 leftPos, float yPos) {
		
		// set yPos
		TopTrans.position = new Vector3(topPos.x, yPos, topPos.y);
		BotTrans.position = new Vector3(botPos.x, yPos, botPos.y);
		RightTrans.position = new Vector3(rightPos.x, yPos, rightPos.y);
		LeftTrans.position = new Vector3(leftPos.x, yPos, leftPos.y);
		
		// enable them
		Top.enabled = true;
		Top.collider.enabled = true;
		Bot.enabled = true;
		Bot.collider.enabled = true;
		Right.enabled = true;
		Right.collider.enabled = true;
		Left.enabled = true;
		Left.collider.enabled = true;
		
		_clippingActive = true;
		
	}
	
	public void DisableClippings() {
		
		Top.enabled = false;
		Top.collider.enabled = false;
		Bot.enabled = false;
		Bot.collider.enabled = false;
		Right.enabled = false;
		Right.collider.enabled = false;
		Left.enabled = false;
		Left.collider.enabled = false;
		
		_clippingActive = false;
		
	}
	
}
