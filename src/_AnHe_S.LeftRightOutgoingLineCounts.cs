/*
 * Sets how many line objects show on two sides: value 0 hides a side container's children, and
 * values 1 to 5 turn on that many of five lines.
 */
using System.Runtime.CompilerServices;
using UnityEngine;

public partial class _AnHe_S : MonoBehaviour
{
	private GameObject Lift_EMP_C;

	private GameObject Right_EMP_C;

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SetLiftLine_C(int Num)
	{
		switch (Num)
		{
		case 0:
			foreach (Transform obj in Lift_EMP_C.transform)
			{
				// The child whose name equals the looked-up string is left untouched, and nothing
				// here re-enables children.
				if (obj.name != vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(140))
				{
					obj.gameObject.SetActive(false);
				}
			}
			break;
		case 1:
		case 2:
		case 3:
		case 4:
		case 5:
			for (int i = 0; i < 5; i++)
			{
				// Num 3 turns entries 0 to 2 on and 3 to 4 off, while values outside 0 to 5 change
				// nothing.
				bool active = i < Num;
				if (LiftLine_C[i].activeSelf != active)
				{
					LiftLine_C[i].SetActive(active);
				}
			}
			break;
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SetRightLine_C(int Num)
	{
		switch (Num)
		{
		case 0:
			foreach (Transform obj in Right_EMP_C.transform)
			{
				if (obj.name != vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(140))
				{
					obj.gameObject.SetActive(false);
				}
			}
			break;
		case 1:
		case 2:
		case 3:
		case 4:
		case 5:
			// Same rule as SetLiftLine_C, applied to RightLine_C.
			for (int i = 0; i < 5; i++)
			{
				bool active = i < Num;
				if (RightLine_C[i].activeSelf != active)
				{
					RightLine_C[i].SetActive(active);
				}
			}
			break;
		}
	}
}
