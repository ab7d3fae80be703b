/*
 * Registers a scene object in the shared Lab3D lab object list and keeps its stored values in step
 * with its transform. Awake builds the LabObjectOptics record, gives it a unique display name, a
 * two-item right-click menu and placement limits taken from the desktop bounds. Start writes the
 * base values back onto the transform and adds six position and rotation variables to
 * LabProgram.BLs. Each frame, Update copies the live transform into the base values and switches
 * the position limit types when the camera projection changes. SetPropertyPanel and
 * ApplyPropertyPanel exchange those base values with the property form through one shared row
 * order.
 */
using UnityEngine;

public class _MaoBoLi_S : MonoBehaviour
{
    /// <summary>
    /// Remember which projection's limit types were last applied, so Update rewrites them only on a
    /// change. Is3D is set under the orthographic camera and Is2D under the perspective one.
    /// </summary>
    bool Is2D = false, Is3D = false;
    LabObjectOptics labObj;
    // Use this for initialization
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    void Awake()
    {
        labObj = new LabObjectOptics();
        // The post-increment means the object name uses the old counter while showName below uses
        // the new one. For example, with ObjNameNO at 4 the object becomes "镜片4", the counter
        // becomes 5 and the first candidate is "毛玻璃5".
        gameObject.name = "镜片" + Lab3D.ObjNameNO++;
        labObj.gmeObj = gameObject;
        labObj.type = "光学器件";
        int n = 0;
        labObj.showName = "毛玻璃" + (Lab3D.ObjNameNO + n);
        for (int i = 0; i < Lab3D.labObjs.Count; i++)
        {
            if (Lab3D.labObjs[i] == labObj) continue;
            // On a name clash the suffix grows by one and i = -1 restarts the scan at index 0, so
            // the new name is checked against every entry again. If "毛玻璃5" and "毛玻璃6" both exist,
            // the loop settles on "毛玻璃7".
            if (labObj.showName == Lab3D.labObjs[i].showName) { n++; labObj.showName = "毛玻璃" + (Lab3D.ObjNameNO + n); i = -1; }
        }
        labObj.name = gameObject.name;
        labObj.isRigidbody = false;
        labObj.isCastShadows = true;
        labObj.isMenuEnable = true;
        labObj.prefabName = Lab3D.ObjPrefabDir + "_MaoBoLi_S";
        // 嵌入属性
        labObj.parentName = "";

        #region 右键菜单栏
        labObj.labMenu = new LabMenu();
        labObj.labMenu.menuPosition = new Vector3(0, 0, 0);
        // The two label arrays and iCount must all agree on a length of 2.
        labObj.labMenu.strMenu = new string[2];
        labObj.labMenu.strMenu[0] = "修改属性";
        labObj.labMenu.strMenu[1] = "删除此物";
        labObj.labMenu.iMenuState = new int[2];
        labObj.labMenu.iMenuState[0] = 2;
        labObj.labMenu.iMenuState[1] = 2;
        labObj.labMenu.iCount = 2;
        labObj.labMenu.isShowing = false;//菜单出现后快速点击不弹出菜单栏
        #endregion

        // The 0-suffixed fields are the base values that PreparObjDatasForRun later copies into
        // the working fields and back onto the transform.
        labObj.scale0 = transform.localScale;

        labObj.position0 = transform.position;
        labObj.eulerAngles0 = transform.eulerAngles;
        labObj.x0 = gameObject.transform.position.x;
        labObj.y0 = gameObject.transform.position.y;
        labObj.z0 = gameObject.transform.position.z;
        labObj.rx0 = gameObject.transform.eulerAngles.x;
        labObj.ry0 = gameObject.transform.eulerAngles.y;
        labObj.rz0 = gameObject.transform.eulerAngles.z;
        // Length, width and height map to the scale's x, y and z, in that order.
        labObj.dLength0 = gameObject.transform.localScale.x;
        labObj.dWidth0 = gameObject.transform.localScale.y;
        labObj.dHeight0 = gameObject.transform.localScale.z;


        #region 限制位置
        // The projection chosen here seeds the Is2D/Is3D flags, and Update compares against them
        // on later frames.
        if (Camera.main.orthographic)
        {
            labObj.limitPXType = 0;//0-屏幕长，1-折线，2-固定值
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
        // The allowed box is the desktop bounds pulled inward: by 1 on x, by 2 at the bottom and 1
        // at the top on y, and by 1.25 on z.
        labObj.limitMinPosition = new Vector3(Lab3D.labScene.desktopMin.x + 1, Lab3D.labScene.desktopMin.y + 2, Lab3D.labScene.desktopMin.z + 1.25f);
        labObj.limitMaxPosition = new Vector3(Lab3D.labScene.desktopMax.x - 1, Lab3D.labScene.desktopMax.y - 1, Lab3D.labScene.desktopMax.z - 1.25f);
        #endregion
        #region 限制长宽高
        labObj.limitEXType = 0;
        labObj.limitEYType = 0;
        labObj.limitEZType = 0;
        #endregion

        labObj.settingDialogName = Lab3D.PropertiesDir + "_MaoBoLi/MaoBoLi_S";

        labObj.iSelectOrder = 1;

        Lab3D.labObjs.Add(labObj);
    }

    // Use this for initialization
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    void Start()
    {
        // This must run first, because the variables below read the working fields x, y, z, rx, ry
        // and rz, which this call fills from the base values.
        PreparObjDatasForRun();//用于载入数据后赋值
        LabProgram.BL bL;
        #region 绑定程序框
        bL = new LabProgram.BL();
        // Each variable name is the display name plus a suffix, so a unique showName keeps these
        // names distinct between objects. Scale is not exposed here.
        bL.name = labObj.showName + "_X中心";
        bL.strType = "";
        bL.strNote = "（米）";
        bL.strInitValue = labObj.x.ToString();
        bL.strValue = bL.strInitValue;
        LabProgram.BLs.Add(bL);

        bL = new LabProgram.BL();
        bL.name = labObj.showName + "_Y中心";
        bL.strType = "";
        bL.strNote = "（米）";
        bL.strInitValue = labObj.y.ToString();
        bL.strValue = bL.strInitValue;
        LabProgram.BLs.Add(bL);

        bL = new LabProgram.BL();
        bL.name = labObj.showName + "_Z中心";
        bL.strType = "";
        bL.strNote = "（米）";
        bL.strInitValue = labObj.z.ToString();
        bL.strValue = bL.strInitValue;
        LabProgram.BLs.Add(bL);

        bL = new LabProgram.BL();
        bL.name = labObj.showName + "_X轴旋转角";
        bL.strType = "";
        bL.strNote = "（度）";
        bL.strInitValue = labObj.rx.ToString();
        bL.strValue = bL.strInitValue;
        LabProgram.BLs.Add(bL);

        bL = new LabProgram.BL();
        bL.name = labObj.showName + "_Y轴旋转角";
        bL.strType = "";
        bL.strNote = "（度）";
        bL.strInitValue = labObj.ry.ToString();
        bL.strValue = bL.strInitValue;
        LabProgram.BLs.Add(bL);

        bL = new LabProgram.BL();
        bL.name = labObj.showName + "_Z轴旋转角";
        bL.strType = "";
        bL.strNote = "（度）";
        bL.strInitValue = labObj.rz.ToString();
        bL.strValue = bL.strInitValue;
        LabProgram.BLs.Add(bL);

        #endregion
    }

    // Update is called once per frame
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    void Update()
    {
        // Copying the transform into the base values every frame keeps any move or rotation made
        // in the scene, so a later PreparObjDatasForRun does not undo it.
        DealObjDatasInUpdate_RuningAndPause();
        // The limit types are only rewritten on the frame the projection flips; on every other
        // frame neither branch makes a change.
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
        // Clamping runs after the limit types are settled, so it uses the current projection's
        // limits.
        Lab3D.FixPosition(labObj);
        Lab3D.FixVelocity(labObj);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public virtual void PreparObjDatasForRun()
    {
        // Working values are reset from the base values and then pushed onto the transform, with
        // double values narrowed to float.
        labObj.x = labObj.x0; labObj.y = labObj.y0; labObj.z = labObj.z0; 
        labObj.rx = labObj.rx0; labObj.ry = labObj.ry0; labObj.rz = labObj.rz0; 
        labObj.dLength = labObj.dLength0; labObj.dWidth = labObj.dWidth0; labObj.dHeight = labObj.dHeight0;

        gameObject.transform.position = new Vector3((float)labObj.x, (float)labObj.y, (float)labObj.z);
        gameObject.transform.eulerAngles = new Vector3((float)labObj.rx, (float)labObj.ry, (float)labObj.rz);
        gameObject.transform.localScale = new Vector3((float)labObj.dLength, (float)labObj.dWidth, (float)labObj.dHeight);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public virtual void DealObjDatasInUpdate_RuningAndPause()
    {
        // Only position and rotation are synced back; the scale base values keep what Awake or the
        // last apply set.
        labObj.x0 = gameObject.transform.position.x;
        labObj.y0 = gameObject.transform.position.y;
        labObj.z0 = gameObject.transform.position.z;
        labObj.rx0 = gameObject.transform.eulerAngles.x;
        labObj.ry0 = gameObject.transform.eulerAngles.y;
        labObj.rz0 = gameObject.transform.eulerAngles.z;
    }
    
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    void SetPropertyPanel()
    {

        PropertySet ptSet;

        // The row order built below is fixed: 0 title, 1 name, 2 spacer, 3 position title, 4 to 6
        // X/Y/Z, 7 rotation title, 8 to 10 the three angles. ApplyPropertyPanel reads by these
        // indices, so any added or moved row must change both methods.
        Lab3D.propertySets.Clear();

        #region 名称
        ptSet = new PropertySet() { strName = "", strCenter = "名称(--)", strType = STDR.PPPNStr.PieceProperty_P, };
        Lab3D.propertySets.Add(ptSet);
        ptSet = new PropertySet() { strName = "名称", strEnd = "", strType = STDR.PPPNStr.PieceProperty_P, strPlaceholder = "", strProperty = labObj.showName,
            isStrCannotEmpty = true, isNameOrder = true
        };
        Lab3D.propertySets.Add(ptSet);

        ptSet = new PropertySet() { strType = STDR.PPPNStr.PieceProperty_P, };
        Lab3D.propertySets.Add(ptSet);
        #endregion

        ptSet = new PropertySet() { strName = "", strCenter = "位置(--)", strType = STDR.PPPNStr.PieceProperty_P, };
        Lab3D.propertySets.Add(ptSet);
        // Formatting with strNumberRule and parsing back rounds the shown value to that format.
        // The form accepts X in the range -1 to 1 inclusive.
        ptSet = new PropertySet() { strName = "X坐标", strEnd = "（米）", strType = STDR.PPPNStr.PieceProperty_P, strPlaceholder = "", dProperty = double.Parse(labObj.x0.ToString(Lab3D.strNumberRule)),
            isStrCannotEmpty = true, dmin = -1, dmax = 1, isdMinMax = true, isdminInclude = true, isdmaxInclude = true,
        };
        Lab3D.propertySets.Add(ptSet);
        // Y is limited to 0 to 1 and Z below to -0.75 to 0.75, both ranges inclusive.
        ptSet = new PropertySet() { strName = "Y坐标", strEnd = "（米）", strType = STDR.PPPNStr.PieceProperty_P, strPlaceholder = "", dProperty = double.Parse(labObj.y0.ToString(Lab3D.strNumberRule)),
            isStrCannotEmpty = true, dmin = 0, dmax = 1, isdMinMax = true, isdminInclude = true, isdmaxInclude = true,
        };
        Lab3D.propertySets.Add(ptSet);
        ptSet = new PropertySet() { strName = "Z坐标", strEnd = "（米）", strType = STDR.PPPNStr.PieceProperty_P, strPlaceholder = "", dProperty = double.Parse(labObj.z0.ToString(Lab3D.strNumberRule)),
            isStrCannotEmpty = true, dmin = -0.75, dmax = 0.75, isdMinMax = true, isdminInclude = true, isdmaxInclude = true,
        };
        Lab3D.propertySets.Add(ptSet);

        ptSet = new PropertySet() { strName = "", strCenter = "旋转角度(--)", strType = STDR.PPPNStr.PieceProperty_P, };
        Lab3D.propertySets.Add(ptSet);
        // Each angle accepts -360 to 360 inclusive, so values such as -90 and 270 both pass.
        ptSet = new PropertySet() { strName = "X轴旋转角", strEnd = "（度）", strType = STDR.PPPNStr.PieceProperty_P, strPlaceholder = "", dProperty = double.Parse(labObj.rx0.ToString(Lab3D.strNumberRule)), dmin = -360, dmax = 360, isdMinMax = true, isdminInclude = true, isdmaxInclude = true, isStrCannotEmpty = true, };
        Lab3D.propertySets.Add(ptSet);
        ptSet = new PropertySet() { strName = "Y轴旋转角", strEnd = "（度）", strType = STDR.PPPNStr.PieceProperty_P, strPlaceholder = "", dProperty = double.Parse(labObj.ry0.ToString(Lab3D.strNumberRule)), dmin = -360, dmax = 360, isdMinMax = true, isdminInclude = true, isdmaxInclude = true, isStrCannotEmpty = true, };
        Lab3D.propertySets.Add(ptSet);
        ptSet = new PropertySet() { strName = "Z轴旋转角", strEnd = "（度）", strType = STDR.PPPNStr.PieceProperty_P, strPlaceholder = "", dProperty = double.Parse(labObj.rz0.ToString(Lab3D.strNumberRule)), dmin = -360, dmax = 360, isdMinMax = true, isdminInclude = true, isdmaxInclude = true, isStrCannotEmpty = true, };
        Lab3D.propertySets.Add(ptSet);


        Lab3D.PropertyContentHeight = 300;
        Lab3D.rectPropertyRect = new Rect(0, 0, 450, 356);
        // Both extra form buttons are turned off for this object.
        Lab3D.isPropertySetsFormHasBLButton = false;
        Lab3D.isPropertySetsFormHasInitButton = false;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    void ApplyPropertyPanel()
    {
        int i = 0;

        // The bare increments skip the title, spacer and section title rows so that i lands on the
        // value rows laid out by SetPropertyPanel.
        i++;
        labObj.showName = Lab3D.propertySets[i++].strProperty;
        i++;

        i++;
        labObj.x0 = Lab3D.propertySets[i++].dProperty;
        labObj.y0 = Lab3D.propertySets[i++].dProperty;
        labObj.z0 = Lab3D.propertySets[i++].dProperty;

        i++;
        labObj.rx0 = Lab3D.propertySets[i++].dProperty;
        labObj.ry0 = Lab3D.propertySets[i++].dProperty;
        labObj.rz0 = Lab3D.propertySets[i++].dProperty;

        // The edited base values reach the working fields and the transform only through this
        // call. On the next frame, Update copies the transform back into the base values.
        PreparObjDatasForRun();
    }
}
