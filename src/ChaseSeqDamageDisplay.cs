/*
 * Shows player damage as a bar whose width is recomputed every quarter second from the
 * AmmutsVehicleContainer's health, for as long as the meter coroutine runs.
 */
using UnityEngine;
using System.Collections;

public class ChaseSeqDamageDisplay : MonoBehaviour 
{

    float maxDamgeLength = 43;
    float minDamageLength = 1;
    SpriteTranslator dmgSp;

    ObjectHealthSystem playerHealth;
	// Use this for initialization
	void Start () 
	{
        playerHealth = GameObject.Find("AmmutsVehicleContainer").GetComponent<ObjectHealthSystem>();
        dmgSp = transform.Find("DmgBaseLine/DmgLevel").GetComponent<SpriteTranslator>();
    }

    public void StartMeter()
    {
        StartCoroutine("UpdateHealthMeter");
    }

    public void StopMeter()
    {
        // Stopping by name works because StartMeter started the coroutine with the same string.
        StopCoroutine("UpdateHealthMeter");
    }

    IEnumerator UpdateHealthMeter()
    {
        float dmgSpWidth = minDamageLength;
        while (enabled)
        {
            
            // The health range runs from 0 to InitialHullStrength, while the width range is given
            // reversed, from maxDamgeLength down to minDamageLength.
            dmgSpWidth = AO.ConvertScale(playerHealth.GetHullStrength(), 0, playerHealth.InitialHullStrength, maxDamgeLength, minDamageLength);

            dmgSp.scale = new Vector2(dmgSpWidth, dmgSp.scale.y);

            yield return new WaitForSeconds(.25f);
        }
    }
}
