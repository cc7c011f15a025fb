/*
 * Tracks which power buttons are on, together with the two emergency-unit flags and the two knob
 * ready flags. Buttons add and remove their names here, and every button switch-off calls
 * CheckIfNeedEmergencyPwr. The state is saved and restored through SaveSystemV1's early events,
 * and a restore replays TurnOn on the saved buttons.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class bossrmpwrMasterControl : MonoBehaviour
{
   /// <summary>
   /// Holds button names without duplicates; the knobs and the emergency check compare against its
   /// count.
   /// </summary>
   List<string> ActivePowerUnits = new List<string>();
   public bool emgpwr1Active;
   public bool emgpwr2Active;
   public bool emg1Ready=true;
   public bool emg2Ready=true;

   private bool errorTriggered;
   /// <summary>
   /// Duplicates are ignored, so calling TurnOn on a button that is already listed leaves the count
   /// unchanged.
   /// </summary>
   public void AddActivePowerUnit(string unit)
   {
      if (!ActivePowerUnits.Contains(unit))
      {
         ActivePowerUnits.Add(unit);
      }
   }
   public void RemoveActivePowerUnit(string unit)
   {
      if (ActivePowerUnits.Contains(unit))
      {
         ActivePowerUnits.Remove(unit);
      }
   }
   public int ActiveUnitsCount()
   {
      return(ActivePowerUnits.Count);
   }
   /// <summary>
   /// PowerOffField starts only when both knobs are off and no units remain. Otherwise, with fewer
   /// than three units, the first ready and inactive emergency button is turned on, Button5 before
   /// Button6, one per call. Example: knob1 is ready, Button5 is off and two units remain, so
   /// Button5 turns on and the count becomes three.
   /// </summary>
   public void CheckIfNeedEmergencyPwr()
   {
      if(!emg1Ready && !emg2Ready && ActiveUnitsCount() == 0)
      {
         SequenceController.Instance.StartSequence("PowerOffField");
      } else if (ActiveUnitsCount() < 3)
      {
         if(emg1Ready && !emgpwr1Active)
         {
            transform.Find("Buttons/Button5").GetComponent<bossrmpwrButton>().TurnOn();
            return;
         } else if(emg2Ready && !emgpwr2Active)
         {
            transform.Find("Buttons/Button6").GetComponent<bossrmpwrButton>().TurnOn();
            return;
         }
      }
   }
   public IEnumerator errorLightOn()
   {
      // The flag makes calls that arrive during the one-second red phase return without any
      // effect.
      if (!errorTriggered)
      {
         errorTriggered=true;
         GameObject errorlight = GameObject.Find("errorLight");
         errorlight.GetComponent<SpriteTranslator>().ChangeSpriteColorOverTime(Color.red,1f);
         yield return new WaitForSeconds(1f);
         errorlight.GetComponent<SpriteTranslator>().ChangeSpriteColorOverTime(Color.white,1f);
         errorTriggered=false;
         
      }
   }
     private void OnEnable()
   {
      SaveSystemV1.SaveEarly += Save;
      SaveSystemV1.LoadEarly += Restore;
   }
   private void OnDisable()
   {
      SaveSystemV1.SaveEarly -= Save;
      SaveSystemV1.LoadEarly -= Restore;
   }
      private void Save()
   {
      ES2.Save(ActivePowerUnits, SaveSystemV1.Instance.saveFile + "?tag=" + gameObject.name + "ActivePowerUnits");
      ES2.Save(emgpwr1Active, SaveSystemV1.Instance.saveFile + "?tag=" + gameObject.name + "emgpwr1Active");
      ES2.Save(emgpwr2Active, SaveSystemV1.Instance.saveFile + "?tag=" + gameObject.name + "emgpwr2Active");
      ES2.Save(emg1Ready, SaveSystemV1.Instance.saveFile + "?tag=" + gameObject.name + "emg1Ready");
            ES2.Save(emg2Ready, SaveSystemV1.Instance.saveFile + "?tag=" + gameObject.name + "emg2Ready");
   }
   private void Restore()
   
   {
      
      
      // A restore happens only if the unit list key exists; otherwise every field keeps its
      // current value.
      if (ES2.Exists(SaveSystemV1.Instance.saveFile + "?tag=" + gameObject.name + "ActivePowerUnits"))
      {
         
         List<string> activepowerunits = ES2.LoadList<string>(SaveSystemV1.Instance.saveFile + "?tag=" + gameObject.name + "ActivePowerUnits");
         
         foreach (string unit in activepowerunits)
         {
            string unitfixed = unit;
            // Saved names that start with a lowercase "button" are rewritten, so "button3" is
            // looked up as "Button3".
            if (unitfixed.StartsWith("button"))
            {
               unitfixed=unitfixed.Replace("button","Button");
               
            }
            
            
               // TurnOn re-adds each name and sets the emergency flags for Button5 and Button6,
               // and the saved flags loaded below then overwrite those values.
               GameObject.Find(unitfixed).GetComponent<bossrmpwrButton>().TurnOn();
            
                        
         }
         
            emgpwr1Active = ES2.Load<bool>(SaveSystemV1.Instance.saveFile + "?tag=" + gameObject.name + "emgpwr1Active");         
            emgpwr2Active = ES2.Load<bool>(SaveSystemV1.Instance.saveFile + "?tag=" + gameObject.name + "emgpwr2Active");         
            emg1Ready = ES2.Load<bool>(SaveSystemV1.Instance.saveFile + "?tag=" + gameObject.name + "emg1Ready");
            // A knob that was not ready is turned off so its rotation and colour match the loaded
            // flag; knobs that were ready are left untouched.
            if(!emg1Ready)
         {
            GameObject.Find("EMGKnob1").GetComponent<bossrmemgKnob>().TurnOff();
         }            
            emg2Ready = ES2.Load<bool>(SaveSystemV1.Instance.saveFile + "?tag=" + gameObject.name + "emg2Ready");
            if(!emg2Ready)
         {
            GameObject.Find("EMGKnob2").GetComponent<bossrmemgKnob>().TurnOff();
         }     
      }          
   }
}
