using UnityEngine;

public partial class _GuangXian_S : MonoBehaviour
{
    // The angle arcs: 21 points of the Bezier curve through the three control points.
    protected void Subline_R()
    {
        for (int i = 0; i < 21; i++)
        {
            AngleLineRenderer_R[FZXNumber].SetPosition(i, JD_Tools.CalculateCubicBezierPoint(i / 20f, controlPoints_R[0], controlPoints_R[1], controlPoints_R[2]));
        }
    }

    protected void Subline_F()
    {
        for (int i = 0; i < 21; i++)
        {
            AngleLineRenderer_F[FZXNumber].SetPosition(i, JD_Tools.CalculateCubicBezierPoint(i / 20f, controlPoints_F[0], controlPoints_F[1], controlPoints_F[2]));
        }
    }
}
