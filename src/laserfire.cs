using UnityEngine;
using System.Collections;

/// <summary>
/// Projectile that flies forward each frame, may turn toward a locked target, and on hitting
/// something spawns an impact, deals damage and reports the hit.
/// </summary>
public class laserfire : MonoBehaviour {
	
    float speed = 1300;
    float wantedPos;
    float currentPos;

    AudioClip hitSound;
    float time;
    float damageLevel;

    Transform trans;
    GameObject impactPrefab;
    GameObject firedFrom;
    Transform target; // weapon homing, what to home towards

    bool targetLocked; // is the target in the targeting reticle or locked by radar
    bool homing;

    static Transform playerShip; // so we know if it was fired by a player or not to use the right accell

    StearShip ship; // player ship, used for its acceleration

    SpaceSeqSpawnerAIBase aiFiredFrom; // ai ship fired from

    void Start () {
        trans = GetComponent<Transform>();

        // Runs after SetupProjectile, so the configured speed is also tripled.
        speed *= 3; // speed adjustment

        // make sure playerShip was set right
        if (playerShip == null){
            playerShip = GameObject.FindGameObjectWithTag("Player").transform;
        }

        // Ship acceleration always comes from the player ship, even for AI shots.
        ship = ShipWeaponsControl.playerTrans.GetComponent<StearShip>(); // access StearShip to get acceleration

        StartCoroutine(CheckForLock()); // check if target is locked in TargetReticle or Radar

        // time comes from SetupProjectile, which must run before Start for this lifetime to apply.
        Destroy(gameObject, time); // destroy if lasts too long
	}

    void AimForTarget(){
        if (target != TargetReticle.Instance.transform){
            if (target == null) { return; }
            // Beyond 1000 units the projectile aims 100 units above the target.
            if (Vector3.Distance(trans.position, target.position) > 1000)
            {
                // fly above
                Vector3 g = new Vector3(target.position.x,target.position.y + 100 , target.position.z);
                trans.LookAt(g);
            }
            else
            {
                trans.LookAt(target.position);
            }
        }
    }

    void Update () {
        if (firedFrom == null){ return; } // stop if firedFrom dies

        // homing laser, rotate to face target locked
        if (homing && targetLocked){
            AimForTarget();
        }
	
        // fly forward
       float shipAcceleration = ship.GetAcceleration();
       // A stopped player ship would zero the AI speed term, so 1 is used instead.
       if (shipAcceleration == 0){ shipAcceleration = 1; } // fix for 0 forward movement in calculation

       // add ai ship acceleration to laser if was fired by one (all other stats the same for AI)
       float aiShipAccell = 0;
       if(firedFrom.transform != playerShip){
           aiShipAccell = shipAcceleration * aiFiredFrom.speed; // some ships go faster
       }

       // Example: speed 3900, acceleration 2 and AI speed 5 gives 3910 units per second.
       trans.position += trans.forward * (speed + aiShipAccell) * Time.deltaTime;
    }

    void OnTriggerEnter(Collider col){
        GameObject hit = col.transform.gameObject; // grab game object from collider
        // destroy if we hit something
        // last check is a fix for firedFrom not getting destroyed sometimes when spawned by script
        if (hit != firedFrom && hit.name != this.name && hit.tag != "Pickup"){
            // spawn impact that needs a sound clip on it
            GameObject imp = Instantiate(impactPrefab, trans.position, impactPrefab.transform.rotation) as GameObject;
            // The impact joins the hit object's parent so it does not move with or die with the
            // hit object.
            imp.transform.parent = hit.transform.parent; // dont put particles inside the ship gameObjectFile, put on "space" transform intead

            // DontRequireReceiver lets objects without Damage absorb shots silently.
            hit.SendMessage("Damage", damageLevel, SendMessageOptions.DontRequireReceiver);

            // send impact
            SpaceHelperMethods.Play3dSound(hitSound, hit.transform);

            // send message back to who fired to say what was hit
            if (firedFrom != null){
                firedFrom.GetComponent<ShipWeaponsControl>().HitObject(hit);
            }

            Destroy(gameObject);
        }
    }

    /// <summary>
    /// Refreshes targetLocked from the radar once a second while the component is enabled.
    /// </summary>
    IEnumerator CheckForLock(){
        while (enabled){
            if ( RadarControl.Instance.checkIfTransformLocked(target) ){
                targetLocked = true;
            }else{
                targetLocked = false;
            }
            yield return new WaitForSeconds(1); // only checks every second
        }
    }

    /// <summary>
    /// Must be called right after Instantiate, before Start, since Start uses time and firedFrom.
    /// </summary>
    public void SetupProjectile(AudioClip _hitSound, float _speed, float _time, float dmg, GameObject impacPre, GameObject ff, Transform targTrans, bool targLocked, bool typeHoming){
        hitSound = _hitSound;
        speed = _speed;
        time = _time;
        damageLevel = dmg;
        firedFrom = ff;
        impactPrefab = impacPre;
        target = targTrans;

        particleSystem.startLifetime = _time;

        targetLocked = targLocked;
        homing = typeHoming;

        // Only AI shooters set aiFiredFrom, which Update reads for any shooter other than the
        // player.
        if (firedFrom.GetComponent<SpaceSeqSpawnerAIBase>()){
            aiFiredFrom = firedFrom.GetComponent<SpaceSeqSpawnerAIBase>();
        }
    }
}
