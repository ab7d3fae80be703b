/*
 * Keeps a draggable light beam between two endpoint children and registers it as a lab object
 * whose settings live in lists on a LabObjectOptics record. Awake builds the beam, the selection
 * strip and the arrow, fills the record and adds it to Lab3D.labObjs. Start then pushes the record
 * into the scene through PreparObjDatasForRun and registers program variables. Each frame Update
 * copies the live pose and endpoints back into the record. LateUpdate lets a mouse click or VR
 * trigger drag either endpoint, redraws through SetGuangXian_ and recentres the root on release
 * through ChongZhiZhongXin. SetPropertyPanel and ApplyPropertyPanel exchange the record with a
 * property panel by row position, so their row orders must stay in step.
 */
using UnityEngine;

/// <summary>
/// The root object's pivot is kept at the start endpoint. The beam itself is a child of the start
/// endpoint, so moving that endpoint carries the beam along and only its direction has to be
/// redrawn.
/// </summary>
public class _JianDanGuangXian_S : MonoBehaviour {
    private GameObject GuangXian;//光线
    private GameObject CubLineStar;//光线起点
    private GameObject CubLineEnd;//光线终点
    /// <summary>
    /// Laid from the start endpoint towards the end; its z scale is the endpoint distance times 50.
    /// </summary>
    private GameObject ForSelect;//光线用于选中的长条
    private GameObject JianTou;//箭头
    /// <summary>
    /// Endpoint last grabbed; its layer is set to AllTC again on release.
    /// </summary>
    private GameObject Obj;//raycast送过来的物体

    private float ForSelectScall;//sleetc面片长度

    /// <summary>
    /// True while an endpoint is being dragged; LateUpdate redraws the beam every frame while it is
    /// set, unless the end is bound.
    /// </summary>
    bool SetGuangXian = false;//拖动光线，raycast是否扫描到面片
    /// <summary>
    /// True from grabbing an endpoint until release; on release it disables the endpoint's
    /// TCControler and recentres the root.
    /// </summary>
    bool ChongZhi = false;//判断是否重置光线位置

    /// <summary>
    /// Read from GuangXianScript.YCXNumber when the panel is built; sets how many numeric entries
    /// the condition dropdown offers.
    /// </summary>
    private float YCXNum;//遇到条件判断数量表
        //运行时绑定物体
    private GameObject BangDingObj;
    /// <summary>
    /// Set by PreparObjDatasForRun from the chosen LED's display name; while IsBangDing is true,
    /// the end endpoint is moved onto BangDingPos every frame.
    /// </summary>
    private GameObject BangDingPos;
    bool IsBangDing = false;

    Ray ray;//射线
    RaycastHit hit;
    LayerMask Mask;
    /// <summary>
    /// Which camera mode the limit types were last set for: Is3D after orthographic, Is2D after
    /// perspective.
    /// </summary>
    private bool Is2D = false;
    private bool Is3D = false;

    LabObjectOptics labObj;//当前Lab对象
    private _GuangXian_S GuangXianScript;
    /// <summary>
    /// The TCControler of the endpoint being dragged, enabled on grab and disabled on release.
    /// </summary>
    private TCControler TC;
    //-------------------------------------------------------------------------------
    void Awake()
    {
        // Endpoints, strip and arrow are found by name prefix among the children, so the prefab
        // must hold children with these prefixes.
        CubLineStar = Lab3D.GetChildGameObjectStartsWith(gameObject, "CubLineStar");
        CubLineEnd = Lab3D.GetChildGameObjectStartsWith(gameObject, "CubLineEnd");
        ForSelect = Lab3D.GetChildGameObjectStartsWith(gameObject, "ForSelect");
        JianTou = Lab3D.GetChildGameObjectStartsWith(gameObject, "光纤_JianTou");

        //添加GuangXian
        GuangXian = (GameObject.Instantiate(Resources.Load("Prefabs/光纤/光纤_Prefab")) as GameObject);
        GuangXianScript = GuangXian.GetComponent<_GuangXian_S>();
        // The beam starts at the start endpoint, becomes its child and points at the end, so it
        // follows the start endpoint from then on.
        GuangXian.transform.position = CubLineStar.transform.position;
        GuangXian.transform.SetParent(CubLineStar.transform);
        GuangXian.transform.LookAt(CubLineEnd.transform.position);

        // Example: endpoints 0.4 apart give a strip z scale of 20.
        ForSelectScall = Vector3.Distance(CubLineStar.transform.position, CubLineEnd.transform.position) * 50;
        ForSelect.transform.localScale = new Vector3(1, 1, ForSelectScall);

        // The arrow sits halfway between the endpoints and faces the end.
        JianTou.transform.position = (CubLineStar.transform.position + CubLineEnd.transform.position)/2;
        JianTou.transform.LookAt(CubLineEnd.transform);

        labObj = new LabObjectOptics();
        labObj.gmeObj = gameObject;
        // Post-increment: with ObjNameNO at 4 the object is named JianDanGuangXian_4 and the
        // counter becomes 5, so the display name below starts at 光线 5.
        gameObject.name = "JianDanGuangXian_" + (Lab3D.ObjNameNO++);
        labObj.name = gameObject.name;
        // Endpoint names carry the object's numbered name, so endpoints of different beams get
        // different names.
        CubLineStar.name = gameObject.name + "CubLineStar";
        CubLineEnd.name = gameObject.name + "CubLineEnd";

        //显示名不能与已有对象重复
        int iNameAdd = 0;
        labObj.showName = "光线 " + (Lab3D.ObjNameNO + iNameAdd);
        // Each clash bumps the suffix and sets i to -1, which restarts the scan from the first
        // record, so the final name differs from every other record's. Example: if 光线 5 and 光线 6
        // are both taken, the suffix goes 0, 1, 2 and the name ends as 光线 7.
        for (int i = 0; i < Lab3D.labObjs.Count; i++)
        {
            if (Lab3D.labObjs[i] == labObj)
                continue;
            if (labObj.showName == Lab3D.labObjs[i].showName)
            {
                iNameAdd++;
                labObj.showName = "光线 " + (Lab3D.ObjNameNO + iNameAdd);
                i = -1;
            }
        }

        labObj.parentName = "";
        labObj.prefabName = "喇叭_Prefab";
        labObj.type = "光纤";
        labObj.iSelectOrder = 1;
        // Initial pose snapshot; the same values also go into x0 to dHeight0 below, which
        // PreparObjDatasForRun reads back.
        labObj.position0 = transform.position;
        labObj.eulerAngles0 = transform.eulerAngles;
        labObj.scale0 = transform.localScale;
        labObj.isCastShadows = true;
        labObj.isRigidbody = false;

        //Set Limit
        if (Camera.main.orthographic)
        {
            labObj.limitPXType = 0;
            labObj.limitPYType = 0;
            labObj.limitPZType = 0;
            Is3D = true;
        }
        else
        {
            labObj.limitPXType = 2;
            labObj.limitPYType = 2;
            labObj.limitPZType = 2;
            Is2D = true;
        }
        // Position limits are the desktop bounds inset by 1 on x, 1.25 on z, 2.01 at the bottom
        // and 1 at the top.
        labObj.limitMinPosition = new Vector3(Lab3D.labScene.desktopMin.x + 1, Lab3D.labScene.desktopMin.y + 2.01f, Lab3D.labScene.desktopMin.z + 1.25f);
        labObj.limitMaxPosition = new Vector3(Lab3D.labScene.desktopMax.x - 1, Lab3D.labScene.desktopMax.y - 1, Lab3D.labScene.desktopMax.z - 1.25f);
        labObj.limitEXType = 0;
        labObj.limitEYType = 0;
        labObj.limitEZType = 0;

        // List layout used everywhere else: vector3Dates holds start then end world positions, and
        // colorDates holds the tint. floatDates holds thickness, Value_ and arrow size. boolDates
        // feeds FZXBool, AngBool and JTBool, and optBoolDates feeds ZheShe_FanShe and ShuaiJian.
        // optFloatDates holds the condition count, and optStrDates holds the bound object's
        // display name.
        labObj.vector3Dates.Add(CubLineStar.transform.position);
        labObj.vector3Dates.Add(CubLineEnd.transform.position);
        labObj.colorDates.Add(GuangXian.GetComponent<MeshRenderer>().material.GetColor("_TintColor"));
        // Default thickness 0.3 and arrow size 1; the middle float is whatever Value_ the beam
        // script starts with.
        labObj.floatDates.Add(0.3f);
        labObj.floatDates.Add(GuangXianScript.Value_);
        labObj.floatDates.Add(1f);
        labObj.boolDates.Add(true);
        labObj.boolDates.Add(true);
        labObj.boolDates.Add(true);
        labObj.optBoolDates.Add(true);
        labObj.optBoolDates.Add(true);
        // -1 marks that no condition count is chosen; PreparObjDatasForRun turns it into
        // YCXSetBool = true.
        labObj.optFloatDates.Add(-1f);
        labObj.optStrDates.Add(Lab3D.strNoSelect);

        labObj.x0 = gameObject.transform.position.x;
        labObj.y0 = gameObject.transform.position.y;
        labObj.z0 = gameObject.transform.position.z;
        labObj.rx0 = gameObject.transform.eulerAngles.x;
        labObj.ry0 = gameObject.transform.eulerAngles.y;
        labObj.rz0 = gameObject.transform.eulerAngles.z;
        // Scale is stored as length from x, width from y and height from z.
        labObj.dLength0 = gameObject.transform.localScale.x;
        labObj.dWidth0 = gameObject.transform.localScale.y;
        labObj.dHeight0 = gameObject.transform.localScale.z;

        labObj.isMenuEnable = true;//在物体上右击弹菜单
        labObj.labMenu = new LabMenu();
        labObj.labMenu.menuPosition = new Vector3(0, 0, 0);
        labObj.labMenu.iCount = 2;
        labObj.labMenu.strMenu = new string[2];
        labObj.labMenu.iMenuState = new int[2];
        labObj.labMenu.isShowing = false;
        labObj.labMenu.strMenu[0] = "光纤设置";
        labObj.labMenu.iMenuState[0] = 2;
        labObj.labMenu.strMenu[1] = "";
        labObj.labMenu.iMenuState[1] = 2;
        labObj.settingDialogName = "Prop_Basic";//指定属性设置面板：基本

        // The record is added last, so the name scan above compared it only against records that
        // were already registered.
        Lab3D.labObjs.Add(labObj);
    }
    //---------------------------------
    void Start ()
    {
        // Runs first so that the runtime fields x to dHeight hold the values the variables below
        // start from.
        PreparObjDatasForRun();
        // Both endpoints are restored from the record, then the beam is redrawn and the root
        // recentred on the start endpoint.
        CubLineStar.transform.position = labObj.vector3Dates[0];
        CubLineEnd.transform.position = labObj.vector3Dates[1];
        SetGuangXian_();
        ChongZhiZhongXin();
        {
            // Registers nine program variables named after the display name; the three position
            // variables are typed Float and the rest have an empty type. Each starts with its
            // current value stored as both its initial and its current text.
            LabProgram.BL BL_; 
            BL_ = new LabProgram.BL();
            BL_.name = labObj.showName + "_X(_JDGXX)";
            BL_.strType = "Float";
            BL_.strNote = "光纤";
            BL_.strInitValue = labObj.x.ToString();
            BL_.strValue = BL_.strInitValue;
            LabProgram.BLs.Add(BL_);

            BL_ = new LabProgram.BL();
            BL_.name = labObj.showName + "_Y(_JDGXY)";
            BL_.strType = "Float";
            BL_.strNote = "光纤";
            BL_.strInitValue = labObj.y.ToString();
            BL_.strValue = BL_.strInitValue;
            LabProgram.BLs.Add(BL_);

            BL_ = new LabProgram.BL();
            BL_.name = labObj.showName + "_Z(_JDGXZ)";
            BL_.strType = "Float";
            BL_.strNote = "光纤";
            BL_.strInitValue = labObj.z.ToString();
            BL_.strValue = BL_.strInitValue;
            LabProgram.BLs.Add(BL_);

            BL_ = new LabProgram.BL();
            BL_.name = labObj.showName + "_rx(_JDGXrx)";
            BL_.strType = "";
            BL_.strNote = "光纤";
            BL_.strInitValue = labObj.rx.ToString();
            BL_.strValue = BL_.strInitValue;
            LabProgram.BLs.Add(BL_);

            BL_ = new LabProgram.BL();
            BL_.name = labObj.showName + "_ry(_JDGXry)";
            BL_.strType = "";
            BL_.strNote = "光线";
            BL_.strInitValue = labObj.ry.ToString();
            BL_.strValue = BL_.strInitValue;
            LabProgram.BLs.Add(BL_);

            BL_ = new LabProgram.BL();
            BL_.name = labObj.showName + "_rz(_JDGXrz)";
            BL_.strType = "";
            BL_.strNote = "光线";
            BL_.strInitValue = labObj.rz.ToString();
            BL_.strValue = BL_.strInitValue;
            LabProgram.BLs.Add(BL_);

            BL_ = new LabProgram.BL();
            BL_.name = labObj.showName + "_dLength(_JDGXdLength)";
            BL_.strType = "";
            BL_.strNote = "光纤";
            BL_.strInitValue = labObj.dLength.ToString();
            BL_.strValue = BL_.strInitValue;
            LabProgram.BLs.Add(BL_);

            BL_ = new LabProgram.BL();
            BL_.name = labObj.showName + "_dWidth(_JDGXdWidth)";
            BL_.strType = "";
            BL_.strNote = "光纤";
            BL_.strInitValue = labObj.dWidth.ToString();
            BL_.strValue = BL_.strInitValue;
            LabProgram.BLs.Add(BL_);

            BL_ = new LabProgram.BL();
            BL_.name = labObj.showName + "_dHeight(_JDGXdHeight)";
            BL_.strType = "";
            BL_.strNote = "光纤";
            BL_.strInitValue = labObj.dHeight.ToString();
            BL_.strValue = BL_.strInitValue;
            LabProgram.BLs.Add(BL_);
        }
    }                  

    //--------------------------------------------------------------
    void Update () {
        // Runs before the limit checks and FixPosition, so the record holds this frame's pose
        // before the limits are applied.
        DealObjDatasInUpdate_RuningAndPause();

        // Awake sets Is3D in orthographic view and Is2D in perspective view, so these blocks run
        // once per camera-mode change.
        if (Camera.main.orthographic)
        {
            if (Is2D)
            {
                labObj.limitPXType = 0;
                labObj.limitPYType = 0;
                labObj.limitPZType = 0;
                Is3D = true;
                Is2D = false;
            }
        }
        else
        {
            if (Is3D)
            {
                labObj.limitPXType = 2;
                labObj.limitPYType = 2;
                labObj.limitPZType = 2;
                Is3D = false;
                Is2D = true;
            }
        }

        Lab3D.FixPosition(labObj);
    }
    //------------------------------------------------------
    public virtual void PreparObjDatasForRun()
    {//得到运行时的初值
        // Resets the runtime values to the stored initial ones, then applies them to the
        // transform.
        labObj.x = labObj.x0;
        labObj.y = labObj.y0;
        labObj.z = labObj.z0;
        labObj.rx = labObj.rx0;
        labObj.ry = labObj.ry0;
        labObj.rz = labObj.rz0;
        labObj.dLength = labObj.dLength0;
        labObj.dHeight = labObj.dHeight0;
        labObj.dWidth = labObj.dWidth0;

        // The scale takes dWidth for y and dHeight for z, as Awake stored y into dWidth0 and z
        // into dHeight0.
        gameObject.transform.position = new Vector3(
            (float)labObj.x,
            (float)labObj.y,
            (float)labObj.z);
        gameObject.transform.eulerAngles = new Vector3(
            (float)labObj.rx,
            (float)labObj.ry,
            (float)labObj.rz);
        gameObject.transform.localScale = new Vector3(
            (float)labObj.dLength,
            (float)labObj.dWidth,
            (float)labObj.dHeight);

        // Only the end endpoint is placed here; Start restores the start endpoint separately.
        CubLineEnd.transform.position = labObj.vector3Dates[1];

        GuangXianScript.JGColor = labObj.colorDates[0];
        // The thickness drives the beam scale (×0.3) and the arrow size drives the arrow scale (×0.02).
        GuangXianScript.scale = labObj.floatDates[0] * 0.3f;
        GuangXianScript.Value_ = labObj.floatDates[1];
        GuangXianScript.FZXBool = labObj.boolDates[0];
        GuangXianScript.AngBool = labObj.boolDates[1];
        GuangXianScript.JTBool = labObj.boolDates[2];
        //以下设置光线是否折射反射
        GuangXianScript.ZheShe_FanShe = labObj.optBoolDates[0];
        GuangXianScript.ShuaiJian = labObj.optBoolDates[1];
        GuangXianScript.Scale_JT = labObj.floatDates[2] * 0.02f;
        // The same colour goes to the beam script and to the material's _TintColor.
        GuangXian.GetComponent<MeshRenderer>().material.SetColor("_TintColor", labObj.colorDates[0]);

        // Redraw and recentre after the end endpoint has moved and the settings have changed.
        SetGuangXian_();
        ChongZhiZhongXin();

        GuangXianScript.YCXInt = labObj.optFloatDates[0];
        // A value of -1 means no count was chosen; any other value leaves YCXSetBool false and
        // keeps YCXInt as given.
        if (labObj.optFloatDates[0] == -1)
        {
            GuangXianScript.YCXSetBool = true;
        }
        else
        {
            GuangXianScript.YCXSetBool = false;
        }

        //以下判断是否运行时绑定其他物体
        if (labObj.optStrDates[0] != Lab3D.strNoSelect)
        {
            // Finds the first record whose display name matches the stored choice. It locates that
            // record's scene object by object name and takes the child whose name starts with
            // 运行绑定位置. The return ends the method at that first match.
            for (int i = 0; i < Lab3D.labObjs.Count; i++)
            {
                if (labObj.optStrDates[0] == Lab3D.labObjs[i].showName)
                {
                    BangDingObj = GameObject.Find(Lab3D.labObjs[i].name);
                    BangDingPos = Lab3D.GetChildGameObjectStartsWith(BangDingObj, "运行绑定位置");
                    IsBangDing = true;
                    return;
                }
            }
        }
        else
        {
            // Clearing the choice stops the end endpoint from following the bound object.
            IsBangDing = false;
        }
    }

    //---------------------------------------------
    public virtual void DealObjDatasInUpdate_RuningAndPause()
    {
        // Writes the live pose back into the initial fields every frame, so a later
        // PreparObjDatasForRun or panel build starts from where the object now is.
        labObj.x0 = gameObject.transform.position.x;
        labObj.y0 = gameObject.transform.position.y;
        labObj.z0 = gameObject.transform.position.z;
        labObj.rx0 = gameObject.transform.eulerAngles.x;
        labObj.ry0 = gameObject.transform.eulerAngles.y;
        labObj.rz0 = gameObject.transform.eulerAngles.z;

        // Endpoint positions go back into the record for the same reason.
        labObj.vector3Dates[0] = CubLineStar.transform.position;
        labObj.vector3Dates[1] = CubLineEnd.transform.position;

        //运行时是否绑定其他物体
        if (IsBangDing == true && BangDingObj != null && BangDingPos != null)
        {
            CubLineEnd.transform.position = BangDingPos.transform.position;
            SetGuangXian_();
        }
    }

    /// <summary>
    /// Fills Lab3D.propertySets with twenty rows in a fixed order of headers, a separator and
    /// editable rows. ApplyPropertyPanel reads the rows back by index, so adding, removing or
    /// reordering a row here needs the same change there.
    /// </summary>
    void SetPropertyPanel()
    {
        // The count comes from the beam script at build time, so the dropdown matches its current
        // number of conditions.
        YCXNum = GuangXianScript.YCXNumber;
        {            
            Lab3D.propertySets.Clear();
            Lab3D.rectPropertyRect = new Rect(0, 0, 650, 331);
            Lab3D.PropertyContentHeight = 275;
            Lab3D.isPropertySetsFormHasInitButton = false;
            Lab3D.isPropertySetsFormHasBLButton = false;

            PropertySet propertySet;
            propertySet = new PropertySet();
            propertySet.strName = "";
            propertySet.strCenter = "基本";
            propertySet.strType = Lab3D.strTypeCenter;
            Lab3D.propertySets.Add(propertySet);

            propertySet = new PropertySet();
            propertySet.strName = "显示名";
            propertySet.strEnd = "";
            propertySet.strType = Lab3D.strTypeString;
            propertySet.strPlaceholder = "";
            propertySet.strProperty = labObj.showName;
            propertySet.isStrCannotEmpty = true;
            propertySet.isNameOrder = true;
            Lab3D.propertySets.Add(propertySet);

            propertySet = new PropertySet();
            propertySet.strName = "光线粗细(_JDGXQXCX)";
            propertySet.strEnd = "";
            propertySet.strType = "[F]";
            // Thickness and arrow size are edited between 0 and 1.
            propertySet.fProperty = labObj.floatDates[0];
            propertySet.dmin = 0;
            propertySet.dmax = 1;
            Lab3D.propertySets.Add(propertySet);

            propertySet = new PropertySet();
            propertySet.strName = "箭头大小(_JDGXJTDX)";
            propertySet.strEnd = "";
            propertySet.strType = "[F]";
            propertySet.fProperty = labObj.floatDates[2];
            propertySet.dmin = 0;
            propertySet.dmax = 1;
            Lab3D.propertySets.Add(propertySet);

            propertySet = new PropertySet();
            propertySet.strName = "是否显示";
            propertySet.strEnd = "";
            propertySet.strType = Lab3D.strTypeBoolean;
            propertySet.bProperty = labObj.boolDates[0];
            Lab3D.propertySets.Add(propertySet);

            propertySet = new PropertySet();
            propertySet.strName = "镜头折射-反射";
            propertySet.strEnd = "";
            propertySet.strType = Lab3D.strTypeBoolean;
            propertySet.bProperty = labObj.boolDates[1];
            Lab3D.propertySets.Add(propertySet);

            propertySet = new PropertySet();
            propertySet.strName = "箭头显示否";
            propertySet.strEnd = "";
            propertySet.strType = Lab3D.strTypeBoolean;
            propertySet.bProperty = labObj.boolDates[2];
            Lab3D.propertySets.Add(propertySet);

            propertySet = new PropertySet();
            propertySet.strName = "反射或折射(_JDGXFSHZS)";
            propertySet.strEnd = "";
            propertySet.strType = Lab3D.strTypeBoolean;
            propertySet.bProperty = labObj.optBoolDates[0];
            Lab3D.propertySets.Add(propertySet);

            propertySet = new PropertySet();
            propertySet.strName = "是否光学镜拉伸(_JDGXSFGXJLS)";
            propertySet.strEnd = "";
            propertySet.strType = Lab3D.strTypeBoolean;
            propertySet.bProperty = labObj.optBoolDates[1];
            Lab3D.propertySets.Add(propertySet);

            propertySet = new PropertySet();
            propertySet.strName = "条件数量(_JDGXTJSL)";
            propertySet.strEnd = "";
            propertySet.strType = "[S_D]";
            propertySet.strPlaceholder = "";
            // Offers 0 up to YCXNum and then strNoSelect as the last item. Example: YCXNum 2 gives
            // 0, 1, 2 and then the no-selection entry.
            for (int n = 0; n <= YCXNum + 1; n++)
            {
                string strItem = n.ToString();
                if (n == YCXNum + 1)
                {
                    strItem = Lab3D.strNoSelect;
                }
                propertySet.dropdownLists.Add(strItem);
            }
            // -1 is shown as the no-selection entry; any other value is shown as its number text.
            if (labObj.optFloatDates[0] == -1)
            {
                propertySet.strProperty = Lab3D.strNoSelect;
            }
            else
            {
                propertySet.strProperty = labObj.optFloatDates[0].ToString();
            }
            Lab3D.propertySets.Add(propertySet);

            propertySet = new PropertySet();
            propertySet.strName = "运行时绑定对象(_JDGXYXSBDDX)";
            propertySet.strEnd = "";
            propertySet.strType = "[S_D]";
            propertySet.strPlaceholder = "";
            propertySet.dropdownLists.Add(Lab3D.strNoSelect);
            // Only records of the four LED control types are offered, after the no-selection
            // entry; the choice is stored by display name.
            for (int i = 0; i < Lab3D.labObjs.Count; i++)
            {
                if (Lab3D.labObjs[i].type == "控件_白LED_BasicLab3D"
                    || Lab3D.labObjs[i].type == "控件_红LED_BasicLab3D"
                    || Lab3D.labObjs[i].type == "控件_蓝LED_BasicLab3D"
                    || Lab3D.labObjs[i].type == "控件_绿LED_BasicLab3D")
                {
                    propertySet.dropdownLists.Add(Lab3D.labObjs[i].showName);
                }
            }
            propertySet.strProperty = labObj.optStrDates[0];
            Lab3D.propertySets.Add(propertySet);
            //---------------------------------------
            propertySet = new PropertySet();
            propertySet.strName = "";
            propertySet.strCenter = "位置";
            propertySet.strType = Lab3D.strTypeCenter;
            Lab3D.propertySets.Add(propertySet);

            propertySet = new PropertySet();
            propertySet.strName = "x(_JDGXx)";
            propertySet.strEnd = "";
            propertySet.strType = Lab3D.strTypeDouble;
            propertySet.strPlaceholder = "";
            // Formatting with strNumberRule and parsing back rounds the shown value to that
            // format.
            propertySet.dProperty = double.Parse((labObj.x0).ToString(Lab3D.strNumberRule));
            propertySet.isStrCannotEmpty = true;
            propertySet.isdMinMax = true;
            // x is limited to -1..1 inclusive, y to 0..1 and z to -0.75..0.75.
            propertySet.dmin = -1;
            propertySet.isdminInclude = true;
            propertySet.dmax = 1;
            propertySet.isdmaxInclude = true;
            Lab3D.propertySets.Add(propertySet);

            propertySet = new PropertySet();
            propertySet.strName = "y(_JDGXy)";
            propertySet.strEnd = "";
            propertySet.strType = Lab3D.strTypeDouble;
            propertySet.strPlaceholder = "";
            propertySet.dProperty = double.Parse((labObj.y0).ToString(Lab3D.strNumberRule));
            propertySet.isStrCannotEmpty = true;
            propertySet.isdMinMax = true;
            propertySet.dmin = 0;
            propertySet.isdminInclude = true;
            propertySet.dmax = 1;
            propertySet.isdmaxInclude = true;
            Lab3D.propertySets.Add(propertySet);

            propertySet = new PropertySet();
            propertySet.strName = "z(_JDGXz)";
            propertySet.strEnd = "";
            propertySet.strType = Lab3D.strTypeDouble;
            propertySet.strPlaceholder = "";
            propertySet.dProperty = double.Parse((labObj.z0).ToString(Lab3D.strNumberRule));
            propertySet.isStrCannotEmpty = true;
            propertySet.isdMinMax = true;
            propertySet.dmin = -0.75;
            propertySet.isdminInclude = true;
            propertySet.dmax = 0.75;
            propertySet.isdmaxInclude = true;
            Lab3D.propertySets.Add(propertySet);

            propertySet = new PropertySet();
            propertySet.strType = Lab3D.strTypeLine;
            Lab3D.propertySets.Add(propertySet);

            propertySet = new PropertySet();
            propertySet.strName = "";
            propertySet.strCenter = "角度";
            propertySet.strType = Lab3D.strTypeCenter;
            Lab3D.propertySets.Add(propertySet);

            propertySet = new PropertySet();
            propertySet.strName = "rx(_JDGXrx)";
            propertySet.strEnd = "";
            propertySet.strType = Lab3D.strTypeDouble;
            propertySet.strPlaceholder = "";
            propertySet.dProperty = double.Parse((labObj.rx0).ToString(Lab3D.strNumberRule));
            propertySet.isStrCannotEmpty = true;
            propertySet.isdMinMax = true;
            // Angles accept -360 to 360 inclusive.
            propertySet.dmin = -360;
            propertySet.isdminInclude = true;
            propertySet.dmax = 360;
            propertySet.isdmaxInclude = true;
            Lab3D.propertySets.Add(propertySet);

            propertySet = new PropertySet();
            propertySet.strName = "ry(_JDGXry)";
            propertySet.strEnd = "";
            propertySet.strType = Lab3D.strTypeDouble;
            propertySet.strPlaceholder = "";
            propertySet.dProperty = double.Parse((labObj.ry0).ToString(Lab3D.strNumberRule));
            propertySet.isStrCannotEmpty = true;
            propertySet.isdMinMax = true;
            propertySet.dmin = -360;
            propertySet.isdminInclude = true;
            propertySet.dmax = 360;
            propertySet.isdmaxInclude = true;
            Lab3D.propertySets.Add(propertySet);

            propertySet = new PropertySet();
            propertySet.strName = "rz(_JDGXrz)";
            propertySet.strEnd = "";
            propertySet.strType = Lab3D.strTypeDouble;
            propertySet.strPlaceholder = "";
            propertySet.dProperty = double.Parse((labObj.rz0).ToString(Lab3D.strNumberRule));
            propertySet.isStrCannotEmpty = true;
            propertySet.isdMinMax = true;
            propertySet.dmin = -360;
            propertySet.isdminInclude = true;
            propertySet.dmax = 360;
            propertySet.isdmaxInclude = true;
            Lab3D.propertySets.Add(propertySet);
        }
    }
    //-------------------------------------------------------------
    void ApplyPropertyPanel()
    {
        //以下判断属性政治序号的变化
        {
            // Walks the rows with one cursor i in SetPropertyPanel's order. Row 0 is a header, 1
            // the name, 2 thickness and 3 arrow size. Rows 4 to 8 are the five switches, 9 the
            // condition count and 10 the binding. Row 11 is a header, 12 to 14 position, 15 a
            // separator, 16 a header and 17 to 19 the angles.
            int i = 0;
            {
                // Skips the 基本 header row.
                i++;
                labObj.showName = Lab3D.propertySets[i++].strProperty;
                labObj.floatDates[0] = Lab3D.propertySets[i++].fProperty;
                labObj.floatDates[2] = Lab3D.propertySets[i++].fProperty;
                // Steps back one row and reads the arrow-size row again. The colour and Value_
                // have no rows, so they keep their current values.
                labObj.floatDates[2] = Lab3D.propertySets[--i].fProperty;
                labObj.floatDates[1] = GuangXianScript.Value_;
                i++;
                labObj.boolDates[0] = Lab3D.propertySets[i++].bProperty;
                labObj.boolDates[1] = Lab3D.propertySets[i++].bProperty;
                labObj.boolDates[2] = Lab3D.propertySets[i++].bProperty;
                labObj.optBoolDates[0] = Lab3D.propertySets[i++].bProperty;
                labObj.optBoolDates[1] = Lab3D.propertySets[i++].bProperty;
                // The post-increment has already moved i past the count row, so the else branch
                // reads it again as i - 1. An entry like 2 is parsed back to 2; the no-selection
                // entry becomes -1.
                if (Lab3D.propertySets[i++].strProperty == Lab3D.strNoSelect)
                {
                    labObj.optFloatDates[0] = -1;
                }
                else
                {
                    labObj.optFloatDates[0] = int.Parse(Lab3D.propertySets[i - 1].strProperty);
                }
                labObj.optStrDates[0] = Lab3D.propertySets[i++].strProperty;
                // Skips the 位置 header row.
                i++;
                labObj.x0 = Lab3D.propertySets[i++].dProperty;
                labObj.y0 = Lab3D.propertySets[i++].dProperty;
                labObj.z0 = Lab3D.propertySets[i++].dProperty;
                // Two skips: the separator row and the "角度" header row.
                i++;
                i++;
                labObj.rx0 = Lab3D.propertySets[i++].dProperty;
                labObj.ry0 = Lab3D.propertySets[i++].dProperty;
                labObj.rz0 = Lab3D.propertySets[i++].dProperty;

                // Applies the edited values at once to the transform and the beam script, and
                // resolves the binding again.
                PreparObjDatasForRun();
            }
        }
    }

    //======================================================
    public void ChongZhiZhongXin()
    {
        // Moves the root to the start endpoint without moving anything visible. The four children
        // are detached with their world positions kept, the root moves, and they are reattached in
        // place. Moving the root while they are still attached would shift every child by the same
        // offset.
        CubLineStar.transform.SetParent(null, true);
        CubLineEnd.transform.SetParent(null, true);
        ForSelect.transform.SetParent(null, true);
        JianTou.transform.SetParent(null, true);
        this.gameObject.transform.position = CubLineStar.transform.position;
        CubLineStar.transform.SetParent(this.gameObject.transform, true);
        CubLineEnd.transform.SetParent(this.gameObject.transform, true);
        ForSelect.transform.SetParent(this.gameObject.transform, true);
        JianTou.transform.SetParent(this.gameObject.transform, true);
    }
    //---------------------------------------------
    public void SetGuangXian_()
    {
        // Points the beam at the end, then lays the strip from start to end and puts the arrow
        // halfway, facing the end. Example: start (0,0,0) and end (0,0,0.4) give a strip z scale
        // of 20 and an arrow at (0,0,0.2).
        GuangXian.transform.LookAt(CubLineEnd.transform.position);
        ForSelect.transform.position = CubLineStar.transform.position;
        ForSelect.transform.LookAt(CubLineEnd.transform);
        ForSelectScall = Vector3.Distance(CubLineStar.transform.position, CubLineEnd.transform.position) * 50;
        ForSelect.transform.localScale = new Vector3(1, 1, ForSelectScall);
        JianTou.transform.position = (CubLineStar.transform.position + CubLineEnd.transform.position) / 2;
        JianTou.transform.LookAt(CubLineEnd.transform);
    }

    //---------------------------------------------
    void LateUpdate()
    {
        //VR手柄按下，选中光线端点
        if (ShowLine.TriggerPressedThisFrame && ShowLine.UseObj != null)
        {
            // A VR trigger press grabs an endpoint only if it is one of this beam's two endpoints
            // and is tagged TCCanDrag; that endpoint's TCControler is enabled for the drag.
            if ((ShowLine.UseObj == CubLineStar || ShowLine.UseObj == CubLineEnd) && ShowLine.UseObj.tag == "TCCanDrag")
            {
                Obj = ShowLine.UseObj;
                TC = ShowLine.UseObj.GetComponent<TCControler>();
                TC.enabled = true;
                SetGuangXian = true;
                ChongZhi = true;
            }
        }

        //鼠标按下，选中光线端点
        if (Input.GetMouseButtonDown(0))
        {
            // The mouse ray reaches 1000 units and only hits colliders on the AllTC layer.
            ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            Mask = 1 << LayerMask.NameToLayer("AllTC");
            if (Physics.Raycast(ray, out hit, 1000, Mask.value))
            {
                if ((hit.collider.gameObject == CubLineStar || hit.collider.gameObject == CubLineEnd)
                    && hit.collider.gameObject.transform.tag == "TCCanDrag")
                {
                    Obj = hit.collider.gameObject;
                    TC = hit.collider.gameObject.GetComponent<TCControler>();
                    TC.enabled = true;
                    SetGuangXian = true;
                    ChongZhi = true;
                }
            }
        }

        //松开，结束拖动
        if (Input.GetMouseButtonUp(0) || (CameraMain_S.IsVR && ShowLine.TriggerReleasedThisFrame))
        {
            // A mouse release, or a trigger release in VR mode, ends the drag: the flags are
            // cleared, the controller is disabled and the root is recentred on the possibly moved
            // start endpoint.
            if (SetGuangXian)
            {
                // The grabbed endpoint is kept on the "AllTC" layer, which the mouse ray tests.
                Obj.layer = LayerMask.NameToLayer("AllTC");
                SetGuangXian = false;
            }
            if (ChongZhi)
            {
                TC.enabled = false;
                ChongZhi = false;
                ChongZhiZhongXin();
            }
        }

        // While dragging, the beam is redrawn every frame; a bound beam is redrawn from Update in
        // DealObjDatasInUpdate_RuningAndPause instead.
        if (SetGuangXian && !IsBangDing)
        {
            SetGuangXian_();
        }
    }
}
