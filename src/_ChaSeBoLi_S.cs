/*
 * Creates and manages one "FloorLight" optics object on the lab desk. Awake builds a
 * LabObjectOptics record with a unique display name, the saved pose, desk-based position limits
 * and a two-item menu, then adds it to the shared Lab3D.labObjs list. Start copies the saved pose
 * into the working fields and publishes six program variables to LabProgram.BLs. Each frame,
 * Update reads the transform back into the saved pose and swaps the position-limit mode when the
 * camera projection changes. SetPropertyPanel and ApplyPropertyPanel exchange values through the
 * shared Lab3D.propertySets list by index, so their entry orders must match.
 */
using UnityEngine;
using UnityEngine.UI;

public class _ChaSeBoLi_S : MonoBehaviour
{
    /// <summary>
    /// The record shared with the lab. Fields ending in 0 hold the saved pose and size; the
    /// unsuffixed fields hold the working values that are written onto the transform.
    /// </summary>
    private LabObjectOptics labObj;

    /// <summary>
    /// Is2D and Is3D record which position-limit mode was last applied, so Update changes the limit
    /// types only on the frame the projection changes; after Awake exactly one of them is true.
    /// </summary>
    bool Is2D = false;
    bool Is3D = false;

    private void Awake()
    {
        labObj = new LabObjectOptics();
        labObj.gmeObj = gameObject;
        // The post-increment gives this object the counter's current value and advances the shared
        // counter. The display name below uses the advanced value, so a counter of 4 yields Optic4
        // and FloorLight5.
        gameObject.name = "Optic" + Lab3D.ObjNameNO++;

        labObj.name = gameObject.name;

        // iSameName grows until no other record has the same display name. For example, if
        // FloorLight5 and FloorLight6 are both taken, the name becomes FloorLight6 and then
        // FloorLight7.
        int iSameName = 0;
        labObj.showName = "FloorLight" + (Lab3D.ObjNameNO + iSameName);
        for (int i = 0; i < Lab3D.labObjs.Count; i++)
        {
            // This record is added to Lab3D.labObjs only at the end of Awake, so during this loop
            // every entry compared is another object.
            if (Lab3D.labObjs[i] == labObj || labObj.showName != Lab3D.labObjs[i].showName)
            {
                continue;
            }

            iSameName++;
            labObj.showName = "FloorLight" + (Lab3D.ObjNameNO + iSameName);
            // Restarts the scan at index 0 once the loop increments i, because the new candidate
            // name may match an entry the loop has already passed.
            i = -1;
        }

        labObj.parentName = "";
        labObj.prefabName = "ChaSeBoLi";
        labObj.type = "DYD";

        labObj.iSelectOrder = 1;

        labObj.position0 = transform.position;
        labObj.eulerAngles0 = transform.eulerAngles;
        labObj.scale0 = transform.localScale;

        labObj.isCastShadows = true;
        labObj.isRigidbody = false;

        // An orthographic camera leaves the position unrestricted; a perspective camera clamps it
        // between limitMinPosition and limitMaxPosition.
        if (Camera.main.orthographic == true)
        {
            labObj.limitPXType = LabObject.DLimitType.NoLimit;
            labObj.limitPYType = LabObject.DLimitType.NoLimit;
            labObj.limitPZType = LabObject.DLimitType.NoLimit;
            Is3D = true;
        }
        else
        {
            labObj.limitPXType = LabObject.DLimitType.FixedMinToMax;
            labObj.limitPYType = LabObject.DLimitType.FixedMinToMax;
            labObj.limitPZType = LabObject.DLimitType.FixedMinToMax;
            Is2D = true;
        }

        // The allowed box is the desk bounds pulled in by 1 on x and 1.25 on z. On y it is raised
        // 2 from the bottom and lowered 1 from the top, so a desktopMin.y of 0 gives a lowest y of
        // 2.
        labObj.limitMinPosition = new Vector3(Lab3D.labScene.desktopMin.x + 1.0f,
                                              Lab3D.labScene.desktopMin.y + 2.0f,
                                              Lab3D.labScene.desktopMin.z + 1.25f);
        labObj.limitMaxPosition = new Vector3(Lab3D.labScene.desktopMax.x - 1.0f,
                                              Lab3D.labScene.desktopMax.y - 1.0f,
                                              Lab3D.labScene.desktopMax.z - 1.25f);

        labObj.limitEXType = LabObject.DLimitType.NoLimit;
        labObj.limitEYType = LabObject.DLimitType.NoLimit;
        labObj.limitEZType = LabObject.DLimitType.NoLimit;

        // These saved values are what PreparObjDatasForRun copies back into the working fields and
        // onto the transform.
        labObj.x0 = gameObject.transform.position.x;
        labObj.y0 = gameObject.transform.position.y;

        labObj.z0 = gameObject.transform.position.z;
        labObj.rx0 = gameObject.transform.eulerAngles.x;
        labObj.ry0 = gameObject.transform.eulerAngles.y;
        labObj.rz0 = gameObject.transform.eulerAngles.z;

        labObj.dLength0 = gameObject.transform.localScale.x;
        labObj.dWidth0 = gameObject.transform.localScale.y;

        labObj.dHeight0 = gameObject.transform.localScale.z;

        labObj.isMenuEnable = true;

        labObj.labMenu = new LabMenu();
        labObj.labMenu.menuPosition = new Vector3(0f, 0f, 0f);

        // iCount and both arrays describe the same items by index, so they are kept at the same
        // size of 2.
        labObj.labMenu.iCount = 2;

        labObj.labMenu.strMenu = new string[2];

        labObj.labMenu.iMenuState = new int[2];

        labObj.labMenu.isShowing = false;

        labObj.labMenu.strMenu[0] = "属性";
        labObj.labMenu.iMenuState[0] = (int)MenuState.Select;


        labObj.labMenu.strMenu[1] = "删除";
        labObj.labMenu.iMenuState[1] = (int)MenuState.Select;

        labObj.settingDialogName = "ChaSeBoLi_Setting";

        // Registering last is why the duplicate-name search above never meets this record in the
        // list.
        Lab3D.labObjs.Add(labObj);

    }


    void Start()
    {
        // Start runs after Awake, so x0..rz0 already hold the spawn pose when they are copied into
        // x..rz and published below.
        PreparObjDatasForRun(); //防止刚停机时数据被修改

        //以下几行是实现初始化值的确定和将这些变量添加到列表。
        //以改变程序变量来改变值，可以通过物体状态获得这些值

        LabProgram.BL BL;
        // Each BL exposes one working value under the display name plus a suffix, such as
        // FloorLight5.x, and strValue starts equal to strInitValue. The names are fixed from
        // showName at this point, and nothing in this class renames them later.
        BL = new LabProgram.BL();

        BL.name = labObj.showName + ".x";

        BL.strInitValue = labObj.x.ToString();

        BL.strValue = BL.strInitValue;

        BL.strType = "";
        BL.strNote = "x";
        LabProgram.BLs.Add(BL);

        BL = new LabProgram.BL();
        BL.name = labObj.showName + ".y";

        BL.strInitValue = labObj.y.ToString();

        BL.strValue = BL.strInitValue;

        BL.strType = "";
        BL.strNote = "y";
        LabProgram.BLs.Add(BL);


        BL = new LabProgram.BL();
        BL.name = labObj.showName + ".z";

        BL.strInitValue = labObj.z.ToString();

        BL.strValue = BL.strInitValue;

        BL.strType = "";
        BL.strNote = "z";
        LabProgram.BLs.Add(BL);


        BL = new LabProgram.BL();
        BL.name = labObj.showName + ".rx";

        BL.strInitValue = labObj.rx.ToString();

        BL.strValue = BL.strInitValue;
        BL.strType = "";
        BL.strNote = "x轴旋转";
        LabProgram.BLs.Add(BL);


        BL = new LabProgram.BL();
        BL.name = labObj.showName + ".ry";

        BL.strInitValue = labObj.ry.ToString();

        BL.strValue = BL.strInitValue;
        BL.strType = "";
        BL.strNote = "y轴旋转";
        LabProgram.BLs.Add(BL);


        BL = new LabProgram.BL();
        BL.name = labObj.showName + ".rz";

        BL.strInitValue = labObj.rz.ToString();

        BL.strValue = BL.strInitValue;

        BL.strType = "";
        BL.strNote = "z轴旋转";
        LabProgram.BLs.Add(BL);
    }


    // Update is called once per frame
    void Update()
    {
        // Runs first each frame so that x0..rz0 follow any move or rotation applied to the
        // transform, keeping the saved pose equal to what is on screen.
        DealObjDatasInUpdate_RuningAndPause();

        // Reacts only when the projection differs from the mode recorded in the flags, then flips
        // both flags so the same switch is not repeated on later frames.
        if (Camera.main.orthographic == false && Is3D == true)
        {
            labObj.limitPXType = LabObject.DLimitType.FixedMinToMax;
            labObj.limitPYType = LabObject.DLimitType.FixedMinToMax;
            labObj.limitPZType = LabObject.DLimitType.FixedMinToMax;
            Is3D = false;
            Is2D = true;
        }
        else if (Camera.main.orthographic == true && Is2D == true)
        {
            labObj.limitPXType = LabObject.DLimitType.NoLimit;
            labObj.limitPYType = LabObject.DLimitType.NoLimit;
            labObj.limitPZType = LabObject.DLimitType.NoLimit;
            Is3D = true;
            Is2D = false;
        }

        // Called after the limit types are settled, so this frame uses the current limit mode.
        Lab3D.FixPosition(labObj);
        Lab3D.FixVelocity(labObj);

        if (Input.GetKeyDown(KeyCode.C))
        {


        }

    }

    /// <summary>
    /// Copies the saved pose and size into the working fields, then writes them to the transform
    /// with float casts.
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
        labObj.dWidth = labObj.dWidth0;
        labObj.dHeight = labObj.dHeight0;

        gameObject.transform.position = new Vector3((float)labObj.x, (float)labObj.y, (float)labObj.z);
        gameObject.transform.eulerAngles = new Vector3((float)labObj.rx, (float)labObj.ry, (float)labObj.rz);
        gameObject.transform.localScale = new Vector3((float)labObj.dLength, (float)labObj.dWidth, (float)labObj.dHeight);
    }
    /// <summary>
    /// Only position and rotation are read back here; dLength0..dHeight0 keep the values set in
    /// Awake.
    /// </summary>
    public virtual void DealObjDatasInUpdate_RuningAndPause()
    {

        labObj.x0 = gameObject.transform.position.x;
        labObj.y0 = gameObject.transform.position.y;
        labObj.z0 = gameObject.transform.position.z;

        labObj.rx0 = gameObject.transform.eulerAngles.x;
        labObj.ry0 = gameObject.transform.eulerAngles.y;
        labObj.rz0 = gameObject.transform.eulerAngles.z;
    }


    /// <summary>
    /// Rebuilds the property list in a fixed order that ApplyPropertyPanel reads by position: 0 is
    /// a title, 1 the name, 2 a line, 3 a title, 4 to 6 the position, 7 a title and 8 to 10 the
    /// rotation.
    /// </summary>
    private void SetPropertyPanel()
    {
        PropertySet ps;

        // The list is shared through Lab3D, so it is cleared to drop entries from whatever panel
        // was built before.
        Lab3D.propertySets.Clear();

        Lab3D.rectPropertyRect = new Rect(0, 0, 450, 356);
        Lab3D.PropertyContentHeight = 300;

        Lab3D.isPropertySetsFormHasInitButton = false;
        Lab3D.isPropertySetsFormHasBLButton = false;


        ps = new PropertySet();
        ps.strName = "";
        ps.strCenter = "基本属性";
        ps.strType = "Title";
        Lab3D.propertySets.Add(ps);


        ps = new PropertySet();
        ps.strName = "类型";
        ps.strEnd = "";
        ps.strType = "String";
        ps.strPlaceholder = "";
        ps.strProperty = labObj.showName;
        ps.isStrCannotEmpty = true;
        ps.isNameOrder = true;
        Lab3D.propertySets.Add(ps);


        ps = new PropertySet();
        ps.strType = "Line";
        Lab3D.propertySets.Add(ps);


        ps = new PropertySet();
        ps.strName = "";
        ps.strCenter = "位置";
        ps.strType = "Title";
        Lab3D.propertySets.Add(ps);


        ps = new PropertySet();
        ps.strName = "X位置";
        ps.strEnd = "米";
        ps.strType = "Double";
        ps.strPlaceholder = "";
        // Formatting with Lab3D.strNumberRule and parsing back gives the panel the value as that
        // format prints it. X is accepted from -1 to 1, both ends included.
        ps.dProperty = double.Parse(labObj.x0.ToString(Lab3D.strNumberRule));
        ps.isStrCannotEmpty = true;
        ps.isdMinMax = true;
        ps.dmin = -1;
        ps.isdminInclude = true;
        ps.dmax = 1;
        ps.isdmaxInclude = true;
        Lab3D.propertySets.Add(ps);


        ps = new PropertySet();
        ps.strName = "Y位置";
        ps.strEnd = "米";
        ps.strType = "Double";
        ps.strPlaceholder = "";
        // Y is accepted from 0 to 1 inclusive.
        ps.dProperty = double.Parse(labObj.y0.ToString(Lab3D.strNumberRule));
        ps.isStrCannotEmpty = true;
        ps.isdMinMax = true;
        ps.dmin = 0;
        ps.isdminInclude = true;
        ps.dmax = 1;
        ps.isdmaxInclude = true;
        Lab3D.propertySets.Add(ps);


        ps = new PropertySet();
        ps.strName = "Z位置";
        ps.strEnd = "米";
        ps.strType = "Double";
        ps.strPlaceholder = "";
        // Z is accepted from -0.75 to 0.75 inclusive.
        ps.dProperty = double.Parse(labObj.z0.ToString(Lab3D.strNumberRule));
        ps.isStrCannotEmpty = true;
        ps.isdMinMax = true;
        ps.dmin = -0.75;
        ps.isdminInclude = true;
        ps.dmax = 0.75;
        ps.isdmaxInclude = true;
        Lab3D.propertySets.Add(ps);


        ps = new PropertySet();
        ps.strName = "";
        ps.strCenter = "旋转";
        ps.strType = "Title";
        Lab3D.propertySets.Add(ps);


        ps = new PropertySet();
        ps.strName = "X轴旋转";
        ps.strEnd = "度";
        ps.strType = "Double";
        ps.strPlaceholder = "";
        // Rotations are accepted from -360 to 360. Unity reports eulerAngles in the range 0 to
        // 360, so the initial values fall inside this range.
        ps.dProperty = double.Parse(labObj.rx0.ToString(Lab3D.strNumberRule));
        ps.isStrCannotEmpty = true;
        ps.isdMinMax = true;
        ps.dmin = -360;
        ps.isdminInclude = true;
        ps.dmax = 360;
        ps.isdmaxInclude = true;
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet();
        ps.strName = "Y轴旋转";
        ps.strEnd = "度";
        ps.strType = "Double";
        ps.strPlaceholder = "";
        ps.dProperty = double.Parse(labObj.ry0.ToString(Lab3D.strNumberRule));
        ps.isStrCannotEmpty = true;
        ps.isdMinMax = true;
        ps.dmin = -360;
        ps.isdminInclude = true;
        ps.dmax = 360;
        ps.isdmaxInclude = true;
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet();
        ps.strName = "Z轴旋转";
        ps.strEnd = "度";
        ps.strType = "Double";
        ps.strPlaceholder = "";
        ps.dProperty = double.Parse(labObj.rz0.ToString(Lab3D.strNumberRule));
        ps.isStrCannotEmpty = true;
        ps.isdMinMax = true;
        ps.dmin = -360;
        ps.isdminInclude = true;
        ps.dmax = 360;
        ps.isdmaxInclude = true;
        Lab3D.propertySets.Add(ps);
    }
    /// <summary>
    /// Walks the list with a running index. Each bare i++ skips a title or line row, so the
    /// sequence must follow the order built in SetPropertyPanel.
    /// </summary>
    private void ApplyPropertyPanel()
    {

        int i = 0;

        i++;

        // Index 1 holds the edited display name.
        labObj.showName = Lab3D.propertySets[i++].strProperty;

        i++;
        i++;

        // Indices 4 to 6 hold the position; index 7, the rotation title, is skipped next.
        labObj.x0 = Lab3D.propertySets[i++].dProperty;

        labObj.y0 = Lab3D.propertySets[i++].dProperty;
        labObj.z0 = Lab3D.propertySets[i++].dProperty;

        i++;

        labObj.rx0 = Lab3D.propertySets[i++].dProperty;
        labObj.ry0 = Lab3D.propertySets[i++].dProperty;
        labObj.rz0 = Lab3D.propertySets[i++].dProperty;


        // Without this push onto the transform, the next Update would copy the unchanged transform
        // back into x0..rz0 and discard the edits.
        PreparObjDatasForRun();
    }
}
