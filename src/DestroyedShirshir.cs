/*
 * Plays out the monster's destruction: it starts a distortion effect, calls Destroyed on the
 * Monster's ShirShirMovement, and swaps the path exit triggers. It then moves the arguing alien
 * device under PathToFarm and animates it over to the car. SequenceEnd hides the Ammut health
 * meter text, and AfterExit allows saving again.
 */
using System.Collections;
using UnityEngine;

public class DestroyedShirshir : DefaultEventSequence
{
   private IEnumerator explode()
   {
      StartCoroutine(ImageEffectsRenvevik.Instance.PlayEffect(ImageEffectsRenvevik.OneTimeEffects.Distort1Effect2,2f));
      GameObject.Find("Monster").GetComponent<ShirShirMovement>().Destroyed();
      AO.SetObjectState("BrokenDownCarOnPath", 2);
      AO.TurnOnTriggerCollider("ExitMonsterPath");
      AO.TurnOffTriggerCollider("ExitMonsterPathDuringAttack");
      yield return null;
      AO.Instance.FadeOutBackgroundMusic(2f);
      AO.TurnOnSpriteAndCollider("arguingaliendevice");
      Transform device = GameObject.Find("arguingaliendevice").transform;
      device.parent=GameObject.Find("PathToFarm").transform;
      device.GetComponent<Baseline>().enabled=true;
      // After reparenting, the device keeps its x and z and gets a height of 0.2.
      device.position=new Vector3(device.position.x,.2f,device.position.z);
      yield return null;
      StartCoroutine(device.GetComponent<SpriteTranslator>().ChangeSpriteScaleLerp(new Vector2(2f,2f),1.9f));
      // The scale lerp runs alongside the awaited move. The shrink back to scale 1 only starts
      // once the device has reached the hover point.
      yield return StartCoroutine(AO.Instance.MoveObjectOverTimeLerp(device,new Vector2(-5168f,550f),2f));//HOVERING BY THE CAR
      StartCoroutine(device.GetComponent<SpriteTranslator>().ChangeSpriteScaleLerp(new Vector2(1f,1f),.9f));
      yield return StartCoroutine(AO.Instance.MoveObjectOverTimeLerp(device,new Vector2(-5234f,259f),1f));//STAYS AT THE CAR
      SoundEffects.PlayAudioClip("Sounds/shortblip");
      device.GetComponent<Interactor>().moveToPoint=device.position;
   }

   public override IEnumerator SequenceEnd()
   {
      GameObject.Find("AmmutHealthMeterText").GetComponent<TextButtonBase>().Hide();
      yield return null;
   }

   public override void AfterExit()
   {
      SaveSystemV1.Instance.SetAllowSaving(true);
   }
}
