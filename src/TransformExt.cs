/*
 * Tests whether hi is sub itself or one of its ancestors by walking up the parents.
 */
using UnityEngine;

public static class TransformExt
{
	public static bool BeToHi(this Transform sub, Transform hi)
	{
		if (sub == null)
		{
			return false;
		}
		if (sub == hi)
		{
			return true;
		}
		return sub.transform.parent.BeToHi(hi);
	}
}
