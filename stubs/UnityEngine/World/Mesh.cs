// Stand-in for Unity's meshes, mesh filters, line renderers, 3D text and fonts: they hold their data; nothing is drawn.
using System;

namespace UnityEngine
{
	public class Mesh : Object
	{
		Vector3[] verts = new Vector3[0], norms = new Vector3[0];
		Vector2[] uvs = new Vector2[0];
		int[] tris = new int[0];

		public Mesh() { name = ""; }
		internal Mesh(Mesh source) : this()
		{
			name = source.name; verts = source.vertices; norms = source.normals; uvs = source.uv; tris = source.triangles; bounds = source.bounds;
		}

		// As in Unity, arrays are copied in and out, and new vertices recompute the bounds.
		public Vector3[] vertices { get => (Vector3[])verts.Clone(); set { verts = (Vector3[])(value ?? new Vector3[0]).Clone(); RecalculateBounds(); } }
		public Vector3[] normals { get => (Vector3[])norms.Clone(); set => norms = (Vector3[])(value ?? new Vector3[0]).Clone(); }
		public Vector2[] uv { get => (Vector2[])uvs.Clone(); set => uvs = (Vector2[])(value ?? new Vector2[0]).Clone(); }
		public int[] triangles
		{
			get => (int[])tris.Clone();
			set
			{
				foreach (int i in value ?? new int[0]) if (i < 0 || i >= verts.Length) throw new ArgumentException("Mesh.triangles is out of bounds");
				tris = (int[])(value ?? new int[0]).Clone();
			}
		}
		public int vertexCount => verts.Length;
		public Bounds bounds { get; set; }

		public void Clear() { verts = new Vector3[0]; norms = new Vector3[0]; uvs = new Vector2[0]; tris = new int[0]; bounds = default; }
		public void RecalculateBounds()
		{
			bounds = BoundsUtil.Around(verts);
		}
		// Area-weighted face normals summed at each vertex.
		public void RecalculateNormals()
		{
			Vector3[] n = new Vector3[verts.Length];
			for (int i = 0; i + 2 < tris.Length; i += 3)
			{
				Vector3 face = Vector3.Cross(verts[tris[i + 1]] - verts[tris[i]], verts[tris[i + 2]] - verts[tris[i]]);
				n[tris[i]] += face; n[tris[i + 1]] += face; n[tris[i + 2]] += face;
			}
			for (int i = 0; i < n.Length; i++) n[i] = n[i].normalized;
			norms = n;
		}
	}

	public class MeshFilter : Component
	{
		Mesh own;
		public Mesh sharedMesh { get; set; }
		// As in Unity, the first read gives this filter its own copy of the shared mesh.
		public Mesh mesh
		{
			get
			{
				if (own == null || own != sharedMesh) sharedMesh = own = sharedMesh != null ? new Mesh(sharedMesh) : new Mesh();
				return own;
			}
			set => sharedMesh = own = value;
		}
	}

	public class LineRenderer : Renderer
	{
		Vector3[] points = new Vector3[2];
		public int positionCount { get => points.Length; set => Array.Resize(ref points, Math.Max(value, 0)); }
		public float startWidth { get; set; } = 1f;
		public float endWidth { get; set; } = 1f;
		public void SetVertexCount(int count) => positionCount = count;
		public void SetWidth(float start, float end) { startWidth = start; endWidth = end; }
		public void SetPosition(int index, Vector3 position)
		{
			if (index < 0 || index >= points.Length) throw new ArgumentOutOfRangeException(nameof(index), "LineRenderer.SetPosition index out of bounds");
			points[index] = position;
		}
	}

	public struct CharacterInfo
	{
		public int advance { get; set; }
	}

	public class Font : Object
	{
		public Material material { get; set; }
		public void RequestCharactersInTexture(string characters, int size) { }
		public void RequestCharactersInTexture(string characters, int size, FontStyle style) { }
		// No glyphs are rasterised: a wide (CJK) character advances by the font size, any other by half of it.
		public bool GetCharacterInfo(char ch, out CharacterInfo info, int size)
		{
			int s = size > 0 ? size : 14;
			info = new CharacterInfo { advance = ch >= 0x2E80 ? s : (s + 1) / 2 };
			return true;
		}
	}

	public class TextMesh : Component
	{
		public string text { get; set; } = "";
		public Color color { get; set; } = Color.white;
		public Font font { get; set; }
		public int fontSize { get; set; }
		public FontStyle fontStyle { get; set; }
		public float characterSize { get; set; } = 1f;
	}
}
