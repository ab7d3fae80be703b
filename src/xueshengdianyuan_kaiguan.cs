/*
 * Drives a two-position switch whose state lives only in the transform's z rotation: z above 20
 * degrees reads as off, and each toggle snaps z to 0 (on: SwitchScrollbar 1, zhishideng shown) or
 * 24 (off: SwitchScrollbar 0, zhishideng hidden), keeping x and y. A toggle can come from a mouse
 * click, from a VR pointer press on this object, or 0.2 seconds after a "FieldOfViewPoint" trigger
 * enters. chang instead sets the state from a scrollbar found by name, and Start only aligns
 * zhishideng with the starting angle.
 */
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;

public class xueshengdianyuan_kaiguan : MonoBehaviour
{
    public GameObject zhishideng;
    public Scrollbar SwitchScrollbar;

    /// <summary>
    /// Time.time of the last FieldOfViewPoint entry; zero means no entry yet, which keeps Update's
    /// delayed toggle from firing.
    /// </summary>
    private float fTimeTriggleExit;
    /// <summary>
    /// Set once the delayed toggle has run, so each trigger entry toggles at most once.
    /// </summary>
    private bool Isch;
    /// <summary>
    /// True while the VR press is released; cleared on the first pressed frame so that holding the
    /// press toggles only once.
    /// </summary>
    private bool IsFirstFrameDown;

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void Start()
    {
        Quaternion rotation = base.transform.rotation;
        // eulerAngles.z is reported in the 0 to 360 range, so 24 reads as off and 0 as on; the
        // angle itself is not changed here.
        if (rotation.eulerAngles.z > 20f)
        {
            zhishideng.SetActive(false);
        }
        else
        {
            zhishideng.SetActive(true);
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void Update()
    {
        Quaternion rotation;
        // Fires once per trigger entry after a 0.2 second delay; for example, an entry at 3.0
        // toggles on the first frame later than 3.2.
        if (Time.time - fTimeTriggleExit > 0.2f && fTimeTriggleExit != 0f && !Isch)
        {
            rotation = base.transform.rotation;
            if (rotation.eulerAngles.z > 20f)
            {
                Transform switchTransform = base.transform;
                rotation = base.transform.rotation;
                float x = rotation.eulerAngles.x;
                rotation = base.transform.rotation;
                switchTransform.rotation = Quaternion.Euler(new Vector3(x, rotation.eulerAngles.y, 0f));
                if (SwitchScrollbar != null)
                {
                    SwitchScrollbar.value = 1f;
                }
                zhishideng.SetActive(true);
            }
            else
            {
                Transform switchTransform = base.transform;
                rotation = base.transform.rotation;
                float x = rotation.eulerAngles.x;
                rotation = base.transform.rotation;
                switchTransform.rotation = Quaternion.Euler(new Vector3(x, rotation.eulerAngles.y, 24f));
                if (SwitchScrollbar != null)
                {
                    SwitchScrollbar.value = 0f;
                }
                zhishideng.SetActive(false);
            }
            Isch = true;
        }

        // The pointer path below runs only in VR mode.
        if (!CameraMain_S.IsVR)
        {
            return;
        }
        // Any frame where mouseState is not 1 re-arms the press.
        if (Lab3D.mouseState != 1)
        {
            IsFirstFrameDown = true;
            return;
        }
        // Toggles only when the pointer's target is this object and this is the first pressed
        // frame.
        if (!(ShowLine.ShotObj != null) || !(ShowLine.ShotObj == base.gameObject) || !IsFirstFrameDown)
        {
            return;
        }
        IsFirstFrameDown = false;
        rotation = base.transform.rotation;
        if (rotation.eulerAngles.z > 20f)
        {
            rotation = base.transform.rotation;
            float x = rotation.eulerAngles.x;
            rotation = base.transform.rotation;
            base.transform.rotation = Quaternion.Euler(new Vector3(x, rotation.eulerAngles.y, 0f));
            if (SwitchScrollbar != null)
            {
                SwitchScrollbar.value = 1f;
            }
            zhishideng.SetActive(true);
        }
        else
        {
            rotation = base.transform.rotation;
            float x = rotation.eulerAngles.x;
            rotation = base.transform.rotation;
            base.transform.rotation = Quaternion.Euler(new Vector3(x, rotation.eulerAngles.y, 24f));
            if (SwitchScrollbar != null)
            {
                SwitchScrollbar.value = 0f;
            }
            zhishideng.SetActive(false);
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void OnMouseDown()
    {
        // Same toggle as in Update, run when Unity reports a click on this object's collider.
        Quaternion rotation = base.transform.rotation;
        if (rotation.eulerAngles.z > 20f)
        {
            Transform switchTransform = base.transform;
            rotation = base.transform.rotation;
            float x = rotation.eulerAngles.x;
            rotation = base.transform.rotation;
            switchTransform.rotation = Quaternion.Euler(new Vector3(x, rotation.eulerAngles.y, 0f));
            if (SwitchScrollbar != null)
            {
                SwitchScrollbar.value = 1f;
            }
            zhishideng.SetActive(true);
        }
        else
        {
            Transform switchTransform = base.transform;
            rotation = base.transform.rotation;
            float x = rotation.eulerAngles.x;
            rotation = base.transform.rotation;
            switchTransform.rotation = Quaternion.Euler(new Vector3(x, rotation.eulerAngles.y, 24f));
            if (SwitchScrollbar != null)
            {
                SwitchScrollbar.value = 0f;
            }
            zhishideng.SetActive(false);
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void chang()
    {
        // Looks the scrollbar up by name on every call; if none exists, nothing changes.
        // SwitchScrollbar is not written here, only the angle and zhishideng.
        GameObject scrollBar = GameObject.Find("UIScrollBar");
        if (scrollBar == null)
        {
            return;
        }
        // A value of 0.5 or above maps to on (z 0), and anything below 0.5 maps to off (z 24).
        if (!(scrollBar.GetComponent<Scrollbar>().value < 0.5f))
        {
            Quaternion rotation = base.transform.rotation;
            float x = rotation.eulerAngles.x;
            rotation = base.transform.rotation;
            base.transform.rotation = Quaternion.Euler(new Vector3(x, rotation.eulerAngles.y, 0f));
            zhishideng.SetActive(true);
        }
        else
        {
            Quaternion rotation = base.transform.rotation;
            float x = rotation.eulerAngles.x;
            rotation = base.transform.rotation;
            base.transform.rotation = Quaternion.Euler(new Vector3(x, rotation.eulerAngles.y, 24f));
            zhishideng.SetActive(false);
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void OnTriggerEnter(Collider other)
    {
        // Restarts the delay and re-arms the toggle, so a second entry within 0.2 seconds pushes
        // the toggle later.
        if (other.tag == "FieldOfViewPoint")
        {
            fTimeTriggleExit = Time.time;
            Isch = false;
        }
    }
}
