/*
 * Receives Hit messages from projectiles and passes the damage on to this object's
 * ObjectHealthSystem.
 */
using UnityEngine;

public class ChaseModeDestructionDetection : MonoBehaviour 
{

    ObjectHealthSystem healthSys;

	// Use this for initialization
	void Start () 
	{
        healthSys = GetComponent<ObjectHealthSystem>();
	}

    void Hit(float hitDmg)
    {
        healthSys.CauseHullDamage(hitDmg);
    }
}
