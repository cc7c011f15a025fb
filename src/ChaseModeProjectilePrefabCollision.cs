/*
 * Projectile that destroys itself after liveTime seconds, or sooner when it enters a trigger on an
 * object tagged lookingForTagName. It then sends that object Hit with its damage and spawns an
 * explosion at the closest point on the object's bounds.
 */
using UnityEngine;

public class ChaseModeProjectilePrefabCollision : MonoBehaviour 
{
    public float liveTime = 3f;
	public GameObject explosionPrefab;
	public AudioClip explosionSound;
    public string lookingForTagName;

    public float damage = 100f;
    public float AudioVolume = 1f;
	// Use this for initialization
	void Start () 
	{
        Destroy(gameObject, liveTime);
	}
    
    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == lookingForTagName)
        {
            // DontRequireReceiver lets targets without a Hit method be hit without an error.
            col.gameObject.SendMessage("Hit", damage, SendMessageOptions.DontRequireReceiver);

            Instantiate(explosionPrefab, col.ClosestPointOnBounds(transform.position), explosionPrefab.transform.rotation);


            if (explosionSound != null)
            {
                AudioSource.PlayClipAtPoint(explosionSound, transform.position, AudioVolume);
            }

            
            Destroy(gameObject);
        }
    }



}
