/*
 * Draws the blaster's heat as a bar. Every tenth of a second, the indicator width is set from
 * CurrentCoolDown over 0 to MaxCoolDown, mapped onto widths 1 to 43. The meter has no stop method
 * and runs while the component stays enabled.
 */
using UnityEngine;
using System.Collections;

public class ChaseSeqWeaponCooldown : MonoBehaviour 
{

    ChaseModeFireBlaster blaster;
    SpriteTranslator IndSp;



	// Use this for initialization
	void Start () 
	{
        blaster = GameObject.Find("AmmutsVehicleContainer").GetComponent<ChaseModeFireBlaster>();
        IndSp = transform.Find("WpnCooldownLine/WpnCooldownInd").GetComponent<SpriteTranslator>();
    }

    public void StartMeter()
    {
        StartCoroutine("UpdateMeter");
    }

    IEnumerator UpdateMeter()
    {
        float indWidth = 1;
        while (enabled)
        {
            indWidth = AO.ConvertScale(blaster.CurrentCoolDown, 0, blaster.MaxCoolDown, 1, 43);

            IndSp.scale = new Vector2(indWidth, IndSp.scale.y);

            yield return new WaitForSeconds(.1f);
        }
    }
}
