// Stand-in for Unity's physics: rigidbodies and colliders hold their settings and nothing is simulated; rays and lines are cast through the colliders' geometry.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum ForceMode { Force = 0, Acceleration = 5, Impulse = 1, VelocityChange = 2 }
	public enum RigidbodyInterpolation { None }
	public enum CollisionDetectionMode { Discrete }
	[System.Flags]
	public enum RigidbodyConstraints
	{
		FreezePositionX = 2, FreezePositionY = 4, FreezeRotationX = 16, FreezeRotationY = 32, FreezeRotationZ = 64,
		FreezePosition = 14, FreezeRotation = 112, FreezeAll = 126
	}

	public static class Physics
	{
		public const int DefaultRaycastLayers = -5;
		public static Vector3 gravity { get; set; } = new Vector3(0f, -9.81f, 0f);
		public static bool Raycast(Ray ray, out RaycastHit hitInfo) => Raycast(ray, out hitInfo, float.PositiveInfinity, DefaultRaycastLayers);
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance) => Raycast(ray, out hitInfo, maxDistance, DefaultRaycastLayers);
		// The nearest enabled collider of an active object on the mask's layers within maxDistance; as in Unity, a ray
		// starting inside a box or sphere does not hit it and a mesh is hit only on the front of its triangles.
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
		{
			hitInfo = default;
			bool found = false;
			foreach (Collider c in Object.FindObjectsOfType(typeof(Collider)))
			{
				if (!c.enabled || (layerMask & (1 << c.gameObject.layer)) == 0) continue;
				if (c.Cast(ray.origin, ray.direction, out float d, out Vector3 n) && d <= maxDistance && (!found || d < hitInfo.distance))
				{
					hitInfo = new RaycastHit { point = ray.GetPoint(d), normal = n, distance = d, collider = c };
					found = true;
				}
			}
			return found;
		}
		public static bool Linecast(Vector3 start, Vector3 end, out RaycastHit hitInfo, int layerMask)
			=> Raycast(new Ray(start, end - start), out hitInfo, Vector3.Distance(start, end), layerMask);
	}

	public struct RaycastHit
	{
		public Vector3 point { get; set; }
		public Vector3 normal { get; set; }
		public float distance { get; set; }
		public Collider collider { get; internal set; }
		public Transform transform => collider != null ? collider.transform : null;
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity { get; set; }
		public Vector3 angularVelocity { get; set; }
		public float mass { get; set; } = 1f;
		public float drag { get; set; }
		public float angularDrag { get; set; } = 0.05f;
		public bool useGravity { get; set; } = true;
		public bool isKinematic { get; set; }
		public bool freezeRotation { get; set; }
		public RigidbodyConstraints constraints { get; set; }
		public RigidbodyInterpolation interpolation { get; set; }
		public CollisionDetectionMode collisionDetectionMode { get; set; }
		public void Sleep() { }
		public void WakeUp() { }
		public void MovePosition(Vector3 position) => transform.position = position;
		public void AddForce(Vector3 force) => AddForce(force, ForceMode.Force);
		// The change of velocity each mode gives; nothing integrates it into motion.
		public void AddForce(Vector3 force, ForceMode mode)
		{
			if (isKinematic) return;
			switch (mode)
			{
				case ForceMode.Force: velocity += force * (Time.fixedDeltaTime / mass); break;
				case ForceMode.Acceleration: velocity += force * Time.fixedDeltaTime; break;
				case ForceMode.Impulse: velocity += force / mass; break;
				default: velocity += force; break;
			}
		}
		public void AddForceAtPosition(Vector3 force, Vector3 position, ForceMode mode) => AddForce(force, mode);
	}

	public class PhysicMaterial : Object
	{
		public float dynamicFriction { get; set; } = 0.6f;
		public float staticFriction { get; set; } = 0.6f;
	}

	public class Collider : Component
	{
		bool _enabled = true;
		public bool enabled { get => _enabled; set => _enabled = value; }
		public bool isTrigger { get; set; }
		internal virtual Bounds localBounds => new Bounds(Vector3.zero, Vector3.zero);
		// The distance along the world ray (o, unit d) to where it enters the shape, and the world normal there.
		internal virtual bool Cast(Vector3 o, Vector3 d, out float distance, out Vector3 normal) { distance = 0f; normal = Vector3.zero; return false; }
		// World-space box around the collider's shape, from its transform.
		public Bounds bounds => BoundsUtil.World(transform, localBounds);
	}

	public class BoxCollider : Collider
	{
		public Vector3 center { get; set; }
		public Vector3 size { get; set; } = Vector3.one;
		internal override Bounds localBounds => new Bounds(center, size);
		// The slabs of the box in its own space, through the inverse of the world matrix (rotation and scale).
		internal override bool Cast(Vector3 o, Vector3 d, out float distance, out Vector3 normal)
		{
			distance = 0f; normal = Vector3.zero;
			Matrix4x4 toWorld = transform.localToWorldMatrix, toLocal = toWorld.inverse;
			Vector3 lo3 = toLocal.MultiplyPoint3x4(o), ld3 = toLocal.MultiplyPoint3x4(o + d) - lo3;
			Vector3 min3 = center - size * 0.5f, max3 = center + size * 0.5f;
			float[] lo = { lo3.x, lo3.y, lo3.z }, ld = { ld3.x, ld3.y, ld3.z }, min = { min3.x, min3.y, min3.z }, max = { max3.x, max3.y, max3.z };
			float tIn = float.NegativeInfinity, tOut = float.PositiveInfinity;
			int axis = -1; float sign = 0f;
			for (int i = 0; i < 3; i++)
			{
				if (Mathf.Abs(ld[i]) < 1e-12f)
				{
					if (lo[i] < min[i] || lo[i] > max[i]) return false;
					continue;
				}
				float t1 = (min[i] - lo[i]) / ld[i], t2 = (max[i] - lo[i]) / ld[i];
				float s = -1f;
				if (t1 > t2) { float t = t1; t1 = t2; t2 = t; s = 1f; }
				if (t1 > tIn) { tIn = t1; axis = i; sign = s; }
				if (t2 < tOut) tOut = t2;
			}
			if (axis < 0 || tIn > tOut || tIn < 0f) return false;
			// The world normal is across the face's two edge directions, turned to the side the local normal points.
			Vector3[] e = { Vector3.right, Vector3.up, Vector3.forward };
			Vector3 p = toWorld.MultiplyPoint3x4(Vector3.zero);
			normal = Vector3.Cross(toWorld.MultiplyPoint3x4(e[(axis + 1) % 3]) - p, toWorld.MultiplyPoint3x4(e[(axis + 2) % 3]) - p).normalized;
			if (Vector3.Dot(normal, toWorld.MultiplyPoint3x4(e[axis] * sign) - p) < 0f) normal = -normal;
			distance = tIn;
			return true;
		}
	}

	public class SphereCollider : Collider
	{
		public Vector3 center { get; set; }
		public float radius { get; set; } = 0.5f;
		internal override Bounds localBounds => new Bounds(center, Vector3.one * (radius * 2f));
		// A sphere scaled by the largest axis of the transform's scale, as Unity scales it.
		internal override bool Cast(Vector3 o, Vector3 d, out float distance, out Vector3 normal)
		{
			distance = 0f; normal = Vector3.zero;
			Vector3 c = transform.TransformPoint(center), s = transform.lossyScale;
			float r = radius * Mathf.Max(Mathf.Abs(s.x), Mathf.Max(Mathf.Abs(s.y), Mathf.Abs(s.z)));
			Vector3 oc = o - c;
			float b = Vector3.Dot(oc, d), q = Vector3.Dot(oc, oc) - r * r, disc = b * b - q;
			if (q <= 0f || disc < 0f) return false;
			float t = -b - Mathf.Sqrt(disc);
			if (t < 0f) return false;
			distance = t;
			normal = (o + d * t - c).normalized;
			return true;
		}
	}

	public class CapsuleCollider : Collider
	{
		public Vector3 center { get; set; }
		public float radius { get; set; } = 0.5f;
		public float height { get; set; } = 2f;
		public int direction { get; set; } = 1;
		internal override Bounds localBounds
		{
			get
			{
				float d = radius * 2f, h = Mathf.Max(height, d);
				return new Bounds(center, direction == 0 ? new Vector3(h, d, d) : direction == 2 ? new Vector3(d, d, h) : new Vector3(d, h, d));
			}
		}
	}

	public class MeshCollider : Collider
	{
		public Mesh sharedMesh { get; set; }
		public bool convex { get; set; }
		internal override Bounds localBounds => sharedMesh != null ? sharedMesh.bounds : base.localBounds;
		// The mesh's triangles in world space; a triangle is hit from its front (clockwise) side only.
		internal override bool Cast(Vector3 o, Vector3 d, out float distance, out Vector3 normal)
		{
			distance = float.PositiveInfinity; normal = Vector3.zero;
			if (sharedMesh == null) return false;
			Matrix4x4 toWorld = transform.localToWorldMatrix;
			Vector3[] v = sharedMesh.vertices;
			for (int i = 0; i < v.Length; i++) v[i] = toWorld.MultiplyPoint3x4(v[i]);
			int[] tri = sharedMesh.triangles;
			for (int i = 0; i + 2 < tri.Length; i += 3)
			{
				Vector3 v0 = v[tri[i]], e1 = v[tri[i + 1]] - v0, e2 = v[tri[i + 2]] - v0;
				Vector3 n = Vector3.Cross(e1, e2);
				if (Vector3.Dot(n, d) >= 0f) continue;
				Vector3 pv = Vector3.Cross(d, e2);
				float det = Vector3.Dot(e1, pv);
				if (Mathf.Abs(det) < 1e-12f) continue;
				Vector3 tv = o - v0;
				float u = Vector3.Dot(tv, pv) / det;
				if (u < 0f || u > 1f) continue;
				Vector3 qv = Vector3.Cross(tv, e1);
				float w = Vector3.Dot(d, qv) / det;
				if (w < 0f || u + w > 1f) continue;
				float t = Vector3.Dot(e2, qv) / det;
				if (t < 0f || t >= distance) continue;
				distance = t;
				normal = n.normalized;
			}
			return normal != Vector3.zero;
		}
	}

	public class Collision
	{
		public Collider collider { get; internal set; }
		public GameObject gameObject => collider != null ? collider.gameObject : null;
		public Transform transform => collider != null ? collider.transform : null;
	}

	// Puts the static settings of physics, rendering, audio and XR back to their start values (for PlayerLoop.Reset).
	internal static class WorldSettings
	{
		internal static void Reset()
		{
			Physics.gravity = new Vector3(0f, -9.81f, 0f);
			RenderSettings.skybox = null; RenderSettings.ambientLight = new Color(0.2f, 0.2f, 0.2f, 1f); RenderSettings.ambientIntensity = 1f;
			RenderSettings.reflectionIntensity = 1f; RenderSettings.reflectionBounces = 1;
			QualitySettings.antiAliasing = 0;
			AudioListener.pause = false;
			XR.XRSettings.enabled = false;
		}
	}

	internal static class BoundsUtil
	{
		// The smallest axis-aligned box holding the points.
		internal static Bounds Around(IList<Vector3> points)
		{
			if (points.Count == 0) return default;
			Vector3 lo = points[0], hi = points[0];
			foreach (Vector3 p in points)
			{
				lo = new Vector3(System.Math.Min(lo.x, p.x), System.Math.Min(lo.y, p.y), System.Math.Min(lo.z, p.z));
				hi = new Vector3(System.Math.Max(hi.x, p.x), System.Math.Max(hi.y, p.y), System.Math.Max(hi.z, p.z));
			}
			return new Bounds((lo + hi) * 0.5f, hi - lo);
		}
		// The axis-aligned world box around a local box, through the transform.
		internal static Bounds World(Transform t, Bounds local)
		{
			Vector3 c = local.center, e = local.extents;
			Vector3[] corners = new Vector3[8];
			for (int i = 0; i < 8; i++)
				corners[i] = t.TransformPoint(c + new Vector3((i & 1) == 0 ? -e.x : e.x, (i & 2) == 0 ? -e.y : e.y, (i & 4) == 0 ? -e.z : e.z));
			return Around(corners);
		}
	}
}
