/*
 * Caches the weapons, steering and damage components of the Player-tagged ship in static fields
 * during Awake, then raises UpdatePlayer so subscribers can refresh. Other overlay scripts read
 * these statics, so they must not use them before this Awake has run.
 */
using UnityEngine;

public class ShipOverlayButtonsMaster : MonoBehaviour
{
    public delegate void UpdateSetting();
    public static event UpdateSetting UpdatePlayer;

    public static ShipWeaponsControl playerShipWeaponsCon;
    public static StearShip playerShipStearingCon;
    public static ShipDamage playerShipHealth ;


	private void Awake()
	{
        UpdatePlayerShip();
	}

    private void UpdatePlayerShip()
    {
        GameObject ship = GameObject.FindGameObjectWithTag("Player");
        playerShipWeaponsCon = ship.GetComponent<ShipWeaponsControl>();
        playerShipStearingCon = ship.GetComponent<StearShip>();
        playerShipHealth = ship.GetComponent<ShipDamage>();

        if (UpdatePlayer != null)
        {
            UpdatePlayer();
        }
    }
}
