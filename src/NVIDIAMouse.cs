/*
 * Moves a marker under the mouse cursor each frame while Lab3D.typeOf3D holds the mode string
 * checked in Start, the only case where the marker is created. A physics ray from this object's
 * camera finds the surface under the cursor, and the marker is placed there and scaled by its
 * distance.
 */
using UnityEngine;

/// <summary>
/// 用来跟随鼠标的Marker
/// </summary>
public class NVIDIAMouse : MonoBehaviour
{
    GameObject biaojil;
    float d0;//机器人固定坐标和摄像机之间的距离
    float s0;//机器人固定坐标的大小
    float d1;//标注点和摄像机之间的距离
    float s1;//标注点的大小

    void Start()
    {
        if (Lab3D.typeOf3D == "虚拟仿真")
        {
            biaojil = (GameObject)Instantiate(Resources.Load("pointC"), Vector3.zero, Quaternion.identity);
            d0 = 0.8316615f;//这个是摄像机和机器人base之间相距的距离,机器人暂定
            s0 = 0.05f;
        }
    }

    void Update()
    {
        if (Lab3D.typeOf3D != "虚拟仿真")
            return;
        RaycastHit hit;
        //检测鼠标，当碰撞到物体时，得到该碰撞点的信息
        if (Physics.Raycast(gameObject.GetComponent<Camera>().ScreenPointToRay(Input.mousePosition), out hit))
        {
            // The hit point's camera depth, used with the cursor's x and y, puts the marker on the
            // cursor ray at the surface depth.
            Vector3 v3 = this.gameObject.GetComponent<Camera>().WorldToScreenPoint(hit.point);
            //标记点显示
            biaojil.transform.position = this.gameObject.GetComponent<Camera>().ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, v3.z));
            d1 = Vector3.Distance(gameObject.transform.position, hit.point);
            if (d0 == 0f)
                return;
            // Scale grows linearly with distance: a hit at 1.6633 gives 1.6633 × 0.05 / 0.8316615
            // ≈ 0.1, double the base size.
            s1 = Mathf.Abs(d1 * s0 / d0);
            biaojil.transform.localScale = new Vector3(s1, s1, s1);
        }
        else
        {
            biaojil.transform.localScale = new Vector3(s0, s0, s0);
            biaojil.transform.position = this.gameObject.GetComponent<Camera>().ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0.82f));
        }
    }
}
