// Stand-in for the HighlightingSystem asset: a Highlighter keeps whether its object is lit; nothing is drawn.
using UnityEngine;

namespace HighlightingSystem
{
	public class Highlighter : MonoBehaviour
	{
		public bool constant;

		/// <summary>Ends a constant highlight at once, without fading.</summary>
		public void ConstantOffImmediate() { constant = false; }
	}
}
