/*
 * Recentres a box-shaped selection frame on its corner markers and then refits the edge pipe
 * objects to the resized box. ResetZhongXin detaches the six face objects, the eight CubLine
 * corners and ForSelect, moves this object to the midpoint of the corners, reattaches them and
 * zeroes the faces. ResetGuangXianTC then uses the corner local positions as each pipe's endpoints
 * and snaps each pipe's world position onto its box edge. Running ResetZhongXin first means the
 * local corner coordinates that ResetGuangXianTC reads are measured from the new centre. Eight
 * pipe arrays, each walked up to its own count field, share the CubLine corners as their only
 * geometry source.
 */
using UnityEngine;
using System.Runtime.CompilerServices;

public partial class _AnHe_S : MonoBehaviour
{
    //函数：更新选中框大小
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void ResetZhongXin()
    {
        // Children are parked under EmptyGam before the move, because moving this object while
        // they were attached would drag the corners along and the centre could never follow them.
        Lift.transform.SetParent(EmptyGam.transform);
        Right.transform.SetParent(EmptyGam.transform);
        Hou.transform.SetParent(EmptyGam.transform);
        Qian.transform.SetParent(EmptyGam.transform);
        Top.transform.SetParent(EmptyGam.transform);
        Down.transform.SetParent(EmptyGam.transform);
        CubLine_0.transform.SetParent(EmptyGam.transform);
        CubLine_1.transform.SetParent(EmptyGam.transform);
        CubLine_2.transform.SetParent(EmptyGam.transform);
        CubLine_3.transform.SetParent(EmptyGam.transform);
        CubLine_4.transform.SetParent(EmptyGam.transform);
        CubLine_5.transform.SetParent(EmptyGam.transform);
        CubLine_6.transform.SetParent(EmptyGam.transform);
        CubLine_7.transform.SetParent(EmptyGam.transform);
        ForSelect.transform.SetParent(EmptyGam.transform);
        // Each axis takes the midpoint of two corners that differ only on that axis: 0 and 6 for
        // x, 0 and 2 for y, 0 and 1 for z. For example, CubLine_0.x = 2 and CubLine_6.x = 6 put
        // the centre at x = 4.
        base.gameObject.transform.position = new Vector3((CubLine_0.transform.position.x + CubLine_6.transform.position.x) / 2, (CubLine_0.transform.position.y + CubLine_2.transform.position.y) / 2, (CubLine_0.transform.position.z + CubLine_1.transform.position.z) / 2);
        // SetParent with one argument keeps world positions, so the corners stay where they were
        // and only their local positions change. In the example, with this object unrotated and
        // unscaled, CubLine_0 ends at local x = -2 and CubLine_6 at +2.
        Lift.transform.SetParent(base.gameObject.transform);
        Right.transform.SetParent(base.gameObject.transform);
        Hou.transform.SetParent(base.gameObject.transform);
        Qian.transform.SetParent(base.gameObject.transform);
        Top.transform.SetParent(base.gameObject.transform);
        Down.transform.SetParent(base.gameObject.transform);
        CubLine_0.transform.SetParent(base.gameObject.transform);
        CubLine_1.transform.SetParent(base.gameObject.transform);
        CubLine_2.transform.SetParent(base.gameObject.transform);
        CubLine_3.transform.SetParent(base.gameObject.transform);
        CubLine_4.transform.SetParent(base.gameObject.transform);
        CubLine_5.transform.SetParent(base.gameObject.transform);
        CubLine_6.transform.SetParent(base.gameObject.transform);
        CubLine_7.transform.SetParent(base.gameObject.transform);
        ForSelect.transform.SetParent(base.gameObject.transform);
        // Only the faces and ForSelect are snapped to the new centre; the CubLine corners keep
        // their reparented offsets, since those offsets define the box size.
        Lift.transform.localPosition = new Vector3(0, 0, 0);
        Right.transform.localPosition = new Vector3(0, 0, 0);
        Hou.transform.localPosition = new Vector3(0, 0, 0);
        Qian.transform.localPosition = new Vector3(0, 0, 0);
        Top.transform.localPosition = new Vector3(0, 0, 0);
        Down.transform.localPosition = new Vector3(0, 0, 0);
        ForSelect.transform.localPosition = new Vector3(0, 0, 0);
    }

    //函数：重置光线管道
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void ResetGuangXianTC()
    {
        //循环刷新顶部管道起点离管道
        for (int a = 0; a < Top_R; a++)
        {
            // Null slots are skipped, so an array may hold gaps up to the count Top_R.
            if (TopLine_R[a] != null)
            {
                // Endpoints come from corner local positions with z forced to 0, so the top pipe
                // spans CubLine_0.x to CubLine_6.x at CubLine_0's height.
                TopLine_R[a].GetComponent<TCControler>().lineBegin = new Vector3(CubLine_0.transform.localPosition.x, CubLine_0.transform.localPosition.y, 0);
                TopLine_R[a].GetComponent<TCControler>().lineEnd = new Vector3(CubLine_6.transform.localPosition.x, CubLine_0.transform.localPosition.y, 0);
                // Refresh is called only after both lineBegin and lineEnd are assigned.
                TopLine_R[a].GetComponent<TCControler>().Refresh();
                // The pipe's world x is clamped to the top edge. For example, with CubLine_0.x = 1
                // and CubLine_6.x = 5, a pipe at x = 7 moves to x = 5 with CubLine_6's y, and one
                // at x = 3 keeps x = 3.
                if (TopLine_R[a].transform.position.x < CubLine_0.transform.position.x)
                {
                    // For the _R top pipes, z is the midpoint of corners 0 and 1.
                    TopLine_R[a].transform.position = new Vector3(CubLine_0.transform.position.x, CubLine_0.transform.position.y, (CubLine_0.transform.position.z + CubLine_1.transform.position.z) / 2);
                }
                else if (TopLine_R[a].transform.position.x > CubLine_6.transform.position.x)
                {
                    TopLine_R[a].transform.position = new Vector3(CubLine_6.transform.position.x, CubLine_6.transform.position.y, (CubLine_0.transform.position.z + CubLine_1.transform.position.z) / 2);
                }
                else
                {
                    // Inside the range only x is kept; y and z are always reset, so a pipe that
                    // has drifted off the edge in height or depth is pulled back.
                    TopLine_R[a].transform.position = new Vector3(TopLine_R[a].transform.position.x, CubLine_0.transform.position.y, (CubLine_0.transform.position.z + CubLine_1.transform.position.z) / 2);
                }
            }
        }
        //循环刷新底部管道起点离管道
        for (int b = 0; b < Down_R; b++)
        {
            // The bottom pipes repeat the top logic against corners 2 and 4, counting up to
            // Down_R.
            if (DownLine_R[b] != null)
            {
                // Both bottom endpoints use CubLine_2's local y, so the pipe stays level even if
                // CubLine_4 sits at a different height.
                DownLine_R[b].GetComponent<TCControler>().lineBegin = new Vector3(CubLine_2.transform.localPosition.x, CubLine_2.transform.localPosition.y, 0);
                DownLine_R[b].GetComponent<TCControler>().lineEnd = new Vector3(CubLine_4.transform.localPosition.x, CubLine_2.transform.localPosition.y, 0);
                DownLine_R[b].GetComponent<TCControler>().Refresh();
                // The bottom pipe's world x is clamped between CubLine_2.x and CubLine_4.x.
                if (DownLine_R[b].transform.position.x < CubLine_2.transform.position.x)
                {
                    DownLine_R[b].transform.position = new Vector3(CubLine_2.transform.position.x, CubLine_2.transform.position.y, (CubLine_2.transform.position.z + CubLine_3.transform.position.z) / 2);
                }
                else if (DownLine_R[b].transform.position.x > CubLine_4.transform.position.x)
                {
                    // Past the right end the pipe takes CubLine_4's x but keeps CubLine_2's y. The
                    // _R bottom pipes use the z midpoint of corners 2 and 3.
                    DownLine_R[b].transform.position = new Vector3(CubLine_4.transform.position.x, CubLine_2.transform.position.y, (CubLine_2.transform.position.z + CubLine_3.transform.position.z) / 2);
                }
                else
                {
                    DownLine_R[b].transform.position = new Vector3(DownLine_R[b].transform.position.x, CubLine_2.transform.position.y, (CubLine_2.transform.position.z + CubLine_3.transform.position.z) / 2);
                }
            }
        }
        //循环刷新左侧管道起点离管道 
        for (int c = 0; c < Lift_R; c++)
        {
            // The left pipes are vertical, so the clamp below works on y instead of x, counting up
            // to Lift_R.
            if (LiftLine_R[c] != null)
            {
                // For _R left pipes the line runs from CubLine_2's height up to CubLine_0's, at
                // CubLine_0's local x.
                LiftLine_R[c].GetComponent<TCControler>().lineBegin = new Vector3(CubLine_0.transform.localPosition.x, CubLine_2.transform.localPosition.y, 0);
                LiftLine_R[c].GetComponent<TCControler>().lineEnd = new Vector3(CubLine_0.transform.localPosition.x, CubLine_0.transform.localPosition.y, 0);
                LiftLine_R[c].GetComponent<TCControler>().Refresh();
                // y is clamped between CubLine_2.y (bottom) and CubLine_0.y (top); x is always
                // CubLine_0's and z is the midpoint of corners 0 and 1.
                if (LiftLine_R[c].transform.position.y > CubLine_0.transform.position.y)
                {
                    LiftLine_R[c].transform.position = new Vector3(CubLine_0.transform.position.x, CubLine_0.transform.position.y, (CubLine_0.transform.position.z + CubLine_1.transform.position.z) / 2);
                }
                else if (LiftLine_R[c].transform.position.y < CubLine_2.transform.position.y)
                {
                    LiftLine_R[c].transform.position = new Vector3(CubLine_0.transform.position.x, CubLine_2.transform.position.y, (CubLine_0.transform.position.z + CubLine_1.transform.position.z) / 2);
                }
                else
                {
                    // Within range the pipe keeps its own height and is only pushed onto the left
                    // edge in x and z.
                    LiftLine_R[c].transform.position = new Vector3(CubLine_0.transform.position.x, LiftLine_R[c].transform.position.y, (CubLine_0.transform.position.z + CubLine_1.transform.position.z) / 2);
                }
            }
        }
        //循环刷新右侧管道起点离管道
        for (int d = 0; d < Right_R; d++)
        {
            // The right pipes mirror the left ones, using corners 6 (top) and 4 (bottom), counting
            // up to Right_R.
            if (RightLine_R[d] != null)
            {
                // The line runs from CubLine_6's local height down to CubLine_4's, at CubLine_6's
                // local x.
                RightLine_R[d].GetComponent<TCControler>().lineBegin = new Vector3(CubLine_6.transform.localPosition.x, CubLine_6.transform.localPosition.y, 0);
                RightLine_R[d].GetComponent<TCControler>().lineEnd = new Vector3(CubLine_6.transform.localPosition.x, CubLine_4.transform.localPosition.y, 0);
                RightLine_R[d].GetComponent<TCControler>().Refresh();
                // y is clamped between CubLine_4.y and CubLine_6.y. The _R right pipes take the z
                // midpoint of corners 4 and 5.
                if (RightLine_R[d].transform.position.y > CubLine_6.transform.position.y)
                {
                    RightLine_R[d].transform.position = new Vector3(CubLine_6.transform.position.x, CubLine_6.transform.position.y, (CubLine_4.transform.position.z + CubLine_5.transform.position.z) / 2);
                }
                else if (RightLine_R[d].transform.position.y < CubLine_4.transform.position.y)
                {
                    RightLine_R[d].transform.position = new Vector3(CubLine_4.transform.position.x, CubLine_4.transform.position.y, (CubLine_4.transform.position.z + CubLine_5.transform.position.z) / 2);
                }
                else
                {
                    // In range and below the top, x comes from CubLine_4 and not CubLine_6, so the
                    // two corners are expected to share an x.
                    RightLine_R[d].transform.position = new Vector3(CubLine_4.transform.position.x, RightLine_R[d].transform.position.y, (CubLine_4.transform.position.z + CubLine_5.transform.position.z) / 2);
                }
            }
        }

        //循环刷新顶部管道起点离管道
        for (int f = 0; f < Top_C; f++)
        {
            // The _C pipe sets repeat the four _R passes, with their own arrays and counts; mostly
            // the z midpoint differs.
            if (TopLine_C[f] != null)
            {
                TopLine_C[f].GetComponent<TCControler>().lineBegin = new Vector3(CubLine_0.transform.localPosition.x, CubLine_0.transform.localPosition.y, 0);
                TopLine_C[f].GetComponent<TCControler>().lineEnd = new Vector3(CubLine_6.transform.localPosition.x, CubLine_0.transform.localPosition.y, 0);
                TopLine_C[f].GetComponent<TCControler>().Refresh();
                if (TopLine_C[f].transform.position.x < CubLine_0.transform.position.x)
                {
                    // For the _C top pipes, z is the midpoint of corners 6 and 7, where the _R top
                    // pipes use 0 and 1.
                    TopLine_C[f].transform.position = new Vector3(CubLine_0.transform.position.x, CubLine_0.transform.position.y, (CubLine_6.transform.position.z + CubLine_7.transform.position.z) / 2);
                }
                else if (TopLine_C[f].transform.position.x > CubLine_6.transform.position.x)
                {
                    TopLine_C[f].transform.position = new Vector3(CubLine_6.transform.position.x, CubLine_6.transform.position.y, (CubLine_6.transform.position.z + CubLine_7.transform.position.z) / 2);
                }
                else
                {
                    TopLine_C[f].transform.position = new Vector3(TopLine_C[f].transform.position.x, CubLine_0.transform.position.y, (CubLine_6.transform.position.z + CubLine_7.transform.position.z) / 2);
                }
            }
        }
        //循环刷新底部管道起点离管道
        for (int g = 0; g < Down_C; g++)
        {
            // The _C bottom pipes use the same x clamp between CubLine_2 and CubLine_4, up to
            // Down_C.
            if (DownLine_C[g] != null)
            {
                DownLine_C[g].GetComponent<TCControler>().lineBegin = new Vector3(CubLine_2.transform.localPosition.x, CubLine_2.transform.localPosition.y, 0);
                DownLine_C[g].GetComponent<TCControler>().lineEnd = new Vector3(CubLine_4.transform.localPosition.x, CubLine_2.transform.localPosition.y, 0);
                DownLine_C[g].GetComponent<TCControler>().Refresh();
                if (DownLine_C[g].transform.position.x < CubLine_2.transform.position.x)
                {
                    // For the _C bottom pipes z is the midpoint of corners 4 and 5, and the
                    // far-end case takes CubLine_4's y.
                    DownLine_C[g].transform.position = new Vector3(CubLine_2.transform.position.x, CubLine_2.transform.position.y, (CubLine_4.transform.position.z + CubLine_5.transform.position.z) / 2);
                }
                else if (DownLine_C[g].transform.position.x > CubLine_4.transform.position.x)
                {
                    DownLine_C[g].transform.position = new Vector3(CubLine_4.transform.position.x, CubLine_4.transform.position.y, (CubLine_4.transform.position.z + CubLine_5.transform.position.z) / 2);
                }
                else
                {
                    DownLine_C[g].transform.position = new Vector3(DownLine_C[g].transform.position.x, CubLine_2.transform.position.y, (CubLine_4.transform.position.z + CubLine_5.transform.position.z) / 2);
                }
            }
        }
        //循环刷新左侧管道起点离管道 
        for (int h = 0; h < Lift_C; h++)
        {
            // The _C left pipes use the same y clamp and the same corner 0 and 1 z midpoint as the
            // _R left pipes.
            if (LiftLine_C[h] != null)
            {
                // Here the endpoints run from CubLine_0's height down to CubLine_2's, the reverse
                // order of the _R left pipes.
                LiftLine_C[h].GetComponent<TCControler>().lineBegin = new Vector3(CubLine_0.transform.localPosition.x, CubLine_0.transform.localPosition.y, 0);
                LiftLine_C[h].GetComponent<TCControler>().lineEnd = new Vector3(CubLine_0.transform.localPosition.x, CubLine_2.transform.localPosition.y, 0);
                LiftLine_C[h].GetComponent<TCControler>().Refresh();
                if (LiftLine_C[h].transform.position.y > CubLine_0.transform.position.y)
                {
                    LiftLine_C[h].transform.position = new Vector3(CubLine_0.transform.position.x, CubLine_0.transform.position.y, (CubLine_0.transform.position.z + CubLine_1.transform.position.z) / 2);
                }
                else if (LiftLine_C[h].transform.position.y < CubLine_2.transform.position.y)
                {
                    LiftLine_C[h].transform.position = new Vector3(CubLine_0.transform.position.x, CubLine_2.transform.position.y, (CubLine_0.transform.position.z + CubLine_1.transform.position.z) / 2);
                }
                else
                {
                    LiftLine_C[h].transform.position = new Vector3(CubLine_0.transform.position.x, LiftLine_C[h].transform.position.y, (CubLine_0.transform.position.z + CubLine_1.transform.position.z) / 2);
                }
            }
        }
        //循环刷新右侧管道起点离管道
        for (int i = 0; i < Right_C; i++)
        {
            // The _C right pipes use the same y clamp between CubLine_4 and CubLine_6, up to
            // Right_C.
            if (RightLine_C[i] != null)
            {
                RightLine_C[i].GetComponent<TCControler>().lineBegin = new Vector3(CubLine_6.transform.localPosition.x, CubLine_6.transform.localPosition.y, 0);
                RightLine_C[i].GetComponent<TCControler>().lineEnd = new Vector3(CubLine_6.transform.localPosition.x, CubLine_4.transform.localPosition.y, 0);
                RightLine_C[i].GetComponent<TCControler>().Refresh();
                if (RightLine_C[i].transform.position.y > CubLine_6.transform.position.y)
                {
                    // For the _C right pipes z is the midpoint of corners 6 and 7, where the _R
                    // right pipes use 4 and 5.
                    RightLine_C[i].transform.position = new Vector3(CubLine_6.transform.position.x, CubLine_6.transform.position.y, (CubLine_6.transform.position.z + CubLine_7.transform.position.z) / 2);
                }
                else if (RightLine_C[i].transform.position.y < CubLine_4.transform.position.y)
                {
                    RightLine_C[i].transform.position = new Vector3(CubLine_4.transform.position.x, CubLine_4.transform.position.y, (CubLine_6.transform.position.z + CubLine_7.transform.position.z) / 2);
                }
                else
                {
                    // As in the _R pass, the in-range case takes x from CubLine_4 while keeping
                    // the pipe's own height.
                    RightLine_C[i].transform.position = new Vector3(CubLine_4.transform.position.x, RightLine_C[i].transform.position.y, (CubLine_6.transform.position.z + CubLine_7.transform.position.z) / 2);
                }
            }
        }
    }
}
