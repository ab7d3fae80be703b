/*
 * Builds five outgoing pipe lines from one Resources prefab, stacked 0.1 units apart in height and
 * parented to Lift_EMP_C. Each line gets a begin and end point that differ only in y, a distinct
 * arrow colour, and an invisible Ang_Pot child stored in LiftLine_C_End at the same index as its
 * line in LiftLine_C. CubLine_0, CubLine_1, CubLine_2, Lift_EMP_C and both arrays, with at least
 * five slots, must be set before CreatLiftLine_C runs. The shared fields JianTou and AnglPoint are
 * overwritten for each line and end up holding the fifth line's children.
 */
using UnityEngine;

public partial class _AnHe_S : MonoBehaviour
{
    //钻 浆 环 管 道 初 始 化
    public void CreatLiftLine_C()
    {
        //流 出 前 左
        LiftLine_C[0] = (GameObject.Instantiate(Resources.Load("VALV/VALV_Nb_Holle")) as GameObject);
        // The new object has no parent yet, so this localPosition is a world position: x from
        // CubLine_0, y 0.4 below it, z halfway between CubLine_0 and CubLine_1. For example,
        // CubLine_0 at (2, 5, 1) and CubLine_1 at z 3 give (2, 4.6, 2).
        LiftLine_C[0].transform.localPosition = new Vector3(CubLine_0.transform.position.x, CubLine_0.transform.position.y - 0.4f, (CubLine_0.transform.position.z + CubLine_1.transform.position.z) / 2);
        LiftLine_C[0].transform.localEulerAngles = new Vector3(0, 270, 0);
        // SetParent keeps the world pose by default, so the position and 270-degree y turn set
        // above survive parenting. Setting them after this call would make them relative to
        // Lift_EMP_C instead.
        LiftLine_C[0].transform.SetParent(Lift_EMP_C.transform);
        // Unlike the placement, both ends use local coordinates, with z fixed at 0. Begin takes
        // CubLine_0's height and end takes CubLine_2's, so only y differs between them.
        LiftLine_C[0].GetComponent<TCControler>().lineBegin = new Vector3(CubLine_0.transform.localPosition.x, CubLine_0.transform.localPosition.y, 0);
        LiftLine_C[0].GetComponent<TCControler>().lineEnd   = new Vector3(CubLine_0.transform.localPosition.x, CubLine_2.transform.localPosition.y, 0);
        // Refresh comes after both ends are assigned, so it runs on the final values.
        LiftLine_C[0].GetComponent<TCControler>().Refresh();
        JianTou = Lab3D.GetChildGameObjectStartsWith(LiftLine_C[0], "Jian_Tou");
        ((MeshRenderer)JianTou.GetComponent("MeshRenderer")).material.SetColor("_Color", new Color(1, 0, 0, 1));
        // The Ang_Pot child's mesh and sphere collider are switched off, so it is neither drawn
        // nor hit by collisions. It is still kept, paired by index with LiftLine_C[0].
        AnglPoint = Lab3D.GetChildGameObjectStartsWith(LiftLine_C[0], "Ang_Pot");
        ((MeshRenderer)AnglPoint.GetComponent("MeshRenderer")).enabled = false;
        ((SphereCollider)AnglPoint.GetComponent("SphereCollider")).enabled = false;
        LiftLine_C_End[0] = AnglPoint;

        //流 出 前 下
        LiftLine_C[1] = (GameObject.Instantiate(Resources.Load("VALV/VALV_Nb_Holle")) as GameObject);
        LiftLine_C[1].transform.localPosition = new Vector3(CubLine_0.transform.position.x, CubLine_0.transform.position.y - 0.3f, (CubLine_0.transform.position.z + CubLine_1.transform.position.z) / 2);
        LiftLine_C[1].transform.localEulerAngles = new Vector3(0, 270, 0);
        LiftLine_C[1].transform.SetParent(Lift_EMP_C.transform);
        LiftLine_C[1].GetComponent<TCControler>().lineBegin = new Vector3(CubLine_0.transform.localPosition.x, CubLine_0.transform.localPosition.y, 0);
        LiftLine_C[1].GetComponent<TCControler>().lineEnd   = new Vector3(CubLine_0.transform.localPosition.x, CubLine_2.transform.localPosition.y, 0);
        LiftLine_C[1].GetComponent<TCControler>().Refresh();
        JianTou = Lab3D.GetChildGameObjectStartsWith(LiftLine_C[1], "Jian_Tou");
        ((MeshRenderer)JianTou.GetComponent("MeshRenderer")).material.SetColor("_Color", new Color(1, 0, 1, 1));
        AnglPoint = Lab3D.GetChildGameObjectStartsWith(LiftLine_C[1], "Ang_Pot");
        ((MeshRenderer)AnglPoint.GetComponent("MeshRenderer")).enabled = false;
        ((SphereCollider)AnglPoint.GetComponent("SphereCollider")).enabled = false;
        LiftLine_C_End[1] = AnglPoint;

        //流 出 后 下
        LiftLine_C[2] = (GameObject.Instantiate(Resources.Load("VALV/VALV_Nb_Holle")) as GameObject);
        // Same steps at y minus 0.2, with a blue arrow.
        LiftLine_C[2].transform.localPosition = new Vector3(CubLine_0.transform.position.x, CubLine_0.transform.position.y - 0.2f, (CubLine_0.transform.position.z + CubLine_1.transform.position.z) / 2);
        LiftLine_C[2].transform.localEulerAngles = new Vector3(0, 270, 0);
        LiftLine_C[2].transform.SetParent(Lift_EMP_C.transform);
        LiftLine_C[2].GetComponent<TCControler>().lineBegin = new Vector3(CubLine_0.transform.localPosition.x, CubLine_0.transform.localPosition.y, 0);
        LiftLine_C[2].GetComponent<TCControler>().lineEnd   = new Vector3(CubLine_0.transform.localPosition.x, CubLine_2.transform.localPosition.y, 0);
        LiftLine_C[2].GetComponent<TCControler>().Refresh();
        JianTou = Lab3D.GetChildGameObjectStartsWith(LiftLine_C[2], "Jian_Tou");
        ((MeshRenderer)JianTou.GetComponent("MeshRenderer")).material.SetColor("_Color", new Color(0, 0, 1, 1));
        AnglPoint = Lab3D.GetChildGameObjectStartsWith(LiftLine_C[2], "Ang_Pot");
        ((MeshRenderer)AnglPoint.GetComponent("MeshRenderer")).enabled = false;
        ((SphereCollider)AnglPoint.GetComponent("SphereCollider")).enabled = false;
        LiftLine_C_End[2] = AnglPoint;

        //流 出 后 下 下
        LiftLine_C[3] = (GameObject.Instantiate(Resources.Load("VALV/VALV_Nb_Holle")) as GameObject);
        // Same steps at y minus 0.1, with a green arrow.
        LiftLine_C[3].transform.localPosition = new Vector3(CubLine_0.transform.position.x, CubLine_0.transform.position.y - 0.1f, (CubLine_0.transform.position.z + CubLine_1.transform.position.z) / 2);
        LiftLine_C[3].transform.localEulerAngles = new Vector3(0, 270, 0);
        LiftLine_C[3].transform.SetParent(Lift_EMP_C.transform);
        LiftLine_C[3].GetComponent<TCControler>().lineBegin = new Vector3(CubLine_0.transform.localPosition.x, CubLine_0.transform.localPosition.y, 0);
        LiftLine_C[3].GetComponent<TCControler>().lineEnd   = new Vector3(CubLine_0.transform.localPosition.x, CubLine_2.transform.localPosition.y, 0);
        LiftLine_C[3].GetComponent<TCControler>().Refresh();
        JianTou = Lab3D.GetChildGameObjectStartsWith(LiftLine_C[3], "Jian_Tou");
        ((MeshRenderer)JianTou.GetComponent("MeshRenderer")).material.SetColor("_Color", new Color(0, 1, 0, 1));
        AnglPoint = Lab3D.GetChildGameObjectStartsWith(LiftLine_C[3], "Ang_Pot");
        ((MeshRenderer)AnglPoint.GetComponent("MeshRenderer")).enabled = false;
        ((SphereCollider)AnglPoint.GetComponent("SphereCollider")).enabled = false;
        LiftLine_C_End[3] = AnglPoint;

        //流 出 后 上
        LiftLine_C[4] = (GameObject.Instantiate(Resources.Load("VALV/VALV_Nb_Holle")) as GameObject);
        // The top line sits at CubLine_0's own height and has a white arrow. As the last block, it
        // leaves JianTou and AnglPoint pointing at this line's children.
        LiftLine_C[4].transform.localPosition = new Vector3(CubLine_0.transform.position.x, CubLine_0.transform.position.y - 0, (CubLine_0.transform.position.z + CubLine_1.transform.position.z) / 2);
        LiftLine_C[4].transform.localEulerAngles = new Vector3(0, 270, 0);
        LiftLine_C[4].transform.SetParent(Lift_EMP_C.transform);
        LiftLine_C[4].GetComponent<TCControler>().lineBegin = new Vector3(CubLine_0.transform.localPosition.x, CubLine_0.transform.localPosition.y, 0);
        LiftLine_C[4].GetComponent<TCControler>().lineEnd   = new Vector3(CubLine_0.transform.localPosition.x, CubLine_2.transform.localPosition.y, 0);
        LiftLine_C[4].GetComponent<TCControler>().Refresh();
        JianTou = Lab3D.GetChildGameObjectStartsWith(LiftLine_C[4], "Jian_Tou");
        ((MeshRenderer)JianTou.GetComponent("MeshRenderer")).material.SetColor("_Color", new Color(1, 1, 1, 1));
        AnglPoint = Lab3D.GetChildGameObjectStartsWith(LiftLine_C[4], "Ang_Pot");
        ((MeshRenderer)AnglPoint.GetComponent("MeshRenderer")).enabled = false;
        ((SphereCollider)AnglPoint.GetComponent("SphereCollider")).enabled = false;
        // After this, LiftLine_C_End indexes 0 to 4 match LiftLine_C indexes 0 to 4, running from
        // the lowest line to the highest.
        LiftLine_C_End[4] = AnglPoint;
    }
}
