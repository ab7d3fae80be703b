/*
 * Registers a draggable lab object with Lab3D and drives the gauge kedu, whose Y scale eases
 * toward a target value picked from the names of the colliders the object touches. Awake builds
 * the LabObject record. Start sets up the scene, camera and transform, then loads the display
 * texts. Each frame, Update maps the contact list to a temperature and, on a qualifying mouse
 * state, lets DependWDJ choose the target from the object's position. The sun button pins the two
 * glass panels, and five seconds later fun renames shuib and shuiw so that touching them reads as
 * hot and warm water.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


public partial class zizitaiyangnengresuiqi : MonoBehaviour
{
    public Transform kedu;
    public Transform shuiw;
    public Transform shuib;
    public GameObject sun;
    public Transform boli1;
    public Transform boli2;

    string cldname;

    /// <summary>
    /// Holds the names of colliders and triggers currently touching, one entry per enter event.
    /// Each exit removes only one matching entry, so two touching objects with the same name keep
    /// that name listed until both leave.
    /// </summary>
    ArrayList lst = new ArrayList();
    public float reshuiwendu;//热水温度
    public float wenshuiwendu; //温水温度
    public float lenshuiwendu;//冷水温度
    public float changwen;//常温水
    /// <summary>
    /// Target for kedu's Y scale; temperature values are used directly as scale units.
    /// </summary>
    float dangqianwendu;//当前水温
    float wendu;//当前传感器温度
    float speed;//刻度移动速度
    /// <summary>
    /// Set only when the sun button is pressed while a panel is out of range. While set, it stops
    /// DependWDJ and Update from changing the tip panel.
    /// </summary>
    bool isSun;
    GameObject gmeObjMain;
    LabObject labObj;
    /// <summary>
    /// Raised on a frame where the tip panel is seen open; the next frame with mouseState 1 closes
    /// the panel and lowers it.
    /// </summary>
    bool isSetTiShiFalse;
    public Text txtBtnSon;
    public Text txtBtnReset;
    string strWords1;
    string strWords2;
    string strWords3;
    string strWords4;
    string strWords5;

    /*初始值*/
    void Awake()
    {
        gmeObjMain = base.gameObject;

        // The post-increment counter gives each instance a distinct name, N and then N+1.
        gmeObjMain.name = "gmeObj_yangqiBPQ" + (Lab3D.ObjNameNO++);

        labObj = new LabObject();
        labObj.gmeObj = gmeObjMain;
        labObj.name = gmeObjMain.name;
        labObj.type = "Chem_YErBaCuO.PrefabObj.YBCO_object.cooling.zizitaiyangnengresuiqi";//类型名称
        labObj.prefabName = "Chem_YErBaCuO/Prefabs/YBCO_object/cooling/zizitaiyangnengresuiqi";//prefab名称  
        labObj.parentName = "";

        //相连关系
        Lab3D.LinkToProperty link;
        link = new Lab3D.LinkToProperty();
        link.linkType = "";
        link.linkNameSW = "";
        link.position = new Vector3(0f, 0f, 0f);
        link.ry = 0.026f;
        link.rangeMin.y = 0.01f;
        link.ryRevType = 1;
        link.yRevType = 1;
        labObj.linkToPropertys.Add(link);

        labObj.position0 = base.transform.position;
        labObj.scale0 = base.transform.localScale;
        labObj.eulerAngles0 = base.transform.eulerAngles;
        labObj.isRigidbody = true;
        labObj.isKinematic = false;
        labObj.isUseGravity = false;
        labObj.isCastShadows = true;

        labObj.limitPXType = 2;
        labObj.limitPYType = 2;
        labObj.limitPZType = 2;
        labObj.limitEXType = 0;
        labObj.limitEYType = 0;
        labObj.limitEZType = 0;
        // Drag limits: X from -0.75 to 0.75, Y from 0.01 to 0.43, and both bounds give Z as 0.
        labObj.limitMaxPosition = new Vector3(0.75f, 0.43f, 0f);
        labObj.limitMinPosition = new Vector3(-0.75f, 0.01f, 0f);
        labObj.limitMinEulerAngles = new Vector3(0f, 0f, 0f);

        Lab3D.labObjs.Add(labObj);

    }

    /*进场景*/
    void Start()
    {
        // ChangeLanguage loads its language file by currentSceneName at the end of Start, so this
        // must be set first.
        Lab3D.currentSceneName = "Chem_YErBaCuO/Scenes/YBCO_object/cooling/zizitaiyangnengresuiqi"; //场景名称
        Lab3D.currentSceneTitleName = "自制太阳能热水器"; //场景主题名称
        Lab3D.currentSceneNotesName = "Chem_YErBaCuO/Scenes/YBCO_object/cooling/zizitaiyangnengresuiqi"; //场景备注名称
        Lab3D.titleNamePY = "Chem_YErBaCuO/Scenes/TitleNames/yangqi"; //场景名称

        //设置摄像机初始位置
        Lab3D.labScene.initCameraPosition1 = new Vector3(-0f, 0.45f, -0.8f);
        Lab3D.labScene.initLookAtPosition1 = new Vector3(-0f, 0.25f, 0f);
        Lab3D.labScene.initfieldOfView1 = Lab3D.labScene.initFieldOfView1Value;
        Lab3D.labScene.backGroundColor1 = new Color(0.3137255f, 0.3137255f, 0.3137255f, 1f);

        Lab3D.labScene.iniTCamrea(GameObject.Find("Main Camera").GetComponent<Camera>(), 1);

        //记录初始位置
        initPosition = transform.position;

        initBoli1Position = boli1.position;
        initBoli2Position = boli2.position;

        initScale = kedu.localScale;

        labObj.gmeObj.transform.position = labObj.position0;
        labObj.gmeObj.transform.rotation = Quaternion.identity;
        // Rebuilding from identity applies the stored Euler angles once instead of on top of the
        // current rotation.
        labObj.gmeObj.transform.Rotate(labObj.eulerAngles0);
        labObj.gmeObj.transform.localScale = labObj.scale0;

        if (labObj.isRigidbody)
        {
            labObj.gmeObj.GetComponent<Rigidbody>().useGravity = labObj.isUseGravity;
            labObj.gmeObj.GetComponent<Rigidbody>().isKinematic = labObj.isKinematic;
        }

        //修正位置
        Lab3D.FixPosition(labObj);

        UpdateLinkByPropertys();

        // Runs after FixPosition so the link entry records the corrected position.
        UpdateLinkToPropertys();

        sun.SetActive(false);
        // The gauge target starts at room temperature.
        dangqianwendu = changwen;
        isSun = false;

        //加载语言包
        ChangeLanguage();
    }

    /*每帧*/
    void Update()
    {
        if (isSetTiShiFalse == true)
        {
            if (Lab3D.mouseState == 1)
            {
                TiShiCtrl.instance.SetGmeMessageFalse();
                isSetTiShiFalse = false;
            }
        }
        else if (TiShiCtrl.instance.gmePanelBody.activeSelf == true)
        {
            isSetTiShiFalse = true;
        }

        // Priority when several liquids touch at once: Bolu01, then LengShui, then Bolu02, else
        // room temperature. For example, touching LengShui and Bolu02 together reads lenshuiwendu.
        if (lst.IndexOf("Bolu01") >= 0)
        {
            wendu = reshuiwendu;
        }
        else if (lst.IndexOf("LengShui") >= 0)
        {
            wendu = lenshuiwendu;
        }
        else if (lst.IndexOf("Bolu02") >= 0)
        {
            wendu = wenshuiwendu;
        }
        else
        {
            wendu = changwen;
        }

        // The target changes only on frames where the object is on layer 8 and mouseState is 1;
        // otherwise the gauge keeps easing toward the last target.
        if (gmeObjMain.layer == 8 && Lab3D.mouseState == 1)
        {
            // A liquid whose value equals changwen is treated as no liquid.
            if (wendu != changwen)
            {
                DependWDJ();
            }
            else
            {
                if ((TiShiCtrl.instance.gmePanelBody.activeSelf == true) && !isSun)
                {
                    TiShiCtrl.instance.SetGmeMessageFalse();
                }
                dangqianwendu = changwen;
            }
            // Clearing isSun here limits its tip suppression to the first qualifying frame after
            // the sun button.
            isSun = false;
        }

        // Each second closes one third of the remaining gap. For example, scale 0.2, target 0.5
        // and deltaTime 0.02 give speed 0.1 and a new scale of 0.202.
        speed = (dangqianwendu - kedu.localScale.y) / 3;

        float v = kedu.localScale.y;
        v = v + speed * Time.deltaTime;
        // Clamping stops a long frame from overshooting the target. When speed is zero the else
        // branch leaves v as it is.
        if (speed > 0)
        {
            if (v > dangqianwendu)
            {
                v = dangqianwendu;
            }
        }
        else if (v < dangqianwendu)
        {
            v = dangqianwendu;
        }
        kedu.localScale = new Vector3(kedu.localScale.x, v, kedu.localScale.z);
    }

    public void DependWDJ()
    {
        float X = gmeObjMain.transform.position.x;
        float Y = gmeObjMain.transform.position.y;

        // Inner bands, e.g. X = 0.2: Y from 0.015 up to 0.335 shows strWords1 and offsets the
        // target by 0.1. Y between 0.0105 and 0.015 clears the tip and uses the exact value. Y at
        // or below 0.0105 shows strWords2 with the same offset.
        if ((X > -0.32f && X < -0.138f) || (X > 0.142f && X < 0.32f))
        {
            if (Y < 0.335f)
            {
                if (Y > 0.015f)
                {
                    if (!isSun)
                    {
                        TiShiCtrl.instance.TiShiMessageSet(strWords1);
                    }
                    // The offset goes upward for cold water and downward otherwise; a value of 0.6
                    // gives a target of 0.5.
                    if (wendu == lenshuiwendu)
                    {
                        dangqianwendu = wendu + 0.1f;
                    }
                    else
                    {
                        dangqianwendu = wendu - 0.1f;
                    }
                }
                else if (Y > 0.0105f)
                {
                    if (!isSun)
                    {
                        TiShiCtrl.instance.SetGmeMessageFalse();
                    }
                    dangqianwendu = wendu;
                }
                else
                {
                    // strWords2 is withheld while CameraMain_S.IsChange is set, but the target
                    // still gets the offset.
                    if (!CameraMain_S.IsChange && !isSun)
                    {
                        TiShiCtrl.instance.TiShiMessageSet(strWords2);
                    }
                    if (wendu == lenshuiwendu)
                    {
                        dangqianwendu = wendu + 0.1f;
                    }
                    else
                    {
                        dangqianwendu = wendu - 0.1f;
                    }
                }
            }
        }
        else if ((X > -0.335f && X <= -0.32f) || (X >= -0.138f && X < -0.13f)
            || (X > 0.125f && X <= 0.142f) || (X >= 0.32f && X < 0.335f))
        {
            // Edge bands change the target only between Y 0.01 and 0.015. Outside that height, and
            // outside all bands, the previous target is kept.
            if (Y > 0.01f && Y < 0.015f)
            {
                if (!isSun)
                {
                    TiShiCtrl.instance.TiShiMessageSet(strWords3);
                }
                if (wendu == lenshuiwendu)
                {
                    dangqianwendu = wendu + 0.1f;
                }
                else
                {
                    dangqianwendu = wendu - 0.1f;
                }
            }
        }
    }

    /*更新相连关系属性*/
    public void UpdateLinkByPropertys()
    {
    }

    /*更新被相连关系属性*/
    public void UpdateLinkToPropertys()
    {
        // Index 0 is the single link entry added in Awake.
        var link = labObj.linkToPropertys[0];
        link.position = labObj.gmeObj.transform.position;
    }

    /*根据属性更新被相连位置*/
    public void UpdateTransFormForLink()
    {
        // Each linked entry sets the position in turn, so with several entries the last one
        // decides. Sleep keeps the rigidbody from carrying motion into the new position.
        foreach (var linkTo in labObj.linkedTos)
        {
            labObj.gmeObj.GetComponent<Rigidbody>().Sleep();
            labObj.gmeObj.transform.position = linkTo.linkByProperty.position + linkTo.relativePosition;
        }
    }

    //碰撞道具进入时会进入  
    void OnTriggerEnter(Collider other)
    {
        // Triggers and collisions feed the same list that Update reads.
        lst.Add(other.name);
    }
    //碰撞道具离开时会进入  
    void OnTriggerExit(Collider other)
    {
        cldname = "";
        lst.Remove(other.name);
    }

    //碰撞道具进入时会进入  
    void OnCollisionEnter(Collision collision)
    {
        cldname = collision.collider.name;
        lst.Add(collision.collider.name);
    }
    //碰撞道具离开时会进入  
    void OnCollisionExit(Collision collision)
    {
        cldname = "";
        lst.Remove(collision.collider.name);
    }

    //阳光按钮
    public void buttonclick()
    {
        // If boli1 is left of -0.24 or boli2 is right of 0.24, the sun does not start. Only
        // strWords4 is shown, and isSun keeps later tips from replacing it.
        if (boli1.position.x < -0.24f || boli2.position.x > 0.24f)
        {
            isSun = true;
            TiShiCtrl.instance.TiShiMessageSet(strWords4);
            return;
        }

        sun.SetActive(true);
        isSun = false;
        TiShiCtrl.instance.TiShiMessageSet(strWords5);

        // Setting min and max to the current X pins each panel while the sun runs.
        boli1.GetComponent<TCControler>().max.x = boli1.position.x;
        boli1.GetComponent<TCControler>().min.x = boli1.position.x;
        boli1.GetComponent<TCControler>().Refresh();
        boli2.GetComponent<TCControler>().max.x = boli2.position.x;
        boli2.GetComponent<TCControler>().min.x = boli2.position.x;
        boli2.GetComponent<TCControler>().Refresh();

        // Moving to the current position over 5 seconds leaves the object in place; it times the
        // sun, and fun ends it.
        iTween.MoveTo(base.transform.gameObject, iTween.Hash("position", new Vector3(base.transform.position.x, base.transform.position.y, base.transform.position.z), "time", 5f, "oncomplete", "fun"));
    }

    private void fun()
    {
        // After renaming, these objects match the Bolu01 and Bolu02 checks in Update, so touching
        // them reads reshuiwendu and wenshuiwendu.
        shuib.name = "Bolu01";
        shuiw.name = "Bolu02";
        sun.SetActive(false);
        TiShiCtrl.instance.SetGmeMessageFalse();

        // Restored X ranges: boli1 from -0.505 to -0.22, boli2 from 0.22 to 0.505.
        boli1.GetComponent<TCControler>().max.x = -0.22f;
        boli1.GetComponent<TCControler>().min.x = -0.505f;
        boli1.GetComponent<TCControler>().Refresh();
        boli2.GetComponent<TCControler>().max.x = 0.505f;
        boli2.GetComponent<TCControler>().min.x = 0.22f;
        boli2.GetComponent<TCControler>().Refresh();
    }

    //重新加载场景
    public void buttonclick2()
    {
        // Reloading the active scene rebuilds its objects, resetting targets, names and panel
        // ranges.
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }

    //加载语言
    public void ChangeLanguage()
    {
        /*装载文档*/
        Lab3D.LoadLanguages(Lab3D.currentSceneName);

        /*需要使用的控件*/
        txtBtnSon.text = Lab3D.languagesDic["YBCO_object/cooling/fenjishu0051"];
        txtBtnReset.text = Lab3D.languagesDic["Public/zuzhuang10705116"];

        /*选中对象*/
        strWords1 = "YBCO_object/cooling/zizitaiyangnengresuiqi001";
        strWords2 = "YBCO_object/cooling/zizitaiyangnengresuiqi002";
        strWords3 = "YBCO_object/cooling/zizitaiyangnengresuiqi003";
        strWords4 = "YBCO_object/cooling/zizitaiyangnengresuiqi004";
        strWords5 = "YBCO_object/cooling/zizitaiyangnengresuiqi005";

        // Each key is replaced by its text from the dictionary loaded above, so from here on the
        // strWords fields hold display text.
        strWords1 = Lab3D.languagesDic[strWords1];
        strWords2 = Lab3D.languagesDic[strWords2];
        strWords3 = Lab3D.languagesDic[strWords3];
        strWords4 = Lab3D.languagesDic[strWords4];
        strWords5 = Lab3D.languagesDic[strWords5];
    }


}
