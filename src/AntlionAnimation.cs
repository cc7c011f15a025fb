/*
 * Drives an antlion's four leg sprites. Start looks up the child objects by name. StartAnimation
 * starts the leg clips in two pairs 0.1 seconds apart (BackLegs1 with FrontLegs3, then FrontLegs1
 * with BackLegs3), then sets every leg's playback speed to +3 or -3. Stop halts all four legs.
 * StartAnimation has to run as a coroutine, and only after Start has cached the legs.
 */
using UnityEngine;
using System.Collections;

public class AntLionAnimation : MonoBehaviour {

	private SpriteAnimationTranslator BackLegs1;	
	private SpriteAnimationTranslator BackLegs3;		
	private SpriteAnimationTranslator FrontLegs1;
	private SpriteAnimationTranslator FrontLegs3;
	
	// Use this for initialization
	void Start () {	
		// Each Find expects the named child to exist. If one is missing, this line throws and the
		// legs after it stay unset.
		BackLegs1 = transform.Find ("BackLegs1").GetComponent<SpriteAnimationTranslator>();
		BackLegs3 = transform.Find ("BackLegs3").GetComponent<SpriteAnimationTranslator>();
		FrontLegs1 = transform.Find ("FrontLegs1").GetComponent<SpriteAnimationTranslator>();
		FrontLegs3 = transform.Find ("FrontLegs3").GetComponent<SpriteAnimationTranslator>();
	}

	public void Stop ()
	{
		BackLegs1.StopAnimation();
		BackLegs3.StopAnimation();
		FrontLegs1.StopAnimation();
		FrontLegs3.StopAnimation();
	}
	
	void Forward ()
	{
		BackLegs1.SetAnimSpeed(3);
		BackLegs3.SetAnimSpeed(3);
		FrontLegs1.SetAnimSpeed(3);
		FrontLegs3.SetAnimSpeed(3);
	}
	
	void Reverse ()
	{
		BackLegs1.SetAnimSpeed(-3);
		BackLegs3.SetAnimSpeed(-3);
		FrontLegs1.SetAnimSpeed(-3);
		FrontLegs3.SetAnimSpeed(-3);
	}

	public IEnumerator StartAnimation (bool forward)
	{		
		BackLegs1.PlayAnim("Antlion-BackLegs");
		FrontLegs3.PlayAnim("Antlion-FrontLegs");
		yield return new WaitForSeconds(0.1f);
		FrontLegs1.PlayAnim("Antlion-FrontLegs");
		BackLegs3.PlayAnim("Antlion-BackLegs");
		yield return new WaitForSeconds(0.1f);

		// The direction is applied only after both pairs have started, about 0.2 seconds in. Until
		// then the clips play at their default speed.
		if (forward)
		{
			Forward();
		}
		else
		{
			Reverse();
		}
	}
}
