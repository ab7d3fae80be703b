/*
 * Toggles a clickable switch part: each mouse click flips IsOn, moves its handle to the
 * inspector-set on or off pose, and reports the new state to the ElectricsDevice found above it.
 */
using System.Runtime.CompilerServices;
using UnityEngine;

public class ElectricsDeviceAnNiu_S : MonoBehaviour
{
    public bool IsOn;

    public Vector3 OnPosition;

    public Vector3 OnRotation;

    public Vector3 OnScale;

    public Vector3 OffPosition;

    public Vector3 OffRotation;

    public Vector3 OffScale;

    private ElectricsDevice device;

    private Transform handle;

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void Awake()
    {
        device = transform.GetComponentInParent<ElectricsDevice>();
        if (device == null)
        {
            Debug.Log(transform.parent.name + " " + name + "");
        }
        // Falls back to this object when there is no child named Handle, so the pose then applies
        // to the whole part.
        handle = transform.Find("Handle");
        if (handle == null)
        {
            handle = transform;
        }
        UpdateAnNiuModel();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void OnMouseDown()
    {
        IsOn = !IsOn;
        UpdateAnNiuModel();
        if (device != null)
        {
            // Passes this object's name with the new state; without a parent device the click only
            // moves the model.
            device.TrunAnNiu(name, IsOn);
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void UpdateAnNiuModel()
    {
        if (IsOn)
        {
            handle.localPosition = OnPosition;
            handle.localRotation = Quaternion.Euler(OnRotation.x, OnRotation.y, OnRotation.z);
            handle.localScale = OnScale;
        }
        else
        {
            handle.localPosition = OffPosition;
            handle.localRotation = Quaternion.Euler(OffRotation.x, OffRotation.y, OffRotation.z);
            handle.localScale = OffScale;
        }
    }
}
