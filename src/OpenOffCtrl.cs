/*
 * Turns a handle toward a dragged follower object while the mouse is held, keeping the handle's
 * local z angle between 90 and 150, and snaps it to one of those ends on release. Start detaches
 * the follower and gives its TCControler range a fixed z. The handle turns only while the follower
 * is on the named layer. On release, the handle sets IsOpen, the follower's layer is reset to 0,
 * and the follower goes back to HandleLookAwakePos.
 */
using UnityEngine;

public class OpenOffCtrl : MonoBehaviour
{
    bool IsHandleLookDrop;
    public GameObject gmeHandle, gmeFollowObj, HandleLookAwakePos;
    public bool IsOpen;
    TCControler tcFollowObj;
    void Start()
    {
        tcFollowObj = gmeFollowObj.GetComponent<TCControler>();
        gmeFollowObj.transform.SetParent(null);
        tcFollowObj.localPosition = gmeFollowObj.transform.position;
        // Min and max get the same current z, so the range has no depth in z.
        tcFollowObj.min = new Vector3(tcFollowObj.min.x, tcFollowObj.min.y, gmeFollowObj.transform.position.z);
        tcFollowObj.max = new Vector3(tcFollowObj.max.x, tcFollowObj.max.y, gmeFollowObj.transform.position.z);
        tcFollowObj.Refresh();
        Lab3D.UpdatePlayerAndPlayerControl();
    }
    void Update()
    {
        if (Lab3D.mouseState == 1)
        {
            if (gmeFollowObj.layer == LayerMask.NameToLayer(City2020PK_Language.LanguageCollect.Pub3019))
            {
                // Points the handle's up axis away from the follower, measured in the handle's own
                // z plane, so only x and y count.
                gmeHandle.transform.up = gmeHandle.transform.position - new Vector3(gmeFollowObj.transform.position.x, gmeFollowObj.transform.position.y, gmeHandle.transform.position.z);
                if (gmeHandle.transform.localEulerAngles.z > 150)
                {
                    gmeHandle.transform.localEulerAngles = new Vector3(0, 0, 150);
                }
                if (gmeHandle.transform.localEulerAngles.z < 90)
                {
                    gmeHandle.transform.localEulerAngles = new Vector3(0, 0, 90);
                }
                IsHandleLookDrop = true;
                // While held, above 100 reads closed, but on release the split is at 120: at 110
                // the handle reads closed, then snaps to 90 and open.
                if (gmeHandle.transform.localEulerAngles.z > 100)
                {
                    IsOpen = false;
                }
                else IsOpen = true;
            }
        }
        else if (Lab3D.mouseState == 0)
        {
            if (IsHandleLookDrop)
            {
                if (gmeHandle.transform.localEulerAngles.z > 120)
                {
                    gmeHandle.transform.localEulerAngles = new Vector3(0, 0, 150);
                    IsOpen = false;
                }
                else
                {
                    gmeHandle.transform.localEulerAngles = new Vector3(0, 0, 90);
                    IsOpen = true;
                }
                IsHandleLookDrop = false;
                gmeFollowObj.layer = 0;
                ShowLine.UseObj = null;
            }
            // This runs on every frame where mouseState is 0, not only after a drag, so the
            // follower stays at HandleLookAwakePos.
            gmeFollowObj.transform.position = HandleLookAwakePos.transform.position;
        }
    }
}
