using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Meshes of the vessels (LabRongQi): a beaker wall turned about the y axis, and the part of a
/// mesh below a tilted plane, which is the liquid inside.
/// </summary>
public static class LabMesh
{
    /// <summary>
    /// Turns the profile HRStep (row i: height, radius) about the y axis in steps of degStep
    /// degrees: the wall when isAroud, a disc at the first row when isBottom and at the last row
    /// when isTop; every point is scaled by scale.
    /// </summary>
    public static Mesh CreatMeshShaoBei(int HRCount, float degStep, float[,] HRStep, bool isAroud, bool isTop, bool isBottom, float scale)
    {
        int n = System.Math.Max(3, (int)Mathf.Round(360f / degStep));
        List<Vector3> v = new List<Vector3>();
        List<int> t = new List<int>();
        for (int i = 0; i < HRCount; i++)
        {
            for (int k = 0; k < n; k++)
            {
                float a = k * 2f * Mathf.PI / n;
                v.Add(new Vector3(Mathf.Cos(a) * HRStep[i, 1], HRStep[i, 0], Mathf.Sin(a) * HRStep[i, 1]) * scale);
            }
        }
        if (isAroud)
        {
            for (int i = 0; i < HRCount - 1; i++)
            {
                for (int k = 0; k < n; k++)
                {
                    int a = i * n + k, b = i * n + (k + 1) % n;
                    t.AddRange(new int[] { a, a + n, b, b, a + n, b + n });
                }
            }
        }
        if (isBottom || isTop)
        {
            foreach (int i in new int[] { isBottom ? 0 : -1, isTop ? HRCount - 1 : -1 })
            {
                if (i < 0) continue;
                v.Add(new Vector3(0, HRStep[i, 0], 0) * scale);
                int c = v.Count - 1;
                for (int k = 0; k < n; k++)
                {
                    t.AddRange(i == 0 ? new int[] { c, i * n + k, i * n + (k + 1) % n } : new int[] { c, i * n + (k + 1) % n, i * n + k });
                }
            }
        }
        Mesh mesh = new Mesh();
        mesh.vertices = v.ToArray();
        mesh.triangles = t.ToArray();
        mesh.RecalculateNormals();
        return mesh;
    }

    /// <summary>
    /// Writes into outMesh the triangles of initMesh clipped to one side of the plane through
    /// normalPos whose normal is the y axis turned angle degrees about z: side 1 keeps what lies
    /// below the plane, any other side what lies above.
    /// </summary>
    public static void CreatCutMesh(int side, float angle, Vector3 normalPos, Mesh initMesh, Mesh outMesh)
    {
        Vector3 normal = Quaternion.Euler(0, 0, angle) * Vector3.up * (side == 1 ? 1 : -1);
        Vector3[] iv = initMesh.vertices;
        int[] it = initMesh.triangles;
        List<Vector3> v = new List<Vector3>();
        List<int> t = new List<int>();
        for (int i = 0; i + 2 < it.Length; i += 3)
        {
            // Sutherland-Hodgman on one triangle: keep the points with d <= 0, add the crossings.
            List<Vector3> poly = new List<Vector3>();
            for (int j = 0; j < 3; j++)
            {
                Vector3 p = iv[it[i + j]], q = iv[it[i + (j + 1) % 3]];
                float dp = Vector3.Dot(p - normalPos, normal), dq = Vector3.Dot(q - normalPos, normal);
                if (dp <= 0) poly.Add(p);
                if ((dp < 0 && dq > 0) || (dp > 0 && dq < 0)) poly.Add(Vector3.Lerp(p, q, dp / (dp - dq)));
            }
            for (int j = 1; j + 1 < poly.Count; j++)
            {
                t.AddRange(new int[] { v.Count, v.Count + j, v.Count + j + 1 });
            }
            if (poly.Count >= 3) v.AddRange(poly);
        }
        outMesh.Clear();
        outMesh.vertices = v.ToArray();
        outMesh.triangles = t.ToArray();
        outMesh.RecalculateNormals();
    }
}
