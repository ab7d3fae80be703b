/*
 * Sets up one lab object and keeps it in sync with the scene. In Awake it finds its child markers
 * by name prefix and builds a LabObjectOptics record with a unique display name, position limits,
 * four visibility flags and a two-entry menu, then adds the record to Lab3D.labObjs. Start copies
 * the stored initial values into the working values and the transform, then adds six position and
 * rotation variables to LabProgram.BLs. Each Update copies the transform back into the initial
 * values, switches the position-limit types and the SiDe child when the main camera changes
 * projection, and then calls Lab3D to correct position and velocity. SetPropertyPanel fills
 * Lab3D.propertySets in a fixed order and ApplyPropertyPanel reads it back by the same indices, so
 * the two must change together.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class _TuTouJing_ZS_S : MonoBehaviour
{
    /// <summary>
    /// Child objects found in Awake. Only SiDe is toggled by camera mode; the others here are
    /// switched by the visibility flags or not touched again.
    /// </summary>
    GameObject TuTouJin;
    GameObject SiDe;
    GameObject ZhuZhou;
    GameObject GuangXin;

    /// <summary>
    /// The focus markers are switched in pairs: _0 and _1 follow optBoolDates[2], and _2_0 and _2_1
    /// follow optBoolDates[3].
    /// </summary>
    GameObject JiaoDianSphere_0;
    GameObject JiaoDianSphere_1;
    GameObject JiaoDianSphere_2_0;
    GameObject JiaoDianSphere_2_1;

    float JiaoJu;
    float Cam_Plan;

    GameObject Cubline;
    GameObject DinDian;
    GameObject AMJ_Pos;
    GameObject AoMianJing;

    public float F;
    float Ratio;
    float Ratio_Cubline;
    float ScaleSpeed;
    /// <summary>
    /// After Awake exactly one of Is2D and Is3D is true. Is3D means the camera was orthographic at
    /// the last check, and Is2D means perspective. Update uses them to react only when the
    /// projection changes.
    /// </summary>
    bool ScaleBool;
    bool Is2D;
    bool Is3D;

    GameObject CublinePos;

    /// <summary>
    /// This same instance goes into Lab3D.labObjs and is passed to Lab3D.FixPosition and
    /// FixVelocity every frame.
    /// </summary>
    LabObjectOptics labObj;

    /*------------------------------- methods------------------------------*/
    // Awake is called when the script instance is being loaded.
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    void Awake()
    {
        // The lookups come first because PreparObjDatasForRun and the camera-mode switch use these
        // references.
        TuTouJin = Lab3D.GetChildGameObjectStartsWith(base.gameObject, "TuTouJing_ZS_S-Tuoujing");
        SiDe = Lab3D.GetChildGameObjectStartsWith(base.gameObject, "TuTouJing_ZS_S-SiDe");
        ZhuZhou = Lab3D.GetChildGameObjectStartsWith(base.gameObject, "TuTouJing_ZS_S-TouJingZhou");
        GuangXin = Lab3D.GetChildGameObjectStartsWith(base.gameObject, "TuTouJing_ZS_S-GuangXin");
        JiaoDianSphere_0 = Lab3D.GetChildGameObjectStartsWith(base.gameObject, "TuTouJing_ZS_S-0-JiaoDianSphere");
        JiaoDianSphere_1 = Lab3D.GetChildGameObjectStartsWith(base.gameObject, "TuTouJing_ZS_S-JiaoDianSphere");
        JiaoDianSphere_2_0 = Lab3D.GetChildGameObjectStartsWith(base.gameObject, "TuTouJing_ZS_S-1-JiaoDianSphere");
        JiaoDianSphere_2_1 = Lab3D.GetChildGameObjectStartsWith(base.gameObject, "TuTouJing_ZS_S-2-JiaoDianSphere");

        labObj = new LabObjectOptics();
        labObj.gmeObj = base.gameObject;
        // ObjNameNO is read and then incremented. With ObjNameNO at 5, the object is named
        // Tutoujing5 and the counter becomes 6.
        base.gameObject.name = "Tutoujing" + Lab3D.ObjNameNO++;
        labObj.name = base.gameObject.name;

        // This picks the first free display-name number, starting at the incremented counter. With
        // the counter at 6 and prefix+6 already taken by another record, i becomes 1 and prefix+7
        // is tried next. The loop ends once no other record has the same showName.
        int i = 0;
        bool isDuplicate;
        do
        {
            labObj.showName = "凸透镜" + (Lab3D.ObjNameNO + i);
            isDuplicate = false;
            for (int j = 0; j < Lab3D.labObjs.Count; j++)
            {
                // Skips this object's own record so it never collides with itself.
                if (Lab3D.labObjs[j] == labObj)
                    continue;

                if (labObj.showName == Lab3D.labObjs[j].showName)
                {
                    isDuplicate = true;
                    break;
                }
            }
            if (isDuplicate)
                i++;
        } while (isDuplicate);

        labObj.parentName = "";
        labObj.prefabName = "TuTouJing_ZS_S";
        labObj.type = "Lab3DF_TuTouJing_ZS_S";
        labObj.iSelectOrder = 1;
        // These fields snapshot the transform as it was at creation.
        labObj.position0 = base.transform.position;
        labObj.eulerAngles0 = base.transform.eulerAngles;
        labObj.scale0 = base.transform.localScale;
        labObj.isCastShadows = true;
        labObj.isRigidbody = false;

        // An orthographic camera sets limit type 0 on all three axes and hides SiDe. A perspective
        // camera sets type 2 and shows SiDe. Update repeats this same mapping whenever the
        // projection later changes.
        if (Camera.main.orthographic)
        {
            labObj.limitPXType = 0;
            labObj.limitPYType = 0;
            labObj.limitPZType = 0;
            SiDe.SetActive(false);
            Is3D = true;
        }
        else
        {
            labObj.limitPXType = 2;
            labObj.limitPYType = 2;
            labObj.limitPZType = 2;
            SiDe.SetActive(true);
            Is2D = true;
        }

        // The allowed box is the desktop bounds moved inward. X is inset 1 on each side, Y is
        // raised 2.1 at the bottom and lowered 1 at the top, and Z is inset 1.25 on each side.
        // With desktopMin (-2, 0, -1.5), the minimum becomes (-1, 2.1, -0.25).
        labObj.limitMinPosition = new Vector3(Lab3D.labScene.desktopMin.x + 1f, Lab3D.labScene.desktopMin.y + 2.1f, Lab3D.labScene.desktopMin.z + 1.25f);
        labObj.limitMaxPosition = new Vector3(Lab3D.labScene.desktopMax.x - 1f, Lab3D.labScene.desktopMax.y - 1f, Lab3D.labScene.desktopMax.z - 1.25f);
        labObj.limitEXType = 0;
        labObj.limitEYType = 0;
        labObj.limitEZType = 0;

        // Four flags, all on by default. Index 0 controls GuangXin, 1 controls ZhuZhou, 2 controls
        // the first focus-marker pair and 3 controls the second. SetPropertyPanel and
        // ApplyPropertyPanel use this same order.
        labObj.optBoolDates.Add(true);
        labObj.optBoolDates.Add(true);
        labObj.optBoolDates.Add(true);
        labObj.optBoolDates.Add(true);

        // These are the initial values that PreparObjDatasForRun restores. dLength0, dWidth0 and
        // dHeight0 take scale x, y and z, and PreparObjDatasForRun rebuilds the scale in that same
        // order.
        labObj.x0 = base.gameObject.transform.position.x;
        labObj.y0 = base.gameObject.transform.position.y;
        labObj.z0 = base.gameObject.transform.position.z;
        labObj.rx0 = base.gameObject.transform.eulerAngles.x;
        labObj.ry0 = base.gameObject.transform.eulerAngles.y;
        labObj.rz0 = base.gameObject.transform.eulerAngles.z;
        labObj.dLength0 = base.gameObject.transform.localScale.x;
        labObj.dWidth0 = base.gameObject.transform.localScale.y;
        labObj.dHeight0 = base.gameObject.transform.localScale.z;

        labObj.isMenuEnable = true;
        // iCount and both arrays are sized 2, so each index from 0 to 1 has a label and a state,
        // and both states start at 2.
        labObj.labMenu = new LabMenu();
        labObj.labMenu.menuPosition = new Vector3(0f, 0f, 0f);
        labObj.labMenu.iCount = 2;
        labObj.labMenu.strMenu = new string[2];
        labObj.labMenu.iMenuState = new int[2];
        labObj.labMenu.isShowing = false;
        labObj.labMenu.strMenu[0] = "光心不能遮挡";
        labObj.labMenu.iMenuState[0] = 2;
        labObj.labMenu.strMenu[1] = "光屏不能遮挡";
        labObj.labMenu.iMenuState[1] = 2;

        labObj.settingDialogName = "凸透镜设置";
        // The record is registered only after every field is set, so whatever iterates labObjs
        // finds it fully built.
        Lab3D.labObjs.Add(labObj);
    }

    // Start is called before the first frame update
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    void Start()
    {
        // This must run before the variables below, because it fills labObj.x, y, z, rx, ry and rz
        // from the stored initial values. Without it they would be read before being set.
        PreparObjDatasForRun();

        // Each variable's name is the showName at Start plus a suffix, and its initial value is
        // the working value turned into text. The code here never updates these variables when the
        // object is later renamed or moved.
        LabProgram.BL tBL = new LabProgram.BL();
        tBL.name = labObj.showName + "-X坐标";
        tBL.strType = "";
        tBL.strNote = "凸透镜X坐标";
        tBL.strInitValue = labObj.x.ToString();
        tBL.strValue = tBL.strInitValue;
        LabProgram.BLs.Add(tBL);

        tBL = new LabProgram.BL();
        tBL.name = labObj.showName + "-Y坐标";
        tBL.strType = "";
        tBL.strNote = "凸透镜Y坐标";
        tBL.strInitValue = labObj.y.ToString();
        tBL.strValue = tBL.strInitValue;
        LabProgram.BLs.Add(tBL);

        tBL = new LabProgram.BL();
        tBL.name = labObj.showName + "-Z坐标";
        tBL.strType = "";
        tBL.strNote = "凸透镜Z坐标";
        tBL.strInitValue = labObj.z.ToString();
        tBL.strValue = tBL.strInitValue;
        LabProgram.BLs.Add(tBL);

        tBL = new LabProgram.BL();
        tBL.name = labObj.showName + "-绕X轴旋转";
        tBL.strType = "";
        tBL.strNote = "凸透镜绕X轴的旋转度数";
        tBL.strInitValue = labObj.rx.ToString();
        tBL.strValue = tBL.strInitValue;
        LabProgram.BLs.Add(tBL);

        tBL = new LabProgram.BL();
        tBL.name = labObj.showName + "-绕Y轴旋转";
        tBL.strType = "";
        tBL.strNote = "凸透镜绕Y轴的旋转度数";
        tBL.strInitValue = labObj.ry.ToString();
        tBL.strValue = tBL.strInitValue;
        LabProgram.BLs.Add(tBL);

        tBL = new LabProgram.BL();
        tBL.name = labObj.showName + "-绕Z轴旋转";
        tBL.strType = "";
        tBL.strNote = "凸透镜绕Z轴的旋转度数";
        tBL.strInitValue = labObj.rz.ToString();
        tBL.strValue = tBL.strInitValue;
        LabProgram.BLs.Add(tBL);
    }


    // Update is called once per frame
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    void Update()
    {
        // This first copies the transform into the initial values, so changes made to the
        // transform by other code are kept as the new starting state.
        DealObjDatasInUpdate_RuningAndPause();

        // The switch acts only on a change of projection. Flipping Is2D and Is3D prevents it from
        // repeating on later frames.
        if (!Camera.main.orthographic && Is3D)
        {
            labObj.limitPXType = 2;
            labObj.limitPYType = 2;
            labObj.limitPZType = 2;
            Is3D = false;
            Is2D = true;
            SiDe.SetActive(true);
        }
        else if (Camera.main.orthographic && Is2D)
        {
            labObj.limitPXType = 0;
            labObj.limitPYType = 0;
            labObj.limitPZType = 0;
            Is3D = true;
            Is2D = false;
            SiDe.SetActive(false);
        }

        // Position and velocity are corrected last, after the limit types for the current camera
        // mode have been set.
        Lab3D.FixPosition(labObj);
        Lab3D.FixVelocity(labObj);
    }


    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public virtual void PreparObjDatasForRun()
    {
        // Copies each stored initial value into its working value, so a run starts from the saved
        // state.
        labObj.zheSheLv = labObj.zheSheLv0;
        labObj.x = labObj.x0;
        labObj.y = labObj.y0;
        labObj.z = labObj.z0;
        labObj.rx = labObj.rx0;
        labObj.ry = labObj.ry0;
        labObj.rz = labObj.rz0;
        labObj.dLength = labObj.dLength0;
        labObj.dHeight = labObj.dHeight0;
        labObj.dWidth = labObj.dWidth0;

        // The working values are doubles and are cast to float for the Transform. Very large or
        // very precise values lose precision here.
        base.gameObject.transform.position = new Vector3((float)labObj.x, (float)labObj.y, (float)labObj.z);
        base.gameObject.transform.eulerAngles = new Vector3((float)labObj.rx, (float)labObj.ry, (float)labObj.rz);
        // The scale is rebuilt as (dLength, dWidth, dHeight), matching how Awake read scale x, y
        // and z.
        base.gameObject.transform.localScale = new Vector3((float)labObj.dLength, (float)labObj.dWidth, (float)labObj.dHeight);

        // These calls read flag indices 0 to 3, so optBoolDates needs at least four entries, as
        // Awake adds.
        GuangXin.SetActive(labObj.optBoolDates[0]);
        ZhuZhou.SetActive(labObj.optBoolDates[1]);
        JiaoDianSphere_0.SetActive(labObj.optBoolDates[2]);
        JiaoDianSphere_1.SetActive(labObj.optBoolDates[2]);
        JiaoDianSphere_2_0.SetActive(labObj.optBoolDates[3]);
        JiaoDianSphere_2_1.SetActive(labObj.optBoolDates[3]);
    }


    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public virtual void DealObjDatasInUpdate_RuningAndPause()
    {
        // This runs every frame, so the initial position and rotation always follow the transform.
        // Scale is not copied back here.
        labObj.x0 = base.gameObject.transform.position.x;
        labObj.y0 = base.gameObject.transform.position.y;
        labObj.z0 = base.gameObject.transform.position.z;
        labObj.rx0 = base.gameObject.transform.eulerAngles.x;
        labObj.ry0 = base.gameObject.transform.eulerAngles.y;
        labObj.rz0 = base.gameObject.transform.eulerAngles.z;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    void SetPropertyPanel()
    {
        // The old rows are cleared first. ApplyPropertyPanel depends on the exact row positions of
        // the list built below.
        Lab3D.propertySets.Clear();
        Lab3D.rectPropertyRect = new Rect(0f, 0f, 450f, 256f);
        Lab3D.PropertyContentHeight = 200f;
        Lab3D.isPropertySetsFormHasInitButton = false;
        Lab3D.isPropertySetsFormHasBLButton = false;

        PropertySet tPropertySet = new PropertySet();
        tPropertySet.strName = "";
        tPropertySet.strCenter = "凸透镜属性";
        tPropertySet.strType = "Title";
        Lab3D.propertySets.Add(tPropertySet);

        // Row 1 is the display name, and it may not be left empty.
        tPropertySet = new PropertySet();
        tPropertySet.strName = "凸透镜名称";
        tPropertySet.strEnd = "";
        tPropertySet.strType = "String";
        tPropertySet.strPlaceholder = "";
        tPropertySet.strProperty = labObj.showName;
        tPropertySet.isStrCannotEmpty = true;
        tPropertySet.isNameOrder = true;
        Lab3D.propertySets.Add(tPropertySet);

        // Rows 2 to 5 hold the four visibility flags in optBoolDates order.
        tPropertySet = new PropertySet();
        tPropertySet.strName = "显示光心";
        tPropertySet.strEnd = "";
        tPropertySet.strType = "Bool";
        tPropertySet.bProperty = labObj.optBoolDates[0];
        Lab3D.propertySets.Add(tPropertySet);

        tPropertySet = new PropertySet();
        tPropertySet.strName = "显示主光轴";
        tPropertySet.strEnd = "";
        tPropertySet.strType = "Bool";
        tPropertySet.bProperty = labObj.optBoolDates[1];
        Lab3D.propertySets.Add(tPropertySet);

        tPropertySet = new PropertySet();
        tPropertySet.strName = "显示焦点";
        tPropertySet.strEnd = "";
        tPropertySet.strType = "Bool";
        tPropertySet.bProperty = labObj.optBoolDates[2];
        Lab3D.propertySets.Add(tPropertySet);

        tPropertySet = new PropertySet();
        tPropertySet.strName = "显示二倍焦距点";
        tPropertySet.strEnd = "";
        tPropertySet.strType = "Bool";
        tPropertySet.bProperty = labObj.optBoolDates[3];
        Lab3D.propertySets.Add(tPropertySet);

        // Rows 6 and 7 are blank spacers, and row 8 is the next title. ApplyPropertyPanel skips
        // all three.
        tPropertySet = new PropertySet();
        tPropertySet.strType = "Blank";
        Lab3D.propertySets.Add(tPropertySet);

        tPropertySet = new PropertySet();
        tPropertySet.strType = "Blank";
        Lab3D.propertySets.Add(tPropertySet);

        tPropertySet = new PropertySet();
        tPropertySet.strName = "";
        tPropertySet.strCenter = "凸透镜初始坐标";
        tPropertySet.strType = "Title";
        Lab3D.propertySets.Add(tPropertySet);

        tPropertySet = new PropertySet();
        tPropertySet.strName = "凸透镜X坐标";
        tPropertySet.strEnd = "米";
        tPropertySet.strType = "Float";
        tPropertySet.strPlaceholder = "";
        // The value is formatted with Lab3D.strNumberRule and parsed back, so the panel shows it
        // rounded as that format renders it. X is allowed from -1 to 1, Y from 0 to 1 and Z from
        // -0.75 to 0.75, all inclusive.
        tPropertySet.dProperty = double.Parse(labObj.x0.ToString(Lab3D.strNumberRule));
        tPropertySet.isStrCannotEmpty = true;
        tPropertySet.isdMinMax = true;
        tPropertySet.dmin = -1;
        tPropertySet.isdminInclude = true;
        tPropertySet.dmax = 1;
        tPropertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(tPropertySet);

        tPropertySet = new PropertySet();
        tPropertySet.strName = "凸透镜Y坐标";
        tPropertySet.strEnd = "米";
        tPropertySet.strType = "Float";
        tPropertySet.strPlaceholder = "";
        tPropertySet.dProperty = double.Parse(labObj.y0.ToString(Lab3D.strNumberRule));
        tPropertySet.isStrCannotEmpty = true;
        tPropertySet.isdMinMax = true;
        tPropertySet.dmin = 0;
        tPropertySet.isdminInclude = true;
        tPropertySet.dmax = 1;
        tPropertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(tPropertySet);

        tPropertySet = new PropertySet();
        tPropertySet.strName = "凸透镜Z坐标";
        tPropertySet.strEnd = "米";
        tPropertySet.strType = "Float";
        tPropertySet.strPlaceholder = "";
        tPropertySet.dProperty = double.Parse(labObj.z0.ToString(Lab3D.strNumberRule));
        tPropertySet.isStrCannotEmpty = true;
        tPropertySet.isdMinMax = true;
        tPropertySet.dmin = -0.75;
        tPropertySet.isdminInclude = true;
        tPropertySet.dmax = 0.75;
        tPropertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(tPropertySet);

        tPropertySet = new PropertySet();
        tPropertySet.strName = "";
        tPropertySet.strCenter = "凸透镜初始旋转角度";
        tPropertySet.strType = "Title";
        Lab3D.propertySets.Add(tPropertySet);

        // Rows 13 to 15 are the rotations, each allowed from -360 to 360 inclusive. Values read
        // from eulerAngles fall in 0 to 360, inside that range.
        tPropertySet = new PropertySet();
        tPropertySet.strName = "凸透镜绕X轴的旋转度数";
        tPropertySet.strEnd = "度";
        tPropertySet.strType = "Float";
        tPropertySet.strPlaceholder = "";
        tPropertySet.dProperty = double.Parse(labObj.rx0.ToString(Lab3D.strNumberRule));
        tPropertySet.isStrCannotEmpty = true;
        tPropertySet.isdMinMax = true;
        tPropertySet.dmin = -360;
        tPropertySet.isdminInclude = true;
        tPropertySet.dmax = 360;
        tPropertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(tPropertySet);

        tPropertySet = new PropertySet();
        tPropertySet.strName = "凸透镜绕Y轴的旋转度数";
        tPropertySet.strEnd = "度";
        tPropertySet.strType = "Float";
        tPropertySet.strPlaceholder = "";
        tPropertySet.dProperty = double.Parse(labObj.ry0.ToString(Lab3D.strNumberRule));
        tPropertySet.isStrCannotEmpty = true;
        tPropertySet.isdMinMax = true;
        tPropertySet.dmin = -360;
        tPropertySet.isdminInclude = true;
        tPropertySet.dmax = 360;
        tPropertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(tPropertySet);

        tPropertySet = new PropertySet();
        tPropertySet.strName = "凸透镜绕Z轴的旋转度数";
        tPropertySet.strEnd = "度";
        tPropertySet.strType = "Float";
        tPropertySet.strPlaceholder = "";
        tPropertySet.dProperty = double.Parse(labObj.rz0.ToString(Lab3D.strNumberRule));
        tPropertySet.isStrCannotEmpty = true;
        tPropertySet.isdMinMax = true;
        tPropertySet.dmin = -360;
        tPropertySet.isdminInclude = true;
        tPropertySet.dmax = 360;
        tPropertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(tPropertySet);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    void ApplyPropertyPanel()
    {
        // The index walks the rows in the order SetPropertyPanel built them. Row 0 is skipped as a
        // title, the name is row 1 and the flags are rows 2 to 5. Rows 6 to 8 are skipped, the
        // coordinates are rows 9 to 11, title row 12 is skipped, and the rotations are rows 13 to
        // 15.
        int i = 0;
        i++;
        labObj.showName = Lab3D.propertySets[i++].strProperty;
        labObj.optBoolDates[0] = Lab3D.propertySets[i++].bProperty;
        labObj.optBoolDates[1] = Lab3D.propertySets[i++].bProperty;
        labObj.optBoolDates[2] = Lab3D.propertySets[i++].bProperty;
        labObj.optBoolDates[3] = Lab3D.propertySets[i++].bProperty;
        i++;
        i++;
        i++;
        labObj.x0 = Lab3D.propertySets[i++].dProperty;
        labObj.y0 = Lab3D.propertySets[i++].dProperty;
        labObj.z0 = Lab3D.propertySets[i++].dProperty;
        i++;
        labObj.rx0 = Lab3D.propertySets[i++].dProperty;
        labObj.ry0 = Lab3D.propertySets[i++].dProperty;
        labObj.rz0 = Lab3D.propertySets[i++].dProperty;
        // The edited values are applied at once by moving the transform and updating child
        // visibility. The next Update then copies the same transform back into x0 through rz0, so
        // the values stay consistent.
        PreparObjDatasForRun();
    }
}
