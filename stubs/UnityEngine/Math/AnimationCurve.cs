// Stands in for the engine's UnityEngine.AnimationCurve: an empty curve (no keys), which evaluates to 0.
namespace UnityEngine
{
	public class AnimationCurve
	{
		public float Evaluate(float time) => 0f;
	}
}
