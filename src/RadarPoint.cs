/*
 * Keeps one radar blip sprite on the overlay camera at the screen position of a tracked world
 * object. The blip is pinned inside the screen edges and mirrored when the object is behind the
 * player camera. SetupRadarPoint supplies the cameras and target, so it must run before the first
 * FixedUpdate. The blip destroys itself once the target is gone, and other calls switch its
 * animation or show and hide the lock indicator.
 */
using UnityEngine;

public class RadarPoint : MonoBehaviour
{
    public bool primaryTarget { get; private set; }
    private Camera cam;
    private Camera OverlayCam;
    private Transform target;
    private exSpriteAnimation spAnim;
    private exSprite sp;
    private SpriteFontTranslator spInd;
    private Transform trans;

    public Vector3 targetScreenPos { get; private set; }

    private float localZ;

    private Color32 friendly = new Color32(0,255,0,255);
    private Color32 enemy = new Color32(255,0,0,255);
    private Color32 neutral = new Color32(255,255,255,255);

    private void Awake()
    {
        sp = GetComponent<exSprite>();
        spAnim = GetComponent<exSpriteAnimation>();
        trans = transform;
        // Requires a child named LockedInd carrying a SpriteFontTranslator; its enabled state is
        // the lock marker that TargetLocked and DisengageLock toggle.
        spInd = trans.Find("LockedInd").GetComponent<SpriteFontTranslator>();
        // The starting local depth is kept so each frame's repositioning can restore it.
        localZ = trans.localPosition.z;
    }

    public void SetupRadarPoint(Camera playerCamera, Camera overlayCam, Transform targetTrans, RadarControl.TargetType targType)
    {
        cam = playerCamera;
        OverlayCam = overlayCam;
        target = targetTrans;



        switch (targType)
        {
            case RadarControl.TargetType.enemy:
                sp.color = enemy;
                break;
            case RadarControl.TargetType.friendly:
                sp.color = friendly;
                break;
            case RadarControl.TargetType.nuetral:
                sp.color = neutral;
                break;
            // Any unlisted type is drawn white, like neutral.
            default:
                sp.color = neutral;
                break;
        }
    }

    private void FixedUpdate()
    {
        // A destroyed target compares equal to null, so the blip removes itself.
        if (target == null)
        {
            Destroy(gameObject);
            return;
        }
        
        targetScreenPos = cam.WorldToScreenPoint(target.position);
        float x, y;
        // Negative z means the target is behind the camera; both axes are mirrored through the
        // screen centre, e.g. x 100 on an 800-wide screen becomes 700.
        if (targetScreenPos.z < 0)
        {
            x = Screen.width - targetScreenPos.x;
            y = Screen.height - targetScreenPos.y;

            targetScreenPos = new Vector3(x, y, targetScreenPos.z);
        }


        // Clamp into the screen with a 10-pixel margin; the right edge clamps to the full width,
        // while the top clamps to height minus 10.
        if (targetScreenPos.x > Screen.width - 10)
        {
            x = Screen.width;
        }
        else if (targetScreenPos.x < 10)
        {
            x = 10;
        }
        else
        {
            x = targetScreenPos.x;
        }

        if (targetScreenPos.y > Screen.height)
        {
            y = Screen.height - 10;
        }
        else if (targetScreenPos.y < 10)
        {
            y = 10;
        }
        else
        {
            y = targetScreenPos.y;
        }

	    targetScreenPos = new Vector3(x,y,targetScreenPos.z) ;

	   Vector3 worldPos = OverlayCam.ScreenToWorldPoint(targetScreenPos);
	   trans.position = worldPos;
	   // ScreenToWorldPoint also uses z as depth, so local z is reset afterward to keep the blip
	   // on its original layer.
	   trans.localPosition = new Vector3(trans.localPosition.x,trans.localPosition.y,localZ);
    }

    public void SetAsPrimaryTarget()
    {
        primaryTarget = true;
        spAnim.Play("sensorblip");
    }

    public void SetAsNonPrimaryTarget()
    {
        primaryTarget = false;
        spAnim.Play("sensorblipNonPrimary");
    }

    public void TargetLocked()
    {
        spInd.enabled = true;
    }

    public void DisengageLock()
    {
        spInd.enabled = false;
    }


 
}
