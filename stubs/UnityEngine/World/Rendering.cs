// Stand-in for Unity's renderers, materials, shaders, lights and render settings: they hold what is set; nothing is drawn.
using System.Collections.Generic;

namespace UnityEngine.Rendering
{
	public enum ShadowCastingMode { Off, On }
	public enum BlendMode { SrcAlpha = 5, OneMinusSrcAlpha = 10 }
	public enum CullMode { Off }
	public enum LightProbeUsage { Off, BlendProbes }
	public enum ReflectionProbeUsage { Off, BlendProbes }
}

namespace UnityEngine
{
	using UnityEngine.Rendering;

	public class Shader : Object
	{
		static readonly Dictionary<string, Shader> found = new Dictionary<string, Shader>();
		// Every name is found: the shader is a named handle.
		public static Shader Find(string name)
		{
			// Unity's Shader.Find gives null for a name it does not know; here every name, with
			// null kept under the empty string, makes one handle that later calls with that name
			// reuse.
			if (!found.TryGetValue(name ?? "", out Shader s)) found[name ?? ""] = s = new Shader { name = name };
			return s;
		}
	}

	public class Material : Object
	{
		readonly Dictionary<string, Color> colors = new Dictionary<string, Color> { ["_Color"] = Color.white };
		readonly Dictionary<string, float> floats = new Dictionary<string, float>();
		readonly Dictionary<string, Vector4> vectors = new Dictionary<string, Vector4>();
		readonly Dictionary<string, Texture> textures = new Dictionary<string, Texture>();
		readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();
		readonly Dictionary<string, Vector2> scales = new Dictionary<string, Vector2>();
		readonly HashSet<string> keywords = new HashSet<string>();
		int queue = -1;

		Material() : this(Shader.Find("Standard")) { }
		public Material(Shader shader) { this.shader = shader; name = ""; }
		public Material(Material source)
		{
			shader = source.shader; name = source.name; queue = source.queue;
			colors = new Dictionary<string, Color>(source.colors);
			floats = new Dictionary<string, float>(source.floats);
			vectors = new Dictionary<string, Vector4>(source.vectors);
			textures = new Dictionary<string, Texture>(source.textures);
			offsets = new Dictionary<string, Vector2>(source.offsets);
			scales = new Dictionary<string, Vector2>(source.scales);
			keywords = new HashSet<string>(source.keywords);
		}

		public Shader shader { get; set; }
		/// <summary>
		/// A queue left at -1 reads as 2000 here whatever the shader is, where Unity gives the
		/// shader's own queue.
		/// </summary>
		public int renderQueue { get => queue >= 0 ? queue : 2000; set => queue = value; }
		public Color color { get => GetColor("_Color"); set => SetColor("_Color", value); }
		public Texture mainTexture { get => GetTexture("_MainTex"); set => SetTexture("_MainTex", value); }
		public Vector2 mainTextureOffset { get => GetTextureOffset("_MainTex"); set => SetTextureOffset("_MainTex", value); }
		public Vector2 mainTextureScale { get => GetTextureScale("_MainTex"); set => SetTextureScale("_MainTex", value); }

		public void SetColor(string name, Color value) => colors[name] = value;
		public Color GetColor(string name) => colors.TryGetValue(name, out Color c) ? c : default;
		public void SetFloat(string name, float value) => floats[name] = value;
		public float GetFloat(string name) => floats.TryGetValue(name, out float f) ? f : 0f;
		public void SetInt(string name, int value) => floats[name] = value;
		public void SetVector(string name, Vector4 value) => vectors[name] = value;
		public Vector4 GetVector(string name) => vectors.TryGetValue(name, out Vector4 v) ? v : default;
		public void SetTexture(string name, Texture value) => textures[name] = value;
		public Texture GetTexture(string name) => textures.TryGetValue(name, out Texture t) ? t : null;
		public void SetTextureOffset(string name, Vector2 value) => offsets[name] = value;
		Vector2 GetTextureOffset(string name) => offsets.TryGetValue(name, out Vector2 v) ? v : Vector2.zero;
		public void SetTextureScale(string name, Vector2 value) => scales[name] = value;
		Vector2 GetTextureScale(string name) => scales.TryGetValue(name, out Vector2 v) ? v : Vector2.one;
		public void EnableKeyword(string keyword) => keywords.Add(keyword);
		public void DisableKeyword(string keyword) => keywords.Remove(keyword);
		public bool SetPass(int pass) => true;
	}

	public class Renderer : Component
	{
		Material[] shared = new Material[0];
		bool instanced;
		public bool enabled { get; set; } = true;
		public ShadowCastingMode shadowCastingMode { get; set; } = ShadowCastingMode.On;
		public bool receiveShadows { get; set; } = true;
		public ReflectionProbeUsage reflectionProbeUsage { get; set; } = ReflectionProbeUsage.BlendProbes;
		public LightProbeUsage lightProbeUsage { get; set; } = LightProbeUsage.BlendProbes;
		public string sortingLayerName { get; set; } = "Default";

		public Material sharedMaterial
		{
			get => shared.Length > 0 ? shared[0] : null;
			set { Material[] m = shared.Length > 0 ? (Material[])shared.Clone() : new Material[1]; m[0] = value; shared = m; instanced = false; }
		}
		public Material[] sharedMaterials { get => (Material[])shared.Clone(); set { shared = (Material[])(value ?? new Material[0]).Clone(); instanced = false; } }
		// As in Unity, the first read gives this renderer copies of its shared materials.
		public Material[] materials
		{
			get
			{
				if (!instanced)
				{
					Material[] m = new Material[System.Math.Max(shared.Length, 1)];
					for (int i = 0; i < m.Length; i++) m[i] = i < shared.Length && shared[i] != null ? new Material(shared[i]) : new Material(Shader.Find("Standard"));
					shared = m;
					instanced = true;
				}
				return (Material[])shared.Clone();
			}
			set => sharedMaterials = value;
		}
		public Material material { get => materials[0]; set => sharedMaterial = value; }

		internal virtual Bounds localBounds
		{
			get
			{
				MeshFilter filter = GetComponent<MeshFilter>();
				Mesh mesh = filter != null ? filter.sharedMesh : null;
				return mesh != null ? mesh.bounds : new Bounds(Vector3.zero, Vector3.zero);
			}
		}
		public Bounds bounds => BoundsUtil.World(transform, localBounds);
	}

	public class MeshRenderer : Renderer { }

	public class Light : Behaviour
	{
		public Color color { get; set; } = Color.white;
		public float intensity { get; set; } = 1f;
		public float spotAngle { get; set; } = 30f;
	}

	public class LensFlare : Behaviour { }

	public static class RenderSettings
	{
		public static Material skybox { get; set; }
		public static Color ambientLight { get; set; } = new Color(0.2f, 0.2f, 0.2f, 1f);
		public static float ambientIntensity { get; set; } = 1f;
		public static float reflectionIntensity { get; set; } = 1f;
		public static int reflectionBounces { get; set; } = 1;
	}

	public static class QualitySettings
	{
		public static int antiAliasing { get; set; }
		/// <summary>
		/// The index is ignored here; Unity switches to the quality level at that index.
		/// </summary>
		public static void SetQualityLevel(int index) { }
	}

	// Immediate-mode drawing: calls are accepted and nothing is drawn.
	public static class GL
	{
		public const int LINES = 1;
		public static void PushMatrix() { }
		public static void PopMatrix() { }
		public static void MultMatrix(Matrix4x4 m) { }
		public static void Begin(int mode) { }
		public static void End() { }
		public static void Color(Color c) { }
		public static void Vertex3(float x, float y, float z) { }
	}
}
