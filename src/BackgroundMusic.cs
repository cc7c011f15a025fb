/*
 * Plays the game's music through three audio sources. Two are found in the scene by name in Awake,
 * and the third, global one is an AudioSource on the GlobalVariablesHolder object, added when a
 * global track starts and destroyed after it fades out. Each scene source is wrapped in a
 * BackgroundMusicObj that keeps its requested local volume, so a change to the static master
 * volume can be reapplied to every source. Fades run through iTween. Pause and resume pairs save
 * the sample position before Stop, so playback picks up at the same point.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class BackgroundMusic : MonoBehaviour {
	
	/// <summary>
	/// Set in Awake and cleared in OnDisable, so Instance is null while no enabled music object
	/// exists; SetBackgroundMusicVolume checks for that.
	/// </summary>
	private static BackgroundMusic instance = null;
	
	public static BackgroundMusic Instance {
		get {
			return instance;
		}
	}
	
	AudioSource backgroundMusicOne;
	AudioSource backgroundMusicTwo;
	
	/// <summary>
	/// Sample positions stored by the Pause methods and written back by the matching Resume.
	/// </summary>
	int bgmOnePlayTime = 0;
	int bgmTwoPlayTime = 0;
	static int glbBgmPlayTime = 0;
	
	bool bgmOnePlaying = false;
	bool bgmTwoPlaying = false;
	static bool glbPlaying = false;
	/// <summary>
	/// Level asked for the global track before the master volume is applied, kept so a later master
	/// change can be reapplied to it.
	/// </summary>
	static float glbLocalVolume = 0;
	// Counts the global tracks started, so a fade-out can tell that a new one came during its wait.
	static int glbTracksStarted = 0;
	
	/// <summary>
	/// Index 0 wraps the first source and index 1 the second, in the order Awake adds them; the
	/// GetBGM properties and the fade and change methods index by that order.
	/// </summary>
	List<BackgroundMusicObj> backgroundMusicObjects = new List<BackgroundMusicObj>(); 
	static float backgroundMusicVolume = 1.0f;
	/// <summary>
	/// With no instance, only the stored master and the global variable change; later SetVolume,
	/// AlignVolume and fade-in calls read the stored value.
	/// </summary>
	public static void SetBackgroundMusicVolume(float newVolume)
	{
		backgroundMusicVolume = newVolume;
		GlobalVariablesHolder.Instance.SetGlobalFloatVar(GlobalVariablesHolder.GLFloatVarsEnums.MusicVolume,newVolume);
		if(instance != null)
		{
			foreach(BackgroundMusicObj bMusObj in instance.backgroundMusicObjects)
			{
				bMusObj.AlignVolume();
			}
			
			// The global track plays at its own level times the master, e.g. 0.8 at master 0.5 is 0.4.
			if(glbPlaying)
			{
				GameObject bgMusic = GlobalVariablesHolder.Instance.gameObject;
				bgMusic.audio.volume = AO.ConvertScale(glbLocalVolume,0,1,0,backgroundMusicVolume);
			}
		}
	}
	
	public bool BgmOnePlaying
	{
		get {return bgmOnePlaying;}
	}
	public bool BgmTwoPlaying
	{
		get {return bgmTwoPlaying;}
	}
	public static bool GlbPlaying
	{
		get {return glbPlaying;}
	}
	
	void Awake()
	{
		instance = this;
		// GameObject.Find only returns active objects, so both named objects must be active when
		// this wakes, or reading .audio throws.
		backgroundMusicOne = GameObject.Find("Background Music").audio;
		backgroundMusicTwo = GameObject.Find("Background Music 2").audio;
		
		BackgroundMusicObj bgmObjOne = new BackgroundMusicObj();
		BackgroundMusicObj bgmObjTwo = new BackgroundMusicObj();
		
		bgmObjOne.audSource = backgroundMusicOne;
		bgmObjTwo.audSource = backgroundMusicTwo;
		
		backgroundMusicObjects.Add(bgmObjOne);
		backgroundMusicObjects.Add(bgmObjTwo);
		
	}
	
	class BackgroundMusicObj
	{
		public AudioSource audSource;
		public float localVolume;
		
		public void AlignVolume()
		{
			audSource.volume = AO.ConvertScale(localVolume,0,1,0,BackgroundMusic.backgroundMusicVolume);
		}
		
		public void SetVolume(float vol)
		{
			localVolume = vol;
			audSource.volume = AO.ConvertScale(vol,0,1,0,BackgroundMusic.backgroundMusicVolume);
		}
		
		/// <summary>
		/// localVolume becomes 0 at once, so a master change during the fade reapplies silence.
		/// With time 0 or less the volume is set directly, and Stop is never called here.
		/// </summary>
		public void FadeOut(float time)
		{
			localVolume = 0;
			iTween.Stop(audSource.gameObject);
			if(time>0)
			{
				iTween.AudioTo(audSource.gameObject,0,1,time);
			}else
			{
				SetVolume(0);
			}
		}
		
		/// <summary>
		/// Restarts from silence: the volume goes to 0, the source plays if stopped, then it tweens
		/// to the target over time seconds. The iTween call also tweens pitch to 1.
		/// </summary>
		public void FadeIn(float time,float volume)
		{
			localVolume = volume;
			iTween.Stop(audSource.gameObject);
			audSource.volume = 0;
			if(!audSource.isPlaying)
				audSource.Play();
			if(time>0)
			{
				iTween.AudioTo(audSource.gameObject,AO.ConvertScale(volume,0,1,0,BackgroundMusic.backgroundMusicVolume),1,time);
			}else
			{
				SetVolume(volume);
			}
		}
	}
	
	void OnDisable()
	{
		instance = null;
	}
	
	public float GetBGMOneLocalVol {
		get {
			return backgroundMusicObjects[0].localVolume;
		}
	}
	
	public float GetBGMTwoLocalVol {
		get {
			return backgroundMusicObjects[1].localVolume;
		}
	}
	
	/// <summary>
	/// AudioSource.Stop rewinds the clip, so the position is read before stopping.
	/// </summary>
	public void PauseBgmOne()
	{
		bgmOnePlayTime = backgroundMusicOne.timeSamples;
		backgroundMusicOne.Stop();
	}
	
	public void ResumeBgmOne()
	{
		backgroundMusicOne.timeSamples = bgmOnePlayTime;
		PlayBackgroundMusicOne();
	}
	
	public void PauseBgmTwo()
	{
		bgmTwoPlayTime = backgroundMusicTwo.timeSamples;
		backgroundMusicTwo.Stop();
	}
	
	public void ResumeBgmTwo()
	{
		backgroundMusicTwo.timeSamples = bgmTwoPlayTime;
		PlayBackgroundMusicTwo();
	}
	
	/// <summary>
	/// Returns early when no global track has added the AudioSource yet.
	/// </summary>
	public void PauseBgmGlb()
	{
		GameObject bgMusic = GlobalVariablesHolder.Instance.gameObject;
		if(!bgMusic.GetComponent<AudioSource>()) return;
		
		glbBgmPlayTime = bgMusic.audio.timeSamples;
		bgMusic.audio.Stop();
	}
	
	public void ResumeBgmGlb()
	{
		GameObject bgMusic = GlobalVariablesHolder.Instance.gameObject;
		if(!bgMusic.GetComponent<AudioSource>()) return;
		
		bgMusic.audio.timeSamples = glbBgmPlayTime;
		bgMusic.audio.Play();
	}
	
	public void ChangeBackgroundMusic(string clipName)
	{
		ChangeBackgroundMusic(clipName ,1 , true);
	}
	
	/// <summary>
	/// The three-argument overload forces loop on, so looping is switched off only afterwards.
	/// </summary>
	public void ChangeBackgroundMusic(string clipName,bool looping)
	{
		ChangeBackgroundMusic(clipName ,1 , true);
		
		if (!looping)
		{
			backgroundMusicOne.loop = false;
		}
	}
	
	public AudioClip GetMusicFile(string clipName)
	{
		// The name is a Resources path; a missing or non-audio asset gives null, which is then set
		// as the clip.
		return Resources.Load(clipName) as AudioClip;
	}
	
	/// <summary>
	/// Running tweens are stopped first so a fade cannot overwrite the new volume. With playMusic
	/// false the clip and volume are set, but bgmOnePlaying keeps its old value.
	/// </summary>
	public void ChangeBackgroundMusic(string clipName, float volume, bool playMusic)
	{		
		iTween.Stop(backgroundMusicOne.gameObject);
		backgroundMusicOne.loop = true;
		backgroundMusicOne.clip = GetMusicFile(clipName);
		backgroundMusicObjects[0].SetVolume(volume);
		backgroundMusicOne.timeSamples = 0;
		if(playMusic)
		{
			PlayBackgroundMusicOne();
		}
	}
	
	public void ChangePitchBackgroundOne(float newPitch)
	{
		backgroundMusicOne.pitch = newPitch;
	}
	
	public void ChangePitchBackgroundTwo(float newPitch)
	{
		backgroundMusicTwo.pitch = newPitch;
	}
	
	public void FadeOutBackgroundMusic(float time)
	{
		iTween.Stop(backgroundMusicOne.gameObject);
		backgroundMusicObjects[0].FadeOut(time);
	}
	
	public void FadeInBackgroundMusic(float time)
	{
		FadeInBackgroundMusic(time,1);
	}
	public void FadeInBackgroundMusic(float time,float volume)
	{
		backgroundMusicObjects[0].FadeIn(time,volume);
	}
	
	public void StopBackgroundMusic()
	{
		bgmOnePlaying = false;
		backgroundMusicOne.Stop();
	}
	
	public void PlayBackgroundMusicOne()
	{
		bgmOnePlaying = true;
		backgroundMusicOne.Play();
	}
	
	public int BgmOneCurrentSamples
	{
		get {return backgroundMusicOne.timeSamples;}
	}
	
	public int BgmTwoCurrentSamples
	{
		get {return backgroundMusicTwo.timeSamples;}
	}
	
	public void PlayBackgroundMusicOne(int timeSamples)
	{
		backgroundMusicOne.timeSamples = timeSamples;
		PlayBackgroundMusicOne();
	}
	
	
	public void StopBackgroundMusicTwo()
	{
		bgmTwoPlaying = false;
		backgroundMusicTwo.Stop();
	}
	
	public void PlayBackgroundMusicTwo()
	{
		bgmTwoPlaying = true;
		backgroundMusicTwo.Play();
	}
	
	public void PlayBackgroundMusicTwo(int timeSamples)
	{
		backgroundMusicTwo.timeSamples = timeSamples;
		PlayBackgroundMusicTwo();
	}
	
	public void ChangeBackgroundMusicTwo(string clipName)
	{
		ChangeBackgroundMusicTwo(clipName, 1);
	}
	
	public void ChangeBackgroundMusicTwo(string clipName, float volume)
	{
		backgroundMusicTwo.clip = GetMusicFile(clipName);
		backgroundMusicObjects[1].SetVolume(volume);
		backgroundMusicTwo.timeSamples = 0;
		PlayBackgroundMusicTwo();
	}
	
	public void FadeOutBackgroundMusicTwo(float time)
	{
		iTween.Stop(backgroundMusicTwo.gameObject);
		backgroundMusicObjects[1].FadeOut(time);
	}
	
	public void FadeInBackgroundMusicTwo(float time)
	{
		FadeInBackgroundMusicTwo(time,1);
	}
	public void FadeInBackgroundMusicTwo(float time,float volume)
	{
		backgroundMusicObjects[1].FadeIn(time,volume);
	}
	
	
	/// <summary>
	/// Starts the clip at volume 0, and bumping glbTracksStarted makes a pending fade-out leave it
	/// alone. One frame later it fades in to the master-adjusted volume over fadeintime.
	/// </summary>
	public IEnumerator ChangeGlobalMusic(string clipName, float volume, float fadeintime, bool loop)
	{	
		GameObject bgMusic = GlobalVariablesHolder.Instance.gameObject;
		if(!bgMusic.GetComponent<AudioSource>())
		{
			bgMusic.AddComponent<AudioSource>();
		}
		
		//set all values for the audio fade
		bgMusic.audio.clip = GetMusicFile(clipName);
		bgMusic.audio.volume = 0;
		bgMusic.audio.loop = loop;
		bgMusic.audio.timeSamples = 0;
		glbPlaying = true;
		glbTracksStarted++;
		glbLocalVolume = volume;
		bgMusic.audio.Play();
		
		yield return null;
		float adjustedVol = AO.ConvertScale(volume,0,1,0,backgroundMusicVolume);
		
		iTween.AudioTo(bgMusic,adjustedVol,1,fadeintime);
	}
	
	/// <summary>
	/// The coroutine runs on GlobalVariablesHolder's object, not this one; Instance must be
	/// non-null here.
	/// </summary>
	public static void FadeOutGlobalMusic(float time)
	{		
		GlobalVariablesHolder.Instance.StartCoroutine(Instance.FadeOutChangeGlobalMusic(time));
	}
	/// <summary>
	/// With time 2, the fade takes 2 s and the cleanup check comes after 2.5 s.
	/// </summary>
	public IEnumerator FadeOutChangeGlobalMusic(float time)
	{
		if(!glbPlaying) yield break;
		
		GameObject bgMusic = GlobalVariablesHolder.Instance.gameObject;
		
		iTween.Stop(bgMusic);
		
		iTween.AudioTo(bgMusic,0,1,time);
		int tracksStarted = glbTracksStarted;
		//wait until music fade
		yield return new WaitForSeconds(time+0.5f);
		// A track started during the wait is left playing.
		if(glbTracksStarted != tracksStarted) yield break;
		
		glbPlaying = false;
		bgMusic.audio.clip = null;
		Destroy(bgMusic.GetComponent<AudioSource>());
	}
}
