/*
 * Exposes the enabled instance through a static Instance set in OnEnable and cleared in OnDisable.
 * Each physics step it publishes the rigidbody's forward speed. On Start it scatters MaxObjects
 * random prefabs over an X/Y rectangle at one depth under spawnParent.
 */
using UnityEngine;

public class RelativeMovementController : MonoBehaviour 
{
	private static RelativeMovementController instance = null;
	
	public static RelativeMovementController Instance 
	{
		get { return instance; }
	}
	
	private Transform trans;
	private Rigidbody rigidBody;
	private float fwdVelocity;
	
	public float FwdVelocity
	{
		get { return fwdVelocity; }
	}
	public Transform spawnParent;
	
	public float XMax;
	public float XMin;
	public float YMax;
	public float YMin;
	public float ZPos;
	
	public GameObject[] prefabsToSpawn;
	
	public int MaxObjects = 300;
	
	void OnEnable ()
	{
		instance = this;
	}
	
	void OnDisable ()
	{
		instance = null;
	}
	
	void Awake () 
	{
		trans = transform;
		rigidBody = rigidbody;
	}
	
	void Start ()
	{
		SpawnObjects();
	}
	
	void FixedUpdate () 
	{
		// Velocity projected onto forward; negative when moving backward.
		fwdVelocity = Vector3.Dot(rigidBody.velocity, trans.forward);
	}
	
	void SpawnObjects ()
	{
		// Turns ZPos from an offset into an absolute z, so calling SpawnObjects again would add
		// the offset a second time.
		ZPos = trans.position.z +ZPos;
		
		for (int i = 0; i < MaxObjects; i++)
		{
			
			// An empty prefabsToSpawn makes index 0 out of range.
			SpawnSingleObj (prefabsToSpawn[Random.Range (0, prefabsToSpawn.Length)]);
		}
	}
	
	private void SpawnSingleObj (GameObject obj)
	{
		float randomXPos = Random.Range (XMin, XMax);
		float randomYPos = Random.Range (YMax, YMin);

		var clone = Instantiate(obj, new Vector3(randomXPos, randomYPos, ZPos), obj.transform.rotation) as GameObject;
		clone.transform.parent = spawnParent;
	}
}
