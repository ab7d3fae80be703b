/*
 * Sets up a light-source lab object. Awake spawns the GuangXian prefab as a child aimed along this
 * object's forward axis, builds a LabObjectOptics record with default data lists and registers it
 * in Lab3D.labObjs. Start pushes that record onto the transform and the _GuangXian_S script, then
 * publishes nine program variables. Each frame the transform is copied back into the record's
 * x0…rz0 fields, the position limit types follow the camera projection, and FixPosition is
 * applied. SetPropertyPanel and ApplyPropertyPanel exchange the record with Lab3D.propertySets by
 * fixed row position, so the two must be edited together.
 */
using UnityEngine;
using static Lab3D;

public class _JiGuangBi_S : MonoBehaviour
{
    /// <summary>
    /// xin is the child found by name prefix in Awake and GuangXian is the spawned prefab instance;
    /// PreparObjDatasForRun gives both materials the record's colour.
    /// </summary>
    GameObject GuangXian, xin;
    /// <summary>
    /// Remember which projection the limit types were last set for, so Update rewrites them only
    /// when Camera.main.orthographic flips; an orthographic camera sets Is3D and a perspective one
    /// sets Is2D.
    /// </summary>
    bool Is2D, Is3D;

    /// <summary>
    /// Refreshed from GuangXianScript.YCXNumber every frame; SetPropertyPanel uses it to size the
    /// dropdown row.
    /// </summary>
    float YCXNum;
    /// <summary>
    /// The record shared with Lab3D.labObjs. It holds start values (x0…rz0, dLength0…) and run
    /// values (x…rz, dLength…), which PreparObjDatasForRun copies from the former.
    /// </summary>
    LabObjectOptics labObj;

    _GuangXian_S GuangXianScript;

    // Use this for initialization
    void Awake()
    {
        // Awake needs a child whose name starts with "xin", because the GuangXian placement below
        // reads its transform.
        xin = GetChildGameObjectStartsWith(gameObject, "xin");
        GuangXian = Instantiate(Resources.Load("GuangXian")) as GameObject;
        GuangXianScript = GuangXian.GetComponent<_GuangXian_S>();

        GuangXian.transform.position = xin.transform.position;
        // The rotation turns xin's -up direction onto this object's forward axis, so the spawned
        // beam points where the device faces. Parenting afterwards keeps that world pose.
        GuangXian.transform.rotation = Quaternion.FromToRotation( -xin.transform.up, this.transform.forward);
        GuangXian.transform.SetParent(gameObject.transform);

        labObj = new LabObjectOptics();
        labObj.gmeObj = gameObject;
        // ObjNameNO is post-incremented, so the object name uses the old value and the showName
        // candidate below uses the new one. For example, with ObjNameNO at 4 the object becomes
        // JiGuangBi4 and the first candidate suffix is 5.
        gameObject.name = "JiGuangBi" + ObjNameNO++;
        labObj.name = gameObject.name;

        int iNameNo = 0;
        labObj.showName = "光线" + (ObjNameNO + iNameNo);
        // On a clash with any registered showName the suffix is bumped and i is set to -1, so the
        // scan restarts from index 0, because the new name could match an earlier entry. The
        // record is not in the list yet, so the ReferenceEquals test excludes nothing in this
        // call.
        for (int i = 0; i < Lab3D.labObjs.Count; i++)
        {
            if (!ReferenceEquals(Lab3D.labObjs[i], labObj) && labObj.showName == Lab3D.labObjs[i].showName)
            {
                iNameNo++;
                labObj.showName = "光线" + (ObjNameNO + iNameNo);
                i = -1;
            }
        }

        labObj.parentName = "";
        labObj.prefabName = "_JiGuangBi";
        labObj.type = LabObject.GUANGXIAN;
        labObj.iSelectOrder = 0;

        labObj.position0 = transform.position;
        labObj.eulerAngles0 = transform.eulerAngles;
        labObj.scale0 = transform.localScale;
        labObj.isCastShadows = true;
        labObj.isRigidbody = false;

        // Limit type 0 is used with an orthographic camera and 2 with a perspective one; Update
        // repeats the same choice whenever the projection changes.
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
        // The allowed position box is the desktop bounds shrunk by fixed margins: 1 on each x
        // side, 2.01 above the bottom and 1 below the top on y, and 1.25 on each z side.
        labObj.limitMinPosition = new Vector3(labScene.desktopMin.x + 1f, labScene.desktopMin.y + 2.01f, labScene.desktopMin.z + 1.25f);
        labObj.limitMaxPosition = new Vector3(labScene.desktopMax.x - 1f, labScene.desktopMax.y - 1f, labScene.desktopMax.z - 1.25f);
        labObj.limitEXType = 0;
        labObj.limitEYType = 0;
        labObj.limitEZType = 0;

        // Other methods read these list slots by index. colorDates[0] is the tint, floatDates[0]
        // (0.3) feeds the script's scale, floatDates[1] keeps the script's current Value_, and
        // floatDates[2] (1) backs the second slider row. The three boolDates and two optBoolDates
        // all start true, and optFloatDates[0] = -1 marks the default mode.
        labObj.colorDates.Add(GuangXian.GetComponent<MeshRenderer>().material.GetColor("_TintColor"));

        labObj.floatDates.Add(0.3f);
        labObj.floatDates.Add(GuangXianScript.Value_);
        labObj.floatDates.Add(1f);

        labObj.boolDates.Add(true);
        labObj.boolDates.Add(true);
        labObj.boolDates.Add(true);
        for (int j = 0; j < 2; j++)
        {
            labObj.optBoolDates.Add(true);
        }
        labObj.optFloatDates.Add(-1f);

        // The start values come from the transform as placed; PreparObjDatasForRun later copies
        // them into the run values and back onto the transform.
        labObj.x0 = gameObject.transform.position.x;
        labObj.y0 = gameObject.transform.position.y;
        labObj.z0 = gameObject.transform.position.z;

        labObj.rx0 = gameObject.transform.eulerAngles.x;
        labObj.ry0 = gameObject.transform.eulerAngles.y;
        labObj.rz0 = gameObject.transform.eulerAngles.z;

        // Scale x, y and z become length, width and height in that order, matching how
        // PreparObjDatasForRun rebuilds localScale.
        labObj.dLength0 = gameObject.transform.localScale.x;
        labObj.dWidth0 = gameObject.transform.localScale.y;
        labObj.dHeight0 = gameObject.transform.localScale.z;
        labObj.isMenuEnable = true;

        // The menu has two entries, both with state 2, and iCount matches the length of both
        // arrays.
        labObj.labMenu = new LabMenu();
        labObj.labMenu.menuPosition = new Vector3(0, 0, 0);
        labObj.labMenu.iCount = 2;
        labObj.labMenu.strMenu = new string[2];
        labObj.labMenu.iMenuState = new int[2];
        labObj.labMenu.isShowing = false;
        labObj.labMenu.strMenu[0] = "设置属性";
        labObj.labMenu.iMenuState[0] = 2;
        labObj.labMenu.strMenu[1] = "删除";
        labObj.labMenu.iMenuState[1] = 2;

        labObj.settingDialogName = "GuangXianDialog";

        // The record is added last, after every field is filled and after the duplicate-name scan,
        // which relies on the record not yet being in the list.
        Lab3D.labObjs.Add(labObj);
    }

    // Use this for initialization
    void Start()
    {
        // The run values x…dHeight are set only by PreparObjDatasForRun, so it has to run before
        // the variables below read them.
        PreparObjDatasForRun();

        LabProgram.BL bL;

        // Each BL exposes one run value to LabProgram under showName plus a suffix such as ".x".
        // The current value is stored as a string in both strInitValue and strValue.
        bL = new LabProgram.BL();
        bL.name = labObj.showName + ".x";
        bL.strType = "Float";
        bL.strInitValue = labObj.x.ToString();
        bL.strValue = bL.strInitValue;
        bL.strNote = "光线1 x坐标";
        LabProgram.BLs.Add(bL);

        bL = new LabProgram.BL();
        bL.name = labObj.showName + ".y";
        bL.strType = "Float";
        bL.strInitValue = labObj.y.ToString();
        bL.strValue = bL.strInitValue;
        bL.strNote = "光线1 y坐标";
        LabProgram.BLs.Add(bL);

        bL = new LabProgram.BL();
        bL.name = labObj.showName + ".z";
        bL.strType = "Float";
        bL.strInitValue = labObj.z.ToString();
        bL.strValue = bL.strInitValue;
        bL.strNote = "光线1 z坐标";
        LabProgram.BLs.Add(bL);

        bL = new LabProgram.BL();
        bL.name = labObj.showName + ".rx";
        bL.strType = "Float";
        bL.strInitValue = labObj.rx.ToString();
        bL.strValue = bL.strInitValue;
        bL.strNote = "光线1 X方向旋转";
        LabProgram.BLs.Add(bL);

        bL = new LabProgram.BL();
        bL.name = labObj.showName + ".ry";
        bL.strType = "Float";
        bL.strInitValue = labObj.ry.ToString();
        bL.strValue = bL.strInitValue;
        bL.strNote = "光线1 Y方向旋转";
        LabProgram.BLs.Add(bL);

        bL = new LabProgram.BL();
        bL.name = labObj.showName + ".rz";
        bL.strType = "Float";
        bL.strInitValue = labObj.rz.ToString();
        bL.strValue = bL.strInitValue;
        bL.strNote = "光线1 Z方向旋转";
        LabProgram.BLs.Add(bL);

        bL = new LabProgram.BL();
        bL.name = labObj.showName + ".dLength";
        bL.strType = "Float";
        bL.strInitValue = labObj.dLength.ToString();
        bL.strValue = bL.strInitValue;
        bL.strNote = "光源长度";
        LabProgram.BLs.Add(bL);

        bL = new LabProgram.BL();
        bL.name = labObj.showName + ".dWidth";
        bL.strType = "Float";
        bL.strInitValue = labObj.dWidth.ToString();
        bL.strValue = bL.strInitValue;
        bL.strNote = "光源宽度";
        LabProgram.BLs.Add(bL);

        bL = new LabProgram.BL();
        bL.name = labObj.showName + ".dHeight";
        bL.strType = "Float";
        bL.strInitValue = labObj.dHeight.ToString();
        bL.strValue = bL.strInitValue;
        bL.strNote = "光源高度";
        LabProgram.BLs.Add(bL);
    }

    // Update is called once per frame
    void Update()
    {
        // Copying the live transform into the start fields first means that dragging the object
        // changes what a later PreparObjDatasForRun restores.
        DealObjDatasInUpdate_RuningAndPause();

        // The limit types are rewritten only on a change of projection; the Is2D/Is3D pair stops
        // this from repeating every frame.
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
        else if (Is3D)
        {
            labObj.limitPXType = 2;
            labObj.limitPYType = 2;
            labObj.limitPZType = 2;
            Is3D = false;
            Is2D = true;
        }

        // FixPosition receives the record after its limit types are current for this frame.
        FixPosition(labObj);
    }

    /// <summary>
    /// Resets the run values to the start values and rebuilds the transform from them. It then
    /// pushes every data slot onto the GuangXian script and both materials. Start calls it, and so
    /// does the end of ApplyPropertyPanel.
    /// </summary>
    public virtual void PreparObjDatasForRun()
    {
        labObj.x = labObj.x0;
        labObj.y = labObj.y0;
        labObj.z = labObj.z0;
        labObj.rx = labObj.rx0;
        labObj.ry = labObj.ry0;
        labObj.rz = labObj.rz0;

        labObj.dLength = labObj.dLength0;
        labObj.dHeight = labObj.dHeight0;
        labObj.dWidth = labObj.dWidth0;

        gameObject.transform.position = new Vector3((float)labObj.x, (float)labObj.y, (float)labObj.z);
        gameObject.transform.eulerAngles = new Vector3((float)labObj.rx, (float)labObj.ry, (float)labObj.rz);
        gameObject.transform.localScale = new Vector3((float)labObj.dLength, (float)labObj.dWidth, (float)labObj.dHeight);

        GuangXianScript.JGColor = labObj.colorDates[0];
        GuangXianScript.JTColor = labObj.colorDates[0];
        // The stored value is scaled by 0.3 on its way to the script, so the default 0.3 gives
        // 0.09 and the slider maximum of 1 gives 0.3.
        GuangXianScript.scale = labObj.floatDates[0] * 0.3f;
        GuangXianScript.Value_ = labObj.floatDates[1];
        GuangXianScript.FZXBool = labObj.boolDates[0];
        GuangXianScript.AngBool = labObj.boolDates[1];
        GuangXianScript.JTBool = labObj.boolDates[2];
        GuangXianScript.ZheShe_FanShe = labObj.optBoolDates[0];
        GuangXianScript.ShuaiJian = labObj.optBoolDates[1];

        GuangXian.GetComponent<MeshRenderer>().material.SetColor("_TintColor", labObj.colorDates[0]);
        xin.GetComponent<MeshRenderer>().material.SetColor("_TintColor", labObj.colorDates[0]);

        // -1 marks the default mode, and only then is YCXSetBool true. Any other value, such as 2
        // picked in the dropdown, goes to YCXInt with YCXSetBool false.
        GuangXianScript.YCXInt = labObj.optFloatDates[0];
        if (labObj.optFloatDates[0] != -1)
            GuangXianScript.YCXSetBool = false;
        else GuangXianScript.YCXSetBool = true;
    }

    public virtual void DealObjDatasInUpdate_RuningAndPause()
    {
        // Only position and rotation are read back; the scale start values stay as Awake set them.
        labObj.x0 = gameObject.transform.position.x;
        labObj.y0 = gameObject.transform.position.y;
        labObj.z0 = gameObject.transform.position.z;

        labObj.rx0 = gameObject.transform.eulerAngles.x;
        labObj.ry0 = gameObject.transform.eulerAngles.y;
        labObj.rz0 = gameObject.transform.eulerAngles.z;

        // Keeps the count the script reports, so the dropdown matches it the next time the panel
        // is built.
        YCXNum = GuangXianScript.YCXNumber;
    }

    //从PropertyPanel的PropertyRects和物体的labObj（以labObj优先）中得到PropertySets

    void SetPropertyPanel()
    {
        PropertySet _PropertySet;

        // The panel is rebuilt from empty, in a fixed row order that ApplyPropertyPanel walks by
        // index. Row 0 is a title, 1 the name, 2–3 sliders, 4–8 bools and 9 the dropdown. Row 10
        // is a title, 11–13 position, 14 blank, 15 a title and 16–18 rotation.
        Lab3D.propertySets.Clear();

        Lab3D.rectPropertyRect = new Rect(0, 0, 450, 18 * 17);
        Lab3D.PropertyContentHeight = 250;
        Lab3D.isPropertySetsFormHasInitButton = false;
        Lab3D.isPropertySetsFormHasBLButton = false;

        //---------------------
        _PropertySet = new PropertySet();
        _PropertySet.strName = "";
        _PropertySet.strCenter = "光线";
        _PropertySet.strType = TITLE;
        Lab3D.propertySets.Add(_PropertySet);

        _PropertySet = new PropertySet();
        _PropertySet.strProperty = labObj.showName;
        _PropertySet.strName = "设备名称";
        _PropertySet.isNameOrder = true;
        _PropertySet.strEnd = "";
        _PropertySet.strPlaceholder = "";
        _PropertySet.isStrCannotEmpty = true;
        _PropertySet.strType = NORMAL;
        Lab3D.propertySets.Add(_PropertySet);

        _PropertySet = new PropertySet();
        _PropertySet.fProperty = labObj.floatDates[0];
        _PropertySet.strName = "光线粗细";
        _PropertySet.strEnd = "";
        _PropertySet.dmax = 1;
        _PropertySet.dmin = 0;
        _PropertySet.strType = SLIDER;
        Lab3D.propertySets.Add(_PropertySet);

        _PropertySet = new PropertySet();
        _PropertySet.fProperty = labObj.floatDates[2];
        _PropertySet.strName = "箭头大小";
        _PropertySet.strEnd = "";
        _PropertySet.dmax = 1;
        _PropertySet.dmin = 0;
        _PropertySet.strType = SLIDERBAR;
        Lab3D.propertySets.Add(_PropertySet);

        _PropertySet = new PropertySet();
        _PropertySet.bProperty = labObj.boolDates[0];
        _PropertySet.strName = "光线是否发射";
        _PropertySet.strEnd = "";
        _PropertySet.strType = INPUT;
        Lab3D.propertySets.Add(_PropertySet);

        _PropertySet = new PropertySet();
        _PropertySet.bProperty = labObj.boolDates[1];
        _PropertySet.strName = "箭头";
        _PropertySet.strEnd = "";
        _PropertySet.strType = INPUT;
        Lab3D.propertySets.Add(_PropertySet);

        _PropertySet = new PropertySet();
        _PropertySet.bProperty = labObj.boolDates[2];
        _PropertySet.strName = "介质方向指示";
        _PropertySet.strEnd = "";
        _PropertySet.strType = INPUT;
        Lab3D.propertySets.Add(_PropertySet);

        _PropertySet = new PropertySet();
        _PropertySet.bProperty = labObj.optBoolDates[0];
        _PropertySet.strName = "光线发光";
        _PropertySet.strEnd = "";
        _PropertySet.strType = INPUT;
        Lab3D.propertySets.Add(_PropertySet);

        _PropertySet = new PropertySet();
        _PropertySet.bProperty = labObj.optBoolDates[1];
        _PropertySet.strName = "能量衰减";
        _PropertySet.strEnd = "";
        _PropertySet.strType = INPUT;
        Lab3D.propertySets.Add(_PropertySet);

        _PropertySet = new PropertySet();
        _PropertySet.strName = "射光模式";
        _PropertySet.strEnd = "";
        _PropertySet.strType = DROPDOWN;
        _PropertySet.strPlaceholder = "";
        // The dropdown lists 0 up to YCXNum, then the default label last. For example, YCXNum 2
        // gives 0, 1, 2 and the default label. The selected entry is the stored number, or the
        // default label when optFloatDates[0] is -1.
        for (var i = 0; i <= YCXNum + 1; i++)
        {
            if (i != YCXNum + 1)
                _PropertySet.dropdownLists.Add(i.ToString());
            else
                _PropertySet.dropdownLists.Add("默认");
        }
        if (labObj.optFloatDates[0] != -1)
            _PropertySet.strProperty = labObj.optFloatDates[0].ToString();
        else
            _PropertySet.strProperty = "默认";
        Lab3D.propertySets.Add(_PropertySet);

        //---------------------
        _PropertySet = new PropertySet();
        _PropertySet.strName = "";
        _PropertySet.strCenter = qOrigin;
        _PropertySet.strType = TITLE;
        Lab3D.propertySets.Add(_PropertySet);

        _PropertySet = new PropertySet();
        // Each value is formatted with strNumberRule and parsed back, so the row shows the rounded
        // value. The inclusive ranges are -1..1 for x, 0..1 for y and -0.75..0.75 for z.
        _PropertySet.dProperty = double.Parse(labObj.x0.ToString(strNumberRule));
        _PropertySet.strName = "X坐标";
        _PropertySet.strEnd = strUnitLength;
        _PropertySet.strPlaceholder = "";
        _PropertySet.isStrCannotEmpty = true;
        _PropertySet.isdMinMax = true;
        _PropertySet.dmax = 1;
        _PropertySet.dmin = -1;
        _PropertySet.isdmaxInclude = true;
        _PropertySet.isdminInclude = true;
        _PropertySet.strType = ADDMINUS;
        Lab3D.propertySets.Add(_PropertySet);

        _PropertySet = new PropertySet();
        _PropertySet.dProperty = double.Parse(labObj.y0.ToString(strNumberRule));
        _PropertySet.strName = "Y坐标";
        _PropertySet.strEnd = strUnitLength;
        _PropertySet.strPlaceholder = "";
        _PropertySet.isStrCannotEmpty = true;
        _PropertySet.isdMinMax = true;
        _PropertySet.dmax = 1;
        _PropertySet.dmin = 0;
        _PropertySet.isdmaxInclude = true;
        _PropertySet.isdminInclude = true;
        _PropertySet.strType = ADDMINUS;
        Lab3D.propertySets.Add(_PropertySet);

        _PropertySet = new PropertySet();
        _PropertySet.dProperty = double.Parse(labObj.z0.ToString(strNumberRule));
        _PropertySet.strName = "Z坐标";
        _PropertySet.strEnd = strUnitLength;
        _PropertySet.strPlaceholder = "";
        _PropertySet.isStrCannotEmpty = true;
        _PropertySet.isdMinMax = true;
        _PropertySet.dmax = 0.75;
        _PropertySet.dmin = -0.75;
        _PropertySet.isdmaxInclude = true;
        _PropertySet.isdminInclude = true;
        _PropertySet.strType = ADDMINUS;
        Lab3D.propertySets.Add(_PropertySet);

        _PropertySet = new PropertySet();
        _PropertySet.strType = BLANK;
        Lab3D.propertySets.Add(_PropertySet);

        //---------------------
        _PropertySet = new PropertySet();
        _PropertySet.strName = "";
        _PropertySet.strCenter = qFront;
        _PropertySet.strType = TITLE;
        Lab3D.propertySets.Add(_PropertySet);

        _PropertySet = new PropertySet();
        // Euler angles read from a transform lie in 0..360, which is inside the -360..360 range
        // these rows allow.
        _PropertySet.dProperty = double.Parse(labObj.rx0.ToString(strNumberRule));
        _PropertySet.strName = "水平旋转";
        _PropertySet.strEnd = strUnitDegree;
        _PropertySet.strPlaceholder = "";
        _PropertySet.isStrCannotEmpty = true;
        _PropertySet.isdMinMax = true;
        _PropertySet.dmax = 360;
        _PropertySet.dmin = -360;
        _PropertySet.isdmaxInclude = true;
        _PropertySet.isdminInclude = true;
        _PropertySet.strType = ADDMINUS;
        Lab3D.propertySets.Add(_PropertySet);

        _PropertySet = new PropertySet();
        _PropertySet.dProperty = double.Parse(labObj.ry0.ToString(strNumberRule));
        _PropertySet.strName = "垂直旋转";
        _PropertySet.strEnd = strUnitDegree;
        _PropertySet.strPlaceholder = "";
        _PropertySet.isStrCannotEmpty = true;
        _PropertySet.isdMinMax = true;
        _PropertySet.dmax = 360;
        _PropertySet.dmin = -360;
        _PropertySet.isdmaxInclude = true;
        _PropertySet.isdminInclude = true;
        _PropertySet.strType = ADDMINUS;
        Lab3D.propertySets.Add(_PropertySet);

        _PropertySet = new PropertySet();
        _PropertySet.dProperty = double.Parse(labObj.rz0.ToString(strNumberRule));
        _PropertySet.strName = "滚转";
        _PropertySet.strEnd = strUnitDegree;
        _PropertySet.strPlaceholder = "";
        _PropertySet.isStrCannotEmpty = true;
        _PropertySet.isdMinMax = true;
        _PropertySet.dmax = 360;
        _PropertySet.dmin = -360;
        _PropertySet.isdmaxInclude = true;
        _PropertySet.isdminInclude = true;
        _PropertySet.strType = ADDMINUS;
        Lab3D.propertySets.Add(_PropertySet);
    }
    void ApplyPropertyPanel()
    {
        // index mirrors SetPropertyPanel's row order, and each bare index++ skips a title or blank
        // row. Reordering, adding or removing rows there without changing this walk would write
        // values into the wrong fields.
        var index = 0;

        index++;
        labObj.showName = Lab3D.propertySets[index++].strProperty;
        labObj.floatDates[0] = Lab3D.propertySets[index++].fProperty;
        // The arrow-size row holds only a float; the colour and floatDates[1] have no rows, so
        // they keep their current values.
        labObj.floatDates[2] = Lab3D.propertySets[index++].fProperty;

        labObj.boolDates[0] = Lab3D.propertySets[index++].bProperty;
        labObj.boolDates[1] = Lab3D.propertySets[index++].bProperty;
        labObj.boolDates[2] = Lab3D.propertySets[index++].bProperty;
        labObj.optBoolDates[0] = Lab3D.propertySets[index++].bProperty;
        labObj.optBoolDates[1] = Lab3D.propertySets[index++].bProperty;

        // The default label maps back to -1. Any other entry is parsed with int.Parse, which
        // throws on text that is not an integer.
        if (Lab3D.propertySets[index++].strProperty == "默认")
            labObj.optFloatDates[0] = -1;
        else
            labObj.optFloatDates[0] = int.Parse(Lab3D.propertySets[index - 1].strProperty);
        index++;

        // Only the start fields change here. PreparObjDatasForRun below copies them into the run
        // values and the transform, and Update then reads the transform back each frame.
        labObj.x0 = Lab3D.propertySets[index++].dProperty;
        labObj.y0 = Lab3D.propertySets[index++].dProperty;
        labObj.z0 = Lab3D.propertySets[index++].dProperty;
        index++;
        index++;

        labObj.rx0 = Lab3D.propertySets[index++].dProperty;
        labObj.ry0 = Lab3D.propertySets[index++].dProperty;
        labObj.rz0 = Lab3D.propertySets[index++].dProperty;

        // Applies all edited slots at once, including the colour and floatDates[1], which have no
        // rows and so keep their current values.
        PreparObjDatasForRun();
    }
}
