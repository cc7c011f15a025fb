/*
 * Tracks hull strength, reported as the stored value plus a separate modifier. Start resets only
 * the stored value, so the modifier survives it. Each damage call that leaves strength at zero or
 * below spawns an explosion, and objects not tagged Player are destroyed.
 */
using UnityEngine;

public class ObjectHealthSystem : MonoBehaviour
{

    public GameObject explosionPrefab;

    public float InitialHullStrength;
    float hullStrength;

    float hullMod;
    // Use this for initialization
    public void Start()
    {
        hullStrength = InitialHullStrength;
    }

    public void SetHullMod(float amnt)
    {
        hullMod = amnt;
    }


    public float GetHullStrength()
    {
        return hullStrength + hullMod;
    }

    public void CauseHullDamage(float dmg)
    {
        hullStrength -= dmg;

        var newHullStrenth = GetHullStrength();

        if(newHullStrenth <= 0)
        {
            Instantiate(explosionPrefab, transform.position, transform.rotation);
            if (tag != "Player") Destroy(gameObject);
        }
    }
}
