/*
 * Swaps a ship between its full renderer and a camera-facing sprite by camera distance, checked on
 * a timer rather than every frame. Awake caches the sprite, its CameraFace, and the parent's
 * collision and rotation scripts. Start picks the camera and, on mobile, shorter thresholds, then
 * schedules CheckLOD. Each check first toggles random rotation for nearby ships, then moves
 * between three detail levels. It changes components only when the level differs from the last
 * one.
 */
using UnityEngine;

public class LODControl_SpriteReplace : MonoBehaviour {

	public enum LOD_LEVEL { LODStart, LOD0, LOD1, LOD2 }
	public enum Secondary_LEVEL { Default, RotationOn }
	
	public Transform camera_transform;

	float LOD1_MobileDistance = 35000.0f;
	float LOD2_MobileDistance = 60000.0f;

    private float LOD1_Distance = 70000.0f;
    private float LOD2_Distance = 90000.0f;
	
	float RotationOffDistance = 2000f;
	float RotationOffDistanceMobile = 2000f;
    float updateInterval = 2.5f;

    private exSprite sp;
    private Renderer this_renderer;
    private RandomRotateThreeD rotationScript;
    private ShipCollision col;
    private Transform cam;
    private Transform trans;

	private CameraFace camFace;

	/// <summary>
	/// Starts at LODStart, so the first check always applies one of the three levels.
	/// </summary>
	LOD_LEVEL current_LOD;
	Secondary_LEVEL secondary_Level;

    void Awake()
    {
        trans = transform;
        this_renderer = renderer;
        col = trans.parent.GetComponent<ShipCollision>();
        sp = trans.Find("LOD_Sprite").GetComponent<exSprite>();
		camFace = trans.Find("LOD_Sprite").GetComponent<CameraFace>();
		rotationScript = trans.parent.GetComponent<RandomRotateThreeD>();
    }

    void Start()
    {
		if(camera_transform != null)
            cam = camera_transform;
        else
        	cam = Camera.main.transform;
	
		if( GlobalVariablesHolder.currentPlatform == GlobalVariablesHolder.Platform.Mobile )
		{
			LOD1_Distance = LOD1_MobileDistance;
			LOD2_Distance = LOD2_MobileDistance;
			RotationOffDistance = RotationOffDistanceMobile;
		}
		
        // A random first delay in [0, updateInterval) staggers the checks so that many ships do
        // not all measure distance in the same frame.
        float delay = UnityEngine.Random.Range(0, updateInterval);
        InvokeRepeating("CheckLOD", delay, updateInterval); 
    }

    void CheckLOD()
    {
        float distance = Vector3.Distance(trans.position, cam.position);
		
		//Random Rotation
		if( distance < RotationOffDistance )
		{
			if( secondary_Level != Secondary_LEVEL.RotationOn )
			{
				secondary_Level = Secondary_LEVEL.RotationOn;
				rotationScript.enabled = true;
			}
		}
		else if( secondary_Level != Secondary_LEVEL.Default )
		{
			secondary_Level = Secondary_LEVEL.Default;
			rotationScript.enabled = false;
		}
				
		
        // Example on mobile: at 40000 units the ship is past 35000 but under 60000, so it takes
        // LOD1 and shows the sprite. On desktop the same distance is under 70000, so it stays at
        // LOD0.
        if (distance < LOD1_Distance && current_LOD != LOD_LEVEL.LOD0)
        {
            current_LOD = LOD_LEVEL.LOD0;
            sp.enabled = false;
            this_renderer.enabled = true;
            col.enabled = true;
        }
        else if (distance >= LOD1_Distance && distance < LOD2_Distance && current_LOD != LOD_LEVEL.LOD1)
        {
            current_LOD = LOD_LEVEL.LOD1;
            sp.enabled = true;
            this_renderer.enabled = false;
			camFace.enabled = true;
        }
        else if (distance >= LOD2_Distance && current_LOD != LOD_LEVEL.LOD2)
        {
            current_LOD = LOD_LEVEL.LOD2;
            sp.enabled = false;
            this_renderer.enabled = false;
			camFace.enabled = false;
            col.enabled = false;
        }
    }
}
