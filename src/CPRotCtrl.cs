/*
 * Keeps the detached object CP000Follow and this object's rotation in step. Start unparents
 * CP000Follow. Each frame it is active only while CameraMain_S.IsChange and CameraMain_S.IsVR both
 * hold; switching it on also calls Lab3D.UpdatePlayerAndPlayerControl once, and switching it off
 * snaps it to this transform. While Lab3D.mouseState is 1, this object copies its angles when it
 * is on layer 8. On the first frame with mouseState 0 after that, it is snapped back to this
 * transform.
 */
using UnityEngine;

public class CPRotCtrl : MonoBehaviour
{
    /// <summary>
    /// VR手柄的角度
    /// </summary>
    private float VROperatorAngleX;
    private float VROperatorAngleY;
    private float VROperatorAngleZ;

    /// <summary>
    /// 要跟随的CP物体
    /// </summary>
    public GameObject CP000Follow;
    private bool IsFirstFrameDown;
    /// <summary>
    /// 鼠标按下后置位，松开的那一帧同步跟随物体
    /// </summary>
    private bool isFirstFrameUp;

    private GameObject gmeRoto;

    // Use this for initialization
    void Start()
    {
        gmeRoto = transform.GetChild(0).gameObject;
        // Unparented so it keeps its own world pose instead of moving with this object.
        CP000Follow.transform.SetParent(null);
    }

    // Update is called once per frame
    void Update()
    {
        if (CameraMain_S.IsChange && CameraMain_S.IsVR)    //==切换到VR操作模式
        {
            if (!CP000Follow.activeSelf)
            {
                CP000Follow.SetActive(true);
                Lab3D.UpdatePlayerAndPlayerControl();
            }
        }
        else
        {
            if (CP000Follow.activeSelf)
            {
                CP000Follow.SetActive(false);
                CP000Follow.transform.position = transform.position;
                CP000Follow.transform.localEulerAngles = transform.localEulerAngles;
            }
        }

        //只激活Bottom的鼠标操作
        if (Lab3D.mouseState == 1)
        {
            if (CP000Follow.layer == 8)
            {
                transform.localEulerAngles = CP000Follow.transform.eulerAngles;
            }
            isFirstFrameUp = true;
        }

        // The flag set while mouseState is 1 is cleared here, so this copy runs once per release
        // and not on every idle frame.
        if (Lab3D.mouseState == 0 && isFirstFrameUp)
        {
            isFirstFrameUp = false;
            CP000Follow.transform.position = transform.position;
            CP000Follow.transform.localEulerAngles = transform.localEulerAngles;
        }
    }
}
