/*
 * An emergency knob that toggles on click. On means zero rotation, green parent text and its ready
 * flag set; off means a 90-degree z rotation, red text and the flag cleared. Turning off goes
 * through checks against the master control, and a refusal plays a negative sound and flashes the
 * error light.
 */
using UnityEngine;

public class bossrmemgKnob : MonoBehaviour
{
   /// <summary>
   /// The master control is taken from the grandparent, so the knob must sit two levels below a
   /// bossrmpwrMasterControl.
   /// </summary>
   private bossrmpwrMasterControl masterControl;
   
      private void Start()
      {
         masterControl = transform.parent.parent.GetComponent<bossrmpwrMasterControl>();
      }
      private void OnInputDown()
      {
         // Zero rotation means the knob is on, so a click tries to turn it off.
         if (transform.localEulerAngles == Vector3.zero)
         {
            RotateOff();
         }else
         {
             RotateOn();
         }
      }
      private void RotateOn()
      {
         TurnOn();
      }
      private void RotateOff()
      {
         // Turning off is refused while the matching emergency button (Button5 for EMGKnob1,
         // Button6 for EMGKnob2) is active. It is also refused unless more than three units are
         // active, so with exactly three the knob stays on.
         if (masterControl.emgpwr1Active && name=="EMGKnob1")
         {
            AO.PlayAudioClip("Sounds/SETCityTwo/EmgButtonNegative");
         StartCoroutine(masterControl.errorLightOn());
            return;
         }
         if (masterControl.emgpwr2Active && name=="EMGKnob2")
         {
            AO.PlayAudioClip("Sounds/SETCityTwo/EmgButtonNegative");
            StartCoroutine(masterControl.errorLightOn());
            return;            
         }
         if (masterControl.ActiveUnitsCount()>3)
         {
             TurnOff();
         }else
         { 
            AO.PlayAudioClip("Sounds/SETCityTwo/EmgButtonNegative");
StartCoroutine(masterControl.errorLightOn());
         }
      }
      public void TurnOn()
      {
         SpriteFontTranslator sftOn = transform.parent.GetComponent<SpriteFontTranslator>();
         sftOn.color = Color.green;
         transform.localEulerAngles=new Vector3(0f,0f,0f);
        
             // Only EMGKnob1 and EMGKnob2 map to ready flags; any other name changes just the
             // rotation and colour.
             switch (name)
         {
            case "EMGKnob1":
               masterControl.emg1Ready=true;
               
               break;
            case "EMGKnob2":
               masterControl.emg2Ready=true;
break;
         }
      }
            public void TurnOff()
      {
         SpriteFontTranslator sftOff = transform.parent.GetComponent<SpriteFontTranslator>();
         sftOff.color = Color.red;
         transform.localEulerAngles=new Vector3(0,0,90f);
     
             switch (name)
         {
            case "EMGKnob1":
  masterControl.emg1Ready=false;
          
               break;
            case "EMGKnob2":
  masterControl.emg2Ready=false;

         
               break;
         }
      }
}
