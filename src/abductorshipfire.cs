/*
 * A projectile that closes on a GameObject found by name until DetectionController reports
 * Briberio destroyed. Five seconds after the first Update, its speed jumps to 5. Touching the
 * named target spawns an explosion, raises damage to the maximum and destroys both objects.
 * Touching anything tagged secondarytargetname destroys only that object.
 */
using UnityEngine;
using System.Collections;

public class abductorshipfire : MonoBehaviour
{
    public GameObject explosion;
    public string target;
    private GameObject internaltarg;
    public float speed = 1.0f;
    public string secondarytargetname;
    public bool triggered;
    public bool speedup;
    private Transform trans;
    DetectionController detectCon;

    void Start()
    {
        internaltarg = GameObject.Find(target);
        trans = transform;
        detectCon = GameObject.Find("DetectionController").GetComponent<DetectionController>();
    }

    void Update()
    {
        if (!detectCon.BriberioDestroyed)
        {
             // Lerp with deltaTime × speed covers a fixed share of the remaining gap each frame:
             // at speed 1 and 60 fps, about 1/60. The projectile therefore slows as it closes in.
             trans.position = Vector3.Lerp(trans.position, internaltarg.transform.position, Time.deltaTime * speed);
             // This starts every frame, but CountDown waits only on its first run; later runs see
             // triggered set and end at once.
             StartCoroutine(CountDown());

            if (speedup)
            {
                // Lerp at t = 1 returns the upper bound, so speed is set to 5 on each frame after
                // speedup.
                speed = Mathf.Lerp(1.5f, 5.0f, 1.0f);
            }
        }
    }

    void OnTriggerEnter(Collider obj)
    {
        if (obj.gameObject.name == target)
        {
            Instantiate(explosion, obj.gameObject.transform.position, obj.gameObject.transform.rotation);
            ThirdPersonBriberioController.Instance.explode1();
            detectCon.GetComponent<DetectionController>().raiseDamagelevel(detectCon.maxDamageLevel);
            Destroy(obj.gameObject);
            Destroy(gameObject);
        }

        // Compared against the tag, not the name; the projectile survives this hit.
        if (obj.gameObject.tag == secondarytargetname)
        {
            Instantiate(explosion, obj.gameObject.transform.position, obj.gameObject.transform.rotation);
            ThirdPersonBriberioController.Instance.explode1();
            Destroy(obj.gameObject);
        }
    }

    IEnumerator CountDown()
    {
        if (!triggered)
        {
            triggered = true;
            yield return new WaitForSeconds(5.0f);
            speedup = true;
        }
    }
}
