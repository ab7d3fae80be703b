/*
 * Builds a flat disc mesh in the local XZ plane as a triangle fan. It uses one centre vertex plus
 * split rim vertices at radius r, and Start generates it once and assigns it to the sibling
 * MeshFilter.
 */
using UnityEngine;

[RequireComponent(typeof(MeshFilter))]
[ExecuteInEditMode]
public class CreatMeshCire : MonoBehaviour
{
	public float r;

	public int split;

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	private void Start()
	{
		Creatmesh(r, split);
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	private void Creatmesh(float radiu, int splitnum)
	{
		MeshFilter meshFilter = GetComponent<MeshFilter>();
		// With splitnum 4 there are five vertices, with rim points every 90 degrees, and twelve
		// indices forming (0,1,2), (0,2,3), (0,3,4) and the closing (0,4,1).
		int vertexCount = 1 + splitnum;
		Vector3[] vertices = new Vector3[vertexCount];
		vertices[0] = Vector3.zero;
		float angle = 360f;
		float radians = Mathf.Deg2Rad * angle;
		float current = 0f;
		float step = radians / splitnum;
		for (int o = 1; o < vertexCount; o++)
		{
			float cos = Mathf.Cos(current);
			float sin = Mathf.Sin(current);
			vertices[o] = new Vector3(cos * radiu, 0f, sin * radiu);
			// The angle decreases, which fixes the winding of every triangle and so decides which
			// side of the disc renders.
			current -= step;
		}
		int indexCount = splitnum * 3;
		int[] triangles = new int[indexCount];
		int w = 0;
		int x = 1;
		while (w < indexCount - 3)
		{
			triangles[w] = 0;
			triangles[w + 1] = x;
			triangles[w + 2] = x + 1;
			w += 3;
			x++;
		}
		triangles[indexCount - 3] = 0;
		triangles[indexCount - 2] = vertexCount - 1;
		triangles[indexCount - 1] = 1;
		Mesh mesh = new Mesh();
		mesh.Clear();
		mesh.vertices = vertices;
		mesh.triangles = triangles;
		meshFilter.mesh = mesh;
	}
}
