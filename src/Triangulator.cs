/*
 * Splits a simple 2D polygon into triangles by ear clipping and returns indices into the original
 * point order. Triangulate orders the vertices counter-clockwise by Area's sign, then repeatedly
 * finds an ear with Snip and InsideTriangle, records it and drops its middle vertex until two
 * remain.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Triangulate a concave polygon
/// </summary>
public class Triangulator
{
    private List<Vector2> m_points = new List<Vector2>();

    public Triangulator(Vector2[] points)
    {
        m_points = new List<Vector2>(points);
    }

    public int[] Triangulate()
    {
        List<int> indices = new List<int>();

        int n = m_points.Count;
        if (n < 3)
            return indices.ToArray();

        int[] V = new int[n];
        // Area's sign gives the winding: CreateMesh's twelve points run clockwise, Area is -17500,
        // so V becomes 11, 10, … 0.
        if (Area() > 0)
        {
            for (int v = 0; v < n; v++)
                V[v] = v;
        }
        else
        {
            for (int v = 0; v < n; v++)
                V[v] = (n - 1) - v;
        }

        int nv = n;
        // count limits how many corners may be tried with no ear found; it is reset after each
        // clipped ear, and when it runs out the triangles found so far are returned.
        int count = 2 * nv;
        for (int m = 0, v = nv - 1; nv > 2; )
        {
            if ((count--) <= 0)
                return indices.ToArray();

            // u, v and w are three consecutive positions in V that wrap to 0 past the end; the
            // first try is nv-1, 0, 1.
            int u = v;
            if (nv <= u)
                u = 0;
            v = u + 1;
            if (nv <= v)
                v = 0;
            int w = v + 1;
            if (nv <= w)
                w = 0;

            if (Snip(u, v, w, nv, V))
            {
                int a, b, c, s, t;

                a = V[u];
                b = V[v];
                c = V[w];

                indices.Add(a);
                indices.Add(b);
                indices.Add(c);

                m++;

                // Shifting the tail left removes the ear's middle vertex from V.
                for (s = v, t = v + 1; t < nv; s++, t++)
                {
                    V[s] = V[t];
                }
                nv--;

                count = 2 * nv;
            }
        }

        // Reversing the list turns each counter-clockwise triangle clockwise, the winding Unity
        // renders as front-facing toward a camera looking along +z.
        indices.Reverse();
        return indices.ToArray();
    }

    private float Area()
    {
        int n = m_points.Count;
        float A = 0.0f;

        // Shoelace sum over each edge from p to q, wrapping from the last point to the first; the
        // result is positive for counter-clockwise points.
        for (int p = n - 1, q = 0; q < n; p = q++)
        {
            Vector2 pval = m_points[p];
            Vector2 qval = m_points[q];

            A += pval.x * qval.y - qval.x * pval.y;
        }

        return (A * 0.5f);
    }

    private bool Snip(int u, int v, int w, int n, int[] V)
    {
        int p;
        Vector2 A = m_points[V[u]];
        Vector2 B = m_points[V[v]];
        Vector2 C = m_points[V[w]];

        // The cross product must be positive, so reflex corners and zero-area triangles are
        // rejected as ears.
        if (float.Epsilon > (((B.x - A.x) * (C.y - A.y)) - ((B.y - A.y) * (C.x - A.x))))
        {
            return false;
        }

        // Every other remaining vertex is tested, so an ear is rejected whenever a vertex lies
        // inside or on its edges.
        for (p = 0; p < n; p++)
        {
            if ((p == u) || (p == v) || (p == w))
                continue;

            Vector2 P = m_points[V[p]];

            if (InsideTriangle(A, B, C, P))
                return false;
        }

        return true;
    }

    private bool InsideTriangle(Vector2 A, Vector2 B, Vector2 C, Vector2 P)
    {
        float ax, ay, bx, by, cx, cy, apx, apy, bpx, bpy, cpx, cpy;
        float cXap, aXbp, bXcp;

        ax = C.x - B.x; ay = C.y - B.y;
        bx = A.x - C.x; by = A.y - C.y;
        cx = B.x - A.x; cy = B.y - A.y;
        apx = P.x - A.x; apy = P.y - A.y;
        bpx = P.x - B.x; bpy = P.y - B.y;
        cpx = P.x - C.x; cpy = P.y - C.y;

        aXbp = ax * bpy - ay * bpx;
        cXap = cx * apy - cy * apx;
        bXcp = bx * cpy - by * cpx;

        // Points on an edge pass because each test allows zero.
        return ((aXbp >= 0.0f) && (cXap >= 0.0f) && (bXcp >= 0.0f));
    }
}
