/*
 * Turns a handle about its local z axis from mouse drags or a VR controller ray, and reports each
 * new position to the parent ElectricsDevice through TrunLaGan. Mouse press, drag and release
 * arrive as string-flagged handler calls, and the VR path runs in Update. Both paths record the
 * starting handle angle and a pointer offset on press, clamp the angle to the AdsorbAngles range
 * while moving, and on release optionally snap it to the nearest entry. Lab3D.isFreeze is set on
 * press and restored from saved on release. angleSaved is shared by all paths so that an unchanged
 * angle is not sent again.
 */
using UnityEngine;

public class ElectricsDeviceLaGan_S : MonoBehaviour
{
    public Transform rot;
    public Vector3 LaGanVector;

    public bool IsAdsorb = false;
    /// <summary>
    /// Read as ascending degrees: the first and last entries bound the handle while it moves, and
    /// with IsAdsorb set a release snaps to the nearest entry.
    /// </summary>
    public float[] AdsorbAngles;

    private Transform handle;
    public Transform AnJianTou;
    private ElectricsDevice device;
    private bool saved;
    private Vector3 DownPos;
    private float offset;
    private float angleSaved;

    void Awake()
    {
        // A missing ElectricsDevice parent or Handle child is only logged, and Awake carries on.
        device = transform.GetComponentInParent<ElectricsDevice>();
        if (device == null)
        {
            Debug.Log(transform.parent.name + "||" + name + "无脚本");
        }
        handle = transform.Find("Handle");
        if (handle == null)
        {
            Debug.Log("摇杆脚本Awake");
        }
    }
    void OnMouseDownHandle(string flag)
    {
        // Input is ignored while a modal level is open or Lab3D.isMouseCtrlButton is set, and only
        // the "Handle" flag acts.
        if (Lab3D.iShowModalLevel > 0)
        {
            return;
        }
        if (!Lab3D.isMouseCtrlButton)
        {
            if (flag == "Handle")
            {
                Lab3D.isFreeze = true;
                angleSaved = handle.localRotation.eulerAngles.z;
                // The offset keeps the handle from jumping to the pointer: with the handle at 30
                // and the pointer at 50 the offset is 20, so a later pointer angle of 70 gives z =
                // 50.
                offset = CalRotateAngle() - angleSaved;
            }
        }
        else
        {
            return;
        }
    }
    void OnMouseUpHandle(string flag)
    {
        float z = default;
        if (Lab3D.iShowModalLevel > 0)
        {
            return;
        }
        if (!Lab3D.isMouseCtrlButton)
        {
            if (flag == "Handle")
            {
                Lab3D.isFreeze = saved;
                z = CalRotateAngle() - offset;
                if (AdsorbAngles != null && AdsorbAngles.Length != 0)
                {
                    if (IsAdsorb)
                    {
                        if (AdsorbAngles.Length == 1)
                        {
                            z = AdsorbAngles[0];
                        }
                        else
                        {
                            // Picks the entry whose midpoint with its successor the angle falls
                            // below; for {0, 45, 90}, z = 30 passes the 22.5 midpoint and stops at
                            // 67.5, giving 45, while z = 80 passes both and falls through to 90.
                            bool snap = true;
                            for (int i = 1; i < AdsorbAngles.Length; i++)
                            {
                                if (z < (AdsorbAngles[i] + AdsorbAngles[i - 1]) / 2)
                                {
                                    z = AdsorbAngles[i - 1];
                                    snap = false;
                                    break;
                                }
                            }
                            if (snap)
                            {
                                z = AdsorbAngles[AdsorbAngles.Length - 1];
                            }
                        }
                    }
                }
                // Skipping equal angles avoids sending an unchanged position to the device.
                if (angleSaved != z)
                {
                    angleSaved = z;
                    handle.localRotation = Quaternion.Euler(handle.localRotation.x, handle.localRotation.y, z);
                    // TrunLaGan receives the z component of the rotation quaternion, not the angle
                    // in degrees.
                    z = handle.localRotation.z;
                    device.TrunLaGan(this.name, z);
                }
            }
        }
        else
        {
            return;
        }
    }
    void OnMouseDragHandle(string flag)
    {
        float z;
        if (Lab3D.iShowModalLevel > 0)
        {
            return;
        }
        if (!Lab3D.isMouseCtrlButton)
        {
            if (flag == "Handle")
            {
                z = CalRotateAngle() - offset;
                if (AdsorbAngles != null && AdsorbAngles.Length != 0)
                {
                    // While dragging, the angle is only clamped to the first and last entries;
                    // snapping waits for release.
                    if (z < AdsorbAngles[0])
                    {
                        z = AdsorbAngles[0];
                    }
                    else if (z > AdsorbAngles[AdsorbAngles.Length - 1])
                    {
                        z = AdsorbAngles[AdsorbAngles.Length - 1];
                    }
                }
                if (angleSaved != z)
                {
                    angleSaved = z;
                    handle.localRotation = Quaternion.Euler(handle.localRotation.x, handle.localRotation.y, z);
                    z = handle.localRotation.z;
                    device.TrunLaGan(this.name, z);
                }
            }
        }
        else
        {
            return;
        }
    }

    void Update()
    {
        float z;
        float angle;
        // VR input is handled only when this object is the one the controller ray hits and no
        // other object holds the trigger; TriggerByVR set to 2 marks this handle as the holder.
        if (!CameraMain_S.IsVR)
        {
            return;
        }
        if (!(bool)ShowLine.ShotObj)
        {
            return;
        }
        if (ShowLine.ShotObj != this.gameObject)
        {
            return;
        }
        if (ShowLine.TriggerByVR != 0 && ShowLine.TriggerByVR != 2)
        {
            return;
        }
        if (ShowLine.TriggerPressedThisFrame)
        {
            Lab3D.isFreeze = true;
            angleSaved = handle.localRotation.eulerAngles.z;
            angle = CalRotateAngleforRay();
            // A result of 180 from the ray calculation means the hit point lies outside the usable
            // half-plane; returning here leaves TriggerByVR unchanged, so the hold and release
            // branches below stay inactive for this press.
            if (angle >= 180)
            {
                return;
            }
            offset = angle - angleSaved;
            ShowLine.TriggerByVR = 2;
        }
        if (ShowLine.isTriggerPressed)
        {
            if (ShowLine.TriggerByVR == 2)
            {
                angle = CalRotateAngleforRay();
                if (angle >= 180)
                {
                    return;
                }
                // Same clamp as mouse dragging: the first and last entries bound the angle.
                z = angle - offset;
                if (AdsorbAngles != null && AdsorbAngles.Length != 0)
                {
                    if (z < AdsorbAngles[0])
                    {
                        z = AdsorbAngles[0];
                    }
                    else if (z > AdsorbAngles[AdsorbAngles.Length - 1])
                    {
                        z = AdsorbAngles[AdsorbAngles.Length - 1];
                    }
                }
                if (angleSaved != z)
                {
                    angleSaved = z;
                    handle.localRotation = Quaternion.Euler(handle.localRotation.x, handle.localRotation.y, z);
                    z = handle.localRotation.z;
                    device.TrunLaGan(this.name, z);
                }
            }
        }
        if (ShowLine.TriggerReleasedThisFrame)
        {
            if (ShowLine.TriggerByVR == 2)
            {
                // The trigger is given back by setting TriggerByVR to 0 before the angle check, so
                // a release outside the half-plane still frees it but leaves the handle where it
                // was.
                Lab3D.isFreeze = saved;
                ShowLine.TriggerByVR = 0;
                angle = CalRotateAngleforRay();
                if (angle >= 180)
                {
                    return;
                }
                z = angle - offset;
                if (AdsorbAngles != null && AdsorbAngles.Length != 0)
                {
                    if (IsAdsorb)
                    {
                        if (AdsorbAngles.Length == 1)
                        {
                            z = AdsorbAngles[0];
                        }
                        else
                        {
                            bool snap = true;
                            for (int i = 1; i < AdsorbAngles.Length; i++)
                            {
                                if (z < (AdsorbAngles[i] + AdsorbAngles[i - 1]) / 2)
                                {
                                    z = AdsorbAngles[i - 1];
                                    snap = false;
                                    break;
                                }
                            }
                            if (snap)
                            {
                                z = AdsorbAngles[AdsorbAngles.Length - 1];
                            }
                        }
                    }
                }
                if (angleSaved != z)
                {
                    angleSaved = z;
                    handle.localRotation = Quaternion.Euler(handle.localRotation.x, handle.localRotation.y, z);
                    z = handle.localRotation.z;
                    device.TrunLaGan(this.name, z);
                }
            }
        }
    }

    /// <summary>
    /// Projects the mouse onto a plane at AnJianTou's depth from the camera, moves that point into
    /// this object's local space and drops its z. It then measures the angle counterclockwise from
    /// LaGanVector, from 0 to 360: a point 90 degrees clockwise gives 360 - 90 = 270.
    /// </summary>
    float CalRotateAngle()
    {
        Vector3 MouseDowmAnchor = Camera.main.transform.InverseTransformPoint(AnJianTou.transform.position);
        Vector3 p1 = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, MouseDowmAnchor.z));
        Vector3 p2 = transform.InverseTransformPoint(p1);
        p2 = new Vector3(p2.x, p2.y, 0);
        if (Vector3.Cross(LaGanVector, p2).z > 0)
            return Vector3.Angle(LaGanVector, p2);
        else
        {
            return 360 - Vector3.Angle(LaGanVector, p2);
        }
    }
    /// <summary>
    /// Measures the ray's hit point around rot, starting from world +x. Points on the
    /// positive-cross side give 0 to 180. Points on the other side within 90 degrees of +x clamp to
    /// 0, and all other points return 180, which callers reject.
    /// </summary>
    float CalRotateAngleforRay()
    {
        Vector3 hitpoint = RunElectrics_S.CalPlaneLineIntersectPoint(new Vector3(0, 0, 1), transform.position, ShowLine.VRcontroller_dir, ShowLine.VRcontroller_pos);
        if (Vector3.Cross(new Vector3(1, 0, 0), hitpoint - rot.position).z >= 0)
        {
            return Vector3.Angle(new Vector3(1, 0, 0), hitpoint - rot.position);
        }
        else
        {
            float angle = Vector3.Angle(new Vector3(1, 0, 0), hitpoint - rot.position);
            if (angle >= 0)
            {
                if (angle <= 90)
                {
                    return 0;
                }
            }
        }

        return 180;
    }

}
