/*
 * A clickable Low or High control that steps the ElectricsDevice_DianZuXian_XuanNiu_S on one of
 * its parents down or up one gear. Awake finds that script and gives the object a Rigidbody if it
 * lacks one. Start picks the direction from the object's name. Presses are refused while
 * Lab3D.iShowModalLevel is above zero or while Lab3D.isMouseCtrlButton is already set. In VR,
 * Update sends a trigger press aimed at this object through the same handler.
 */
using UnityEngine;

public class ElectricsDevice_DianZuXian_XuanNiuControl_S : MonoBehaviour {

    public LowOrHighEnum LowOrHigh;

    ElectricsDevice_DianZuXian_XuanNiu_S XuanNiuScript;

    void Start()
    {
        // The name match is exact and case-sensitive, and any other name keeps the value set in
        // the inspector.
        if (transform.name == "Low")
        {
            LowOrHigh = LowOrHighEnum.Low;
        }
        else if (transform.name == "High")
        {
            LowOrHigh = LowOrHighEnum.High;
        }

    }

    void Awake()
    {
        XuanNiuScript = GetComponentInParent<ElectricsDevice_DianZuXian_XuanNiu_S>();

        if (XuanNiuScript == null)
        {
            Debug.Log(this.transform.parent.name + "/" + this.name + "没有选择器的代码");
        }

        if (this.gameObject.GetComponent<Rigidbody>() == null)
        {
            Debug.Log(this.transform.parent.name + "/" + this.name + "刚体添加成功");
            // The body gets a tiny mass, no gravity and every position and rotation axis frozen,
            // so it does not move the object.
            Rigidbody r = this.gameObject.AddComponent<Rigidbody>();
            r.mass = (0.0000001f);
            r.drag = (0);
            r.angularDrag = (0);
            r.useGravity = (false);
            r.isKinematic = (false);
            r.interpolation = (RigidbodyInterpolation.None);
            r.collisionDetectionMode = (CollisionDetectionMode.Discrete);
            r.constraints = (RigidbodyConstraints.FreezePosition | RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezeRotationZ);
        }
        // This only logs, and mouse events such as OnMouseDown need a collider on the object.
        if (this.gameObject.GetComponent<Collider>() == null)
        {
            Debug.Log(this.transform.parent.name + "/" + this.name + "没有碰撞体");
        }
    }

    void OnMouseDown()
    {
        Debug.Log("XuanNiu control pressed");

        if (Lab3D.iShowModalLevel > 0)
        {
            return;
        }
        if (Lab3D.isMouseCtrlButton)
            return;

        // The flag is set before the null check below, so a press is claimed even when no selector
        // is found.
        Lab3D.isMouseCtrlButton = true;

        if (XuanNiuScript == null)
        {
            return;
        }

        // Any value other than Low takes the High branch.
        if (this.LowOrHigh == LowOrHighEnum.Low)
        {
            XuanNiuScript.TrunLow();
        }
        else
        {
            XuanNiuScript.TrunHigh();
        }
    }

    void Update()
    {
        if (CameraMain_S.IsVR)
        {
            if (ShowLine.ShotObj)
            {
                if (ShowLine.ShotObj == this.gameObject)
                {

                    if (ShowLine.TriggerPressedThisFrame)
                    {
                        // Reusing the mouse handler puts VR presses through the same modal and
                        // flag checks.
                        OnMouseDown();
                    }
                }
            }
        }
    }

    public enum LowOrHighEnum { Low, High }
}
