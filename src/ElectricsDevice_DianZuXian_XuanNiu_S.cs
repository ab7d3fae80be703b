/*
 * Keeps a rotary selector's current Gear as an index into GearAngle and turns its handle to that
 * angle about one local axis. Awake finds the ElectricsDevice on a parent and the child "XuanNiu",
 * using this transform if the child is missing. It makes sure at least one angle exists and clamps
 * Gear into range. TrunLow and TrunHigh step the gear with wrap-around and report the change to
 * the device. SetGear moves the handle without reporting.
 */
using UnityEngine;

public class ElectricsDevice_DianZuXian_XuanNiu_S : MonoBehaviour {
    public RotateAxisEnum RotateAxis;
    public float[] GearAngle;
    public int Gear;

    private ElectricsDevice device;
    private Transform handle;

    void Awake()
    {
        device = transform.GetComponentInParent<ElectricsDevice>();
        if (device == null)
            Debug.Log(transform.parent.name + "/" + name + "没有父装置");

        handle = transform.Find("XuanNiu");
        if (handle == null)
            handle = transform;

        // With one zero entry, the handle sits at zero degrees on the chosen axis.
        if (GearAngle == null || GearAngle.Length == 0)
            GearAngle = new float[1];

        if (Gear < 0)
            Gear = 0;
        else if (Gear >= GearAngle.Length)
            Gear = GearAngle.Length - 1;

        UpdateGearModel();
    }

    public void SetGear(int gear)
    {
        // Out-of-range values are ignored, and the device is not told of a change.
        if (gear >= 0 && gear < GearAngle.Length)
        {
            Gear = gear;

            UpdateGearModel();
        }
    }

    public bool TrunLow()
    {
        if (Gear == -1)
            return false;

        // With three angles, Gear 0 wraps to 2 here, and TrunHigh takes 2 back to 0.
        Gear--;

        if (Gear == -1)
            Gear = GearAngle.Length - 1;

        UpdateGearModel();

        if (device != null)
            device.TrunXuanNiu(name, Gear, true);

        return true;
    }

    public bool TrunHigh()
    {
        if (Gear >= GearAngle.Length)
            return false;

        Gear++;

        if (Gear == GearAngle.Length)
            Gear = 0;

        UpdateGearModel();

        if (device != null)
            device.TrunXuanNiu(name, Gear, false);

        return true;
    }

    private void UpdateGearModel()
    {
        if (handle == null)
            return;

        Vector3 euler = this.handle.localEulerAngles;
        // Only the chosen axis takes the gear angle, and the other two keep the handle's current
        // local Euler values.
        float x = RotateAxis == RotateAxisEnum.X ? GearAngle[Gear] : euler.x;
        float y = RotateAxis == RotateAxisEnum.Y ? GearAngle[Gear] : euler.y;
        float z = RotateAxis == RotateAxisEnum.Z ? GearAngle[Gear] : euler.z;

        this.handle.localRotation = Quaternion.Euler(x, y, z);
    }

    public enum RotateAxisEnum { X, Y, Z }
}
