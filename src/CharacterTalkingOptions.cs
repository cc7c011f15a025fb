/*
 * Sets up a character's talking indicators and overhead text from inspector values, working
 * through the parent of the object it sits on. Awake makes sure the parent has a TalkingContainer
 * child and places it. Start then colors and repositions TextOverhead and, when adjustTalkingPos
 * is set, places, colors and scales the three mouth sprites inside the container.
 */
using UnityEngine;

public class CharacterTalkingOptions : MonoBehaviour {
	public float xOverride;
	public float yOverride;
	public Color textColor = new Color(255f,255f,255f,255f);
	private bool adjustTalkingPos = true;
	public float zOverride;
	public Vector3 talking;
	public Vector3 talkingLeft;
	public Vector3 talkingRight;
	public Color mouthColor = new Color(0f,0f,0f,0f);
	public float TalkingWidth = 1f;
	public float TalkingHeight = 0.5f;
	public float TalkingLeftWidth = 0.5f;
	public float TalkingLeftHeight = 0.5f;
	public float TalkingRightWidth = 0.5f;
	public float TalkingRightHeight = 0.5f;
	/// <summary>
	/// Not set anywhere in this class, so it stays 0 and the three mouth sprites get local z 0 in
	/// the container.
	/// </summary>
	private float zposTalking;
	private Transform talkingCon;
	
	void Awake() {
		// The container is a child of the parent, a sibling of this object; its position and
		// rotation are reset even when it already existed.
		if (transform.parent.Find("TalkingContainer") == null) {
			GameObject talk = Instantiate((GameObject)Resources.Load("PreFabs/Character/TalkingContainer")) as GameObject;
			talk.name = "TalkingContainer";
			talk.transform.parent = transform.parent;
		}
		this.talkingCon = transform.parent.Find("TalkingContainer");
		this.talkingCon.localPosition = new Vector3(0.0f, 0.0f, -0.01f);
		this.talkingCon.localEulerAngles = Vector3.zero;
		
	}
	
	// Use this for initialization
	void Start () {
		setColor();
		adjustPos();
		if (this.adjustTalkingPos) {	
			setTalkingPos();
		}
	}
	
	private void adjustPos() {
		// Replaces the position CharacterAISettings derives from the sprite rect with a fixed 65
		// units up plus the overrides, so yOverride 10 gives y 75.
		transform.parent.Find("TextOverhead").localPosition = new Vector3(0f + this.xOverride, 65f + this.yOverride, -50f);
	}
	
	private void setColor() {
		Transform text = transform.parent.Find("TextOverhead");
		// Both gradient ends get the same color, so the text is one flat color.
		text.GetComponent<exSpriteFont>().botColor = textColor;
		text.GetComponent<exSpriteFont>().topColor = textColor;
	}
	
	private void setTalkingPos() {
		// The container prefab must hold children named Talking, TalkingLeft and TalkingRight,
		// each with a SpriteTranslator; the x and y of the public vectors are used, and their z is
		// replaced by zposTalking.
		Transform talking = this.talkingCon.Find("Talking");
		talking.localPosition = new Vector3(this.talking.x, this.talking.y, this.zposTalking);
		talking.GetComponent<SpriteTranslator>().color = mouthColor;
		talking.GetComponent<SpriteTranslator>().scale = new Vector2(this.TalkingWidth, this.TalkingHeight);
		Transform talkingLeft = talkingCon.Find("TalkingLeft");
		talkingLeft.localPosition = new Vector3(this.talkingLeft.x, this.talkingLeft.y, this.zposTalking);
		talkingLeft.GetComponent<SpriteTranslator>().color = mouthColor;
		talkingLeft.GetComponent<SpriteTranslator>().scale = new Vector2(this.TalkingLeftWidth, this.TalkingLeftHeight);
		Transform talkingRight = talkingCon.Find("TalkingRight");
		talkingRight.localPosition = new Vector3(this.talkingRight.x, this.talkingRight.y, this.zposTalking);
		talkingRight.GetComponent<SpriteTranslator>().color = mouthColor;
		talkingRight.GetComponent<SpriteTranslator>().scale = new Vector2(this.TalkingRightWidth, this.TalkingRightHeight);
	}
}
