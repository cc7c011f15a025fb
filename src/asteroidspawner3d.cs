/*
 * Builds a static 3D asteroid field once, at Start. It picks the count and depth for mobile or
 * desktop, then places that many copies of thePrefab at random points in a fixed box: x from −6000
 * to 21000, y from −9000 to 8000, and z from this object's z to that z plus the depth. Each copy
 * gets a random rotation and is parented under this object. A static Instance is set in Awake and
 * cleared on quit. On desktop the defaults give 600 asteroids spread over 71000 units of depth.
 */
using UnityEngine;

public class asteroidspawner3d : MonoBehaviour
{
    public int counter = 0;

    public GameObject thePrefab;

    public float spawnX;
    public float spawnY;
    private float posz;

    public float currentPlatformDistance = 0f;
    /// <summary>
    /// Copied from the mobile or desktop fields in Start, which ignores any value set here
    /// beforehand.
    /// </summary>
    public float currentPlatformCount = 0;

    private Transform asteroidParent;

    public bool keepSpawning = true;

    public float desktopDistance = 71000f;
    public float mobileDistance = 35000f;

    public int desktopCount = 600;
    public int mobileCount = 215;

    private static asteroidspawner3d instance = null;
    public static asteroidspawner3d Instance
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
        asteroidParent = transform;
        if (GlobalVariablesHolder.currentPlatform == GlobalVariablesHolder.Platform.Mobile)
        {
            currentPlatformCount = mobileCount;
            currentPlatformDistance = mobileDistance;
        }
        else
        {
            currentPlatformCount = desktopCount;
            currentPlatformDistance = desktopDistance;
        }
        startasteroid();
    }
	
	public void startasteroid()
    {

        for (int i = 0; i < currentPlatformCount; i++)
        {
            // Read from the spawner's current position, so the depth band starts wherever the
            // spawner stands.
            posz = transform.position.z;

            GameObject spawnedAsteroid = Instantiate(thePrefab, new Vector3(Random.Range(-6000f, 21000f), Random.Range(-9000f, 8000f),
                posz + Random.Range(0f,
                currentPlatformDistance)),
                thePrefab.transform.rotation) as GameObject;


            // Each axis is drawn from 1 to 360 degrees.
            float randomX = Random.Range(1f, 360f);
            float randomY = Random.Range(1f, 360f);
            float randomZ = Random.Range(1f, 360f);
            // The rotation is set before parenting, while local and world angles are still equal;
            // assigning the parent then keeps this world pose.
            spawnedAsteroid.transform.localEulerAngles = new Vector3(randomX, randomY, randomZ);
            spawnedAsteroid.transform.parent = asteroidParent; 

            counter++;
        }
    }
}
