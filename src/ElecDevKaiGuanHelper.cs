/*
 * Converts switch states to display text and back for three switch kinds: a two-state one (DZ), a
 * four-state one (SZ) and a six-position one (BoDuan). Each text is fetched by numeric id through
 * vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb; the BoDuan texts are fetched once in the static
 * constructor, the others on every call. Each kind has a state-to-text lookup, a full text list
 * whose order matches the state numbers, and a reverse lookup with a fallback state.
 */
using System.Runtime.CompilerServices;

public static class ElecDevKaiGuanHelper
{
	private static string[] BoDuanDangWei;

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static string GetStateTextDZ(int state)
	{
		switch (state)
		{
		case 0:
			return vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(21302);
		case 1:
			return vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(21310);
		// Any state other than 0 shows the same text as state 1.
		default:
			return vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(21310);
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static string[] GetStateTextDZ()
	{
		return new string[2]
		{
			vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(21302),
			vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(21310)
		};
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static int GetStateDZ(string str)
	{
		if (str == vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(21302))
		{
			return 0;
		}
		// Both branches return 1, so any text other than state 0's maps to 1.
		if (str != vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(21310))
		{
			return 1;
		}
		return 1;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static string GetStateTextSZ(int state)
	{
		switch (state)
		{
		case 0:
			return vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(21318);
		case 1:
			return vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(21328);
		case 2:
			return vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(21338);
		case 3:
			return vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(21348);
		// Unknown states fall back to the state 1 text, matching the fallback of GetStateSZ.
		default:
			return vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(21328);
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static string[] GetStateTextSZ()
	{
		return new string[4]
		{
			vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(21318),
			vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(21328),
			vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(21338),
			vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(21348)
		};
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static int GetStateSZ(string str)
	{
		if (str == vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(21318))
		{
			return 0;
		}
		if (str == vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(21328))
		{
			return 1;
		}
		if (str == vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(21338))
		{
			return 2;
		}
		if (str == vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(21348))
		{
			return 3;
		}
		return 1;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static string GetStateTextBoDuan(int state)
	{
		// Clamps to the six entries: -3 reads index 0 and 9 reads index 5.
		if (state < 0)
		{
			state = 0;
		}
		else if (state > 5)
		{
			state = 5;
		}
		return BoDuanDangWei[state];
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static string[] GetStateTextBoDuan()
	{
		// Returns the shared array itself; writing into it changes what every BoDuan lookup
		// returns.
		return BoDuanDangWei;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static int GetStateBoDuan(string str)
	{
		for (int i = 0; i < BoDuanDangWei.Length; i++)
		{
			if (str == BoDuanDangWei[i])
			{
				return i;
			}
		}
		// Unmatched text maps to position 0.
		return 0;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	static ElecDevKaiGuanHelper()
	{
		BoDuanDangWei = new string[6]
		{
			vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(21358),
			vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(21366),
			vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(21374),
			vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(21382),
			vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(21390),
			vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(21398)
		};
	}
}
