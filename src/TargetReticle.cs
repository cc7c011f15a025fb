/*
 * Keeps the reticle sprite on the pointer camera over the screen projection of ReticleSpacePoint,
 * and sphere-casts forward from that point to pick up targets. A qualifying hit tints the inner
 * sprite and, after a short delay, makes the object the radar's primary and locked target. A miss
 * resets the reticle to hold its own GameObject. The reticle flashes whenever the player's weapons
 * report a hit and switches itself off on player death.
 */
using System.Collections;
using UnityEngine;

public class TargetReticle : MonoBehaviour
{
    private Vector3 newReticlePoint;
    public Transform ReticleSpacePoint;
    private Camera shipCam;
    private Camera pointerCam;
    private Transform trans;
    private exSprite sp;
    private exSprite bigSp;
    private Color origColor;
    private Color lockColor;
    private ShipWeaponsControl playerWeaponsCon;
    private GameObject _objectCurrentlyInReticle;
    private bool countdownTriggered;

    private static TargetReticle instance = null;

    public static TargetReticle Instance
    {
        get { return instance; }
    }

    public GameObject objectCurrentlyInReticle
    {
       get {return _objectCurrentlyInReticle; } 
    }



	private void Start()
	{
		pointerCam = AO.pCam;
		shipCam = Camera.main;
		trans = transform;
		sp = GetComponent<exSprite>();
		bigSp = trans.Find("TargetReticle").GetComponent<exSprite>();
		origColor = sp.color;
	    // The lock tint is the starting color at 70% alpha.
	    lockColor = new Color(sp.color.r, sp.color.g, sp.color.b, 0.7f);
        playerWeaponsCon = GameObject.FindGameObjectWithTag("Player").GetComponent<ShipWeaponsControl>();
        playerWeaponsCon.Hit += Hit;
        PlayerDeath.PlayerHasDied += TurnOffReticle;



    }
    void OnEnable()
    {
        instance = this;
    }



    void OnDisable()
    {
        instance = null;
        playerWeaponsCon.Hit -= Hit;
        PlayerDeath.PlayerHasDied -= TurnOffReticle;
    }

    public void Hit(GameObject obj)
    {

        StopCoroutine("HitAction");
        // Restarting lets repeated hits extend the flash instead of overlapping.
        StartCoroutine("HitAction");

    }

    private IEnumerator HitAction()
    {
        sp.color = new Color(sp.color.r, sp.color.g, sp.color.b, 1);
        yield return new WaitForSeconds(0.2f);
        sp.color = origColor;
        

    }

    public void TurnOffReticle()
    {
        sp.enabled = false;
        transform.Find("TargetReticle").GetComponent<exSprite>().enabled = false;
        enabled = false;
    }

    public void TurnOnReticle()
    {
        sp.enabled = true;
        transform.Find("TargetReticle").GetComponent<exSprite>().enabled = true;
        enabled = true;
        // Re-enabling runs OnEnable, and calling Start again re-subscribes the events that
        // OnDisable dropped.
        Start();
    }

    private void FixedUpdate()
    {

        newReticlePoint = shipCam.WorldToScreenPoint(ReticleSpacePoint.position);
        Vector3 worldPos = pointerCam.ScreenToWorldPoint(newReticlePoint);
        trans.position = worldPos;

        RaycastHit hit;
        // The cast starts with z flattened to 0, with radius 8 and reach 15000.
        Vector3 raystart = new Vector3(ReticleSpacePoint.position.x, ReticleSpacePoint.position.y, 0);
        if (Physics.SphereCast(raystart, 8, ReticleSpacePoint.forward, out hit, 15000))
        {
            GameObject hitObject = hit.transform.gameObject;

            // && binds first, so pickups qualify on any layer, while space targets must not be on
            // layer 13; other hits leave the current selection unchanged.
            if (hitObject.layer != 13 && hitObject.tag == "SpaceTarget" || hitObject.tag == "Pickup")
            {
                _objectCurrentlyInReticle = hitObject;
                bigSp.color = lockColor;
                // This is started every physics step while on target; countdownTriggered makes the
                // later starts return immediately.
                StartCoroutine("TargetInReticleCountdown");
            }


        }
        else
        {
            // On a miss the reticle holds itself, so comparisons with the locked target are false.
            _objectCurrentlyInReticle = gameObject;
            bigSp.color = origColor;
            StopCoroutine("TargetInReticleCountdown");
            countdownTriggered = false;
        }

    }

    private IEnumerator TargetInReticleCountdown()
    {
        if (!countdownTriggered)
        {
            countdownTriggered = true;
            // The 0.05-second delay before locking runs only once until a miss resets
            // countdownTriggered.
            yield return new WaitForSeconds(0.05f);


            if (_objectCurrentlyInReticle.transform == RadarControl.Instance.currentLockedTarget.targetTrans)
            {
                // An object that is already locked is not reselected, so no select sound plays.
                yield break;
            }

            RadarControl.Instance.DirectlySetNewPrimaryTarget(_objectCurrentlyInReticle.transform);
            RadarControl.Instance.NewLockedTarget(_objectCurrentlyInReticle.transform);
            RadarControl.Instance.PlayRadarSelectSound();

        }
    }
}
