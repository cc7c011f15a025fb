/*
 * A per-scene singleton: Instance is set in Awake and cleared on application quit, so it is null
 * until Awake has run. Awake also caches Ammut's sprite components and the "Ammut_Roll" sprite
 * index, so an object named "Ammut" must exist by then. EngageProbes turns on ProbeAI for every
 * object tagged "Probe". StopProbes halts the spawner and strips each probe of its AI, sprite and
 * children. The remaining methods swap Ammut between crouched no-gun walking, regular walking and
 * a fixed roll sprite.
 */
using UnityEngine;

public class UFOInternal_StateMethods : MonoBehaviour
{
	private exSpriteAnimation spAnim;
	private SpriteTranslator sp;
	public GameObject ammut;
	private int rollSprite;
	private exSpriteAnimation AmmutSpAnim;
	
	private static UFOInternal_StateMethods instance = null;
    public static UFOInternal_StateMethods Instance
    {
        get
        {
            return instance;
        }
    }

    private void OnApplicationQuit()
    {
        instance = null;
    }

    private void Awake()
    {
        instance = this;
		
		ammut = GameObject.Find("Ammut");
		spAnim = ammut.GetComponent<exSpriteAnimation>();
		sp = ammut.GetComponent<SpriteTranslator>();
		// The roll sprite's index is looked up once here, so Rolling can set the sprite by index.
		rollSprite = sp.GetSpriteIndex("Ammut_Roll");
		AmmutSpAnim = GameObject.Find("Ammut").GetComponent<exSpriteAnimation>();
    }
	
	public void EngageProbes()
	{
		GameObject[] probes = GameObject.FindGameObjectsWithTag("Probe");
		foreach(GameObject probe in probes)
		{
			probe.GetComponent<ProbeAI>().enabled = true;
		}
	}
	
	public void StopProbes()
	{
		GameObject.Find("Probes").GetComponent<ProbeSpawner>().StopSpawning();
		GameObject[] probes = GameObject.FindGameObjectsWithTag("Probe");
		
		foreach(GameObject probe in probes)
		{
			// The probe objects themselves stay in the scene; only their AI is destroyed, their
			// sprite hidden, and their child objects destroyed.
			Destroy(probe.GetComponent<ProbeAI>());
			probe.GetComponent<SpriteTranslator>().enabled = false;
			foreach (Transform child in probe.transform) {
    			Destroy(child.gameObject);
			}
		}
	}
	
	//various spritemethods that are called via spAnims that switch to different gun modes
	public void NoBlasterWalkingCrouched()
	{
		// Both arrays hold four identical entries, so every slot of the walking animation uses the
		// crouched no-gun sprite and clip.
		string[] originalSprite = {"AmmutNoGunCrouchWalking","AmmutNoGunCrouchWalking","AmmutNoGunCrouchWalking", "AmmutNoGunCrouchWalking"};
		string[] originalAni = {"Ammut_Crouch_noGun","Ammut_Crouch_noGun","Ammut_Crouch_noGun","Ammut_Crouch_noGun"};
		ammut.GetComponent<CharacterWalkingAnimation>().SetNewSpritesAndAnims(originalSprite, originalAni);
		// The talking container drops to Y 12.173, about half the 24.169 that RegularWalking
		// restores.
		ammut.transform.Find("TalkingContainer").localPosition = new Vector3(4.724f,12.173f,42.652f);		
			spAnim.Stop();
		spAnim.SetFrame("AmmutNoGunCrouchWalking",1);
		ammut.GetComponent<CharacterWalkingAnimation>().enabled = true;
	}
	
public void RegularWalking()
	{
		ammut.transform.Find("TalkingContainer").localPosition = new Vector3(4.724f,24.169f,42.652f);
		ammut.GetComponent<CharacterWalkingAnimation>().ResetToOriginalSpritesAndAni();
		ammut.GetComponent<CharacterWalkingAnimation>().enabled = true;
	}
	
	public void Rolling()
	{
		ammut.GetComponent<CharacterWalkingAnimation>().enabled = false;
		// Both animators are switched off before the roll sprite is set; RegularWalking re-enables
		// only CharacterWalkingAnimation.
		AmmutSpAnim.enabled = false;
		sp.SetSprite(rollSprite);
	}
}
