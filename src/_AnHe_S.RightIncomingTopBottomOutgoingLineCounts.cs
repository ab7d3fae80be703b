/*
 * Shows a chosen number of objects in each of three five-element GameObject arrays (RightLine_R,
 * TopLine_C, DownLine_C) and hides the rest, or clears a whole group. Each setter takes a count: 0
 * clears its group by walking the children of a container object, and 1 to 5 turn on that many
 * leading array entries and turn off the others. The three methods follow the same pattern and
 * share no state, so they can be called in any order. Values outside 0 to 5 match no case and
 * change nothing.
 */
using UnityEngine;

public partial class _AnHe_S: MonoBehaviour {
	/// <summary>
	/// Container whose children are hidden when SetRightLine_R gets 0; it must be assigned before
	/// that call or reading its transform fails.
	/// </summary>
	private GameObject Right_EMP_R;
	/// <summary>
	/// Containers cleared by SetTopLine_C(0) and SetDownLine_C(0) respectively; the same rule about
	/// being assigned applies.
	/// </summary>
	private GameObject Top_EMP_C;
	private GameObject Down_EMP_C;

	/// <summary>
	/// Makes RightLine_R[0..Num-1] active and the remaining entries up to index 4 inactive. Cases 1
	/// to 5 index up to 4, so the array needs at least five entries.
	/// </summary>
	public void SetRightLine_R(int Num)
	{
		switch (Num)
		{
			case 0:
				// Clearing goes through the container's children, not the array, so any child is
				// hidden whether or not it is in RightLine_R.
				foreach (Transform item in Right_EMP_R.transform)
				{
					// Only the child with this exact name stays untouched; a renamed child would
					// be hidden too.
					if (item.name != "Right_EMP")
					{
						item.gameObject.SetActive(false);
					}
				}
				break;
			// Count 2 shows entries 0 and 1 and hides 2, 3 and 4.
			case 2:
				// Each SetActive call is made only when the state actually changes, so entries
				// already in the right state are left alone.
				if (!RightLine_R[0].activeSelf)
				{
					RightLine_R[0].SetActive(true);
				}
				if (!RightLine_R[1].activeSelf)
				{
					RightLine_R[1].SetActive(true);
				}
				if (RightLine_R[2].activeSelf)
				{
					RightLine_R[2].SetActive(false);
				}
				if (RightLine_R[3].activeSelf)
				{
					RightLine_R[3].SetActive(false);
				}
				if (RightLine_R[4].activeSelf)
				{
					RightLine_R[4].SetActive(false);
				}
				break;
			// Count 4 shows entries 0 to 3 and hides only entry 4.
			case 4:
				if (!RightLine_R[0].activeSelf)
				{
					RightLine_R[0].SetActive(true);
				}
				if (!RightLine_R[1].activeSelf)
				{
					RightLine_R[1].SetActive(true);
				}
				if (!RightLine_R[2].activeSelf)
				{
					RightLine_R[2].SetActive(true);
				}
				if (!RightLine_R[3].activeSelf)
				{
					RightLine_R[3].SetActive(true);
				}
				if (RightLine_R[4].activeSelf)
				{
					RightLine_R[4].SetActive(false);
				}
				break;
			// Count 1 keeps only entry 0 visible.
			case 1:
				if (!RightLine_R[0].activeSelf)
				{
					RightLine_R[0].SetActive(true);
				}
				if (RightLine_R[1].activeSelf)
				{
					RightLine_R[1].SetActive(false);
				}
				if (RightLine_R[2].activeSelf)
				{
					RightLine_R[2].SetActive(false);
				}
				if (RightLine_R[3].activeSelf)
				{
					RightLine_R[3].SetActive(false);
				}
				if (RightLine_R[4].activeSelf)
				{
					RightLine_R[4].SetActive(false);
				}
				break;
			// Count 5 is the only count that shows every entry and hides none.
			case 5:
				if (!RightLine_R[0].activeSelf)
				{
					RightLine_R[0].SetActive(true);
				}
				if (!RightLine_R[1].activeSelf)
				{
					RightLine_R[1].SetActive(true);
				}
				if (!RightLine_R[2].activeSelf)
				{
					RightLine_R[2].SetActive(true);
				}
				if (!RightLine_R[3].activeSelf)
				{
					RightLine_R[3].SetActive(true);
				}
				if (!RightLine_R[4].activeSelf)
				{
					RightLine_R[4].SetActive(true);
				}
				break;
			// Count 3 shows entries 0, 1 and 2 and hides 3 and 4. The cases are not in numeric
			// order, but order does not matter because each case sets all five entries.
			case 3:
				if (!RightLine_R[0].activeSelf)
				{
					RightLine_R[0].SetActive(true);
				}
				if (!RightLine_R[1].activeSelf)
				{
					RightLine_R[1].SetActive(true);
				}
				if (!RightLine_R[2].activeSelf)
				{
					RightLine_R[2].SetActive(true);
				}
				if (RightLine_R[3].activeSelf)
				{
					RightLine_R[3].SetActive(false);
				}
				if (RightLine_R[4].activeSelf)
				{
					RightLine_R[4].SetActive(false);
				}
				break;
		}
	}

	/// <summary>
	/// Same mapping as SetRightLine_R, applied to TopLine_C, with Top_EMP_C used for clearing. For
	/// example, 2 leaves TopLine_C[0] and [1] on and [2] to [4] off.
	/// </summary>
	public void SetTopLine_C(int Num)
	{
		switch (Num)
		{
			case 0:
				// Every child of Top_EMP_C except the one named "Top_EMP" is deactivated. Nothing
				// is reactivated here, so a later call with 1 to 5 is what brings entries back.
				foreach (Transform item in Top_EMP_C.transform)
				{
					if (item.name != "Top_EMP")
					{
						item.gameObject.SetActive(false);
					}
				}
				break;
			// All five TopLine_C entries are switched on.
			case 5:
				if (!TopLine_C[0].activeSelf)
				{
					TopLine_C[0].SetActive(true);
				}
				if (!TopLine_C[1].activeSelf)
				{
					TopLine_C[1].SetActive(true);
				}
				if (!TopLine_C[2].activeSelf)
				{
					TopLine_C[2].SetActive(true);
				}
				if (!TopLine_C[3].activeSelf)
				{
					TopLine_C[3].SetActive(true);
				}
				if (!TopLine_C[4].activeSelf)
				{
					TopLine_C[4].SetActive(true);
				}
				break;
			case 2:
				if (!TopLine_C[0].activeSelf)
				{
					TopLine_C[0].SetActive(true);
				}
				if (!TopLine_C[1].activeSelf)
				{
					TopLine_C[1].SetActive(true);
				}
				if (TopLine_C[2].activeSelf)
				{
					TopLine_C[2].SetActive(false);
				}
				if (TopLine_C[3].activeSelf)
				{
					TopLine_C[3].SetActive(false);
				}
				if (TopLine_C[4].activeSelf)
				{
					TopLine_C[4].SetActive(false);
				}
				break;
			case 3:
				if (!TopLine_C[0].activeSelf)
				{
					TopLine_C[0].SetActive(true);
				}
				if (!TopLine_C[1].activeSelf)
				{
					TopLine_C[1].SetActive(true);
				}
				if (!TopLine_C[2].activeSelf)
				{
					TopLine_C[2].SetActive(true);
				}
				if (TopLine_C[3].activeSelf)
				{
					TopLine_C[3].SetActive(false);
				}
				if (TopLine_C[4].activeSelf)
				{
					TopLine_C[4].SetActive(false);
				}
				break;
			case 1:
				if (!TopLine_C[0].activeSelf)
				{
					TopLine_C[0].SetActive(true);
				}
				if (TopLine_C[1].activeSelf)
				{
					TopLine_C[1].SetActive(false);
				}
				if (TopLine_C[2].activeSelf)
				{
					TopLine_C[2].SetActive(false);
				}
				if (TopLine_C[3].activeSelf)
				{
					TopLine_C[3].SetActive(false);
				}
				if (TopLine_C[4].activeSelf)
				{
					TopLine_C[4].SetActive(false);
				}
				break;
			case 4:
				if (!TopLine_C[0].activeSelf)
				{
					TopLine_C[0].SetActive(true);
				}
				if (!TopLine_C[1].activeSelf)
				{
					TopLine_C[1].SetActive(true);
				}
				if (!TopLine_C[2].activeSelf)
				{
					TopLine_C[2].SetActive(true);
				}
				if (!TopLine_C[3].activeSelf)
				{
					TopLine_C[3].SetActive(true);
				}
				if (TopLine_C[4].activeSelf)
				{
					TopLine_C[4].SetActive(false);
				}
				break;
		}
	}

	/// <summary>
	/// Same mapping again for DownLine_C, with Down_EMP_C used for clearing. A count of 0 can hide
	/// more than a count of 1 to 5 can, because it reaches every child except the one named
	/// "Down_EMP".
	/// </summary>
	public void SetDownLine_C(int Num)
	{
		switch (Num)
		{
			case 0:
				// Only direct children of Down_EMP_C are visited, so deeper descendants keep their
				// own active flags.
				foreach (Transform item in Down_EMP_C.transform)
				{
					if (item.name != "Down_EMP")
					{
						item.gameObject.SetActive(false);
					}
				}
				break;
			case 2:
				if (!DownLine_C[0].activeSelf)
				{
					DownLine_C[0].SetActive(true);
				}
				if (!DownLine_C[1].activeSelf)
				{
					DownLine_C[1].SetActive(true);
				}
				if (DownLine_C[2].activeSelf)
				{
					DownLine_C[2].SetActive(false);
				}
				if (DownLine_C[3].activeSelf)
				{
					DownLine_C[3].SetActive(false);
				}
				if (DownLine_C[4].activeSelf)
				{
					DownLine_C[4].SetActive(false);
				}
				break;
			case 3:
				if (!DownLine_C[0].activeSelf)
				{
					DownLine_C[0].SetActive(true);
				}
				if (!DownLine_C[1].activeSelf)
				{
					DownLine_C[1].SetActive(true);
				}
				if (!DownLine_C[2].activeSelf)
				{
					DownLine_C[2].SetActive(true);
				}
				if (DownLine_C[3].activeSelf)
				{
					DownLine_C[3].SetActive(false);
				}
				if (DownLine_C[4].activeSelf)
				{
					DownLine_C[4].SetActive(false);
				}
				break;
			case 1:
				if (!DownLine_C[0].activeSelf)
				{
					DownLine_C[0].SetActive(true);
				}
				if (DownLine_C[1].activeSelf)
				{
					DownLine_C[1].SetActive(false);
				}
				if (DownLine_C[2].activeSelf)
				{
					DownLine_C[2].SetActive(false);
				}
				if (DownLine_C[3].activeSelf)
				{
					DownLine_C[3].SetActive(false);
				}
				if (DownLine_C[4].activeSelf)
				{
					DownLine_C[4].SetActive(false);
				}
				break;
			case 4:
				if (!DownLine_C[0].activeSelf)
				{
					DownLine_C[0].SetActive(true);
				}
				if (!DownLine_C[1].activeSelf)
				{
					DownLine_C[1].SetActive(true);
				}
				if (!DownLine_C[2].activeSelf)
				{
					DownLine_C[2].SetActive(true);
				}
				if (!DownLine_C[3].activeSelf)
				{
					DownLine_C[3].SetActive(true);
				}
				if (DownLine_C[4].activeSelf)
				{
					DownLine_C[4].SetActive(false);
				}
				break;
			// Count 5 switches on every DownLine_C entry; any count above 5 falls through the
			// switch and leaves the group as it was.
			case 5:
				if (!DownLine_C[0].activeSelf)
				{
					DownLine_C[0].SetActive(true);
				}
				if (!DownLine_C[1].activeSelf)
				{
					DownLine_C[1].SetActive(true);
				}
				if (!DownLine_C[2].activeSelf)
				{
					DownLine_C[2].SetActive(true);
				}
				if (!DownLine_C[3].activeSelf)
				{
					DownLine_C[3].SetActive(true);
				}
				if (!DownLine_C[4].activeSelf)
				{
					DownLine_C[4].SetActive(true);
				}
				break;
		}
	}
}
