// Stands in for the engine's UnityEngine.Gradient: the default gradient, white from start to end.
namespace UnityEngine
{
	public class Gradient
	{
		public Color Evaluate(float time) => Color.white;
	}
}
