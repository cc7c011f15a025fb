/*
 * Scene-wide singleton holding the SETCityOne progress flags that the sequences read and write.
 * While enabled, it listens to the save system's late save and load events. It writes the flags to
 * a tagged dictionary, and on load reads them back and replays their visible effects: rain, holo
 * rays, moving lasers and what sits on the cart. The Activate methods keep the three cart-content
 * flags exclusive by clearing all of them first.
 */
using UnityEngine;
using System.Collections.Generic;

public class ObjectstatesSETCityOne : MonoBehaviour {
	
	
	/// <summary>
	/// pinpulled is not among the saved keys.
	/// </summary>
	public bool raining, mirrorChecking, lasersactive, guardKnockedOut, grenadeoncartNoTray, grenadeintrayoncart, trayoncartNoG, pinpulled, cleaningModeEngaged, talkedToBarCustomer, askedhelpme;
	/// <summary>
	/// cartalive starts true and is not saved, so a load leaves its in-memory value as it is.
	/// </summary>
	public bool cartalive=true;
	
	private Dictionary<string, bool> boolSaves = new Dictionary<string, bool>();

    /// <summary>
    /// Stays null until an Awake has run; each Awake overwrites it.
    /// </summary>
    private static ObjectstatesSETCityOne instance = null;
     
 
    public static ObjectstatesSETCityOne  Instance {
 
        get{ return instance; }
         
    }
 
    void Awake() {
 
        instance = this;
         
     
    }
     
    void OnApplicationQuit() {
 
        instance = null;
 
 
    }
	
	/// <summary>
	/// Subscribing in OnEnable and unsubscribing in OnDisable means only enabled objects receive
	/// save and load events.
	/// </summary>
	void OnEnable() {
		
	    SaveSystemV1.SaveLate += Save;
	    SaveSystemV1.LoadLate += Restore;
	    	
	}
	
	void OnDisable() {
		SaveSystemV1.SaveLate -= Save;
	    SaveSystemV1.LoadLate -= Restore;
	}
	
	
	
	void Save() {
		
		// Cleared first because Dictionary.Add throws on a duplicate key.
		boolSaves.Clear();
		boolSaves.Add("raining",raining);
		boolSaves.Add("mirrorChecking",mirrorChecking);
		boolSaves.Add("lasersactive",lasersactive);
		boolSaves.Add("guardKnockedOut",guardKnockedOut);
		boolSaves.Add("cleaningModeEngaged",cleaningModeEngaged);
		boolSaves.Add("talkedToBarCustomer",talkedToBarCustomer);
		boolSaves.Add("askedhelpme",askedhelpme);
		boolSaves.Add("grenadeoncartNoTray",grenadeoncartNoTray);
		boolSaves.Add("grenadeintrayoncart",grenadeintrayoncart);
		boolSaves.Add("trayoncartNoG",trayoncartNoG);
		
	    // The tag is the object's name plus boolSaves; for example, an object named States uses
	    // StatesboolSaves.
	    ES2.Save(boolSaves, SaveSystemV1.Instance.saveFile +"?tag=" + gameObject.name + "boolSaves");
	}
	
	void Restore() {
		
	    boolSaves.Clear();
		// Indexing a missing key throws KeyNotFoundException, so the first six keys must be
		// present. The three cart keys are read only if they exist.
		boolSaves = ES2.LoadDictionary<string, bool>(SaveSystemV1.Instance.saveFile +"?tag=" + gameObject.name + "boolSaves");
		
		// raining starts the rain directly, but the raining field itself is not set here.
		if (boolSaves["raining"]) {
			
			StartCoroutine(GameObject.Find("Sequences").GetComponent<StartRain>().startrainDirect());
			
		}
		mirrorChecking = boolSaves["mirrorChecking"];
		if (mirrorChecking) {
			
			StartCoroutine(SequenceController.Instance.StartInnerSequence("TurnOnHoloRays"));
			
		}
		
		lasersactive = boolSaves["lasersactive"];
		
		if(lasersactive) {
			
			SequenceController.Instance.StartSequence("LasersMoving");
			
		}
		
		
		guardKnockedOut = boolSaves["guardKnockedOut"];
		cleaningModeEngaged = boolSaves["cleaningModeEngaged"];
		talkedToBarCustomer = boolSaves["talkedToBarCustomer"];
		askedhelpme = boolSaves["askedhelpme"];
		
		// Each Activate call clears the other cart flags. If several were saved true, the last one
		// applied, grenadeoncartNoTray, wins.
		if (boolSaves.ContainsKey("grenadeintrayoncart")) {
			grenadeintrayoncart = boolSaves["grenadeintrayoncart"];
			
			if(grenadeintrayoncart) {
				
				ActivateGrenadeInTrayOnCart();
			}
		}
		
		if (boolSaves.ContainsKey("trayoncartNoG")) {
			
			trayoncartNoG = boolSaves["trayoncartNoG"];
			
			if(trayoncartNoG) {
				
				ActivateTrayOnCartNOGrenade();
			}
			
		}
		
		if (boolSaves.ContainsKey("grenadeoncartNoTray")) {
			
			grenadeoncartNoTray = boolSaves["grenadeoncartNoTray"];
			
			if (grenadeoncartNoTray) {
				
				ActivateGrenadeOnCartNoTray();
				
				
			}
			
			
		}

		
	}
	
	/// <summary>
	/// Each Activate method clears all cart contents, offers its own questions and sets its flag.
	/// It then swaps the cart's side sprites and animations and faces the cart left.
	/// </summary>
	public void ActivateGrenadeOnCartNoTray() {
		
		DeactivateItemsOnCart();
		
		AO.dialoguebox.ActivateQuestion("takebackgonc,pullpin");
		grenadeoncartNoTray = true;
		GameObject.Find("Cart").GetComponent<CharacterWalkingAnimation>().SetNewSpritesAndAnims("CartBack,CartFront,CartRightWG,CartRightWG","Cart-Back,Cart-Front,CartSide1-WithG,CartSide1-WithG");
		AO.Instance.Face("Cart",AO.FacingDir.Left);
		
	}
	
	public void ActivateTrayOnCartNOGrenade() {
		
		DeactivateItemsOnCart();
		
		AO.dialoguebox.ActivateQuestion("takebacktoncNog");
		trayoncartNoG = true;
		GameObject.Find("Cart").GetComponent<CharacterWalkingAnimation>().SetNewSpritesAndAnims("CartBack,CartFront,CartRightWTrayNoG,CartRightWTrayNoG","Cart-Back,Cart-Front,CartSide1-trayNoG,CartSide1-trayNoG");
		AO.Instance.Face("Cart",AO.FacingDir.Left);
		
	}

	public void ActivateGrenadeInTrayOnCart() {
		
		DeactivateItemsOnCart();
		
		AO.dialoguebox.ActivateQuestion("takebacktoncWg,pullpin");
		grenadeintrayoncart = true;
		GameObject.Find("Cart").GetComponent<CharacterWalkingAnimation>().SetNewSpritesAndAnims("CartBack,CartFront,CartRightWTrayWithG,CartRightWTrayWithG","Cart-Back,Cart-Front,CartSide1-trayWithG,CartSide1-trayWithG");
		AO.Instance.Face("Cart",AO.FacingDir.Left);
		
	}
	
	/// <summary>
	/// Clears all three content flags, removes every cart question and restores the cart's original
	/// sprites and animations.
	/// </summary>
	public void DeactivateItemsOnCart() {
		
		grenadeintrayoncart=false;
		trayoncartNoG=false;
		grenadeoncartNoTray=false;
		
		AO.dialoguebox.DeactivateQuestion("takebackgonc,takebacktoncNog,takebacktoncWg,pullpin");
		GameObject.Find("Cart").GetComponent<CharacterWalkingAnimation>().ResetToOriginalSpritesAndAni();
		AO.Instance.Face("Cart",AO.FacingDir.Left);	
		
	}
	
	
}
