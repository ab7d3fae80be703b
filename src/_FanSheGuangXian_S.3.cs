using UnityEngine;

public partial class _FanSheGuangXian_S : MonoBehaviour
{
    // A reflected beam is traced as a source beam is: by the _GuangXian_S on the same object,
    // which takes this beam's settings first.
    private _GuangXian_S guangXian;

    public void RayDetection()
    {
        if (guangXian == null)
        {
            guangXian = GetComponent<_GuangXian_S>() ?? gameObject.AddComponent<_GuangXian_S>();
        }
        guangXian.JGColor = JGColor;
        guangXian.JTColor = JTColor;
        guangXian.scale = scale;
        guangXian.FZXBool = FZXBool;
        guangXian.AngBool = AngBool;
        guangXian.JTBool = JTBool;
        guangXian.YCXInt = YCXInt;
        guangXian.ShuaiJian = ShuaiJian;
        guangXian.YCXSetBool = YCXSetBool;
        guangXian.RayDetection();
    }

    // ZheSheLine hands the rest of the beam on the same way.
    void FatherChangedRay()
    {
        RayDetection();
    }

    void FanSheLine()
    {
        RayDetection();
    }

    void Subline_R()
    {
        for (int i = 0; i < 21; i++)
        {
            AngleLineRenderer_R[FZXNumber].SetPosition(i, JD_Tools.CalculateCubicBezierPoint(i / 20f, controlPoints_R[0], controlPoints_R[1], controlPoints_R[2]));
        }
    }

    void Subline_F()
    {
        for (int i = 0; i < 21; i++)
        {
            AngleLineRenderer_F[FZXNumber].SetPosition(i, JD_Tools.CalculateCubicBezierPoint(i / 20f, controlPoints_F[0], controlPoints_F[1], controlPoints_F[2]));
        }
    }
}
