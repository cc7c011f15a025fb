using UnityEngine;
using System.Collections;

//Plays the character's idle animation over and over with a pause between plays, from the start of the level
//until StopLoop (sequences stop it to play other animations and start it again after)
public class SpriteAnimationIdleLooping : MonoBehaviour 
{
	public string idleAnimation;
	public float delay = 3f;
	
	private SpriteAnimationTranslator spAnim;
	
	void Awake()
	{
		spAnim = GetComponent<SpriteAnimationTranslator>();
	}
	
	void Start()
	{
		StartLoop();
	}
	
	public void StartLoop()
	{
		StopCoroutine("IdleLoop");
		StartCoroutine("IdleLoop");
	}
	
	public void StopLoop()
	{
		StopCoroutine("IdleLoop");
	}
	
	IEnumerator IdleLoop()
	{
		while (true)
		{
			spAnim.PlayAnim(idleAnimation);
			yield return null;
			while (spAnim.IsPlaying(idleAnimation))
			{
				yield return null;
			}
			yield return new WaitForSeconds(delay);
		}
	}
}
