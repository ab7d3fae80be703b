/*
 * Lets the user turn obj about one of its own local axes by dragging a ring of the gizmo under
 * xuanZhuan with the mouse or a VR trigger. LateUpdate runs InLateUpdate. On a press it raycasts
 * from the mouse, and a hit on an x_Col, y_Col or z_Col collider whose parent shares this object's
 * name highlights the matching ring and sets one drag flag. While a flag is set, each frame
 * projects the mouse at the press depth, rotates obj by the angle swept since mouseOldPosition and
 * stores the new point. A release restores the ring colours and clears the flag after that frame's
 * rotation.
 */
using UnityEngine;

public partial class _YiDong_S : MonoBehaviour
{
    public static GameObject RayHitObj;

    private float fCameraZ;
    public Camera CameraMain;
    public GameObject xuanZhuan;
    public GameObject obj = null;
    private GameObject x_Rotation;
    private GameObject y_Rotation;
    private GameObject z_Rotation;
    private GameObject X_Collider;
    private GameObject Y_Collider;
    private GameObject Z_Collider;

    private float Angle_X;
    private float Angle_Y;
    private float Angle_Z;
    private float fScaleBiLi;
    private float Ratio;
    private float Cam_XYZDistance;
    private bool lookFather;
    private bool bolMouseZ;
    private bool bolMouseX;
    private bool bolMouseY;
    private float RotaSpeed;
    private int reverse;
    private TCControler tmpTC;
    private Lab3D.TranslateControl SourceTC;

    public static Ray ray;
    public static RaycastHit hitInfo;
    private LayerMask mask;
    private Color colX, colY, colZ, colXY, colXZ, colYZ;
    private Quaternion oldQuaternion;

    // Use this for initialization
    void Start()
    {
        // The x ring is fetched with "xz_z", y with "yz_z" and z with "xy_z". On a click the
        // collider is matched by its exact name.
        x_Rotation = Lab3D.GetChildGameObjectStartsWith(xuanZhuan, "xz_z");
        Y_Collider = Lab3D.GetChildGameObjectStartsWith(xuanZhuan, "y_Col");
        X_Collider = Lab3D.GetChildGameObjectStartsWith(xuanZhuan, "x_Col");
        z_Rotation = Lab3D.GetChildGameObjectStartsWith(xuanZhuan, "xy_z");
        y_Rotation = Lab3D.GetChildGameObjectStartsWith(xuanZhuan, "yz_z");
        Z_Collider = Lab3D.GetChildGameObjectStartsWith(xuanZhuan, "z_Col");
    }

    // 延迟更新
    void InLateUpdate()
    {
        #region 计算旋转角
        if (Input.GetMouseButtonDown(0) || ShowLine.TriggerPressedThisFrame)
        {
            //得到主摄像发出的ray
            ray = Camera.main.ScreenPointToRay(Input.mousePosition);

            if (Physics.Raycast(ray, out hitInfo))
            {
                RayHitObj = hitInfo.collider.gameObject;
                hitPosition = hitInfo.point;

                if (this.obj != null)
                {
                    oldQuaternion = this.obj.transform.rotation;//记录之前的角度信息
                }

                // The hit distance becomes the depth at which this and every later mouse position
                // of the drag are turned into world points, so all points of one drag share that
                // depth value.
                fCameraZ = Vector3.Distance(hitPosition, Camera.main.transform.position);
                mouseOldPosition = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, fCameraZ));

                string hitName = RayHitObj.name;
                if (hitName == "x_Col" || hitName == "y_Col" || hitName == "z_Col")
                {
                    // A collider belonging to another object's gizmo is ignored, and the rest of
                    // this frame's work is skipped.
                    if (RayHitObj.transform.parent.name != transform.name)//如果发射的射线没有击中坐标轴
                    {
                        return;
                    }

                    if (hitName == "x_Col")
                    {
                        x_Rotation.GetComponent<MeshRenderer>().material.color = Color.yellow;
                        bolMouseX = true;
                    }
                    else if (hitName == "y_Col")
                    {
                        y_Rotation.GetComponent<MeshRenderer>().material.color = Color.yellow;
                        bolMouseY = true;
                    }
                    else
                    {
                        z_Rotation.GetComponent<MeshRenderer>().material.color = Color.yellow;
                        bolMouseZ = true;
                    }

                    Lab3D.isMouseCtrlButton = true;
                }
            }
        }

        // Every ring colour is restored on any release, including a VR trigger release, and the
        // drag flags below clear on the same releases.
        if (Input.GetMouseButtonUp(0) || ShowLine.TriggerReleasedThisFrame)
        {
            x_Rotation.GetComponent<MeshRenderer>().material.color = colX;
            y_Rotation.GetComponent<MeshRenderer>().material.color = colY;
            z_Rotation.GetComponent<MeshRenderer>().material.color = colZ;
        }

        if (bolMouseX)
        {
            Vector3 b = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, fCameraZ));
            float viewAngle = Vector3.Angle(obj.transform.right, Camera.main.transform.forward);

            // viewAngle is measured between local X and the camera's forward direction. Within 75°
            // of the line of sight either way, the sweep is measured around obj's centre, and the
            // axis is negated when viewAngle is at least 105. Between 75° and 105° the ring is
            // nearly edge-on, so the screen path is used. Example: 30 turns about (1,0,0), 150
            // about (-1,0,0), and 90 takes the screen path.
            if (viewAngle <= 75f || viewAngle >= 105f)
            {
                float angle = CameraSpaceAngle(b);
                Vector3 axis = viewAngle <= 75f ? new Vector3(1, 0, 0) : new Vector3(-1, 0, 0);
                obj.transform.Rotate(axis.normalized, 1 * angle, Space.Self);
            }
            else//坐标轴与视线接近垂直时按屏幕坐标计算
            {
                // The sweep is measured on screen around the projection of the point one local
                // unit along -X and scaled by 0.75, so a 20° sweep turns obj by 15°. Sweeps of
                // 180° or more in magnitude are dropped.
                float angle = ScreenSpaceAngle(new Vector3(-1f, 0f, 0f), b);
                if (Mathf.Abs(angle) < 180f)
                {
                    obj.transform.Rotate(new Vector3(1, 0, 0).normalized, 0.75f * angle, Space.Self);
                }
            }
            // Carrying the point forward makes each frame's angle incremental, measured only from
            // the previous frame's mouse position.
            mouseOldPosition = b;

            // This is cleared after the rotation, so the release frame still applies its last
            // movement.
            if (Input.GetMouseButtonUp(0) || ShowLine.TriggerReleasedThisFrame)
            {
                bolMouseX = false;
            }
        }
        else if (bolMouseY)
        {
            Vector3 b = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, fCameraZ));
            // The Y and Z branches repeat the X branch with their own local axis, negated in the
            // flipped case and negated as the axis end on the screen path.
            float viewAngle = Vector3.Angle(obj.transform.up, Camera.main.transform.forward);

            if (viewAngle <= 75f || viewAngle >= 105f)
            {
                float angle = CameraSpaceAngle(b);
                Vector3 axis = viewAngle <= 75f ? new Vector3(0, 1, 0) : new Vector3(0, -1, 0);
                obj.transform.Rotate(axis.normalized, 1 * angle, Space.Self);
            }
            else//坐标轴与视线接近垂直时按屏幕坐标计算
            {
                float angle = ScreenSpaceAngle(new Vector3(0f, -1f, 0f), b);
                if (Mathf.Abs(angle) < 180f)
                {
                    obj.transform.Rotate(new Vector3(0, 1, 0).normalized, 0.75f * angle, Space.Self);
                }
            }
            mouseOldPosition = b;

            if (Input.GetMouseButtonUp(0) || ShowLine.TriggerReleasedThisFrame)
            {
                bolMouseY = false;
            }
        }
        else if (bolMouseZ)
        {
            Vector3 b = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, fCameraZ));
            float viewAngle = Vector3.Angle(obj.transform.forward, Camera.main.transform.forward);

            if (viewAngle <= 75f || viewAngle >= 105f)
            {
                float angle = CameraSpaceAngle(b);
                Vector3 axis = viewAngle <= 75f ? new Vector3(0, 0, 1) : new Vector3(0, 0, -1);
                obj.transform.Rotate(axis.normalized, 1 * angle, Space.Self);
            }
            else//坐标轴与视线接近垂直时按屏幕坐标计算
            {
                float angle = ScreenSpaceAngle(new Vector3(0f, 0f, -1f), b);
                if (Mathf.Abs(angle) < 180f)
                {
                    obj.transform.Rotate(new Vector3(0, 0, 1).normalized, 0.75f * angle, Space.Self);
                }
            }
            mouseOldPosition = b;

            if (Input.GetMouseButtonUp(0) || ShowLine.TriggerReleasedThisFrame)
            {
                bolMouseZ = false;
            }
        }
        #endregion
    }

    /// <summary>
    /// 在相机坐标系中，以物体中心为圆心，从上次鼠标位置转到当前位置的角度
    /// </summary>
    private float CameraSpaceAngle(Vector3 target)
    {
        // All three points are taken into camera space relative to obj's centre, and only their x
        // and y are used, so depth is dropped. The result is the current XYToRad value minus the
        // previous one, in degrees.
        Transform cam = Camera.main.transform;
        Vector3 center = cam.InverseTransformPoint(obj.transform.position);
        Vector3 v = cam.InverseTransformPoint(target) - center;
        Vector3 w = cam.InverseTransformPoint(mouseOldPosition) - center;
        float f1 = Math3D.XYToRad(v.x, v.y);
        float f2 = Math3D.XYToRad(w.x, w.y);
        return (f1 - f2) * Mathf.Rad2Deg;
    }

    /// <summary>
    /// 在屏幕坐标中，以坐标轴端点为圆心，从上次鼠标位置转到当前位置的角度
    /// </summary>
    private float ScreenSpaceAngle(Vector3 axisEnd, Vector3 target)
    {
        // The pivot is the on-screen position of the given axis end point rather than obj's
        // centre. Both mouse points are projected back to screen pixels and measured from it.
        Vector3 v1 = Camera.main.WorldToScreenPoint(obj.transform.TransformPoint(axisEnd));
        Vector3 v = Camera.main.WorldToScreenPoint(target) - v1;
        Vector3 w = Camera.main.WorldToScreenPoint(mouseOldPosition) - v1;
        float f1 = Math3D.XYToRad(v.x, v.y);
        float f2 = Math3D.XYToRad(w.x, w.y);
        return (f1 - f2) * Mathf.Rad2Deg;
    }

    // Update is called once per frame
    void LateUpdate()
    {
        // The drag runs every frame before the null check, which guards only the scaling keys.
        InLateUpdate();

        if (obj == null)
        {
            return;
        }

        if (Input.GetKey(KeyCode.Minus))
        {
            // Holding Minus or Equals changes fScaleBiLi by 1% per frame, so the rate follows the
            // frame rate: 60 frames of Equals multiply it by about 1.82.
            fScaleBiLi *= 0.99f;
        }
        else if (Input.GetKey(KeyCode.Equals))
        {
            fScaleBiLi *= 1.01f;
        }
    }

    /// <summary>
    /// 角度值 从 -180 ~ 180
    /// </summary>
    /// <param name="a"></param>
    /// <param name="b"></param>
    /// <returns></returns>
    private float Angle(Vector2 a, Vector2 b)
    {
        // The Vector2 inputs become Vector3 with z = 0, so cross.z is a.x*b.y - a.y*b.x, and a
        // positive value flips the sign. Example: a = (1,0) and b = (0,1) give cross.z = 1, so the
        // result is -90.
        Vector3 cross = Vector3.Cross(a, b);
        float angle = Vector2.Angle(a, b);

        return cross.z > 0 ? -angle : angle;
    }
}
