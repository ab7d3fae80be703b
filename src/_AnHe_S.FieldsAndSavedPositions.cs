/*
 * Captures and restores the world positions of this object's line GameObjects through the shared
 * labObj record. DealObjDatasInUpdate_RuningAndPause writes forty line and marker pairs into
 * labObj.optVector3Dates, eight cube-line positions into labObj.vector3Dates, and this object's
 * own position and rotation into labObj's scalar fields. SetLine reads the even slots of that same
 * layout back onto the lines, so the two methods must agree on group order and slot arithmetic.
 * ResetGuangXianPos separately pulls down any of the five LiftLine_R lines that sit above
 * CubLine_0 to its height.
 */
using UnityEngine;

public partial class _AnHe_S : MonoBehaviour
{
    /// <summary>
    /// CubLine_0 to CubLine_7 are saved, in this order, into labObj.vector3Dates[0..7]. CubLine_0's
    /// local y also serves as the ceiling in ResetGuangXianPos.
    /// </summary>
    private GameObject CubLine_0, CubLine_1, CubLine_2, CubLine_3, CubLine_4, CubLine_5, CubLine_6, CubLine_7;
    /// <summary>
    /// Each R line array has five entries with a matching Star array of the same length. Entry i
    /// and its Star partner are saved as an adjacent pair of slots in optVector3Dates.
    /// </summary>
    private GameObject[] TopLine_R = new GameObject[5], TopLine_R_Star = new GameObject[5];
    private GameObject[] DownLine_R = new GameObject[5], DownLine_R_Star = new GameObject[5];
    private GameObject[] LiftLine_R = new GameObject[5], LiftLine_R_Star = new GameObject[5];
    private GameObject[] RightLine_R = new GameObject[5], RightLine_R_Star = new GameObject[5];

    /// <summary>
    /// The C line arrays pair with End arrays instead of Star ones and fill slots 40 to 79 of
    /// optVector3Dates, after the four R groups.
    /// </summary>
    private GameObject[] TopLine_C = new GameObject[5], TopLine_C_End = new GameObject[5];
    private GameObject[] DownLine_C = new GameObject[5], DownLine_C_End = new GameObject[5];
    private GameObject[] LiftLine_C = new GameObject[5], LiftLine_C_End = new GameObject[5];
    private GameObject[] RightLine_C = new GameObject[5], RightLine_C_End = new GameObject[5];
    /// <summary>
    /// labObj is the record every save and restore in this file reads or writes, so it must be
    /// assigned before any of these methods run.
    /// </summary>
    private LabObjectOptics labObj;
    private GameObject Top_EMP_R, EmptyGam, Top, Down, Lift, Right, Qian, Hou, ForSelect;
    private GameObject obj, ParentObj;
    private bool DrawMash, Is3D, Is2D;
    private Vector3[] MeshVertices_0 = new Vector3[8], MeshVertices_1 = new Vector3[8], MeshVertices_2 = new Vector3[8];
    private Vector3[] MeshVertices_3 = new Vector3[8], MeshVertices_4 = new Vector3[8], MeshVertices_5 = new Vector3[8], MeshVertices_Select = new Vector3[8];
    // Lines shown on each edge (0 to 5), R then C sets, as stored in labObj.intDates[0..7].
    private int Top_R = 5, Down_R = 5, Lift_R = 5, Right_R = 5, Top_C = 5, Down_C = 5, Lift_C = 5, Right_C = 5;

    /// <summary>
    /// Clamps only in local space and only on the Lift R group. The other seven groups are left
    /// untouched.
    /// </summary>
    void ResetGuangXianPos()
    {
        for (int i = 0; i < 5; i++)
        {
            // The comparison is strict, so a line exactly at CubLine_0's height or below it is not
            // modified at all.
            if (LiftLine_R[i].transform.localPosition.y > CubLine_0.transform.localPosition.y)
            {
                // Clamping also zeroes the local z, so a clamped line loses any depth offset it
                // had; its x is kept. For example, local (1.5, 3, 0.2) with CubLine_0 at y 2
                // becomes (1.5, 2, 0).
                LiftLine_R[i].transform.localPosition = new Vector3(LiftLine_R[i].transform.localPosition.x, CubLine_0.transform.localPosition.y, 0);
            }
        }
    }

    /// <summary>
    /// Puts each line back at the position DealObjDatasInUpdate_RuningAndPause saved for it, slot
    /// 10 * group + 2 * i of optVector3Dates; the Star and End markers ride on their lines.
    /// </summary>
    void SetLine()
    {
        GameObject[][] groups = { TopLine_R, DownLine_R, LiftLine_R, RightLine_R, TopLine_C, DownLine_C, LiftLine_C, RightLine_C };
        for (int g = 0; g < groups.Length; g++)
        {
            for (int i = 0; i < 5; i++)
            {
                // Null entries and slots past the end of the list are skipped, leaving that line
                // where it is. A short list therefore restores only its leading groups. The odd
                // slots holding Star and End positions are never read here.
                if (groups[g][i] != null && 10 * g + 2 * i < labObj.optVector3Dates.Count)
                {
                    // Uses the world position, matching the .position values the save method
                    // stored, not localPosition.
                    groups[g][i].transform.position = labObj.optVector3Dates[10 * g + 2 * i];
                }
            }
        }
    }

    /// <summary>
    /// Every array element and cube line must be non-null, or the first missing one throws. Slots 0
    /// to 79 of optVector3Dates and 0 to 7 of vector3Dates must already exist, because indexed
    /// assignment does not add entries.
    /// </summary>
    public virtual void DealObjDatasInUpdate_RuningAndPause()
    {
        // Each R group takes ten slots: line i goes to 10 * group + 2 * i and its Star marker to
        // the next slot. For example, TopLine_R[2] lands in 4 and TopLine_R_Star[2] in 5.
        labObj.optVector3Dates[0] = TopLine_R[0].transform.position;
        labObj.optVector3Dates[1] = TopLine_R_Star[0].transform.position;
        labObj.optVector3Dates[2] = TopLine_R[1].transform.position;
        labObj.optVector3Dates[3] = TopLine_R_Star[1].transform.position;
        labObj.optVector3Dates[4] = TopLine_R[2].transform.position;
        labObj.optVector3Dates[5] = TopLine_R_Star[2].transform.position;
        labObj.optVector3Dates[6] = TopLine_R[3].transform.position;
        labObj.optVector3Dates[7] = TopLine_R_Star[3].transform.position;
        labObj.optVector3Dates[8] = TopLine_R[4].transform.position;
        labObj.optVector3Dates[9] = TopLine_R_Star[4].transform.position;
        labObj.optVector3Dates[10] = DownLine_R[0].transform.position;
        labObj.optVector3Dates[11] = DownLine_R_Star[0].transform.position;
        labObj.optVector3Dates[12] = DownLine_R[1].transform.position;
        labObj.optVector3Dates[13] = DownLine_R_Star[1].transform.position;
        labObj.optVector3Dates[14] = DownLine_R[2].transform.position;
        labObj.optVector3Dates[15] = DownLine_R_Star[2].transform.position;
        labObj.optVector3Dates[16] = DownLine_R[3].transform.position;
        labObj.optVector3Dates[17] = DownLine_R_Star[3].transform.position;
        labObj.optVector3Dates[18] = DownLine_R[4].transform.position;
        labObj.optVector3Dates[19] = DownLine_R_Star[4].transform.position;
        labObj.optVector3Dates[20] = LiftLine_R[0].transform.position;
        labObj.optVector3Dates[21] = LiftLine_R_Star[0].transform.position;
        labObj.optVector3Dates[22] = LiftLine_R[1].transform.position;
        labObj.optVector3Dates[23] = LiftLine_R_Star[1].transform.position;
        labObj.optVector3Dates[24] = LiftLine_R[2].transform.position;
        labObj.optVector3Dates[25] = LiftLine_R_Star[2].transform.position;
        labObj.optVector3Dates[26] = LiftLine_R[3].transform.position;
        labObj.optVector3Dates[27] = LiftLine_R_Star[3].transform.position;
        labObj.optVector3Dates[28] = LiftLine_R[4].transform.position;
        labObj.optVector3Dates[29] = LiftLine_R_Star[4].transform.position;
        labObj.optVector3Dates[30] = RightLine_R[0].transform.position;
        labObj.optVector3Dates[31] = RightLine_R_Star[0].transform.position;
        labObj.optVector3Dates[32] = RightLine_R[1].transform.position;
        labObj.optVector3Dates[33] = RightLine_R_Star[1].transform.position;
        labObj.optVector3Dates[34] = RightLine_R[2].transform.position;
        labObj.optVector3Dates[35] = RightLine_R_Star[2].transform.position;
        labObj.optVector3Dates[36] = RightLine_R[3].transform.position;
        labObj.optVector3Dates[37] = RightLine_R_Star[3].transform.position;
        labObj.optVector3Dates[38] = RightLine_R[4].transform.position;
        labObj.optVector3Dates[39] = RightLine_R_Star[4].transform.position;
        // The C groups continue the same pairing from slot 40, with End markers in the odd slots.
        // For example, RightLine_C[4] is g 7, i 4, giving slot 78, and its End marker goes to 79.
        labObj.optVector3Dates[40] = TopLine_C[0].transform.position;
        labObj.optVector3Dates[41] = TopLine_C_End[0].transform.position;
        labObj.optVector3Dates[42] = TopLine_C[1].transform.position;
        labObj.optVector3Dates[43] = TopLine_C_End[1].transform.position;
        labObj.optVector3Dates[44] = TopLine_C[2].transform.position;
        labObj.optVector3Dates[45] = TopLine_C_End[2].transform.position;
        labObj.optVector3Dates[46] = TopLine_C[3].transform.position;
        labObj.optVector3Dates[47] = TopLine_C_End[3].transform.position;
        labObj.optVector3Dates[48] = TopLine_C[4].transform.position;
        labObj.optVector3Dates[49] = TopLine_C_End[4].transform.position;
        labObj.optVector3Dates[50] = DownLine_C[0].transform.position;
        labObj.optVector3Dates[51] = DownLine_C_End[0].transform.position;
        labObj.optVector3Dates[52] = DownLine_C[1].transform.position;
        labObj.optVector3Dates[53] = DownLine_C_End[1].transform.position;
        labObj.optVector3Dates[54] = DownLine_C[2].transform.position;
        labObj.optVector3Dates[55] = DownLine_C_End[2].transform.position;
        labObj.optVector3Dates[56] = DownLine_C[3].transform.position;
        labObj.optVector3Dates[57] = DownLine_C_End[3].transform.position;
        labObj.optVector3Dates[58] = DownLine_C[4].transform.position;
        labObj.optVector3Dates[59] = DownLine_C_End[4].transform.position;
        labObj.optVector3Dates[60] = LiftLine_C[0].transform.position;
        labObj.optVector3Dates[61] = LiftLine_C_End[0].transform.position;
        labObj.optVector3Dates[62] = LiftLine_C[1].transform.position;
        labObj.optVector3Dates[63] = LiftLine_C_End[1].transform.position;
        labObj.optVector3Dates[64] = LiftLine_C[2].transform.position;
        labObj.optVector3Dates[65] = LiftLine_C_End[2].transform.position;
        labObj.optVector3Dates[66] = LiftLine_C[3].transform.position;
        labObj.optVector3Dates[67] = LiftLine_C_End[3].transform.position;
        labObj.optVector3Dates[68] = LiftLine_C[4].transform.position;
        labObj.optVector3Dates[69] = LiftLine_C_End[4].transform.position;
        labObj.optVector3Dates[70] = RightLine_C[0].transform.position;
        labObj.optVector3Dates[71] = RightLine_C_End[0].transform.position;
        labObj.optVector3Dates[72] = RightLine_C[1].transform.position;
        labObj.optVector3Dates[73] = RightLine_C_End[1].transform.position;
        labObj.optVector3Dates[74] = RightLine_C[2].transform.position;
        labObj.optVector3Dates[75] = RightLine_C_End[2].transform.position;
        labObj.optVector3Dates[76] = RightLine_C[3].transform.position;
        labObj.optVector3Dates[77] = RightLine_C_End[3].transform.position;
        labObj.optVector3Dates[78] = RightLine_C[4].transform.position;
        labObj.optVector3Dates[79] = RightLine_C_End[4].transform.position;
        // Cube lines go to a separate list, so they do not shift the slot arithmetic SetLine
        // relies on. Nothing in this file reads them back.
        labObj.vector3Dates[0] = CubLine_0.transform.position;
        labObj.vector3Dates[1] = CubLine_1.transform.position;
        labObj.vector3Dates[2] = CubLine_2.transform.position;
        labObj.vector3Dates[3] = CubLine_3.transform.position;
        labObj.vector3Dates[4] = CubLine_4.transform.position;
        labObj.vector3Dates[5] = CubLine_5.transform.position;
        labObj.vector3Dates[6] = CubLine_6.transform.position;
        labObj.vector3Dates[7] = CubLine_7.transform.position;
        // This object's own world position and Euler angles are stored as six separate floats.
        // Unity reports eulerAngles in degrees, normalised to the 0 to 360 range.
        labObj.x0 = this.gameObject.transform.position.x;
        labObj.y0 = this.gameObject.transform.position.y;
        labObj.z0 = this.gameObject.transform.position.z;
        labObj.rx0 = this.gameObject.transform.eulerAngles.x;
        labObj.ry0 = this.gameObject.transform.eulerAngles.y;
        labObj.rz0 = this.gameObject.transform.eulerAngles.z;
    }
}
