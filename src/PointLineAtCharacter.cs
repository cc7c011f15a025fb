/*
 * Shows a "|" glyph above the speaking character while facing is on. The object sits under a
 * dialogue text whose parent is the character. Start copies the dialogue color and hides the
 * glyph, StartFacing shows it and starts the tracking coroutine, and StopFacing stops that
 * coroutine by name.
 */
using UnityEngine;
using System.Collections;

public class PointLineAtCharacter : MonoBehaviour {
	private SpriteFontTranslator spFont;
	private SpriteTranslator charSp;
	private SpriteFontTranslator dialogueSpFont;
	private Transform trans;
	private Transform character;
	private bool facing;
	
	void Start () {
		spFont = GetComponent<SpriteFontTranslator>();
		spFont.color = transform.parent.GetComponent<SpriteFontTranslator>().color;
		dialogueSpFont = transform.parent.GetComponent<SpriteFontTranslator>();
		character = transform.parent.parent;
		charSp = character.GetComponent<SpriteTranslator>();
		trans = transform;
		spFont.text = string.Empty;
		spFont.enabled = false;
	}
	
	public void StartFacing() {
		if (charSp == null) {
			return;
		}
		if (!enabled) {
			return;
		}
		facing = true;
		spFont.color = transform.parent.GetComponent<SpriteFontTranslator>().color;
		spFont.text = "|";
		spFont.enabled = true;
		// Started by name so that StopFacing can stop it by the same name.
		StartCoroutine("rotateTowardCharacter");
	}
	
	public void StopFacing() {
		if (!enabled) {
			return;
		}
		facing = false;
		StopCoroutine("rotateTowardCharacter");		
		spFont.text = string.Empty;
		spFont.enabled = false;
	}
	
	IEnumerator rotateTowardCharacter() {
		if (charSp == null) {
			yield break;
		}
		while(facing) {
			// Every 0.025 s, the point 6 units past the sprite rect's top on z is mapped to the
			// screen through AO.camera2d and back into the world through AO.pCam, so the glyph
			// lines up with the character across the two cameras; y follows the dialogue text.
			Vector3 topOfChar = new Vector3(this.character.position.x, this.trans.position.y, charSp.transform.position.z + charSp.SpriteRect.yMax + 6.0f);
			topOfChar = AO.camera2d.WorldToScreenPoint(topOfChar);
			topOfChar = AO.pCam.ScreenToWorldPoint(topOfChar);
			this.trans.position = new Vector3(topOfChar.x, this.dialogueSpFont.transform.position.y, topOfChar.z);
			yield return new WaitForSeconds(0.025f);
		}
	}
}
