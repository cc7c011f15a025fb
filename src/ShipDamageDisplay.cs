/*
 * Stretches a hull bar sprite horizontally to reflect the player ship's damage level, redrawing
 * only when the ship's Damaged event fires. It subscribes in Start and unsubscribes on disable,
 * through the static reference set by ShipOverlayButtonsMaster.
 */
using UnityEngine;

public class ShipDamageDisplay : MonoBehaviour
{
    private exSprite sp;
    private float maxDisplayLength	= 43.1f;
    private float minDisplayLength	= 1f;

    private void OnDisable()
    {
        ShipOverlayButtonsMaster.playerShipHealth.Damaged -= UpdateHullDamageDisplay;
    }

    private void Start()
    {
        sp = GetComponent<exSprite>();
        ShipOverlayButtonsMaster.playerShipHealth.Damaged += UpdateHullDamageDisplay;

    }

    private void UpdateHullDamageDisplay()
    {
        var currentHealthValue	= ShipOverlayButtonsMaster.playerShipHealth.GetDamageLevel();
        var currentMinValue		= 0f;
        var currentMaxValue		= ShipOverlayButtonsMaster.playerShipHealth.maxDamage +
            ShipOverlayButtonsMaster.playerShipHealth.damageModifier;

        // The damage level is rescaled from the range 0 to maxDamage plus damageModifier onto the
        // 1 to 43.1 bar width; only the upper end is clamped afterward.
        float newXVector = AO.TranslateScale(currentHealthValue,currentMinValue, currentMaxValue,
            minDisplayLength,maxDisplayLength);
        if (newXVector > maxDisplayLength) { newXVector = maxDisplayLength;}

        sp.scale = new Vector2(newXVector,sp.scale.y);


    }
}
