// Stands in for the engine's UnityEngine.LayerMask: the project's layer names as a table (built-in layers, then user layers 8-31 given out on first use).
using System.Collections.Generic;

namespace UnityEngine
{
	public struct LayerMask
	{
		static readonly List<string> names = new List<string> { "Default", "TransparentFX", "Ignore Raycast", null, "Water", "UI", null, null, "LabObj" };

		public int value { get; set; }

		public static implicit operator int(LayerMask m) => m.value;
		public static implicit operator LayerMask(int v) => new LayerMask { value = v };

		public static int NameToLayer(string layerName)
		{
			if (string.IsNullOrEmpty(layerName)) return -1;
			lock (names)
			{
				int i = names.IndexOf(layerName);
				if (i >= 0 || names.Count >= 32) return i;
				names.Add(layerName);
				return names.Count - 1;
			}
		}

		public static int GetMask(params string[] layerNames)
		{
			int m = 0;
			foreach (string n in layerNames) { int l = NameToLayer(n); if (l >= 0) m |= 1 << l; }
			return m;
		}
	}
}
