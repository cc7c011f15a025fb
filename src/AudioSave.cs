/*
 * Stores an AudioSource's sample position, pitch, volume, play state and loop flag under keys
 * prefixed by idName, and writes them back on Restore. The objects named "Background Music" and
 * "Background Music 2" are handled differently: their volume is read from BackgroundMusic and
 * restored through it. Any object whose name begins "Background Music" also stores its clip name,
 * so Restore can reload the clip from Resources. Each Restore step runs only when its key exists,
 * so a missing key leaves that field as it is.
 */
using UnityEngine;

public class AudioSave : SaveType {
    public AudioSave() {}
    
    public override void Save() {
        GenericSaveController.Instance.newIntVar(idName + "audioTimeSamples", saveGenericObj.aud.timeSamples);
        GenericSaveController.Instance.newFloatVar(idName + "audioPitch", saveGenericObj.aud.pitch);
        
        
        // For the two music objects, the source's own volume is replaced by BackgroundMusic's
        // local volume for that track.
        float volume = saveGenericObj.aud.volume;
        if (saveGenericObj.name == "Background Music") {
            volume = BackgroundMusic.Instance.GetBGMOneLocalVol;
        } else if (saveGenericObj.name == "Background Music 2") {
            volume = BackgroundMusic.Instance.GetBGMTwoLocalVol;
        }
        
        GenericSaveController.Instance.newFloatVar(idName + "audioVolume", volume);
        GenericSaveController.Instance.newBoolVar(idName + "audioPlaying", saveGenericObj.aud.isPlaying);
        GenericSaveController.Instance.newBoolVar(idName + "audioLooping", saveGenericObj.aud.loop);

        // Any name starting with "Background Music" matches, including both exact names above;
        // "none" is written when the source has no clip.
        if (saveGenericObj.name.StartsWith("Background Music")) {
            if(saveGenericObj.aud.clip == null)
                GenericSaveController.Instance.newStringVar(idName + "audClipName", "none");
            else
                GenericSaveController.Instance.newStringVar(idName + "audClipName", saveGenericObj.aud.clip.name);
        }
    }
    
    public override void Restore() {
        if (GenericSaveController.Instance.CheckStringDictionary(idName + "audClipName")) {
            if (saveGenericObj.name.StartsWith("Background Music")) {
                string clipName = GenericSaveController.Instance.getStringVar(idName + "audClipName");
                
                if (clipName != null) {
                    // The clip is looked up under Music/ by its saved name; if Load gives no
                    // AudioClip, the current clip is kept.
                    AudioClip clip = Resources.Load("Music/" + clipName) as AudioClip;
                    if (clip != null) {
                        saveGenericObj.aud.clip = clip;
                    }
                }
            }
        }
        if (GenericSaveController.Instance.CheckFloatDictionary(idName + "audioPitch")) {
            saveGenericObj.aud.pitch = GenericSaveController.Instance.getFloatVar(idName + "audioPitch");
        }
        if (GenericSaveController.Instance.CheckFloatDictionary(idName + "audioVolume")) {
            float vol = GenericSaveController.Instance.getFloatVar(idName + "audioVolume");
            saveGenericObj.aud.volume = vol;
            if (saveGenericObj.name == "Background Music") {
                // Music volume is also handed to BackgroundMusic's fade-in, with 0f and the saved
                // volume.
                BackgroundMusic.Instance.FadeInBackgroundMusic(0f, vol);
            } else if (saveGenericObj.name == "Background Music 2") {
                BackgroundMusic.Instance.FadeInBackgroundMusicTwo(0f, vol);
            }
        }
        if (GenericSaveController.Instance.CheckBoolDictionary(idName + "audioPlaying")) {
            if (GenericSaveController.Instance.getBoolVar(idName + "audioPlaying")) {
                saveGenericObj.aud.Play();
            } else {
                saveGenericObj.aud.Stop();
            }
        }
        // The sample position is applied after the Play or Stop above, so the value written last
        // is the saved one rather than whatever those calls leave.
        if (GenericSaveController.Instance.CheckIntDictionary(idName + "audioTimeSamples")) {
            saveGenericObj.aud.timeSamples = GenericSaveController.Instance.getIntVar(idName + "audioTimeSamples");
        }
        if (GenericSaveController.Instance.CheckBoolDictionary(idName + "audioLooping")) {
            saveGenericObj.aud.loop = GenericSaveController.Instance.getBoolVar(idName + "audioLooping");
        }
    }
}
