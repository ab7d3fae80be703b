/*
 * Keeps eight corner handles and their edge line objects consistent after one handle has moved.
 * The handles form four pairs (0/1, 2/3, 4/5, 6/7) whose members share x and y and differ in z.
 * Corners 0 and 2 share x, as do 4 and 6; corners 0 and 6 share y, as do 2 and 4. CubFollow finds
 * the moved handle by name, copies its local x and/or y to the handles that share them, then calls
 * the Follow helpers for the edges meeting that corner. Each helper reads world positions, clamps
 * a line along one edge and sets its z midway between a handle pair.
 */
using System.Runtime.CompilerServices;
using UnityEngine;

public partial class _AnHe_S : MonoBehaviour
{
	/// <summary>
	/// At most one branch runs: the first suffix that, appended to this object's name, equals obj's
	/// name picks the moved handle; if none matches, nothing changes. Every write goes to
	/// localPosition, and each handle keeps its own z, so the pair partner takes both x and y while
	/// the other handles take one axis.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void CubFollow()
	{
		if (obj.name == gameObject.name + EncodedStrings.Decoder.Get(14284))
		{
			// Handle 0 branch: handle 1 takes its x and y, handles 2 and 3 take its x, handles 6
			// and 7 take its y. Handles 4 and 5 share no coordinate with corner 0, so they stay
			// put.
			CubLine_1.transform.localPosition = new Vector3(CubLine_0.transform.localPosition.x, CubLine_0.transform.localPosition.y, CubLine_1.transform.localPosition.z);
			CubLine_2.transform.localPosition = new Vector3(CubLine_0.transform.localPosition.x, CubLine_2.transform.localPosition.y, CubLine_2.transform.localPosition.z);
			CubLine_3.transform.localPosition = new Vector3(CubLine_0.transform.localPosition.x, CubLine_3.transform.localPosition.y, CubLine_3.transform.localPosition.z);
			CubLine_6.transform.localPosition = new Vector3(CubLine_6.transform.localPosition.x, CubLine_0.transform.localPosition.y, CubLine_6.transform.localPosition.z);
			CubLine_7.transform.localPosition = new Vector3(CubLine_7.transform.localPosition.x, CubLine_0.transform.localPosition.y, CubLine_7.transform.localPosition.z);
			// The line loops come after the handle writes because the helpers read the corners'
			// world positions, which must already reflect the new local values. Only the lines fed
			// to FollowTopLine (edge 0 to 6) and FollowLiftLine (edge 0 to 2) are refitted, as
			// these are the edges that meet corner 0.
			for (int i = 0; i < Top_R; i++)
			{
				// Top_R bounds the loop, not TopLine_R.Length, so it must not exceed the array
				// length; null entries, including destroyed Unity objects, are skipped.
				if (TopLine_R[i] != null)
				{
					FollowTopLine(TopLine_R[i].transform);
				}
			}
			for (int i = 0; i < Lift_R; i++)
			{
				if (LiftLine_R[i] != null)
				{
					FollowLiftLine(LiftLine_R[i].transform);
				}
			}
			// The _C arrays go through the same helpers as the _R arrays; the two sets differ here
			// only in which arrays and counts drive the loops.
			for (int i = 0; i < Top_C; i++)
			{
				if (TopLine_C[i] != null)
				{
					FollowTopLine(TopLine_C[i].transform);
				}
			}
			for (int i = 0; i < Lift_C; i++)
			{
				if (LiftLine_C[i] != null)
				{
					FollowLiftLine(LiftLine_C[i].transform);
				}
			}
		}
		else if (obj.name == gameObject.name + EncodedStrings.Decoder.Get(14306))
		{
			// Handle 1 mirrors the handle 0 branch with handle 1 as the source: handle 0 takes its
			// x and y, and the same handles and lines follow.
			CubLine_0.transform.localPosition = new Vector3(CubLine_1.transform.localPosition.x, CubLine_1.transform.localPosition.y, CubLine_0.transform.localPosition.z);
			CubLine_2.transform.localPosition = new Vector3(CubLine_1.transform.localPosition.x, CubLine_2.transform.localPosition.y, CubLine_2.transform.localPosition.z);
			CubLine_3.transform.localPosition = new Vector3(CubLine_1.transform.localPosition.x, CubLine_3.transform.localPosition.y, CubLine_3.transform.localPosition.z);
			CubLine_6.transform.localPosition = new Vector3(CubLine_6.transform.localPosition.x, CubLine_1.transform.localPosition.y, CubLine_6.transform.localPosition.z);
			CubLine_7.transform.localPosition = new Vector3(CubLine_7.transform.localPosition.x, CubLine_1.transform.localPosition.y, CubLine_7.transform.localPosition.z);
			for (int i = 0; i < Top_R; i++)
			{
				if (TopLine_R[i] != null)
				{
					FollowTopLine(TopLine_R[i].transform);
				}
			}
			for (int i = 0; i < Lift_R; i++)
			{
				if (LiftLine_R[i] != null)
				{
					FollowLiftLine(LiftLine_R[i].transform);
				}
			}
			for (int i = 0; i < Top_C; i++)
			{
				if (TopLine_C[i] != null)
				{
					FollowTopLine(TopLine_C[i].transform);
				}
			}
			for (int i = 0; i < Lift_C; i++)
			{
				if (LiftLine_C[i] != null)
				{
					FollowLiftLine(LiftLine_C[i].transform);
				}
			}
		}
		else if (obj.name == gameObject.name + EncodedStrings.Decoder.Get(14328))
		{
			// Handle 2 branch: handles 0 and 1 take its x, handle 3 takes its x and y, handles 4
			// and 5 take its y; handles 6 and 7 are untouched.
			CubLine_0.transform.localPosition = new Vector3(CubLine_2.transform.localPosition.x, CubLine_0.transform.localPosition.y, CubLine_0.transform.localPosition.z);
			CubLine_1.transform.localPosition = new Vector3(CubLine_2.transform.localPosition.x, CubLine_1.transform.localPosition.y, CubLine_1.transform.localPosition.z);
			CubLine_3.transform.localPosition = new Vector3(CubLine_2.transform.localPosition.x, CubLine_2.transform.localPosition.y, CubLine_3.transform.localPosition.z);
			CubLine_4.transform.localPosition = new Vector3(CubLine_4.transform.localPosition.x, CubLine_2.transform.localPosition.y, CubLine_4.transform.localPosition.z);
			CubLine_5.transform.localPosition = new Vector3(CubLine_5.transform.localPosition.x, CubLine_2.transform.localPosition.y, CubLine_5.transform.localPosition.z);
			// Down lines sit midway in world z between handles 2 and 3, the pair containing the
			// moved handle.
			float depth = (CubLine_2.transform.position.z + CubLine_3.transform.position.z) / 2f;
			for (int i = 0; i < Down_R; i++)
			{
				if (DownLine_R[i] != null)
				{
					FollowDownLine(DownLine_R[i].transform, depth, CubLine_2.transform.position.y);
				}
			}
			for (int i = 0; i < Lift_R; i++)
			{
				if (LiftLine_R[i] != null)
				{
					FollowLiftLine(LiftLine_R[i].transform);
				}
			}
			for (int i = 0; i < Down_C; i++)
			{
				if (DownLine_C[i] != null)
				{
					// The _C down lines get handle 4's world y as the height used past corner 4,
					// while the _R down lines above get handle 2's. Both are read after the handle
					// writes.
					FollowDownLine(DownLine_C[i].transform, depth, CubLine_4.transform.position.y);
				}
			}
			for (int i = 0; i < Lift_C; i++)
			{
				if (LiftLine_C[i] != null)
				{
					FollowLiftLine(LiftLine_C[i].transform);
				}
			}
		}
		else if (obj.name == gameObject.name + EncodedStrings.Decoder.Get(14350))
		{
			// Handle 3 mirrors the handle 2 branch, with handle 2 taking handle 3's x and y; the
			// down-line depth still averages handles 2 and 3.
			CubLine_0.transform.localPosition = new Vector3(CubLine_3.transform.localPosition.x, CubLine_0.transform.localPosition.y, CubLine_0.transform.localPosition.z);
			CubLine_1.transform.localPosition = new Vector3(CubLine_3.transform.localPosition.x, CubLine_1.transform.localPosition.y, CubLine_1.transform.localPosition.z);
			CubLine_2.transform.localPosition = new Vector3(CubLine_3.transform.localPosition.x, CubLine_3.transform.localPosition.y, CubLine_2.transform.localPosition.z);
			CubLine_4.transform.localPosition = new Vector3(CubLine_4.transform.localPosition.x, CubLine_3.transform.localPosition.y, CubLine_4.transform.localPosition.z);
			CubLine_5.transform.localPosition = new Vector3(CubLine_5.transform.localPosition.x, CubLine_3.transform.localPosition.y, CubLine_5.transform.localPosition.z);
			float depth = (CubLine_2.transform.position.z + CubLine_3.transform.position.z) / 2f;
			for (int i = 0; i < Down_R; i++)
			{
				if (DownLine_R[i] != null)
				{
					FollowDownLine(DownLine_R[i].transform, depth, CubLine_2.transform.position.y);
				}
			}
			for (int i = 0; i < Lift_R; i++)
			{
				if (LiftLine_R[i] != null)
				{
					FollowLiftLine(LiftLine_R[i].transform);
				}
			}
			for (int i = 0; i < Down_C; i++)
			{
				if (DownLine_C[i] != null)
				{
					FollowDownLine(DownLine_C[i].transform, depth, CubLine_4.transform.position.y);
				}
			}
			for (int i = 0; i < Lift_C; i++)
			{
				if (LiftLine_C[i] != null)
				{
					FollowLiftLine(LiftLine_C[i].transform);
				}
			}
		}
		else if (obj.name == gameObject.name + EncodedStrings.Decoder.Get(14372))
		{
			// Handle 4 branch: handles 2 and 3 take its y, handle 5 takes its x and y, handles 6
			// and 7 take its x; handles 0 and 1 are untouched.
			CubLine_2.transform.localPosition = new Vector3(CubLine_2.transform.localPosition.x, CubLine_4.transform.localPosition.y, CubLine_2.transform.localPosition.z);
			CubLine_3.transform.localPosition = new Vector3(CubLine_3.transform.localPosition.x, CubLine_4.transform.localPosition.y, CubLine_3.transform.localPosition.z);
			CubLine_5.transform.localPosition = new Vector3(CubLine_4.transform.localPosition.x, CubLine_4.transform.localPosition.y, CubLine_5.transform.localPosition.z);
			CubLine_6.transform.localPosition = new Vector3(CubLine_4.transform.localPosition.x, CubLine_6.transform.localPosition.y, CubLine_6.transform.localPosition.z);
			CubLine_7.transform.localPosition = new Vector3(CubLine_4.transform.localPosition.x, CubLine_7.transform.localPosition.y, CubLine_7.transform.localPosition.z);
			// Here the down-line depth averages handles 4 and 5 instead of 2 and 3, so down lines
			// move to the z of the pair that contains the moved handle.
			float depth = (CubLine_4.transform.position.z + CubLine_5.transform.position.z) / 2f;
			for (int i = 0; i < Down_R; i++)
			{
				if (DownLine_R[i] != null)
				{
					FollowDownLine(DownLine_R[i].transform, depth, CubLine_2.transform.position.y);
				}
			}
			// The lines fed to FollowRightLine run between corners 4 and 6, the other edge that
			// meets this corner.
			for (int i = 0; i < Right_R; i++)
			{
				if (RightLine_R[i] != null)
				{
					FollowRightLine(RightLine_R[i].transform);
				}
			}
			for (int i = 0; i < Down_C; i++)
			{
				if (DownLine_C[i] != null)
				{
					FollowDownLine(DownLine_C[i].transform, depth, CubLine_4.transform.position.y);
				}
			}
			for (int i = 0; i < Right_C; i++)
			{
				if (RightLine_C[i] != null)
				{
					FollowRightLine(RightLine_C[i].transform);
				}
			}
		}
		else if (obj.name == gameObject.name + EncodedStrings.Decoder.Get(14394))
		{
			// Handle 5 mirrors the handle 4 branch, with handle 4 taking handle 5's x and y.
			CubLine_2.transform.localPosition = new Vector3(CubLine_2.transform.localPosition.x, CubLine_5.transform.localPosition.y, CubLine_2.transform.localPosition.z);
			CubLine_3.transform.localPosition = new Vector3(CubLine_3.transform.localPosition.x, CubLine_5.transform.localPosition.y, CubLine_3.transform.localPosition.z);
			CubLine_4.transform.localPosition = new Vector3(CubLine_5.transform.localPosition.x, CubLine_5.transform.localPosition.y, CubLine_4.transform.localPosition.z);
			CubLine_6.transform.localPosition = new Vector3(CubLine_5.transform.localPosition.x, CubLine_6.transform.localPosition.y, CubLine_6.transform.localPosition.z);
			CubLine_7.transform.localPosition = new Vector3(CubLine_5.transform.localPosition.x, CubLine_7.transform.localPosition.y, CubLine_7.transform.localPosition.z);
			float depth = (CubLine_4.transform.position.z + CubLine_5.transform.position.z) / 2f;
			for (int i = 0; i < Down_R; i++)
			{
				if (DownLine_R[i] != null)
				{
					FollowDownLine(DownLine_R[i].transform, depth, CubLine_2.transform.position.y);
				}
			}
			for (int i = 0; i < Right_R; i++)
			{
				if (RightLine_R[i] != null)
				{
					FollowRightLine(RightLine_R[i].transform);
				}
			}
			for (int i = 0; i < Down_C; i++)
			{
				if (DownLine_C[i] != null)
				{
					FollowDownLine(DownLine_C[i].transform, depth, CubLine_4.transform.position.y);
				}
			}
			for (int i = 0; i < Right_C; i++)
			{
				if (RightLine_C[i] != null)
				{
					FollowRightLine(RightLine_C[i].transform);
				}
			}
		}
		else if (obj.name == gameObject.name + EncodedStrings.Decoder.Get(14416))
		{
			// Handle 6 branch: handles 0 and 1 take its y, handles 4 and 5 take its x, handle 7
			// takes its x and y; handles 2 and 3 are untouched. The top and right lines are the
			// edges that meet corner 6.
			CubLine_0.transform.localPosition = new Vector3(CubLine_0.transform.localPosition.x, CubLine_6.transform.localPosition.y, CubLine_0.transform.localPosition.z);
			CubLine_1.transform.localPosition = new Vector3(CubLine_1.transform.localPosition.x, CubLine_6.transform.localPosition.y, CubLine_1.transform.localPosition.z);
			CubLine_4.transform.localPosition = new Vector3(CubLine_6.transform.localPosition.x, CubLine_4.transform.localPosition.y, CubLine_4.transform.localPosition.z);
			CubLine_5.transform.localPosition = new Vector3(CubLine_6.transform.localPosition.x, CubLine_5.transform.localPosition.y, CubLine_5.transform.localPosition.z);
			CubLine_7.transform.localPosition = new Vector3(CubLine_6.transform.localPosition.x, CubLine_6.transform.localPosition.y, CubLine_7.transform.localPosition.z);
			for (int i = 0; i < Top_R; i++)
			{
				if (TopLine_R[i] != null)
				{
					FollowTopLine(TopLine_R[i].transform);
				}
			}
			for (int i = 0; i < Right_R; i++)
			{
				if (RightLine_R[i] != null)
				{
					FollowRightLine(RightLine_R[i].transform);
				}
			}
			for (int i = 0; i < Top_C; i++)
			{
				if (TopLine_C[i] != null)
				{
					FollowTopLine(TopLine_C[i].transform);
				}
			}
			for (int i = 0; i < Right_C; i++)
			{
				if (RightLine_C[i] != null)
				{
					FollowRightLine(RightLine_C[i].transform);
				}
			}
		}
		else if (obj.name == gameObject.name + EncodedStrings.Decoder.Get(14438))
		{
			// Handle 7 mirrors the handle 6 branch, with handle 6 taking handle 7's x and y.
			CubLine_0.transform.localPosition = new Vector3(CubLine_0.transform.localPosition.x, CubLine_7.transform.localPosition.y, CubLine_0.transform.localPosition.z);
			CubLine_1.transform.localPosition = new Vector3(CubLine_1.transform.localPosition.x, CubLine_7.transform.localPosition.y, CubLine_1.transform.localPosition.z);
			CubLine_4.transform.localPosition = new Vector3(CubLine_7.transform.localPosition.x, CubLine_4.transform.localPosition.y, CubLine_4.transform.localPosition.z);
			CubLine_5.transform.localPosition = new Vector3(CubLine_7.transform.localPosition.x, CubLine_5.transform.localPosition.y, CubLine_5.transform.localPosition.z);
			CubLine_6.transform.localPosition = new Vector3(CubLine_7.transform.localPosition.x, CubLine_7.transform.localPosition.y, CubLine_6.transform.localPosition.z);
			for (int i = 0; i < Top_R; i++)
			{
				if (TopLine_R[i] != null)
				{
					FollowTopLine(TopLine_R[i].transform);
				}
			}
			for (int i = 0; i < Right_R; i++)
			{
				if (RightLine_R[i] != null)
				{
					FollowRightLine(RightLine_R[i].transform);
				}
			}
			for (int i = 0; i < Top_C; i++)
			{
				if (TopLine_C[i] != null)
				{
					FollowTopLine(TopLine_C[i].transform);
				}
			}
			for (int i = 0; i < Right_C; i++)
			{
				if (RightLine_C[i] != null)
				{
					FollowRightLine(RightLine_C[i].transform);
				}
			}
		}
	}

	/// <summary>
	/// Puts a line on the edge from corner 0 to corner 6 in world space. Its x is clamped to that
	/// span, its y is corner 0's height and its z is the midpoint of handles 0 and 1. The clamp
	/// expects corner 0 to have the smaller x; if it has the larger, every line snaps to one corner
	/// or the other.
	/// </summary>
	private void FollowTopLine(Transform line)
	{
		Vector3 corner0 = CubLine_0.transform.position;
		Vector3 corner6 = CubLine_6.transform.position;
		// Example: corner 0 at (-1, 2, 0), handle 1 at z 4 and corner 6 at (3, 2, 0) give a depth
		// of 2. A line at x 5 goes to (3, 2, 2), one at x 1 goes to (1, 2, 2) and one at x -4 goes
		// to (-1, 2, 2).
		float depth = (corner0.z + CubLine_1.transform.position.z) / 2f;
		if (line.position.x < corner0.x)
		{
			line.position = new Vector3(corner0.x, corner0.y, depth);
		}
		else if (line.position.x > corner6.x)
		{
			// Past corner 6 the line takes corner 6's y instead of corner 0's; the two differ only
			// if the corners differ in world height.
			line.position = new Vector3(corner6.x, corner6.y, depth);
		}
		else
		{
			line.position = new Vector3(line.position.x, corner0.y, depth);
		}
	}

	/// <summary>
	/// Puts a line on the edge from corner 0 down to corner 2. Its x is always corner 0's and its z
	/// is the midpoint of handles 0 and 1. Its y is clamped between corner 2's y at the low end and
	/// corner 0's at the high end, so a line above corner 0 lands on corner 0.
	/// </summary>
	private void FollowLiftLine(Transform line)
	{
		Vector3 corner0 = CubLine_0.transform.position;
		Vector3 corner2 = CubLine_2.transform.position;
		float depth = (corner0.z + CubLine_1.transform.position.z) / 2f;
		if (line.position.y > corner0.y)
		{
			line.position = new Vector3(corner0.x, corner0.y, depth);
		}
		else if (line.position.y < corner2.y)
		{
			line.position = new Vector3(corner0.x, corner2.y, depth);
		}
		else
		{
			line.position = new Vector3(corner0.x, line.position.y, depth);
		}
	}

	/// <summary>
	/// Puts a line on the edge from corner 2 to corner 4. Unlike the other helpers, the depth and
	/// the height used past corner 4 come from the caller, so the same line can be set at the z of
	/// pair 2/3 or pair 4/5. Left of corner 2 and inside the span, the line takes corner 2's y.
	/// </summary>
	private void FollowDownLine(Transform line, float depth, float farHeight)
	{
		Vector3 corner2 = CubLine_2.transform.position;
		Vector3 corner4 = CubLine_4.transform.position;
		if (line.position.x < corner2.x)
		{
			line.position = new Vector3(corner2.x, corner2.y, depth);
		}
		else if (line.position.x > corner4.x)
		{
			// Example: with corners 2 and 4 at x 0 and 6, a line at x 8 goes to x 6 at height
			// farHeight, and a line at x 3 keeps x 3 at corner 2's height.
			line.position = new Vector3(corner4.x, farHeight, depth);
		}
		else
		{
			line.position = new Vector3(line.position.x, corner2.y, depth);
		}
	}

	/// <summary>
	/// Puts a line on the edge from corner 4 up to corner 6. Its x is always corner 4's, its y is
	/// clamped between corner 4's y and corner 6's, and its z is the midpoint of handles 4 and 5.
	/// </summary>
	private void FollowRightLine(Transform line)
	{
		Vector3 corner4 = CubLine_4.transform.position;
		Vector3 corner6 = CubLine_6.transform.position;
		float depth = (corner4.z + CubLine_5.transform.position.z) / 2f;
		// The upper bound is checked first, so if corner 6 sits below corner 4, any line above
		// corner 6 snaps to corner 6 even when it is also below corner 4.
		if (line.position.y > corner6.y)
		{
			line.position = new Vector3(corner6.x, corner6.y, depth);
		}
		else if (line.position.y < corner4.y)
		{
			line.position = new Vector3(corner4.x, corner4.y, depth);
		}
		else
		{
			line.position = new Vector3(corner4.x, line.position.y, depth);
		}
	}
}
