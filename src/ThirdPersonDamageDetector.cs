/*
 * Tracks hits on the player and drives the damage bar and the death sequence. Hits from triggers
 * tagged CanHurtPlayer whose ProbeFire has not hit an obstacle raise damageLevel and widen the
 * bar. At exactly 10, isAlive clears and DeathSequence turns the player off, spawns an explosion
 * and flings the arms apart before showing the dead menu. godMode blocks all damage. Save sends
 * the level to a sibling component on this GameObject.
 */
using UnityEngine;
using System.Collections;

public class ThirdPersonDamageDetector : MonoBehaviour {
	public int damageLevel;
	public SpriteTranslator damageIndicator;
	public SpriteTranslator damageIndBak;
	public GameObject explosion;
	public bool godMode;
	private GameObject armLeft;
	private GameObject armRight;
	
	public bool isAlive = true;
	
	public bool cancelWait;
	
	// Use this for initialization
	void Start () {
		// Each named object must exist, because the result of Find is used without a null check.
		damageIndicator = GameObject.Find("PlayerDamageLevelInd").GetComponent<SpriteTranslator>();
		damageIndBak = GameObject.Find("PlayerDamageLevel").GetComponent<SpriteTranslator>();
		armRight = transform.parent.Find("ArmContainer/Arm").gameObject;
		armLeft = transform.parent.Find("ArmContainer/ArmNoBlaster").gameObject;
		
		
		// Registers with the save object by message, so Save is called by that system.
		GameObject.Find("Easy Save Default Settings").SendMessage("RegisterSaveObject", gameObject);
	}
	
	
	public void IncreaseDamageLevel()
	{
		if(!godMode)
		{
		damageLevel++;
		// Each hit widens the bar by 4.1. From the reset width of 2, ten hits give 43.
		damageIndicator.scale = new Vector2(damageIndicator.scale.x + 4.1f, damageIndicator.scale.y);
		// Death fires only when the level equals 10. Later hits keep counting but do not restart
		// the sequence.
		if(damageLevel == 10)
		{
			print("Dead");
			isAlive = false;
			StartCoroutine(DeathSequence());
		}
		}
	
	}
	
	public void ResetDamageLevel()
	{
		ToggleDamageInd(true);
		damageLevel = 0;
		// Restores the bar to its base width of 2 and keeps its height.
		damageIndicator.scale = new Vector2(2, damageIndicator.scale.y);
		isAlive = true;
	}
	
	public void ToggleDamageInd(bool on)
	{
		if(on)
		{
			damageIndBak.enabled = true;
			damageIndicator.enabled = true;
			GameObject.Find("DMGText").GetComponent<exSpriteFont>().enabled = true;
		}
		else
		{
			damageIndBak.enabled = false;
			damageIndicator.enabled = false;
			GameObject.Find("DMGText").GetComponent<exSpriteFont>().enabled = false;
		}
	}
	
	public void SetGodMode(bool on)
	{
		if(on)
		{
			godMode = true;
		}
		else
		{
			godMode = false;	
		}
	}
	
	void OnTriggerEnter(Collider obj)
	{
		if(obj.tag == "CanHurtPlayer"  && obj.GetComponent<ProbeFire>().hitObstacle == false )
		{
			IncreaseDamageLevel();
		}
	}
	
	/// <summary>
	/// Ends when waitTime has passed or when cancelWait is set from outside. Each call clears
	/// cancelWait first.
	/// </summary>
	public IEnumerator Wait(float waitTime)
	{
		cancelWait = false;
		float endTime = Time.time + waitTime;
		
		while(Time.time < endTime && cancelWait == false)
		{
			yield return null;
		}
	}
	
	public IEnumerator DeathSequence()
	{
		GameObject.FindGameObjectWithTag("Player").SendMessage("TurnOff");
		int i =0;
		GameObject.Find("Control Center").SendMessage("DeathSequence");
		
		
		transform.parent.gameObject.GetComponent<SpriteTranslator>().enabled = false;
		
		Instantiate(explosion, transform.position, transform.rotation);		
		
		i=0;
		// 95 steps, each waiting at least 0.01 seconds. Each arm moves 190 units sideways and
		// turns 380 degrees, and the left arm also moves 190 in z.
		while(i < 95)
		{
			armLeft.transform.position = new Vector3(armLeft.transform.position.x-2, armLeft.transform.position.y, armLeft.transform.position.z+2);
			
			armRight.transform.position = new Vector3(armRight.transform.position.x+2, armRight.transform.position.y, armRight.transform.position.z);
			
			armLeft.transform.Rotate(new Vector3(0,0,4));
			armRight.transform.Rotate(new Vector3(0,0,-4));
			
			yield return new WaitForSeconds(0.01f);
			i+=1;
		}
		
		
		armLeft.GetComponent<SpriteTranslator>().enabled = false;
		armRight.GetComponent<SpriteTranslator>().enabled = false;

		// Moves the dead menu into view by setting its local position.
		GameObject.Find("DeadMenu").transform.localPosition = new Vector3(0, 0,380.62f);
	}
	
	
	
	// ****************** SAVE AND RESTORE CONTROL ************
	
	
	public void SetDamageLevelOnLoad(int level)
	{
		// Sets only the level; the bar scale is restored separately by the save translator.
		damageLevel = level;
	}
	
	
	
	// This is called by the save file always.
	public void Save()
	{
		// Call this script in the persistancy script.
		gameObject.SendMessage("SaveFromThirdPersonDamageDetector", damageLevel);
	}
}
