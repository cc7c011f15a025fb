/*
 * A pooled asteroid. The spawner repositions it and calls Start again instead of creating a new
 * one. Awake shrinks its sprite to zero, and each Start grows it back to full size over 3 s. It
 * drifts in z with the player ship's acceleration. Passing z 500, or a ShipDamage Destroyed event,
 * hands it back to asteroidspawner.RespawnAsteroid.
 */
using UnityEngine;

public class asteroidmovingv2 : MonoBehaviour
{

    float wantedPos;
    float currentPos;
    bool triggered;
    private Transform trans;
    public StearShip ship;
    public SpriteTranslator sprite;
    bool spawned;

    void Awake()
    {
        sprite.scale = Vector2.zero;
    }

	public void Start ()
    {
        trans = GetComponent<Transform>();
        sprite.ChangeSpriteScaleOverTime(new Vector2(1f, 1f), 3f);

        // Start runs again on every respawn; spawned keeps the Destroyed handler from being added
        // more than once.
        if (!spawned)
        {
            GetComponent<ShipDamage>().Destroyed += DestroyAsteroid;
        }
        spawned = true;
	}

    void OnDisable()
    {
        GetComponent<ShipDamage>().Destroyed -= DestroyAsteroid;
    }
	
	void Update ()
    {
        // With an acceleration of 1 and a 0.02 s frame, z moves by 5 × 1 × 20 × 0.02 = 2 units.
        wantedPos = trans.position.z + 5 * ship.GetAcceleration() * 20f;
        currentPos = trans.position.z;
        currentPos = Mathf.Lerp(currentPos, wantedPos, Time.deltaTime);
        trans.position = new Vector3(trans.position.x, trans.position.y, currentPos);

        if (trans.position.z > 500 && !triggered)
        {
            triggered = true;
            DestroyAsteroid();
        }
	}

    void DestroyAsteroid()
    {
        asteroidspawner.Instance.RespawnAsteroid(gameObject);
        // Cleared after the respawn so the recycled asteroid can trigger again.
        triggered = false;
    }
}
