/*
 * Switches which cameras are drawn on top and which input path drives the UI, mostly by setting
 * Camera.depth values and toggling raycaster components. ChangeLEDShow picks a layout from a mode
 * string. Mode3 sets IsChange and then calls ChangeUiControl, which reads that flag to choose
 * between the VR and standalone input modules. ChangeUICanvas applies the same choice to each main
 * canvas. N3D spawns a camera prefab under the main camera and moves both canvases onto it.
 */
using System.Collections.Generic;
using UnityEngine;
using Valve.VR;

public partial class CameraMain_S : MonoBehaviour {

    /// <summary>
    /// 左右眼显示方式改变
    /// </summary>
    public void ChangeLEDShow(string model)
    {
        // Unity renders cameras in ascending depth, so giving the main camera depth 2 makes it
        // draw over cameras at lower depth.
        if (model == "Mode1")
        {
            gameObject.GetComponent<Camera>().depth = 2;
            Cursor.visible = true;
            if (Is3D || IsVR)
            {
                Cl_UICamera.GetComponent<Camera>().depth = 2;
                if (IsVR)
                {
                    ShowLine.VR_Head.GetComponent<Camera>().depth = -1;//关闭VR头盔的显示
                }
            }
        }
        else if (model == "Mode2")
        {
            // Mode2 leaves everything unchanged for TypeA, and for TypeB or TypeC when Is3D is
            // set.
            if (Lab3D.typeOf3D == "TypeA")
            {
                return;
            }
            if ((Lab3D.typeOf3D == "TypeB" || Lab3D.typeOf3D == "TypeC") && Is3D)
            {
                return;
            }
            // With the main camera at -1, the UI camera at depth 0 draws above it.
            gameObject.GetComponent<Camera>().depth = -1;//关闭主相机
            if (Lab3D.typeOf3D == "TypeD")
            {
                Cursor.visible = false;
            }
            Cl_UICamera.GetComponent<Camera>().depth = 0;
            if (IsVR)
            {
                ShowLine.VR_Head.GetComponent<Camera>().depth = -1;
                Cl_CavMainCamer.GetComponent<Camera>().depth = 0;
            }
        }
        else if (model == "Mode3")
        {
            // Mode3 ordering is main and UI at -2, VR head at 1 and CAV at 2, so the CAV camera is
            // drawn last.
            gameObject.GetComponent<Camera>().depth = -2;
            Cl_UICamera.GetComponent<Camera>().depth = -2;
            ShowLine.VR_Head.GetComponent<Camera>().depth = 1;
            Cl_CavMainCamer.GetComponent<Camera>().depth = 2;
            // IsChange must be set before ChangeUiControl runs, because that method reads it to
            // choose the input module.
            IsChange = true;
            ChangeUiControl();
            if (Is3D)
            {
                L_E.GetComponent<Camera>().depth = -2;
                R_Cam.GetComponent<Camera>().depth = -2;
            }
        }

    }
    /// <summary>
    /// 改变场景中UI的模式状态
    /// </summary>
    public void ChangeUiControl()
    {
        // Null entries are skipped, so destroyed players in the list do not throw.
        foreach (GameObject obj in Lab3D.Players)
        {
            if (obj != null) { obj.layer = LayerMask.NameToLayer("Default"); }
        }
        List<GameObject> objs = Lab3D.PlayerControllers;
        foreach (GameObject obj in objs)
        {
            if (obj != null) { obj.layer = LayerMask.NameToLayer("Default"); }
        }
        foreach (LabObject LO in Lab3D.labObjs)
        {

            LO.isPlayerControlSelected = false;//取消物体的可操
        }
        ((VRInputModule)EnveManger.GetComponent(typeof(VRInputModule))).enabled = IsChange;
        ((UnityEngine.EventSystems.StandaloneInputModule)EnveManger.GetComponent(typeof(UnityEngine.EventSystems.StandaloneInputModule))).enabled = !IsChange;
        // Both canvases get the same raycaster switch, and a null canvas is ignored.
        ChangeUICanvas(gmeCanvas);
        ChangeUICanvas(gme_CanvasMain);

        if (PlaneBackUI != null)
        {
            ((UnityEngine.UI.GraphicRaycaster)PlaneBackUI.GetComponent(typeof(UnityEngine.UI.GraphicRaycaster))).enabled = !IsChange;
            ((WorldCanvasRaycast)PlaneBackUI.GetComponent(typeof(WorldCanvasRaycast))).enabled = IsChange;
            // When IsChange is true, this canvas takes its event camera from the VR head;
            // otherwise the camera is cleared.
            if (IsChange)
            {
                PlaneBackUI.GetComponent<Canvas>().worldCamera = ShowLine.VR_Head.GetComponent<Camera>();
            }
            else
            {
                PlaneBackUI.GetComponent<Canvas>().worldCamera = null;
            }
        }
    }
    private void ChangeUICanvas(GameObject obj)
    {
        if (obj == null) return;
        ((UnityEngine.UI.GraphicRaycaster)obj.GetComponent(typeof(UnityEngine.UI.GraphicRaycaster))).enabled = !IsChange;
        ((WorldCanvasRaycast)obj.GetComponent(typeof(WorldCanvasRaycast))).enabled = IsChange;
        // Unlike PlaneBackUI, the world camera here is always the UI camera, whatever IsChange
        // holds.
        obj.GetComponent<Canvas>().worldCamera = Cl_UICamera.GetComponent<Camera>();

    }
    void N3D()
    {
        GameObject Eyes;
        Eyes = (GameObject)Instantiate(Resources.Load("Camera_N3D"), Vector3.zero,
        Quaternion.identity);
        // The complement clears the UI, Default and Plane bits, so the main camera draws every
        // other layer.
        cameraMain.cullingMask = ~((1 << LayerMask.NameToLayer("UI")) | (1 << LayerMask.NameToLayer("Default")) | (1 << LayerMask.NameToLayer("Plane")));
        gme_CanvasMain = GameObject.Find("CanvasMain");
        gme_CanvasMain.GetComponent<Canvas>().renderMode = RenderMode.ScreenSpaceCamera;
        gme_CanvasMain.GetComponent<Canvas>().worldCamera = Eyes.GetComponent<Camera>();
        // Putting the canvases on the Plane layer, which the main camera excludes, leaves them to
        // the spawned camera.
        gme_CanvasMain.layer = LayerMask.NameToLayer("Plane");
        gmeCanvas.GetComponent<Canvas>().renderMode = RenderMode.ScreenSpaceCamera;
        gmeCanvas.GetComponent<Canvas>().worldCamera = Eyes.GetComponent<Camera>();
        gmeCanvas.layer = LayerMask.NameToLayer("Plane");
        // Parenting with zero local offset and rotation makes the spawned camera follow the main
        // camera exactly.
        Eyes.transform.parent = cameraMain.transform;
        Eyes.transform.localPosition = Vector3.zero;
        Eyes.transform.localRotation = Quaternion.identity;
        Cursor.visible = false;

    }
}
