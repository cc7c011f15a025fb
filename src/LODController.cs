/*
 * Switches a mesh filter between three meshes by distance to a camera found by name, re-checking
 * every two seconds from a random offset.
 */
using UnityEngine;

public class LODController : MonoBehaviour {

    public enum LOD_LEVEL { LOD0, LOD1, LOD2 }

    public Mesh LOD0;
    public Mesh LOD1;
    public Mesh LOD2;
	
	public string cameraName;

    private Transform cam;
    /// <summary>
    /// Defaults to LOD0, so if the first check finds the camera within LOD1_Distance, the mesh
    /// filter keeps the mesh it already had.
    /// </summary>
    private LOD_LEVEL current_LOD;
    private Transform trans;
    private MeshFilter meshFilter;
    float updateInterval = 2.0f;
    private float LOD1_Distance = 15000.0f;
    private float LOD2_Distance = 25000.0f;

    void Awake()
    {
        cam = GameObject.Find(cameraName).transform;
        trans = transform;
        meshFilter = GetComponent<MeshFilter>();
        float delay = UnityEngine.Random.Range(0,updateInterval);
        InvokeRepeating("CheckLOD", delay, updateInterval);
    }

    void CheckLOD()
    {
        float distance = Vector3.Distance(trans.position, cam.position);
        if(distance < LOD1_Distance && current_LOD != LOD_LEVEL.LOD0)
        {
            current_LOD = LOD_LEVEL.LOD0;
            meshFilter.mesh = LOD0;
        }
        else if (distance >= LOD1_Distance && distance < LOD2_Distance && current_LOD != LOD_LEVEL.LOD1)
        {
            current_LOD = LOD_LEVEL.LOD1;
            meshFilter.mesh = LOD1;
        }
        else if (distance >= LOD2_Distance &&  current_LOD != LOD_LEVEL.LOD2)
        {
            current_LOD = LOD_LEVEL.LOD2;
            meshFilter.mesh = LOD2;
        }
    }
}
