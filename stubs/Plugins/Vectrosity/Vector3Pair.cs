// Stand-in for the rest of Vectrosity's Vector3Pair: the two points that src/Vectrosity's part of the struct sets.
using UnityEngine;

namespace Vectrosity
{
	public partial struct Vector3Pair
	{
		public Vector3 p1;
		public Vector3 p2;
	}
}
