/*
 * Cross-fades the music and moves to TalandraFindsServants. Track one fades before the sequence.
 * On exit it is paused and BikSpookySearching fades in on track two.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class GoldCardOnDoor : DefaultEventSequence
{
    
    public override void SequencePreload()
    {
        BackgroundMusic.Instance.FadeOutBackgroundMusic(2.0f);
    }
   
    IEnumerator loadnewstate()
    {
        yield return null;
    }

    public override void AfterExit()
    {
        BackgroundMusic.Instance.PauseBgmOne();
        BackgroundMusic.Instance.ChangeBackgroundMusicTwo("Music/BikSpookySearching", 0.0f);
        BackgroundMusic.Instance.FadeInBackgroundMusicTwo(2.0f, 1.0f);
        SceneStatesController.Instance.SetState("TalandraFindsServants");
    }
    
    public override IEnumerator SequenceEnd()
    {
        yield return null;
        // Checking fanOn first means TurnOffFan, which also stops the fan sound, runs only if the
        // fan is running.
        if(GameObject.Find("Sequences").GetComponent<TurnOnFan>().fanOn)
        {
        	GameObject.Find("Sequences").GetComponent<TurnOnFan>().TurnOffFan();
        }
    }
}
