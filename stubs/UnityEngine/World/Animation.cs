// Stand-in for Unity's legacy Animation component: it holds no clips, so nothing plays; states keep their speed.
using System.Collections.Generic;

namespace UnityEngine
{
	public class AnimationState
	{
		public float speed { get; set; } = 1f;
	}

	public class Animation : Behaviour
	{
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		public bool isPlaying => false;
		public bool IsPlaying(string name) => false;
		public bool Play() => false;
		public void Stop() { }
		// A state is made for any name asked for, so its speed can be set.
		public AnimationState this[string name]
		{
			get
			{
				if (!states.TryGetValue(name ?? "", out AnimationState s)) states[name ?? ""] = s = new AnimationState();
				return s;
			}
		}
	}
}
