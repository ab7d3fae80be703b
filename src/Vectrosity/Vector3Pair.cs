/*
 * Pairs two Vector3 points. The constructor calls ProtectionHooks.Initialize, then stores the
 * points in p1 and p2, and two helpers return constant booleans.
 */
using UnityEngine;
using System.Runtime.CompilerServices;
using ProtectionSupport;

namespace Vectrosity
{
	public partial struct Vector3Pair {
		[MethodImpl(MethodImplOptions.NoInlining)]
		public Vector3Pair (Vector3 point1, Vector3 point2) {
			ProtectionHooks.Initialize();
			p1 = point1;
			p2 = point2;
		}

		internal static bool AlwaysTrue() {
			return true;
		}

		internal static bool AlwaysFalse() {
			return false;
		}
	}
}
