/*
 * Shows a count of line objects on three sides: each method takes a number from 0 to 5 and makes
 * exactly that many leading entries of its five-element array active, hiding the rest. A count of
 * 0 works differently, hiding every direct child of a container object that is not named "EMP".
 * The three methods share no state and need no call order: each touches only its own array and
 * container. Repeated calls with the same number leave the scene unchanged.
 */
using UnityEngine;

public partial class _AnHe_S : MonoBehaviour
{
	/// <summary>
	/// Makes TopLine_R[0..Num-1] active and TopLine_R[Num..4] inactive, or clears Top_EMP_R's
	/// children when Num is 0.
	/// </summary>
	public void SetTopLine_R(int Num)
	{
		// Negative values and values above 5 match no case, so nothing changes and no exception is
		// raised.
		switch (Num)
		{
		case 0:
			// Iterating a Transform yields only its direct children, so grandchildren keep their
			// state. Children named exactly "EMP" (case-sensitive) are left as they are, whether
			// active or not.
			foreach (Transform child in this.Top_EMP_R.transform)
			{
				if (!(child.name == "EMP"))
				{
					child.gameObject.SetActive(false);
				}
			}
			break;
		case 1:
			// Cases 1 to 5 each read indices 0 through 4. TopLine_R must therefore hold at least
			// five non-null entries, or every count from 1 up throws. The activeSelf test only
			// skips redundant SetActive calls; the outcome matches calling SetActive
			// unconditionally.
			if (!this.TopLine_R[0].activeSelf)
			{
				this.TopLine_R[0].SetActive(true);
			}
			if (this.TopLine_R[1].activeSelf)
			{
				this.TopLine_R[1].SetActive(false);
			}
			if (this.TopLine_R[2].activeSelf)
			{
				this.TopLine_R[2].SetActive(false);
			}
			if (this.TopLine_R[3].activeSelf)
			{
				this.TopLine_R[3].SetActive(false);
			}
			if (this.TopLine_R[4].activeSelf)
			{
				this.TopLine_R[4].SetActive(false);
			}
			break;
		// Num = 2: indices 0 and 1 become active, and 2, 3 and 4 become inactive, whatever their
		// previous state.
		case 2:
			if (!this.TopLine_R[0].activeSelf)
			{
				this.TopLine_R[0].SetActive(true);
			}
			if (!this.TopLine_R[1].activeSelf)
			{
				this.TopLine_R[1].SetActive(true);
			}
			if (this.TopLine_R[2].activeSelf)
			{
				this.TopLine_R[2].SetActive(false);
			}
			if (this.TopLine_R[3].activeSelf)
			{
				this.TopLine_R[3].SetActive(false);
			}
			if (this.TopLine_R[4].activeSelf)
			{
				this.TopLine_R[4].SetActive(false);
			}
			break;
		// Num = 3: entries 0, 1 and 2 are switched on, and 3 and 4 are switched off. activeSelf
		// reflects only each object's own flag, so an entry may read active yet stay hidden under
		// an inactive parent.
		case 3:
			if (!this.TopLine_R[0].activeSelf)
			{
				this.TopLine_R[0].SetActive(true);
			}
			if (!this.TopLine_R[1].activeSelf)
			{
				this.TopLine_R[1].SetActive(true);
			}
			if (!this.TopLine_R[2].activeSelf)
			{
				this.TopLine_R[2].SetActive(true);
			}
			if (this.TopLine_R[3].activeSelf)
			{
				this.TopLine_R[3].SetActive(false);
			}
			if (this.TopLine_R[4].activeSelf)
			{
				this.TopLine_R[4].SetActive(false);
			}
			break;
		case 4:
			if (!this.TopLine_R[0].activeSelf)
			{
				this.TopLine_R[0].SetActive(true);
			}
			if (!this.TopLine_R[1].activeSelf)
			{
				this.TopLine_R[1].SetActive(true);
			}
			if (!this.TopLine_R[2].activeSelf)
			{
				this.TopLine_R[2].SetActive(true);
			}
			if (!this.TopLine_R[3].activeSelf)
			{
				this.TopLine_R[3].SetActive(true);
			}
			if (this.TopLine_R[4].activeSelf)
			{
				this.TopLine_R[4].SetActive(false);
			}
			break;
		// The maximum count turns all five entries on and hides none.
		case 5:
			if (!this.TopLine_R[0].activeSelf)
			{
				this.TopLine_R[0].SetActive(true);
			}
			if (!this.TopLine_R[1].activeSelf)
			{
				this.TopLine_R[1].SetActive(true);
			}
			if (!this.TopLine_R[2].activeSelf)
			{
				this.TopLine_R[2].SetActive(true);
			}
			if (!this.TopLine_R[3].activeSelf)
			{
				this.TopLine_R[3].SetActive(true);
			}
			if (!this.TopLine_R[4].activeSelf)
			{
				this.TopLine_R[4].SetActive(true);
			}
			break;
		}
	}

	/// <summary>
	/// Same scheme as SetTopLine_R, applied to DownLine_R and the Down_EMP_R container. Num 0
	/// clears the container's non-"EMP" children, Num 1–5 activates that many leading entries, and
	/// other values do nothing.
	/// </summary>
	public void SetDownLine_R(int Num)
	{
		switch (Num)
		{
		case 0:
			// Only direct children of Down_EMP_R whose name differs from "EMP" are deactivated.
			// Nothing here activates an object.
			foreach (Transform child in this.Down_EMP_R.transform)
			{
				if (!(child.name == "EMP"))
				{
					child.gameObject.SetActive(false);
				}
			}
			break;
		case 1:
			if (!this.DownLine_R[0].activeSelf)
			{
				this.DownLine_R[0].SetActive(true);
			}
			if (this.DownLine_R[1].activeSelf)
			{
				this.DownLine_R[1].SetActive(false);
			}
			if (this.DownLine_R[2].activeSelf)
			{
				this.DownLine_R[2].SetActive(false);
			}
			if (this.DownLine_R[3].activeSelf)
			{
				this.DownLine_R[3].SetActive(false);
			}
			if (this.DownLine_R[4].activeSelf)
			{
				this.DownLine_R[4].SetActive(false);
			}
			break;
		// Num = 2 leaves DownLine_R[0] and [1] visible and hides [2] to [4].
		case 2:
			if (!this.DownLine_R[0].activeSelf)
			{
				this.DownLine_R[0].SetActive(true);
			}
			if (!this.DownLine_R[1].activeSelf)
			{
				this.DownLine_R[1].SetActive(true);
			}
			if (this.DownLine_R[2].activeSelf)
			{
				this.DownLine_R[2].SetActive(false);
			}
			if (this.DownLine_R[3].activeSelf)
			{
				this.DownLine_R[3].SetActive(false);
			}
			if (this.DownLine_R[4].activeSelf)
			{
				this.DownLine_R[4].SetActive(false);
			}
			break;
		case 3:
			if (!this.DownLine_R[0].activeSelf)
			{
				this.DownLine_R[0].SetActive(true);
			}
			if (!this.DownLine_R[1].activeSelf)
			{
				this.DownLine_R[1].SetActive(true);
			}
			if (!this.DownLine_R[2].activeSelf)
			{
				this.DownLine_R[2].SetActive(true);
			}
			if (this.DownLine_R[3].activeSelf)
			{
				this.DownLine_R[3].SetActive(false);
			}
			if (this.DownLine_R[4].activeSelf)
			{
				this.DownLine_R[4].SetActive(false);
			}
			break;
		// Num = 4 shows entries 0 to 3 and hides only entry 4.
		case 4:
			if (!this.DownLine_R[0].activeSelf)
			{
				this.DownLine_R[0].SetActive(true);
			}
			if (!this.DownLine_R[1].activeSelf)
			{
				this.DownLine_R[1].SetActive(true);
			}
			if (!this.DownLine_R[2].activeSelf)
			{
				this.DownLine_R[2].SetActive(true);
			}
			if (!this.DownLine_R[3].activeSelf)
			{
				this.DownLine_R[3].SetActive(true);
			}
			if (this.DownLine_R[4].activeSelf)
			{
				this.DownLine_R[4].SetActive(false);
			}
			break;
		case 5:
			if (!this.DownLine_R[0].activeSelf)
			{
				this.DownLine_R[0].SetActive(true);
			}
			if (!this.DownLine_R[1].activeSelf)
			{
				this.DownLine_R[1].SetActive(true);
			}
			if (!this.DownLine_R[2].activeSelf)
			{
				this.DownLine_R[2].SetActive(true);
			}
			if (!this.DownLine_R[3].activeSelf)
			{
				this.DownLine_R[3].SetActive(true);
			}
			if (!this.DownLine_R[4].activeSelf)
			{
				this.DownLine_R[4].SetActive(true);
			}
			break;
		}
	}

	/// <summary>
	/// Same scheme again for LiftLine_R and Lift_EMP_R. Each nonzero count reads all five indices,
	/// so the array needs at least five entries.
	/// </summary>
	public void SetLiftLine_R(int Num)
	{
		switch (Num)
		{
		case 0:
			// As in the other two methods, case 0 ignores LiftLine_R and only hides the
			// container's direct children not named "EMP".
			foreach (Transform child in this.Lift_EMP_R.transform)
			{
				if (!(child.name == "EMP"))
				{
					child.gameObject.SetActive(false);
				}
			}
			break;
		case 1:
			if (!this.LiftLine_R[0].activeSelf)
			{
				this.LiftLine_R[0].SetActive(true);
			}
			if (this.LiftLine_R[1].activeSelf)
			{
				this.LiftLine_R[1].SetActive(false);
			}
			if (this.LiftLine_R[2].activeSelf)
			{
				this.LiftLine_R[2].SetActive(false);
			}
			if (this.LiftLine_R[3].activeSelf)
			{
				this.LiftLine_R[3].SetActive(false);
			}
			if (this.LiftLine_R[4].activeSelf)
			{
				this.LiftLine_R[4].SetActive(false);
			}
			break;
		// Num = 2: LiftLine_R[0] and [1] on, [2] to [4] off.
		case 2:
			if (!this.LiftLine_R[0].activeSelf)
			{
				this.LiftLine_R[0].SetActive(true);
			}
			if (!this.LiftLine_R[1].activeSelf)
			{
				this.LiftLine_R[1].SetActive(true);
			}
			if (this.LiftLine_R[2].activeSelf)
			{
				this.LiftLine_R[2].SetActive(false);
			}
			if (this.LiftLine_R[3].activeSelf)
			{
				this.LiftLine_R[3].SetActive(false);
			}
			if (this.LiftLine_R[4].activeSelf)
			{
				this.LiftLine_R[4].SetActive(false);
			}
			break;
		case 3:
			if (!this.LiftLine_R[0].activeSelf)
			{
				this.LiftLine_R[0].SetActive(true);
			}
			if (!this.LiftLine_R[1].activeSelf)
			{
				this.LiftLine_R[1].SetActive(true);
			}
			if (!this.LiftLine_R[2].activeSelf)
			{
				this.LiftLine_R[2].SetActive(true);
			}
			if (this.LiftLine_R[3].activeSelf)
			{
				this.LiftLine_R[3].SetActive(false);
			}
			if (this.LiftLine_R[4].activeSelf)
			{
				this.LiftLine_R[4].SetActive(false);
			}
			break;
		case 4:
			if (!this.LiftLine_R[0].activeSelf)
			{
				this.LiftLine_R[0].SetActive(true);
			}
			if (!this.LiftLine_R[1].activeSelf)
			{
				this.LiftLine_R[1].SetActive(true);
			}
			if (!this.LiftLine_R[2].activeSelf)
			{
				this.LiftLine_R[2].SetActive(true);
			}
			if (!this.LiftLine_R[3].activeSelf)
			{
				this.LiftLine_R[3].SetActive(true);
			}
			if (this.LiftLine_R[4].activeSelf)
			{
				this.LiftLine_R[4].SetActive(false);
			}
			break;
		// Num = 5 activates every LiftLine_R entry. Values above 5 fall through the switch
		// untouched.
		case 5:
			if (!this.LiftLine_R[0].activeSelf)
			{
				this.LiftLine_R[0].SetActive(true);
			}
			if (!this.LiftLine_R[1].activeSelf)
			{
				this.LiftLine_R[1].SetActive(true);
			}
			if (!this.LiftLine_R[2].activeSelf)
			{
				this.LiftLine_R[2].SetActive(true);
			}
			if (!this.LiftLine_R[3].activeSelf)
			{
				this.LiftLine_R[3].SetActive(true);
			}
			if (!this.LiftLine_R[4].activeSelf)
			{
				this.LiftLine_R[4].SetActive(true);
			}
			break;
		}
	}
}
