/*
 * Forwards the panel's NoMove call to the CameraMain_S component on the scene object named
 * ObjectCameraPlayer_S, which Start looks up.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// "PanelCheck"脚本
/// </summary>

public class _PanelCheck_S : MonoBehaviour
{
    GameObject gmeMainCamera;

    CameraMain_S sript;

    void Start()
    {
        // 游戏视图摄影机
        gmeMainCamera = GameObject.Find("ObjectCameraPlayer_S");
        sript = gmeMainCamera.GetComponent<CameraMain_S>();
    }

    void Update()
    {

    }
    /// <summary>
    /// 鼠标滚动打开窗口时VRTK摄像头的移动
    /// </summary>
    public void NoMove()
    {
        // Relies on Start having already found the camera object and its component.
        sript.NoMove();
    }
}
