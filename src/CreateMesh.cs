/*
 * Builds a flat mesh from a fixed twelve-point outline at start-up. Start passes the points to
 * Triangulator, lifts them to z = 0 and gives the vertices and the returned indices to the
 * MeshFilter on the same object. BuildMesh separately builds a width by height quad with hand-set
 * triangles and normals.
 */
using UnityEngine;

public class CreateMesh : MonoBehaviour {
    public float width = 50;
    public float height = 50;

    void Start()
    {
        Vector2[] points = new Vector2[]
        {
          new Vector2(0, 0),
          new Vector2(0, 50  ), new Vector2(50, 50),
            new Vector2(50, 100), new Vector2(0, 100), new Vector2(0, 150), new Vector2(150, 150),
            new Vector2(150, 100), new Vector2(100, 100), new Vector2(100, 50), new Vector2(150, 50),
            new Vector2(150, 0)
        };
        // These points run clockwise, so Triangulator reverses them internally; twelve points give
        // at most ten triangles, thirty indices.
        Triangulator tr = new Triangulator(points);
        int[] indices = tr.Triangulate();

        // Create the Vector3 vertices
        Vector3[] vertices = new Vector3[points.Length];
        for (int i = 0; i < vertices.Length; i++)
        {
            vertices[i] = new Vector3(points[i].x, points[i].y, 0);
        }

        // Create the mesh
        Mesh msh = new Mesh();
        msh.vertices = vertices;
        // Vertices are set before triangles because Unity checks each triangle index against the
        // vertex count already assigned.
        msh.triangles = indices;
        msh.RecalculateNormals();
        msh.RecalculateBounds();

        // Set up game object with mesh;
        MeshFilter filter = GetComponent<MeshFilter>();
        filter.mesh = msh;
    }

    void BuildMesh()
    {
        MeshFilter mf = GetComponent<MeshFilter>();
        Mesh mesh = new Mesh();
        mf.mesh = mesh;

        Vector3[] vertices = new Vector3[4]
        {
            new Vector3(0, 0, 0),
            new Vector3(width, 0, 0),
            new Vector3(0, height, 0),
            new Vector3(width, height, 0)
        };

        int[] tri = new int[6];

        // Two triangles, 0,2,1 and 2,3,1, share the diagonal from vertex 2 at (0, height) to
        // vertex 1 at (width, 0).
        tri[0] = 0;
        tri[1] = 2;
        tri[2] = 1;

        tri[3] = 2;
        tri[4] = 3;
        tri[5] = 1;

        Vector3[] normals = new Vector3[4];
        normals[0] = Vector3.forward;
        normals[1] = Vector3.forward;
        normals[2] = Vector3.forward;
        normals[3] = Vector3.forward;

        mesh.vertices = vertices;
        mesh.triangles = tri;
        mesh.normals = normals;
    }
}
