// Stands in for the engine's UnityEngine.Bounds (axis-aligned box: center and size).
namespace UnityEngine
{
	public struct Bounds
	{
		public Vector3 center, size;

		public Bounds(Vector3 center, Vector3 size) { this.center = center; this.size = size; }

		public Vector3 extents => size * 0.5f;
	}
}
