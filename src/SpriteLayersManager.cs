/*
 * Gives each object a height band: every SpriteLayers value marks the top of a band 20 units tall,
 * and Start moves the object into its layer's band. An object that also has a Baseline drops this
 * component after placement, since Baseline sets its height every frame.
 */
using UnityEngine;

public class SpriteLayersManager : MonoBehaviour {

	public enum SpriteLayers {
		GameWorld = 20,
		PointerCamButtons = 24,
		ZoomableObjects = 40,
		InteractiveDialogue = 60,
		AnnouncementScreen = 80,
		Effects = 100,
		InteractionMenu = 120,
		MainMenu = 140,
		Cursor = 160
	}

	public SpriteLayers spriteLayer = SpriteLayers.GameWorld;
	public bool LockRotation = true;
	
	/// <summary>
	/// For GameWorld (20) the band runs from 0.2 to 19.8, and the 0.2 margins keep neighbouring
	/// layers from sharing a height.
	/// </summary>
	public static float GetLowerValue (SpriteLayers layer) {
		return (float)layer - 19.8f;
	}
	
	public static float GetHighestValue (SpriteLayers layer) {
		return (float)layer - 0.2f;
	}
	
	/// <summary>
	/// A value of 25 with GameWorld is clamped to 19.8.
	/// </summary>
	public float currentIndex;

	/// <summary>
	/// Heights outside the band are clamped to its edge. Heights inside it are replaced by
	/// currentIndex, kept within the band.
	/// </summary>
	void Start () {
		if (transform.position.y < GetLowerValue(spriteLayer)) {
			transform.position = new Vector3 (transform.position.x, GetLowerValue(spriteLayer), transform.position.z);
		}
		else if (transform.position.y > GetHighestValue(spriteLayer)) {
			transform.position = new Vector3 (transform.position.x, GetHighestValue(spriteLayer), transform.position.z);
		}
		else {
			transform.position = new Vector3 (transform.position.x, Mathf.Clamp(currentIndex, GetLowerValue(spriteLayer), GetHighestValue(spriteLayer)), transform.position.z);
		}

		if (GetComponent<Baseline>()) {
			Destroy(this);
		}
	}
}
