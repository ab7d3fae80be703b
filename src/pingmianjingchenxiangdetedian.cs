/*
 * Drives a Unity scene for two mirror-image experiments chosen by shiYanNo. Start sets the shared
 * Lab3D camera defaults, scene names and UI text. Each frame, Update places two virtual copies of
 * lazhu1. Each copy is shown only when a ray from its camera to the copy first hits the
 * "flag"-layer collider named laZhu2. The button handlers show or hide pingmianjing, draw a line
 * between lazhu1 and lazhu2, reload the scene and switch the lights, and isSetBoLiBan keeps the
 * glass-plate button text in step with the mirror.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;



public class pingmianjingchenxiangdetedian : MonoBehaviour
{
    /// <summary>
    /// 激光显示光线预设体
    /// </summary>
    public Transform lineobject;
    public Transform lazhu1;
    public Transform lazhu2;
    public Transform pingmianjing;
    private float speed_SF;
    private float step_SF;

    private LineRenderer line;
    private bool isshow;
    public GameObject xiang;

    public Transform dot1;
    public Transform dot2;
    public Transform dot3;
    private RaycastHit objhit;
    private Ray _ray;
    /// <summary>
    /// Collects each line Transform that buttonclick1 instantiates; reloading the scene in
    /// buttonclick2 removes them along with everything else.
    /// </summary>
    private ArrayList lines;
    private Transform ts;

    public GameObject zhiche;
    /// <summary>
    /// 判断实验是什么
    /// </summary>
    public string shiYanNo;
    bool isFirstUpdate;
    /// <summary>
    /// True while pingmianjing is meant to be visible; buttonclick4 flips it and uses it to choose
    /// strLanguage3 or strLanguage4 for textBtnBoLiBan.
    /// </summary>
    bool isSetBoLiBan;
    public Text textBtnBoLiBan;

    public Transform virtualLaZhuAnotherCamera;
    public Transform virtualLaZhuLayer;
    public Ray ray1;
    public Ray ray2;
    public RaycastHit hit1;
    public RaycastHit hit2;

    /// <summary>
    /// Set by buttonclick5; while true, Update calls JD_Tools.CameraMove every frame, and the
    /// callback passed to it clears the flag.
    /// </summary>
    public bool isMoveCamera;
    public Transform _light;
    public Transform labRoomLight;
    public Text lightText;
    public Material virtualHuoMiao50;
    public Material virtualHuoMiao122;
    public ParticleSystem virtualParticle;
    public Transform yanShiQi;

    public TCControler lazhu2Tc;
    public TCControler zhiChiTc;

    public Transform cameraMain;
    public Transform cameraMainVR;

    //多语言
    public Text textLianXian;
    public Text textCeLiang;
    public Text textBtnReset;
    /// <summary>
    /// strLanguage1 and strLanguage2 hold the light button captions and only ChangeLanguage018
    /// fills them; strLanguage3 and strLanguage4 hold the glass-plate button captions.
    /// </summary>
    string strLanguage1;
    string strLanguage2;
    string strLanguage3;
    string strLanguage4;

    // Use this for initialization
    void Start()
    {
        lines = new ArrayList();
        // Camera defaults go into shared Lab3D.labScene state before the experiment branch, so
        // both experiments start from the same view.
        Lab3D.labScene.initCameraPosition1 = new Vector3(0f, 0.52f, -1.25f);
        Lab3D.labScene.initLookAtPosition1 = new Vector3(0f, 0.3f, 0f);
        Lab3D.labScene.initfieldOfView1 = Lab3D.labScene.initFieldOfView1Value;
        Lab3D.labScene.backGroundColor1 = new Color(0.3137255f, 0.3137255f, 0.3137255f, 1f);

        // Only the first branch calls iniTCamrea; if shiYanNo matches neither string, no scene
        // names or language text are set.
        if (shiYanNo=="基础平台_1-9平面镜成像的特点")
        { 
            Lab3D.currentSceneName = "SceneGroup_基础平台_1-9平面镜成像的特点";

            Lab3D.currentSceneTitleName = "平面镜成像的特点";

            Lab3D.currentSceneNotesName = "平面镜成像的特点";

            Lab3D.titleNamePY = "pingmianjingchenxiangdetedian";

            Lab3D.labScene.iniTCamrea(GameObject.Find("Lab3D_Camera").GetComponent<Camera>(), 1);

            // Language loading must come after Lab3D.currentSceneName is assigned, because it
            // picks the dictionary by that name.
            ChangeLanguage018();
        }

        else if (shiYanNo == "基础平台_1-17平面镜虚像特点拉柱方案")
        {
            Lab3D.currentSceneName = "SceneGroup_基础平台2_1-17平面镜虚像特点拉柱方案";
                                 
            Lab3D.currentSceneTitleName = "平面镜虚像特点拉柱方案";

            Lab3D.currentSceneNotesName = "平面镜虚像特点拉柱方案";
            
            Lab3D.titleNamePY = "pingmianjingchenxiangdetedian";         

            ChangeLanguage099();
        }
    }

    // Update is called once per frame
    void Update()
    {
        // Both paths give the VR camera a culling mask of every layer except the three named ones:
        // the ORs build their bits and ~ inverts them. cameraMain is looked up again every frame
        // unless CameraMain_S.IsChange is set.
        if (CameraMain_S.IsChange)
        {
            cameraMainVR = ShowLine.VR_Head.transform;
            cameraMainVR.GetComponent<Camera>().cullingMask = ~(1 << LayerMask.NameToLayer("ShiboqinFuzhi") | 1 << LayerMask.NameToLayer("ground") | 1 << LayerMask.NameToLayer("sideCollider"));
        }
        else
        {
            cameraMain = GameObject.Find("Lab3D_Camera").transform;
            if (CameraMain_S.IsVR)
            {
                cameraMainVR = ShowLine.VR_Head.transform;
                cameraMainVR.GetComponent<Camera>().cullingMask = ~(1 << LayerMask.NameToLayer("ShiboqinFuzhi") | 1 << LayerMask.NameToLayer("ground") | 1 << LayerMask.NameToLayer("sideCollider"));
            }
        }

        // Copying x and negating z reflects lazhu1 across the local z = 0 plane while each copy
        // keeps its own height; for example, lazhu1 at (0.1, y, -0.2) puts both copies at (0.1,
        // y', 0.2).
        virtualLaZhuAnotherCamera.localPosition = new Vector3(lazhu1.localPosition.x, virtualLaZhuAnotherCamera.localPosition.y, -lazhu1.localPosition.z);
        virtualLaZhuLayer.localPosition = new Vector3(lazhu1.localPosition.x, virtualLaZhuLayer.localPosition.y, -lazhu1.localPosition.z);

        if (cameraMain == null)
        {
            cameraMain = GameObject.Find("Lab3D_Camera").transform;
        }
        // Each ray aims from a camera at the last child of its virtual copy, so the test follows
        // that child rather than the copy's root.
        ray1 = new Ray(cameraMain.position, virtualLaZhuAnotherCamera.GetChild(virtualLaZhuAnotherCamera.childCount - 1).position - cameraMain.position);

        if (cameraMainVR != null)
        {
            ray2 = new Ray(cameraMainVR.position, virtualLaZhuLayer.GetChild(virtualLaZhuLayer.childCount - 1).position - cameraMainVR.position);
        }

        // The mask limits the cast to the "flag" layer, so the copy shows only when the nearest
        // flag collider along the ray is named laZhu2; ray2 keeps its last value while
        // cameraMainVR is null.
        if (Physics.Raycast(ray2, out hit2, Mathf.Infinity, 1 << LayerMask.NameToLayer("flag")) && hit2.collider.name == "laZhu2")
        {
            virtualLaZhuLayer.gameObject.SetActive(true);
        }
        else
        {
            virtualLaZhuLayer.gameObject.SetActive(false);
        }

        // The added cameraMain.position.z < 0 check shows this copy only while the main camera is
        // on the negative-z side.
        if (Physics.Raycast(ray1, out hit1, Mathf.Infinity, 1 << LayerMask.NameToLayer("flag")) && hit1.collider.name == "laZhu2" && cameraMain.position.z < 0f)
        {
            virtualLaZhuAnotherCamera.gameObject.SetActive(true);
        }
        else
        {
            virtualLaZhuAnotherCamera.gameObject.SetActive(false);
        }

        if (Lab3D.mouseState == 0)
        {
            lazhu2.gameObject.layer = 0;
        }

        // Snapping needs both a gap under 0.02 units and Lab3D.mouseState 0. For example, offset
        // (0.01, 0, 0.015), about 0.018, snaps, while (0.02, 0, 0.01), about 0.022, does not. The
        // target is always virtualLaZhuAnotherCamera, even when only the other copy is visible.
        Vector3 offset = lazhu2.localPosition - virtualLaZhuAnotherCamera.localPosition;
        //远望拉竿可将虚拟拉竿矫正
        if (offset.magnitude < 0.02f && Lab3D.mouseState == 0)
        {
            lazhu2Tc.localPosition = virtualLaZhuAnotherCamera.localPosition;
        }

        if (isMoveCamera)
        {
            JD_Tools.CameraMove(new Vector3(0.05f, 0.55f, 0), Vector3.zero, () => { isMoveCamera = false; }, 5, 5);
        }
    }

    /// <summary>
    /// Hides the lazhu and virtual-copy children, turns off both lazhu colliders and hides
    /// pingmianjing, then draws a two-point line from lazhu1 to lazhu2 at height 0.001;
    /// buttonclick3 turns these back on.
    /// </summary>
    public void buttonclick1()
    {
        lazhu2.GetChild(0).gameObject.SetActive(false);
        lazhu1.GetChild(0).gameObject.SetActive(false);

        //虚拟拉柱关闭
        virtualLaZhuAnotherCamera.GetChild(0).gameObject.SetActive(false);

        virtualLaZhuAnotherCamera.GetChild(1).gameObject.SetActive(false);

        virtualLaZhuLayer.GetChild(0).gameObject.SetActive(false);
        virtualLaZhuLayer.GetChild(1).gameObject.SetActive(false);

        lazhu1.GetChild(1).gameObject.SetActive(false);
        //添加光线预设体
        ts = Instantiate(lineobject, lineobject.localPosition, Quaternion.identity, yanShiQi);
        line = ts.GetComponent<LineRenderer>();
        line.SetVertexCount(2);
        line.SetPosition(0, new Vector3(lazhu1.localPosition.x, 0.001f, lazhu1.localPosition.z));
        line.SetPosition(1, new Vector3(lazhu2.localPosition.x, 0.001f, lazhu2.localPosition.z));
        //预设体加入集合
        lines.Add(ts);
        lazhu1.GetComponent<BoxCollider>().enabled = false;
        lazhu2.GetComponent<BoxCollider>().enabled = false;
        ts.localPosition = new Vector3(0, 0, 0);
        ts.localEulerAngles = new Vector3(0, 0f, 0);

        //平面镜消失
        pingmianjing.gameObject.SetActive(false);
        // Clearing isSetBoLiBan keeps the next buttonclick4 press in step with the mirror that was
        // just hidden.
        isSetBoLiBan = false;
        textBtnBoLiBan.text = strLanguage4;
    }

    public void buttonclick2()
    {
        // Reloading the active scene by name resets all state, including lines drawn by
        // buttonclick1.
        UnityEngine.SceneManagement.SceneManager.LoadScene(UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
    }

    public void buttonclick3()
    {
        //显示平面镜
        pingmianjing.gameObject.SetActive(true);

        //拉柱可以点击
        lazhu1.GetChild(0).gameObject.SetActive(true);
        lazhu1.GetChild(1).gameObject.SetActive(true);
        lazhu1.GetComponent<BoxCollider>().enabled = true;
        lazhu2.GetChild(0).gameObject.SetActive(true);
        lazhu2.GetComponent<BoxCollider>().enabled = true;
        virtualLaZhuAnotherCamera.GetChild(0).gameObject.SetActive(true);
        virtualLaZhuAnotherCamera.GetChild(1).gameObject.SetActive(true);

        virtualLaZhuLayer.GetChild(0).gameObject.SetActive(true);
        virtualLaZhuLayer.GetChild(1).gameObject.SetActive(true);

        // zhiChiTc keeps x at -0.3 and takes zhiche's z; y is 100 here, while buttonclick5 uses
        // 0.003.
        zhiChiTc.localPosition = new Vector3(-0.3f, 100f, zhiche.transform.localPosition.z);
    }


    public void buttonclick4()
    {
        // The flag is toggled before branching. Showing goes through buttonclick3, which also
        // turns the lazhu children and colliders back on, while hiding affects only pingmianjing.
        isSetBoLiBan = !isSetBoLiBan;
        if (isSetBoLiBan)
        {
            buttonclick3();
        }
        else
        {
            pingmianjing.gameObject.SetActive(false);
        }
        textBtnBoLiBan.text = isSetBoLiBan ? strLanguage3 : strLanguage4;
    }

    public void buttonclick5()
    {
        // Forcing true before buttonclick4 makes its toggle land on false, so this path always
        // hides pingmianjing and shows strLanguage4, whatever the earlier state.
        isSetBoLiBan = true;
        buttonclick4();

        isMoveCamera = true;
        zhiChiTc.localPosition = new Vector3(-0.3f, 0.003f, zhiche.transform.localPosition.z);
    }


    /// <summary>
    /// 点击关灯按钮
    /// </summary>
    public void OnClickCloseLightButton()
    {
        if (labRoomLight == null)
        {
            // The room light is looked up lazily and kept once found; if the child is still
            // missing, the null checks below skip it.
            labRoomLight = GameObject.Find("Lab3D_Room").transform.Find("13-1");
        }

        // _light's own active state decides the direction, and the room light and particle
        // material follow it: off uses strLanguage2 and virtualHuoMiao122, on uses strLanguage1
        // and virtualHuoMiao50.
        if (_light.gameObject.activeSelf)
        {

            _light.gameObject.SetActive(false);
            if (labRoomLight != null)
            {
                labRoomLight.gameObject.SetActive(false);
            }
            lightText.text = strLanguage2;
            virtualParticle.GetComponent<Renderer>().material = virtualHuoMiao122;
        }
        else
        {
            _light.gameObject.SetActive(true);
            if (labRoomLight != null)
            {
                labRoomLight.gameObject.SetActive(true);
            }
            lightText.text = strLanguage1;
            virtualParticle.GetComponent<Renderer>().material = virtualHuoMiao50;
        }
    }

    /// <summary>
    /// 改变语言
    /// </summary>
    public void ChangeLanguage018()
    {
        // Expects currentSceneName already set by Start and each listed key present in
        // Lab3D.languagesDic.
        Lab3D.LoadLanguages(Lab3D.currentSceneName);

        textLianXian.text = Lab3D.languagesDic["光路演示"];
        textCeLiang.text = Lab3D.languagesDic["测量虚像"];
        textBtnReset.text = Lab3D.languagesDic["重置实验"];     

        strLanguage1 = Lab3D.languagesDic["开灯"];
        strLanguage2 = Lab3D.languagesDic["关灯"];
        lightText.text = strLanguage1;
        strLanguage3 = Lab3D.languagesDic["显示玻璃板"];
        strLanguage4 = Lab3D.languagesDic["隐藏玻璃板"];
        textBtnBoLiBan.text = strLanguage3;
    }

    /// <summary>
    /// Same as ChangeLanguage018 without the light captions, so lightText and strLanguage1 and
    /// strLanguage2 are left as they were.
    /// </summary>
    public void ChangeLanguage099()
    {
        Lab3D.LoadLanguages(Lab3D.currentSceneName);

        textLianXian.text = Lab3D.languagesDic["光路演示"];
        textCeLiang.text = Lab3D.languagesDic["测量虚像"];
        textBtnReset.text = Lab3D.languagesDic["重置实验"];
        strLanguage3 = Lab3D.languagesDic["显示玻璃板"];
        strLanguage4 = Lab3D.languagesDic["隐藏玻璃板"];
        textBtnBoLiBan.text = strLanguage3;     
    }

    /// <summary>
    /// Clears isMoveCamera, the same effect as the callback passed to JD_Tools.CameraMove in
    /// Update.
    /// </summary>
    void ra()
    {
        isMoveCamera = false;
    }

}
