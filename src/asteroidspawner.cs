/*
 * Fills space around the player with asteroids and recycles them. Awake publishes a static
 * Instance; the last Awake to run wins, and OnApplicationQuit clears it. Start picks the count and
 * depth for mobile or desktop, finds the object tagged "Player" and its StearShip, and spawns the
 * whole field at once. Each asteroid gets a random x/y around the player, or around the origin
 * when centerToPlayer is off, is parented under this object, and is given the ship to read
 * acceleration from. RespawnAsteroid reuses an existing asteroid by placing it at the far depth;
 * AsteroidCont adds a new one there.
 */
using UnityEngine;

public class asteroidspawner : MonoBehaviour
{
    /// <summary>
    /// Counts every spawn from both startasteroid and AsteroidCont. asteroidmoving also decrements
    /// it when its asteroids are destroyed.
    /// </summary>
    public int counter = 0;

    public GameObject thePrefab;

    public bool keepSpawning = true;



    /// <summary>
    /// Offsets from the centre point; with the defaults, x is drawn between the bounds centre +
    /// 10000 and centre − 4000.
    /// </summary>
    public float spawnXMax = 10000f;
    public float spawnXMin = -4000f;
    public float spawnYMax = 4000f;
    public float spawnYMin = -4000f;

    public float currentPlatformDistance = 0f;
    /// <summary>
    /// Copied from the mobile or desktop fields in Start, so editing it before Start has no effect.
    /// </summary>
    public float currentPlatformCount = 0;

    public float desktopDistance = 71000f;
    public float mobileDistance = 35000f;

    public int desktopCount = 600;
    public int mobileCount = 215;

    public bool centerToPlayer = true;


    Transform trans;
    Transform playerShipTrans;
    StearShip playerShip;

    private static asteroidspawner instance = null;
    public static asteroidspawner Instance
    {
        get
        {
            return instance;
        }
    }

    void Awake()
    {
        instance = this;
    }

    void OnApplicationQuit()
    {
        instance = null;
    }
	// Use this for initialization
	void Start ()
    {
	    if(GlobalVariablesHolder.currentPlatform == GlobalVariablesHolder.Platform.Mobile)
        {
            currentPlatformCount = mobileCount;
            currentPlatformDistance = mobileDistance;
        }
        else
        {
            currentPlatformCount = desktopCount;
            currentPlatformDistance = desktopDistance;
        }
        trans = transform;
        // FindGameObjectWithTag returns null when no object is tagged "Player", and GetComponent
        // then throws.
        playerShip = GameObject.FindGameObjectWithTag("Player").GetComponent<StearShip>();
        playerShipTrans = playerShip.transform;
        startasteroid();
	}

    public void startasteroid()
    {
        for (int i = 0; i < currentPlatformCount; i++)
        {
            // The check uses >, so with counter already at 600 of 600, one more asteroid spawns
            // (counter becomes 601) before the next pass returns.
            if (counter > currentPlatformCount)
            {
                return;
            }

            float posX = playerShipTrans.position.x;
            float posY = playerShipTrans.position.y;

            if (!centerToPlayer)
            {
                posX = 0.0f;
                posY = 0.0f;
            }

            float asterx = Random.Range(posX + spawnXMax, posX + spawnXMin);
            float astery = Random.Range(posY + spawnYMax, posY + spawnYMin);

            // z is spread from 0 to the platform depth, so the first field fills the whole range
            // instead of starting at the far edge.
            GameObject spawnedAsteroid = Instantiate(thePrefab, new Vector3(asterx, astery, Random.Range(0f, currentPlatformDistance))
                , thePrefab.transform.rotation) as GameObject;
            spawnedAsteroid.GetComponent<asteroidmovingv2>().ship = playerShip;
            spawnedAsteroid.transform.parent = trans; 


            counter++;
        }
    }

    public void AsteroidCont()
    {
        float posX = playerShipTrans.position.x;
        float posY = playerShipTrans.position.y;

        if (!centerToPlayer)
        {
            posX = 0.0f;
            posY = 0.0f;
        }
        float asterx = Random.Range(posX + spawnXMax, posX + spawnXMin);
        float astery = Random.Range(posY + spawnYMax, posY + spawnYMin);

        // New asteroids appear at the far depth only, not spread across the range.
        GameObject spawnedAsteroid = Instantiate(thePrefab, new Vector3(asterx, astery, currentPlatformDistance)
            , thePrefab.transform.rotation) as GameObject;
        spawnedAsteroid.GetComponent<asteroidmovingv2>().ship = playerShip;
        spawnedAsteroid.transform.parent = trans; 
      
        counter++;
    }

    public void RespawnAsteroid(GameObject aster)
    {
        // With keepSpawning off, returned asteroids are destroyed and the field thins out.
        if (!keepSpawning)
        {
            Destroy(aster);
            return;
        }

        // Zeroes the child sprite so the Start call below grows it in again from nothing.
        aster.transform.Find("object").GetComponent<SpriteTranslator>().scale = Vector2.zero;

        float posX = playerShipTrans.position.x;
        float posY = playerShipTrans.position.y;

        if (!centerToPlayer)
        {
            posX = 0.0f;
            posY = 0.0f;
        }
        float asterx = Random.Range(posX + spawnXMax, posX + spawnXMin);
        float astery = Random.Range(posY + spawnYMax, posY + spawnYMin);

        aster.transform.position = new Vector3(asterx, astery, currentPlatformDistance);
        asteroidmovingv2 asteroidScript = aster.GetComponent<asteroidmovingv2>();
        asteroidScript.ship = playerShip;
        aster.transform.parent = trans; 
        
        // Calling Start directly re-runs the grow-in; the spawned flag in asteroidmovingv2 keeps
        // this from subscribing its Destroyed handler again.
        asteroidScript.Start();
    }
}
