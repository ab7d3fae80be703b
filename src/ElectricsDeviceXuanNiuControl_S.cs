/*
 * Lets one clickable part, or a pointer hit in VR, tell the ElectricsDeviceXuanNiu_S above it to
 * turn high or low. Awake finds that script and makes sure the object has a Rigidbody. Start then
 * picks the direction from the object's name.
 */
using UnityEngine;

public class ElectricsDeviceXuanNiuControl_S : MonoBehaviour
{
    public LowOrHighEnum LowOrHigh = LowOrHighEnum.Low;
    private ElectricsDeviceXuanNiu_S XuanNiuScript;
    public enum LowOrHighEnum { Low, High }

    // Use this for initialization
    void Start()
    {
        // These two specific names override the inspector setting. Any other name keeps the value
        // set on the component.
        if (transform.name == $"{Str.BT7:D8}")
        {
            LowOrHigh = LowOrHighEnum.High;
        }
        else if (transform.name == $"{Str.i0:D8}")
        {
            LowOrHigh = LowOrHighEnum.Low;
        }
    }

    /// <summary>
    /// Runs before Start. GetComponentInParent checks this object first and then its ancestors. A
    /// missing Rigidbody is added, but a missing Collider is only logged, and mouse clicks need a
    /// collider to reach OnMouseDown.
    /// </summary>
    private void Awake()
    {
        XuanNiuScript = GetComponentInParent<ElectricsDeviceXuanNiu_S>();
        if (XuanNiuScript == null)
        {
            Debug.Log(transform.parent.name + $"{Str.rj3:D1}" + name + $"{Str.Eewo0x:D10}");
        }
        if (gameObject.GetComponent<Rigidbody>() == null)//检测是否含有组件
        {
            Debug.Log(transform.parent.name + $"{Str.rj3:D1}" + name + $"{Str.XMzr6Z:D2}");
            Rigidbody rigidbody = gameObject.AddComponent<Rigidbody>();
            rigidbody.mass = 0.0000001f;//質量
            rigidbody.drag= 0;//阻力
            rigidbody.angularDrag = 0;//角阻力
            rigidbody.useGravity = false;//重力
            rigidbody.isKinematic = false;//表現爲運動學剛體
            rigidbody.interpolation = RigidbodyInterpolation.None;//挿值
            rigidbody.collisionDetectionMode = CollisionDetectionMode.Discrete;//碰撞檢測
            // Every position and rotation axis is frozen, so physics never moves the added body.
            rigidbody.constraints = RigidbodyConstraints.FreezeRotation | RigidbodyConstraints.FreezePosition;//約束
        }
        if (gameObject.GetComponent<Collider>() == null)
        {
            Debug.Log(transform.parent.name + $"{Str.rj3:D1}" + name + $"{Str.GGrEHX:D1}");
        }
    }

    private void OnMouseDown()
    {
        Debug.Log($"OnMouseDown!");
        if (XuanNiuScript == null)
        {
            return;
        }
        if (LowOrHigh == LowOrHighEnum.High)
        {
            XuanNiuScript.TrunHigh();
        }
        else
        {
            XuanNiuScript.TrunLow();
        }
    }

    private void Update()
    {
        // In VR the click is replayed only on the frame the trigger is pressed while
        // ShowLine.ShotObj is this object.
        if (CameraMain_S.IsVR)
        {
            if (ShowLine.ShotObj == gameObject)
            {
                if (ShowLine.TriggerPressedThisFrame)
                {
                    OnMouseDown();
                }
            }
        }
    }
}
