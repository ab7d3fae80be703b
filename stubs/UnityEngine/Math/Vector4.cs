// Stands in for the engine's UnityEngine.Vector4.
namespace UnityEngine
{
	/// <summary>
	/// Only these few members of Unity's Vector4 exist here.
	/// </summary>
	public struct Vector4
	{
		public float x, y, z, w;

		public Vector4(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

		public static Vector4 operator *(Vector4 a, float d) => new Vector4(a.x * d, a.y * d, a.z * d, a.w * d);
	}
}
