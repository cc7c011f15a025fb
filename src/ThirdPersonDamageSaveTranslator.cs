using UnityEngine;

public class ThirdPersonDamageSaveTranslator : MonoBehaviour {
	
	// Private.
	private SpriteTranslator damageIndicator;
	private Vector2 tempScale;
	private int damageLevel;


	void Awake () 
	{
		damageIndicator = GameObject.Find("PlayerDamageLevelInd").GetComponent<SpriteTranslator>();
	}
	
	
	void Start () 
	{
		
	}
	
	
	// ****************** SAVE AND RESTORE CONTROL ************
	
	void SaveFromThirdPersonDamageDetector(int level)
	{
		tempScale = damageIndicator.scale;
		// Keys include the object name, so objects with the same name overwrite each other's
		// entries.
		ES2.Save(tempScale, SaveSystemV1.Instance.saveFile + "?tag="+name+"tempScale");

		// Also save damageLevel
		damageLevel = level;
		ES2.Save(damageLevel, SaveSystemV1.Instance.saveFile + "?tag="+name+"damageLevel");
	}
	 
	// This is called when loading.
	void Restore()
	{
		// This should be stored on that object.
		tempScale = ES2.Load<Vector2>(SaveSystemV1.Instance.saveFile + "?tag="+name+"tempScale");
		// Translate that behaviour to the game.
		damageIndicator.scale = tempScale;	
		
		// This should be stored on that object.
		damageLevel = ES2.Load<int>(SaveSystemV1.Instance.saveFile + "?tag="+name+"damageLevel");
		// Translate that behaviour to the game.
		gameObject.SendMessage("SetDamageLevelOnLoad", damageLevel);
	}
}
