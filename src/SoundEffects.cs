/*
 * Plays sound effects loaded from Resources on temporary objects, with every level passed through
 * adjustedVolume and the global effects volume. Looping sounds live on objects named
 * RepeatingAudioClip_ plus an id, so later calls can find, skip or stop them.
 * SetSoundEffectsVolume stores the setting, reapplies it to tracked loops and raises
 * SetEffectsVolume. CreateAudioClipObject and PlayRepeatingSound use the instance set in Awake, so
 * they need one.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class SoundEffects : MonoBehaviour {

	private static SoundEffects Instance;
	public static SoundEffects instance {get{return Instance;}}
	/// <summary>
	/// Only repeating sounds are added here, each with its own level. One-shot clips are not tracked,
	/// so a volume change does not touch them.
	/// </summary>
	private Dictionary<AudioSource, float> ClipsPlaying = new Dictionary<AudioSource, float>();

	private static float soundEffectsVolume = 1;
	
	public static void SetSoundEffectsVolume (float volume) {
		// Stored before the instance check, so sounds started later get the new level even with no
		// instance.
		soundEffectsVolume = volume;
		GlobalVariablesHolder.Instance.SetGlobalFloatVar(GlobalVariablesHolder.GLFloatVarsEnums.EffectsVolume, volume);

		if (instance == null) {
			return;
		}
		foreach (KeyValuePair<AudioSource, float> gi in instance.ClipsPlaying) {
			// Each loop is reset from the level it was started with, not its current volume.
			gi.Key.volume = adjustedVolume(gi.Value);
		}

		if (SetEffectsVolume != null) {
			SetEffectsVolume();
		}
	}
	public delegate void VolumeChange();
	public static event VolumeChange SetEffectsVolume;
	
	/// <summary>
	/// Every playback path here routes its level through this method.
	/// </summary>
	public static float adjustedVolume (float vol) {
		return AO.ConvertScale(vol, 0, 1, 0, soundEffectsVolume);
	}

	void Awake () {
		Instance = this;
	}
	void OnDisable () {
		Instance = null;
	}


	public static void PlayClickSound () {
	}

	private static void CreateAudioClipObject (AudioClip clip, float Volume, string ident, bool fadeIn, float fadeTime) {
		GameObject tempAud = new GameObject("SoundEffect_"+ident);
		AudioSource aud = tempAud.AddComponent<AudioSource>();
		aud.clip = clip;
		aud.volume = adjustedVolume(Volume);
		aud.loop = false;

		// With fadeIn the source starts silent and iTween raises it to the adjusted level over
		// fadeTime.
		if (fadeIn) {
			aud.volume = 0;
			iTween.AudioTo(tempAud, adjustedVolume(Volume), 1, fadeTime);
		}

		aud.Play();
		// Cleanup runs as a coroutine on the instance.
		instance.StartCoroutine(instance.RemoveSoundEffect(aud));
	}

	private IEnumerator RemoveSoundEffect (AudioSource source) {
		// Waits for the clip length plus half a second; Remove does nothing for sources that were
		// never tracked, such as one-shots.
		yield return new WaitForSeconds(source.clip.length + 0.5f);
		ClipsPlaying.Remove(source);
		Destroy(source.gameObject);
	}

	public static void PlayAudioClip (string clipName, float volume) {
		string newClipName = clipName;
		float newVol = volume;

		// A name can carry its level after a comma: "Sounds/ding, 0.4" becomes path "Sounds/ding"
		// and level text "0.4" once spaces are stripped, and the volume argument is then ignored.
		if (newClipName.Contains(",")) {
			string[] cleanString = newClipName.Replace(" ", string.Empty).Split(new char[]{','});
			newClipName = cleanString[0];
			newVol = AO.parseStringToFloat(cleanString[1]);
		}

		// Resources.Load gives null for a missing path, which compares equal to false, so an
		// unknown name plays nothing.
		if (Resources.Load(newClipName) == false)  {
			return;
		}
		AudioClip clip = (Resources.Load(newClipName) as AudioClip);
		CreateAudioClipObject(clip, newVol, clip.name, false, 0);
	}

	public static void PlayAudioClipReverse (string clipName, float volume) {
		if (Resources.Load(clipName) == false)  {
			return;
		}
		AudioClip clip = (Resources.Load(clipName) as AudioClip);

		GameObject temp = new GameObject("tempAudFile");
		temp.AddComponent<AudioSource>();
		temp.audio.clip = clip;
		temp.audio.volume = adjustedVolume(volume);
		// Pitch -1 plays backwards, so playback starts at the clip's end; this object is not
		// tracked and is destroyed one second after the clip's length.
		temp.audio.pitch = -1;
		temp.audio.time = clip.length;
		temp.audio.Play();
		Destroy(temp, clip.length + 1);
	}
	
	
	
	public static void PlayAudioClip (string clipName) {
		PlayAudioClip(clipName, 1);
	}
	public static IEnumerator PlayAudioClipYield (string clipName, float volume) {
		// Lets a coroutine wait out the clip after starting it; if the clip is missing, nothing
		// plays and nothing waits.
		if (Resources.Load(clipName) == true)  {
			AudioClip clip = (Resources.Load(clipName) as AudioClip);
			CreateAudioClipObject(clip, volume, clip.name, false, 0);
			yield return new WaitForSeconds(clip.length);

		}
	}
	
	public static void PlaySuccessSound () {
		AO.PlayAudioClip("Sounds/ding2", 0.2f);
	}
	
	public static void PlayRepeatingSound (string audClip, string id) {
		
		// "Sounds/rain,0.3" plays at 0.3; without a comma the level is 1.
		if (audClip.Contains(",")) {
			string[] multiString = AO.splitStringToArray(audClip, ',');
			PlayRepeatingSound(multiString[0], id, AO.parseStringToFloat(multiString[1]));
		}
		else {
			PlayRepeatingSound(audClip,id,1);
		}
	}
	
	public static void PlayRepeatingSound (string audClip, string id, float volume) {
		GameObject checkTemp = GameObject.Find("RepeatingAudioClip_" +id);
		// A loop with this id that is still playing is left alone, so repeated calls do not stack;
		// a silent object of the same name is not reused.
		if (checkTemp != null) {
			if (checkTemp.audio.isPlaying) {
				return;
			}
		}
		
		GameObject temp = new GameObject("RepeatingAudioClip_" +id);
		temp.AddComponent<AudioSource>();
		AudioClip tempAud = (Resources.Load(audClip) as AudioClip);
		temp.audio.clip = tempAud;
		temp.audio.volume = adjustedVolume(volume);
		temp.audio.loop = true;
		temp.audio.Play();
		// Tracks the requested level, not the adjusted one, so later volume changes can rescale
		// it.
		instance.ClipsPlaying.Add(temp.audio, volume);
	}
	
	public static void StopRepeatingSound (string id, float fadeOutTime) {
		GameObject checkTemp = GameObject.Find("RepeatingAudioClip_" +id);
		if (checkTemp == null) {
			return;
		}
		
		// Fades to 0 over fadeOutTime, then destroys the object one second later. It leaves the
		// tracked list now, so a later volume change does not reach the destroyed source.
		if (instance != null) {
			instance.ClipsPlaying.Remove(checkTemp.audio);
		}
		iTween.AudioTo(checkTemp, 0,1, fadeOutTime);
		Destroy(checkTemp, fadeOutTime+1);
	}
	
	
}
