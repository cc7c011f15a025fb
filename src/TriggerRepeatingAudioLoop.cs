/*
 * Fades a looping clip in when the object named TriggerObjectName enters this trigger area and
 * fades it out when that object leaves. The level is scaled by the effects volume setting.
 * triggered records whether the object is inside; it is saved and restored, so the loop resumes at
 * full level after a load.
 */
using ExtensionMethods;
using UnityEngine;

public class TriggerRepeatingAudioLoop : MonoBehaviour
{
    public float fadeTime;
    public float maxVolume;
    public string TriggerObjectName;
    public AudioClip audioClip;

    public float XLeft;
    public float XRight;

    public float ZTop;
    public float ZBottom;

    public bool triggered;

    void OnEnable()
    {
        SaveSystemV1.SaveLate += Save;
        SaveSystemV1.LoadLate += Restore;

        SoundEffects.SetEffectsVolume += ChangeVol;
        audio.clip = audioClip;
    }

    void OnDisable()
    {
        SaveSystemV1.SaveLate -= Save;
        SaveSystemV1.LoadLate -= Restore;

        SoundEffects.SetEffectsVolume -= ChangeVol;
    }

    void ChangeVol()
    {
        // While inside, the loop plays at its own level times the effects volume setting.
        if (triggered) audio.volume = SoundEffects.adjustedVolume(maxVolume);
    }

    public void OnTriggerEnter(Collider objCol)
    {
        if (objCol.name == TriggerObjectName && !triggered)
        {
            // Stopping any running tween first keeps an earlier exit fade from reaching StopAudio
            // after a re-entry.
            iTween.Stop(gameObject);
            if (!audio.isPlaying)
            {
                audio.Play();
            }
            triggered = true;
            // Fades up from the current volume over fadeTime, so a re-entry during a fade-out
            // rises from wherever the volume is.
            iTween.AudioTo(gameObject, SoundEffects.adjustedVolume(maxVolume), 1, fadeTime);
        }
    }

    public void OnTriggerExit(Collider objCol)
    {
        if (objCol.name == TriggerObjectName && triggered)
        {
            triggered = false;
            // Fades the volume to 0 over fadeTime, then StopAudio halts playback.
            iTween.AudioTo(gameObject, iTween.Hash("time", fadeTime, "oncomplete", "StopAudio", "pitch", 1, "volume", 0));
        }
    }
    void StopAudio()
    {
        audio.Stop();
    }

    #region Save Restore states handling

    void Save()
    {
        //triggered
        ES2.Save(triggered, SaveSystemV1.Instance.saveFile + "?tag=" + gameObject.name + "triggeredAudoLoop");
    }
    void Restore()
    {
        //triggered
        if (!ES2.Exists(SaveSystemV1.Instance.saveFile + "?tag=" + gameObject.name + "triggeredAudoLoop"))
            return;
        triggered = ES2.Load<bool>(SaveSystemV1.Instance.saveFile + "?tag=" + gameObject.name + "triggeredAudoLoop");
        if (triggered)
        {
            audio.volume = SoundEffects.adjustedVolume(maxVolume);
            audio.Play();
        }
    }

    #endregion
}
