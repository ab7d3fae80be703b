// Stand-in for DOTween: Transform.DORotate turns a transform to the given angles over the duration (DOTween's default ease, OutQuad) in the player loop.
using UnityEngine;

namespace DG.Tweening
{
	public static class ShortcutExtensions
	{
		public static void DORotate(this Transform target, Vector3 endValue, float duration)
		{
			DORotateRunner r = target.gameObject.AddComponent<DORotateRunner>();
			r.from = target.eulerAngles;
			// The shortest way round on each axis, as DOTween's RotateMode.Fast.
			r.to = r.from + new Vector3(Delta(r.from.x, endValue.x), Delta(r.from.y, endValue.y), Delta(r.from.z, endValue.z));
			r.duration = duration;
		}

		static float Delta(float a, float b) { float d = (b - a) % 360f; return d > 180f ? d - 360f : d < -180f ? d + 360f : d; }
	}

	public class DORotateRunner : MonoBehaviour
	{
		internal Vector3 from, to;
		internal float duration, elapsed;

		void Update()
		{
			elapsed += Time.deltaTime;
			float p = duration > 0f ? System.Math.Min(1f, elapsed / duration) : 1f;
			float e = 1f - (1f - p) * (1f - p);
			transform.eulerAngles = from + (to - from) * e;
			if (p >= 1f) Destroy(this);
		}
	}
}
