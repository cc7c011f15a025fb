using UnityEngine;
using System.Collections;

//Wraps the object's exSpriteAnimation the way SpriteTranslator wraps its exSprite
public class SpriteAnimationTranslator : MonoBehaviour 
{
	private exSpriteAnimation spAnim;
	
	//name of the last clip played, kept here for saving (SpriteAniSave)
	private string currentAnimation = string.Empty;
	
	void Awake()
	{
		spAnim = GetComponent<exSpriteAnimation>();
	}
	
	void OnEnable()
	{
		spAnim.enabled = true;
	}
	
	void OnDisable()
	{
		spAnim.enabled = false;
	}
	
	public void PlayAnim(string animName)
	{
		currentAnimation = animName;
		spAnim.Play(animName);
	}
	
	public void StopAnimation()
	{
		spAnim.Stop();
	}
	
	public bool IsPlaying()
	{
		if (currentAnimation == string.Empty)
		{
			return false;
		}
		return spAnim.IsPlaying(currentAnimation);
	}
	
	public bool IsPlaying(string animName)
	{
		return spAnim.IsPlaying(animName);
	}
	
	//speed of the playing clip; a negative speed plays it backwards
	public void SetAnimSpeed(float speed)
	{
		spAnim.GetCurrentAnimation().speed = speed;
	}
	
	public string GetCurrentAnimationName()
	{
		return currentAnimation;
	}
}
