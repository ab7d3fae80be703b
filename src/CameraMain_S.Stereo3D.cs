/*
 * Switches the scene into side-by-side stereo and adapts UI canvases so they can be hit by rays in
 * 3D. All3DChange builds left and right eye cameras under the main camera, each drawing the scene
 * into RenderL or RenderR. Each eye also gets an overlay copy that draws only the UIMy layer on
 * top. It then loads a compositing prefab, turns the canvases to world space, and points them at a
 * UI camera whose PanelL and PanelR children draw into the same two textures. ChangeUIModel
 * separately gives UI controls box colliders and ray tags.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class CameraMain_S : MonoBehaviour {

    public void All3DChange(string Num)
    {
        // Returns early while either eye camera exists, so repeated calls never build a second rig
        // on top of the first.
        if (L_Cam != null) return;
        if (R_Cam != null) return;

        Mouse3D = Instantiate(Resources.Load("Mouse3D"), Vector3.zero, Quaternion.identity) as GameObject;

        L_Cam = new GameObject();
        L_Cam.name = "L_Cam";
        L_Cam.AddComponent<Camera>();
        L_E = L_Cam.GetComponent<Camera>();
        L_E.transform.parent = gmeCameraMain.transform;
        // The eyes sit symmetrically in the main camera's local space. With EyeDis 0.03 and
        // ChangeLR 1, left is at x = -0.03 and right at x = +0.03; a negative ChangeLR swaps them.
        L_Cam.transform.localPosition = new Vector3(-Lab3D.EyeDis * Lab3D.ChangeLR, 0, 0);
        L_Cam.transform.localRotation = Quaternion.identity;
        L_E.targetTexture = (RenderTexture)Resources.Load("RenderL");
        // The mask excludes the four UI-related layers, so the scene eyes skip the world-space
        // canvases; those reach the same texture through PanelL below.
        L_E.cullingMask = ~(1 << LayerMask.NameToLayer("UIShowOne") | 1 << LayerMask.NameToLayer("UIMy") | 1 << LayerMask.NameToLayer("UI") | 1 << LayerMask.NameToLayer("Watch"));
        L_E.nearClipPlane = 0.01f;
        L_E.fieldOfView = gmeCameraMain.GetComponent<Camera>().fieldOfView;
        L_E.depth = 1;

        // Cloning copies the configured camera, including its target texture, and must be
        // re-parented because the clone is not a child. Clearing only depth at depth 3 keeps the
        // eye image and draws UIMy over it.
        L_Mouse = Instantiate(L_Cam);
        L_Mouse.transform.parent = gmeCameraMain.transform;
        L_Mouse.transform.localPosition = new Vector3(-Lab3D.EyeDis * Lab3D.ChangeLR, 0, 0);
        L_Mouse.transform.localRotation = Quaternion.identity;
        L_Mouse.GetComponent<Camera>().clearFlags = CameraClearFlags.Depth;
        L_Mouse.GetComponent<Camera>().cullingMask = 1 << LayerMask.NameToLayer("UIMy");
        L_Mouse.GetComponent<Camera>().depth = 3;

        R_Cam = new GameObject();
        R_Cam.name = "R_Cam";
        R_Cam.AddComponent<Camera>();
        R_E = R_Cam.GetComponent<Camera>();
        R_Cam.transform.parent = gmeCameraMain.transform;
        R_Cam.transform.localPosition = new Vector3(Lab3D.EyeDis * Lab3D.ChangeLR, 0, 0);
        R_Cam.transform.localRotation = Quaternion.identity;
        R_E.targetTexture = (RenderTexture)Resources.Load("RenderR");
        R_E.cullingMask = ~(1 << LayerMask.NameToLayer("UIShowOne") | 1 << LayerMask.NameToLayer("UIMy") | 1 << LayerMask.NameToLayer("UI") | 1 << LayerMask.NameToLayer("Watch"));
        R_E.nearClipPlane = 0.01f;
        R_E.fieldOfView = gmeCameraMain.GetComponent<Camera>().fieldOfView;
        R_E.depth = 1;

        R_Mouse = Instantiate(R_Cam);
        R_Mouse.transform.parent = gmeCameraMain.transform;
        R_Mouse.transform.localPosition = new Vector3(Lab3D.EyeDis * Lab3D.ChangeLR, 0, 0);
        R_Mouse.transform.localRotation = Quaternion.identity;
        R_Mouse.GetComponent<Camera>().clearFlags = CameraClearFlags.Depth;
        R_Mouse.GetComponent<Camera>().cullingMask = 1 << LayerMask.NameToLayer("UIMy");
        R_Mouse.GetComponent<Camera>().depth = 3;

        // "Single" selects RendCameSingle and any other value selects RendCame. Placing it at
        // (100,100,0) keeps it away from the scene.
        if (Num == "Single")
            RendCame = Instantiate(Resources.Load("RendCameSingle"), new Vector3(100, 100, 0), Quaternion.identity) as GameObject;
        else
            RendCame = Instantiate(Resources.Load("RendCame"), new Vector3(100, 100, 0), Quaternion.identity) as GameObject;

        // targetDisplay is zero-based, so 1 sends this composite to the second display.
        if (Num == "MainCanvas")
            RendCame.GetComponent<Camera>().targetDisplay = 1;

        // CanvasMain must exist, or the next line dereferences null.
        gme_CanvasMain = GameObject.Find("CanvasMain");
        gme_CanvasMain.GetComponent<Canvas>().renderMode = RenderMode.WorldSpace;
        gme_CanvasMain.layer = LayerMask.NameToLayer("UI");
        // Both canvases share one pose, and scale 0.0035 makes each canvas unit 3.5 mm in world
        // space.
        gme_CanvasMain.transform.position = new Vector3(0, 0.781f, 0.584f);
        gme_CanvasMain.transform.localScale = new Vector3(0.0035f, 0.0035f, 1);

        gmeCanvas.GetComponent<Canvas>().renderMode = RenderMode.WorldSpace;
        gmeCanvas.transform.tag = "Canvas3D";
        gmeCanvas.transform.position = new Vector3(0, 0.781f, 0.584f);
        gmeCanvas.transform.localScale = new Vector3(0.0035f, 0.0035f, 1);
        gmeCanvas.GetComponent<RectTransform>().sizeDelta = _canvasScl;

        // The lower-left world corner is the centre minus half the size times the scale. A
        // 1920x1080 canvas gives an offset of (-3.36, -1.89), so the corner is (-3.36, -1.109,
        // 0.584).
        LefeLow = gmeCanvas.transform.position + new Vector3(-gmeCanvas.GetComponent<RectTransform>().rect.width / 2 * gmeCanvas.transform.localScale.x, -gmeCanvas.GetComponent<RectTransform>().rect.height / 2 * gmeCanvas.transform.localScale.y, 0);

        if (UnityEngine.GameObject.Find("AREATOOLS_-_EvqVideo") == null)
        {
            // Backs the camera off so half the canvas height fills a 30° half-angle: 1.89 / tan
            // 30° ≈ 3.27 for 1080 units. When the named object exists, the Cl_UICamera already
            // held by the class is used.
            Cl_UICamera = Instantiate(Resources.Load("CamUI"), gmeCanvas.transform.position + new Vector3(0, 0, -(gmeCanvas.GetComponent<RectTransform>().rect.height / 2) * gmeCanvas.transform.localScale.y / Mathf.Tan(30 * Mathf.PI / 180)), Quaternion.identity) as GameObject;
        }

        if (Num == "School")
            Cl_UICamera.GetComponent<Camera>().depth = 0;

        gme_CanvasMain.GetComponent<Canvas>().worldCamera = Cl_UICamera.GetComponent<Camera>();
        gmeCanvas.GetComponent<Canvas>().worldCamera = Cl_UICamera.GetComponent<Camera>();

        // Only direct children are checked; both PanelL and PanelR must be found because both are
        // activated right after.
        foreach (Transform tras in Cl_UICamera.transform)
        {
            if (tras.transform.name == "PanelL")
            {
                L_UI = tras.gameObject;
                L_UI.GetComponent<Camera>().targetTexture = (RenderTexture)Resources.Load("RenderL");
            }
            else if (tras.transform.name == "PanelR")
            {
                R_UI = tras.gameObject;
                R_UI.GetComponent<Camera>().targetTexture = (RenderTexture)Resources.Load("RenderR");
            }
        }
        L_UI.SetActive(true);
        R_UI.SetActive(true);

        gmeCanvasHomeTongBu = GameObject.Find("CanvasLanguageChoice");
        // The position check skips a canvas already moved to its 3D spot. When it does move,
        // CanvasMain is hidden so the language choice canvas shows alone.
        if (gmeCanvasHomeTongBu != null && gmeCanvasHomeTongBu.transform.position != new Vector3(0, 0.781f, 0.59f))
        {
            gmeCanvasHomeTongBu.GetComponent<Canvas>().renderMode = RenderMode.WorldSpace;
            gmeCanvasHomeTongBu.GetComponent<Canvas>().sortingOrder = 0;
            gmeCanvasHomeTongBu.GetComponent<Canvas>().worldCamera = Cl_UICamera.GetComponent<Camera>();
            gmeCanvasHomeTongBu.transform.position = new Vector3(0, 0.781f, 0.59f);
            gmeCanvasHomeTongBu.transform.localScale = new Vector3(0.00353f, 0.00353f, 1);
            if (gme_CanvasMain != null)
                gme_CanvasMain.SetActive(false);
        }
    }

    /// <summary>
    /// The Mask child marks a canvas already converted, so each target is changed at most once.
    /// Containers are searched only one level deep; deeper descendants get no colliders.
    /// </summary>
    public void ChangeUIModel(GameObject Tar)
    {
        foreach (Transform tras in Tar.transform)
            if (tras.name == "Mask")
                return;

        foreach (Transform tras in Tar.transform) //伟大的父子遍历
        {
            if (tras.name == "XR_AcitveElement" || tras.name.StartsWith("Grid", System.StringComparison.Ordinal) || tras.name.StartsWith("Tree", System.StringComparison.Ordinal))//包含在特定容器子类的都加上
            {
                foreach (Transform tras1 in tras)
                {
                    if (tras1.GetComponent<Button>() != null)
                    {
                        AddBox(tras1.gameObject, "RayButton");
                    }
                    if (tras1.GetComponent<Slider>() != null)
                    {
                        AddBox(tras1.gameObject, "RayButton_Slider");
                    }
                    if (tras1.GetComponent<Scrollbar>() != null)
                    {
                        AddBox(tras1.gameObject, "RayButton_Scrollbar");
                    }
                    if (tras1.GetComponent<Text>() != null)
                    {
                        tras1.GetComponent<Text>().raycastTarget = false;
                    }
                }
            }
            if (tras.GetComponent<Button>() != null)
            {
                AddBox(tras.gameObject, "RayButton");
            }//最外层没有特定容器，可以再进行碰撞盒添加

            if (tras.GetComponent<Slider>() != null)
            {
                AddBox(tras.gameObject, "RayButton_Slider");
            }

            if (tras.GetComponent<Scrollbar>() != null)//特殊控件添加碰撞盒
            {
                AddBox(tras.gameObject, "RayButton_Scrollbar");
            }

            if (tras.GetComponent<Text>() != null)
            {
                tras.GetComponent<Text>().raycastTarget = false;
            }

        }
        // Created after the loops, so the marker itself is never scanned.
        GameObject gmeTemp = new GameObject();//保证物体向下追溯只遍历到这里就退出，只修改一次
        gmeTemp.name = "Mask";
        gmeTemp.transform.parent = Tar.transform;
    }


    /// <summary>
    /// The collider takes the rect's width and height in local units with zero depth, so the canvas
    /// scale shrinks it with the UI. A control matching several checks gets one collider per match
    /// and keeps the last tag. Each tag must be defined in the project or setting it throws.
    /// </summary>
    void AddBox(GameObject target, string type)
    {
        target.gameObject.AddComponent<BoxCollider>().size = new Vector3(target.GetComponent<RectTransform>().rect.width, target.GetComponent<RectTransform>().rect.height, 0);
        target.transform.tag = type;
    }



    public GameObject Instantiate3DText()
    {
        // The prefab path comes from Lab3D.str3DText under PrefabsMy. It spawns at (0, 0.1, 0)
        // using this object's rotation.
        return Instantiate(Resources.Load("PrefabsMy/" + Lab3D.str3DText), new Vector3(0, 0.1f, 0), transform.rotation) as GameObject;
    }




    public void OnCameraInit()
    {
        // Only raises the shared flag; anything waiting on camera setup reads it from Lab3D.
        Lab3D.isCameraInit = true;
    }


    public void sOnButtonClearClick()
    {
        // Delegates entirely to ClearAll.
        ClearAll();
    }
}
