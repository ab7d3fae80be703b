// Stands in for the engine's UnityEngine.Plane (normal and distance from the origin).
namespace UnityEngine
{
	public struct Plane
	{
		Vector3 n;
		float d;

		public Plane(Vector3 inNormal, Vector3 inPoint) { n = inNormal.normalized; d = -Vector3.Dot(n, inPoint); }

		// Distance along the ray to the plane; false when the ray is parallel to it or points away (enter then is 0 or negative).
		public bool Raycast(Ray ray, out float enter)
		{
			float a = Vector3.Dot(ray.direction, n), b = -Vector3.Dot(ray.origin, n) - d;
			if (Mathf.Approximately(a, 0f)) { enter = 0f; return false; }
			enter = b / a;
			return enter > 0f;
		}
	}
}
