/*
 * Fires projectile prefabs sideways from a FirePosition child, either on demand through Fire or on
 * a random schedule, and limits firing with a heat-style cooldown. Each shot adds coolDownRate to
 * currentCooldown, and a coroutine takes it back off after coolDownTime seconds. Once the total
 * reaches maxCooldown, Fire plays an overload sound instead of shooting. Each projectile gets the
 * damage and target tag copied onto its collision script, and the cooldown values are exposed for
 * a meter.
 */
using UnityEngine;
using System.Collections;

public class ChaseModeFireBlaster : MonoBehaviour 
{
    public enum MovementDirections { left, right}

    Transform firePosition;

    public GameObject projectilePrefab;
    public float projectileSpeed = 500f;

    public float damage = 100f;

    /// <summary>
    /// With these values, five shots within three seconds reach 50 and block firing until the
    /// oldest shot's coroutine takes its 10 back off.
    /// </summary>
    float coolDownRate = 10f;
    float maxCooldown = 50f;
    float coolDownTime = 3f;
    float currentCooldown = 0f;

    public MovementDirections moveDir;

    public AudioClip fireSound;
    public float fireSoundVolume = 1f;

    public string lookingForTag;

    public float damageMod;

    

    Transform trans;
    bool canRandomFire;
	// Use this for initialization
	void Start () 
	{
        trans = transform;

        firePosition = transform.Find("FirePosition");
	}

    public float CurrentCoolDown { get { return currentCooldown; } }
    public float MaxCoolDown { get { return maxCooldown; } }

    public void SetupProjectile(string pathToPrefab, MovementDirections direction)
    {
        projectilePrefab = Resources.Load(pathToPrefab) as GameObject;
        moveDir = direction;
    }

    public void StartRandomFire()
    {
        canRandomFire = true;
        // The first shot comes after half a second; each RandomFire then reschedules itself until
        // StopRandomFire clears the flag.
        Invoke("RandomFire", .5f);
    }

    public void StopRandomFire()
    {
        canRandomFire = false;
    }

    void RandomFire()
    {
        if (canRandomFire)
        {
            Fire();
            Invoke("RandomFire", Random.Range(0.5f, 2.7f));
        }
    }

    public void Fire()
    {
        if (currentCooldown >= maxCooldown)
        {
            AO.PlayAudioClip("Sounds/AmmutBlasterOverload", 1f);
            return;
        }

        StartCoroutine(CoolDownSeq());

        AudioSource.PlayClipAtPoint(fireSound, transform.position, fireSoundVolume);
        GameObject projectile = Instantiate(projectilePrefab,firePosition.position, projectilePrefab.transform.rotation) as GameObject;

        // Parented to the blaster's parent, so the projectile does not follow the blaster's own
        // local motion.
        projectile.transform.parent = trans.parent;

        ChaseModeProjectilePrefabCollision colScript = projectile.GetComponent<ChaseModeProjectilePrefabCollision>();
        // damageMod is added on top of the base damage for each shot.
        colScript.damage = damage + damageMod;
        colScript.lookingForTagName = lookingForTag;

        switch (moveDir)
        {
            case MovementDirections.right:
                projectile.rigidbody.AddForce(new Vector3(projectileSpeed, 0, 0), ForceMode.Impulse);
                break;
            case MovementDirections.left:
                projectile.rigidbody.AddForce(new Vector3(-projectileSpeed, 0, 0), ForceMode.Impulse);
                break;
        }
    }


    /// <summary>
    /// Each call holds its own share of heat for coolDownTime seconds, so rapid shots stack.
    /// </summary>
    IEnumerator CoolDownSeq()
    {
        currentCooldown += coolDownRate;
        yield return new WaitForSeconds(coolDownTime);
        currentCooldown -= coolDownRate;
    }
}
