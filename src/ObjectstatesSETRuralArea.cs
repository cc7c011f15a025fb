/*
 * Holds the rural area's flags behind a static Instance that is set in Awake and cleared on quit.
 * While enabled, it subscribes Save and Restore to SaveSystemV1's SaveLate and LoadLate events.
 */
using ES2Internal;
using UnityEngine;

public class ObjectstatesSETRuralArea : MonoBehaviour
{
	//individual save script - for individual states

   private static ObjectstatesSETRuralArea instance = null;

   public static ObjectstatesSETRuralArea Instance
   {
      
      get{return instance;}
   }

   public bool defeatedMonster;
   public bool upgradedGameTron;
   public bool RenterJunkyard;
   private void Awake()
   {
      instance=this;
   }
   
   private void OnApplicationQuit()
   {
      
      instance=null;
   }
    private void OnEnable()
   {
      SaveSystemV1.SaveLate += Save;
      SaveSystemV1.LoadLate += Restore;
   }
   private void OnDisable()
   {
      SaveSystemV1.SaveLate -= Save;
      SaveSystemV1.LoadLate -= Restore;
   }
   private void Save()
   {      
      // Each key is the save file path plus "?tag=" plus the GameObject name and the flag name, so
      // renaming the GameObject means old values are no longer found. RenterJunkyard is not saved.
      ES2.Save(defeatedMonster,SaveSystemV1.Instance.saveFile + "?tag=" + gameObject.name + "defeatedMonster");
      ES2.Save(upgradedGameTron,SaveSystemV1.Instance.saveFile + "?tag=" + gameObject.name + "upgradedGameTron");
           
   }
   
   private void Restore()
   {      
      // When no upgradedGameTron key exists, that flag keeps its current value. A restored
      // defeatedMonster of true also calls Destroyed on the Monster's ShirShirMovement.
      if (ES2.Exists(SaveSystemV1.Instance.saveFile + "?tag=" + gameObject.name + "upgradedGameTron"))
      {         
         upgradedGameTron=ES2.Load<bool>(SaveSystemV1.Instance.saveFile + "?tag=" + gameObject.name + "upgradedGameTron");
      }
      defeatedMonster=ES2.Load<bool>(SaveSystemV1.Instance.saveFile + "?tag=" + gameObject.name + "defeatedMonster");

      if (defeatedMonster)
      {
         GameObject.Find("Monster").GetComponent<ShirShirMovement>().Destroyed();
      }
      
   }

}
