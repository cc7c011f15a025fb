using UnityEngine;

public class SpaceHelperMethods : MonoBehaviour {
    
    // Make a sound with a 3dPan and destroy when it is finished
    public static void Play3dSound(AudioClip clip, Transform parent){
        GameObject snd = new GameObject(clip.name);
        snd.transform.parent = parent;
        snd.transform.localPosition = Vector3.zero;
        snd.AddComponent<AudioSource>();
        AudioSource sndSource = snd.GetComponent<AudioSource>();
        sndSource.clip = clip;
        // Full volume within 550 units and logarithmic falloff, limited by maxDistance 1000.
        sndSource.minDistance = 550; // basically means 3d audio falls off at a greater distance then small spaces, so you can hear things while aiming
        sndSource.maxDistance = 1000;
        sndSource.panLevel = 1;
        sndSource.spread = 0;
        // Zero doppler keeps pitch steady for fast-moving ships.
        sndSource.dopplerLevel = 0;
        sndSource.rolloffMode = AudioRolloffMode.Logarithmic;
        sndSource.Play();
        Destroy(snd, clip.length);
    }

}
