using UnityEngine;

/// <summary>
/// Fires every weapon mount together and tells listeners through Hit what a projectile of this ship
/// struck.
/// </summary>
public class ShipWeaponsControl : MonoBehaviour {

    public delegate void StatusHit (GameObject obj);
    public event StatusHit Hit; // when something is hit output message only once instead of every fire

    public string[] weaponMounts; // Names for weapons loaded in Upgrade(which Player Prefs Read)
    public WeaponsClass[] weapons;

    Transform[] mountTransforms; // actual transform places for where the weapons come out
    Transform space;
    Transform trans;
    public static Transform playerTrans;

    void Start(){
        space = GameObject.Find("Space").transform;
        trans = transform;
        if (tag == "Player"){
            playerTrans = trans;
        }
        mountTransforms = GetComponent<ShipClass>().weaponMountPoints;
        MountWeapons();
    }

    /// <summary>
    /// Called by each projectile on impact; with no subscribers the hit is ignored.
    /// </summary>
    public void HitObject(GameObject obj){
        if (Hit != null){
            Hit(obj);
        }
    }

    /// <summary>
    /// Rebuilds the weapons array from weaponMounts, so index i of weapons pairs with
    /// weaponMounts[i] and mountTransforms[i].
    /// </summary>
    public void MountWeapons(){
        weapons = new WeaponsClass[weaponMounts.Length]; // make Array same size as number of mountPoints

        for (int i = 0; i < weaponMounts.Length; i++){
            weapons[i] = new WeaponsClass(weaponMounts[i]); // load weapon from greybox into WeaponClass
        }
    }

    /// <summary>
    /// Tries every mount each call; mounts still cooling down skip themselves, so one press can
    /// fire only some weapons.
    /// </summary>
    public void FireWeapon(bool targetLocked){
        for (int i = 0; i < weaponMounts.Length; i++){
            _FireWeapon(i, targetLocked);
        }
    }

    void _FireWeapon(int mountPoint, bool targetLocked){
        
        // The cooldown coroutine started below keeps this mount from firing again until it ends.
        if (weapons[mountPoint].coolingDown){ return; } // if weapon can't be fired yet, exit
        
        // sound effect
        SpaceHelperMethods.Play3dSound(weapons[mountPoint].weaponSound, trans);

        // The projectile leaves from the mount point's position and facing, so mountTransforms
        // needs at least as many entries as weaponMounts.
        GameObject proj = Instantiate(weapons[mountPoint].weaponPrefab, mountTransforms[mountPoint].position, mountTransforms[mountPoint].rotation) as GameObject;
        // give it a game object name
        proj.name = name + "_projectile";
        // put the projectile into space
        proj.transform.parent = space.transform;

        // connect laser with stats
        proj.GetComponent<laserfire>().SetupProjectile(weapons[mountPoint].hitSound, weapons[mountPoint].projectileSpeed, weapons[mountPoint].weaponDuration, weapons[mountPoint].damageLevel, weapons[mountPoint].impactPrefab, gameObject, RadarControl.Instance.currentLockedTarget.targetTrans, targetLocked, weapons[mountPoint].homing);

        // The cooldown starts only after a shot was really spawned.
        StartCoroutine(weapons[mountPoint].CoolDown());
    }
}
