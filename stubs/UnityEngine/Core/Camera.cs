// Stand-in for UnityEngine.Camera, Screen and Display: conversions computed from the transform, fieldOfView/orthographicSize, aspect and screen size.
using System.Linq;

namespace UnityEngine
{
	public enum CameraClearFlags { Skybox = 1, SolidColor = 2, Depth = 3 }
	public enum StereoTargetEyeMask { None = 0, Both = 3 }

	public static class Screen
	{
		/// <summary>
		/// The size stays fixed at 1600 by 900 until SetResolution, where Unity reports the real
		/// window.
		/// </summary>
		public static int width { get; private set; } = 1600;
		public static int height { get; private set; } = 900;
		/// <summary>
		/// The fullscreen flag is ignored; Unity switches the display mode.
		/// </summary>
		public static void SetResolution(int width, int height, bool fullscreen)
		{
			Screen.width = width; Screen.height = height;
		}
		internal static void Reset() { width = 1600; height = 900; }
	}

	public class Display
	{
		/// <summary>
		/// There is always a single display sized like Screen, where Unity lists each connected
		/// display.
		/// </summary>
		public static Display[] displays { get; } = { new Display() };
		public int renderingWidth => Screen.width;
		public int renderingHeight => Screen.height;
		/// <summary>
		/// Does nothing; Unity turns on rendering to that extra display.
		/// </summary>
		public void Activate() { }
	}

	public class Camera : Behaviour
	{
		float m_Aspect = -1f;
		public float fieldOfView { get; set; } = 60f;
		public bool orthographic { get; set; }
		public float orthographicSize { get; set; } = 5f;
		public float nearClipPlane { get; set; } = 0.3f;
		public float farClipPlane { get; set; } = 1000f;
		public float depth { get; set; }
		public int cullingMask { get; set; } = -1;
		public CameraClearFlags clearFlags { get; set; } = CameraClearFlags.Skybox;
		public Color backgroundColor { get; set; } = new Color(0.19f, 0.3f, 0.47f, 0f);
		public RenderTexture targetTexture { get; set; }
		public Rect rect { get; set; } = new Rect(0f, 0f, 1f, 1f);
		public int targetDisplay { get; set; }
		public StereoTargetEyeMask stereoTargetEye { get; set; } = StereoTargetEyeMask.Both;
		public float aspect { get => m_Aspect > 0f ? m_Aspect : (float)pixelWidth / pixelHeight; set => m_Aspect = value; }

		public static Camera main => PlayerLoop.AllObjects().Where(g => g.tag == "MainCamera" && g.activeInHierarchy)
			.Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);

		float ScreenW => targetTexture != null ? targetTexture.width : Screen.width;
		float ScreenH => targetTexture != null ? targetTexture.height : Screen.height;
		internal Rect pixelRect => new Rect(rect.x * ScreenW, rect.y * ScreenH, rect.width * ScreenW, rect.height * ScreenH);
		internal int pixelWidth => System.Math.Max(1, (int)pixelRect.width);
		internal int pixelHeight => System.Math.Max(1, (int)pixelRect.height);

		// half extents of the view at distance z (in camera space)
		Vector2 Half(float z)
		{
			float h = orthographic ? orthographicSize : z * Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
			return new Vector2(h * aspect, h);
		}

		internal Vector3 WorldToViewportPoint(Vector3 position)
		{
			var t = transform;
			var local = Quaternion.Inverse(t.rotation) * (position - t.position);
			var half = Half(local.z);
			if (half.y == 0f) return new Vector3(0.5f, 0.5f, local.z);
			return new Vector3(0.5f + 0.5f * local.x / half.x, 0.5f + 0.5f * local.y / half.y, local.z);
		}
		internal Vector3 ViewportToWorldPoint(Vector3 position)
		{
			var half = Half(position.z);
			var local = new Vector3((position.x - 0.5f) * 2f * half.x, (position.y - 0.5f) * 2f * half.y, position.z);
			return transform.position + transform.rotation * local;
		}
		internal Vector3 ScreenToViewportPoint(Vector3 position)
		{
			var r = pixelRect;
			return new Vector3((position.x - r.x) / r.width, (position.y - r.y) / r.height, position.z);
		}
		internal Vector3 ViewportToScreenPoint(Vector3 position)
		{
			var r = pixelRect;
			return new Vector3(r.x + position.x * r.width, r.y + position.y * r.height, position.z);
		}
		public Vector3 WorldToScreenPoint(Vector3 position) => ViewportToScreenPoint(WorldToViewportPoint(position));
		public Vector3 ScreenToWorldPoint(Vector3 position) => ViewportToWorldPoint(ScreenToViewportPoint(position));
		internal Ray ViewportPointToRay(Vector3 position)
		{
			var origin = ViewportToWorldPoint(new Vector3(position.x, position.y, nearClipPlane));
			var dir = orthographic ? transform.forward : (origin - transform.position).normalized;
			return new Ray(origin, dir);
		}
		public Ray ScreenPointToRay(Vector3 position) => ViewportPointToRay(ScreenToViewportPoint(position));
	}
}
