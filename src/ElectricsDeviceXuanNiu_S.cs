/*
 * Turns a knob handle through a fixed set of gear angles on one chosen local axis. It reports each
 * user turn to the ElectricsDevice found among the parents. Awake resolves the device and the
 * "Handle" child, ensures at least one angle exists, clamps Gear into range and poses the model.
 * TrunLow and TrunHigh are guarded by Lab3D flags, while SetGear moves the knob without notifying
 * the device.
 */
using UnityEngine;

/// <summary>
/// 旋钮
/// </summary>
public class ElectricsDeviceXuanNiu_S : MonoBehaviour
{
    public enum RotateAxisEnum
    {
        X=0,Y=1,Z=2
    }

    public RotateAxisEnum RotateAxis = RotateAxisEnum.X;
    public float[] GearAngle;
    public int Gear;

    private ElectricsDevice device;
    private Transform handle;

    private void Awake()
    {
        device = transform.GetComponentInParent<ElectricsDevice>();
        if (device == null)
            Debug.Log(transform.parent.name + "这个电气开关设备有问题" + name + "这个儿子上根本没有电气设备控制，那我改什么?");

        handle = transform.Find("Handle");
        if (handle == null)
            handle = transform;       //如果没有找到，就用自己自身了

        if (GearAngle == null || GearAngle.Length == 0)   //没有配置
        {
            // A single zero-degree entry keeps GearAngle[Gear] a valid index for the rest of the
            // class.
            GearAngle = new float[1];
        }

        if (Gear < 0)
            Gear = 0;
        if (Gear >= GearAngle.Length)
            Gear = GearAngle.Length - 1;        //保证档位上下限

        UpdateGearModel();
    }

    /// <summary>
    /// Out-of-range requests are ignored and leave Gear unchanged. Unlike the turn methods, this
    /// calls no device method.
    /// </summary>
    public void SetGear(int a)
    {
        if (a < 0)
            return;
        if (a > GearAngle.Length - 1)
            return;                 //防止报错和防止语音运行

        Gear = a;
        UpdateGearModel();

    }

    public bool TrunLow()
    {
        if (Lab3D.iShowModalLevel > 0)
            return false;

        if (Lab3D.isMouseCtrlButton)
            return false;
        // The flag is set before the gear-limit check, so a refused turn at gear 0 still marks the
        // mouse action as taken. Nothing in this class clears it.
        Lab3D.isMouseCtrlButton = true;

        if (Gear == 0)
            return false;
        // With GearAngle {0, 90, 180} and Gear 2, this goes to gear 1 and the handle axis is set
        // to 90 degrees.
        Gear--;
        UpdateGearModel();
        if (device != null)
        {
            // Passes true when lowering, while TrunHigh passes false.
            device.TrunXuanNiu(name,Gear,true);
        }
        return true;
    }

    public bool TrunHigh()
    {
        if (Lab3D.iShowModalLevel > 0)
            return false;

        if (Lab3D.isMouseCtrlButton)
            return false;

        Lab3D.isMouseCtrlButton = true;

        if (Gear >= GearAngle.Length - 1)
            return false;

        Gear++;
        UpdateGearModel();

        if (device != null)
        {
            device.TrunXuanNiu(name,Gear,false);
        }

        return true;
    }

    private void UpdateGearModel()
    {
        if (handle == null)
            return;
        // The two axes that are not chosen keep their current euler values, and only the selected
        // axis is overwritten with the gear angle.
        Vector3 a = handle.localEulerAngles;
        float x, y, z;
        x = a.x;
        y = a.y;
        z = a.z;

        if (RotateAxis == RotateAxisEnum.X)
            x = GearAngle[Gear];
        else if (RotateAxis == RotateAxisEnum.Y)
            y = GearAngle[Gear];
        else if (RotateAxis == RotateAxisEnum.Z)
            z = GearAngle[Gear];

        handle.localRotation = Quaternion.Euler(x, y, z);

    }



}
