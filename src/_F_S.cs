/*
 * Wraps a scene object as a lab optics item. Awake builds a LabObjectOptics record from the
 * transform, picks a display name no other entry uses, and adds the record to the shared
 * Lab3D.labObjs list. Start copies the stored start values onto the transform and registers six
 * script variables for position and rotation. Each frame, Update writes the transform's position
 * and rotation back into the start fields, matches the position limit types to the camera's
 * projection, and hands the record to Lab3D for position and velocity correction. SetPropertyPanel
 * fills the shared Lab3D.propertySets list in a fixed order, and ApplyPropertyPanel reads it back
 * by index, so the two must change together.
 */
using System;
using UnityEngine;

public class _F_S : MonoBehaviour
{
	/// <summary>
	/// Is2D and Is3D record which camera-mode change Update is waiting for; Awake sets exactly one
	/// of them, and each Update branch clears one and sets the other.
	/// </summary>
	private bool Is2D = false;
    private bool Is3D = false;
    /// <summary>
    /// The single record this component fills and edits; after Awake it is also reachable through
    /// Lab3D.labObjs.
    /// </summary>
    private LabObjectOptics labObj;





    #region Runing Method

    private void Awake()
    {
        labObj = new LabObjectOptics();

        labObj.gmeObj = this.gameObject;

        #region Obj Datas Prepare
        // ObjNameNO is read and then incremented, so if it was 3 the object becomes "_F_S3" and
        // the shared counter moves to 4.
        gameObject.name = GetType().Name + Lab3D.ObjNameNO++;
        labObj.name = gameObject.name;

        // The prefab path is built from the class name, for example "STM_Prefabs/_F_S".
        labObj.prefabName = "STM_Prefabs/"+ GetType().Name;
        labObj.parentName = "OpticsNodes";
        labObj.type = GetType().Name;

        //set components isEnable
        labObj.isRigidbody = false;
        labObj.isCastShadows = true;
        // The start transform is kept both as vectors and, below, as per-axis doubles;
        // PreparObjDatasForRun and the property panel work on the per-axis fields.
        labObj.position0 = transform.position;
        labObj.eulerAngles0 = transform.eulerAngles;
        labObj.scale0 = transform.localScale;

        //displayer infos
        labObj.x0 = gameObject.transform.position.x;
        labObj.y0 = gameObject.transform.position.y;
        labObj.z0 = gameObject.transform.position.z;
        labObj.rx0 = gameObject.transform.eulerAngles.x;
        labObj.ry0 = gameObject.transform.eulerAngles.y;
        labObj.rz0 = gameObject.transform.eulerAngles.z;
        // Scale maps length to x, width to y and height to z, and PreparObjDatasForRun applies
        // them back in the same order.
        labObj.dLength0 = gameObject.transform.localScale.x;
        labObj.dWidth0 = gameObject.transform.localScale.y;
        labObj.dHeight0 = gameObject.transform.localScale.z;

        //limit infos
        labObj.limitMinPosition = new Vector3(Lab3D.labScene.desktopMin.x + 1f,
                                              Lab3D.labScene.desktopMin.y + 2f,
                                              Lab3D.labScene.desktopMin.z + 1.25f);

        // Both limits sit inside the desktop bounds: the minimum is inset by 1, 2 and 1.25 on x, y
        // and z, the maximum by 1, 1 and 1.25.
        labObj.limitMaxPosition = new Vector3(Lab3D.labScene.desktopMax.x - 1f,
                                              Lab3D.labScene.desktopMax.y - 1f, Lab3D.labScene.desktopMax.z - 1.25f);

        // An orthographic camera gives position limit type 0 and sets Is3D; a perspective camera
        // gives type 2 and sets Is2D, and Update then waits for the opposite mode.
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
        // Rotation limit types are 0 whatever the camera mode.
        labObj.limitEXType = 0;
        labObj.limitEYType = 0;
        labObj.limitEZType = 0;

        #endregion

        #region stm Datas Prepare

        labObj.isMenuEnable = true;
        labObj.labMenu = new LabMenu();
        labObj.labMenu.menuPosition = new Vector3(0, 0, 0);
        // iCount, strMenu and iMenuState all describe the same two entries, so they must stay the
        // same length.
        labObj.labMenu.iCount = 2;
        labObj.labMenu.strMenu = new string[2];
        labObj.labMenu.strMenu[0] = "参数设置";
        labObj.labMenu.strMenu[1] = "脚本编辑器";
        labObj.labMenu.iMenuState = new int[2];
        labObj.labMenu.iMenuState[0] = 2;
        labObj.labMenu.iMenuState[1] = 2;

        labObj.labMenu.isShowing = false;

        labObj.settingDialogName = "_F_H_OpticsObj";

        int iNameNO = 0;
        // Numbering starts from the counter after the increment above, so with ObjNameNO now 4 the
        // first candidate is "光学元件4".
        labObj.showName = "光学元件" + (Lab3D.ObjNameNO + iNameNO);
        for (int i = 0; i < Lab3D.labObjs.Count; i++)
        {
            // labObj is only added to the list at the end of Awake, so this skip matters only if
            // the same record is already in the list.
            if (Lab3D.labObjs[i] == labObj)
            {
                continue;
            }
            if (labObj.showName == Lab3D.labObjs[i].showName)
            {
                iNameNO++;
                labObj.showName = "光学元件" + (Lab3D.ObjNameNO + iNameNO);
                // Setting i to -1 restarts the scan at 0 after the loop increment, because the new
                // name may clash with an entry already passed; with "光学元件4" and "光学元件5" taken, the
                // name ends as "光学元件6".
                i = -1;
            }
        }
        labObj.iSelectOrder = 0;
        #endregion

        // The record is added last, so the name scan above never compares it against itself.
        Lab3D.labObjs.Add(labObj);
    }

    /// <summary>
    /// PreparObjDatasForRun runs first so labObj.x through rz hold the start values before they are
    /// copied into the script variables below.
    /// </summary>
    void Start()
    {
        //Prepare Run Data
        #region Prepare Run Data

        PreparObjDatasForRun();

        #endregion


        //Add BLs When Object Created
        #region Add BLs When Object Created

        LabProgram.BL mBL;

        #region BL 1 x
        mBL = new LabProgram.BL();

        // Each variable name is prefixed with showName, such as "光学元件4坐标X：", so several objects
        // can register variables without name clashes; the initial and current strings both start
        // from the live value.
        mBL.name = labObj.showName + "坐标X：";
        mBL.strType = "数值输入";
        mBL.strNote = "范围：-4 ~ 4";
        mBL.strInitValue = labObj.x.ToString();
        mBL.strValue = mBL.strInitValue;

        LabProgram.BLs.Add(mBL);
        #endregion

        #region BL 2 y
        mBL = new LabProgram.BL();

        mBL.name = labObj.showName + "坐标Y：";
        mBL.strType = "数值输入";
        mBL.strNote = "范围：-23.5 ~ 11";
        mBL.strInitValue = labObj.y.ToString();
        mBL.strValue = mBL.strInitValue;

        LabProgram.BLs.Add(mBL);
        #endregion

        #region BL 3 z
        mBL = new LabProgram.BL();

        mBL.name = labObj.showName + "坐标Z：";
        mBL.strType = "数值输入";
        mBL.strNote = "范围：-0.75 ~ 0.75 ";
        mBL.strInitValue = labObj.z.ToString();
        mBL.strValue = mBL.strInitValue;

        LabProgram.BLs.Add(mBL);
        #endregion

        #region BL 4 rx
        mBL = new LabProgram.BL();

        mBL.name = labObj.showName + "绕X轴旋转：";
        mBL.strType = "数值输入";
        mBL.strNote = "范围：-360 ~ 360";
        mBL.strInitValue = labObj.rx.ToString();
        mBL.strValue = mBL.strInitValue;

        LabProgram.BLs.Add(mBL);
        #endregion

        #region BL 5 ry
        mBL = new LabProgram.BL();

        mBL.name = labObj.showName + "绕Y轴旋转：";
        mBL.strType = "数值输入";
        mBL.strNote = "范围：-180 ~ 180";
        mBL.strInitValue = labObj.ry.ToString();
        mBL.strValue = mBL.strInitValue;

        LabProgram.BLs.Add(mBL);
        #endregion

        #region BL 6 rz
        mBL = new LabProgram.BL();

        mBL.name = labObj.showName + "绕Z轴旋转：";
        mBL.strType = "数值输入";
        mBL.strNote = "范围：-360 ~ 360";
        mBL.strInitValue = labObj.rz.ToString();
        mBL.strValue = mBL.strInitValue;

        LabProgram.BLs.Add(mBL);
        #endregion

        #endregion

    }

    /// <summary>
    /// Order per frame: the transform is copied into the start fields first, then the limit types
    /// follow the camera, and only then does labObj go to Lab3D with this frame's types.
    /// </summary>
    void Update()
    {
        DealObjDatasInUpdate_RuningAndPause();

        // Awake sets the flag that waits for the opposite camera mode to the starting one.
        // Once a branch runs, it sets the opposite flag and the limit type flips on the next
        // camera mode change.
        if (!Camera.main.orthographic && Is3D)
        {
            labObj.limitPXType = 2;
            labObj.limitPYType = 2;
            labObj.limitPZType = 2;
            Is3D = false;
            Is2D = true;
        }
        else if (Camera.main.orthographic && Is2D)
        {
            labObj.limitPXType = 0;
            labObj.limitPYType = 0;
            labObj.limitPZType = 0;
            Is3D = true;
            Is2D = false;
        }

        Lab3D.FixPosition(labObj);
        Lab3D.FixVelocity(labObj);
    }

    /// <summary>
    /// Copies every start field into its live field and then pushes the live values onto the
    /// transform; Start and ApplyPropertyPanel both rely on this to move the object.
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

        // The values are stored as doubles and cast to float for Unity's Vector3.
        gameObject.transform.position = new Vector3((float)labObj.x, (
        float)labObj.y, (float)labObj.z);

        gameObject.transform.eulerAngles = new Vector3((float)labObj.rx, (
        float)labObj.ry, (float)labObj.rz);

        // The Unity Y scale is fed from dWidth and Z from dHeight, matching how Awake filled
        // dWidth0 from localScale.y and dHeight0 from localScale.z.
        gameObject.transform.localScale = new Vector3((float)labObj.dLength, (float)labObj.dWidth, (
        float)labObj.dHeight);

    }

    /// <summary>
    /// Only position and rotation are tracked each frame; the scale start values keep what Awake
    /// read.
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
    /// Builds 11 entries in a fixed order: 0 selector, 1 name, 2 separator, 3 position title, 4–6
    /// x, y, z, 7 rotation title, 8–10 rx, ry, rz. ApplyPropertyPanel depends on exactly these
    /// positions.
    /// </summary>
    private void SetPropertyPanel()
    {
        // The list is shared, so it is cleared first and this object's entries start at index 0.
        Lab3D.propertySets.Clear();

        Lab3D.isPropertySetsFormHasInitButton = false;
        Lab3D.isPropertySetsFormHasBLButton = false;
        Lab3D.PropertyContentHeight = 300; 
        Lab3D.rectPropertyRect = new Rect(0,0,450, 356);

        PropertySet mPropertySet;

        #region PropertySet 11 name
        mPropertySet = new PropertySet();

        mPropertySet.strName = "选择：";
        mPropertySet.strCenter = "基本信息";
        mPropertySet.strType = "下拉选择";

        Lab3D.propertySets.Add(mPropertySet);
        #endregion

        #region PropertySet 8 plaintext prop
        mPropertySet = new PropertySet();

        mPropertySet.strName = "对象名称";
        mPropertySet.strEnd = "";
        mPropertySet.strType = "纯文本输入";
        mPropertySet.strPlaceholder = "";
        mPropertySet.strProperty = labObj.showName;

        mPropertySet.isStrCannotEmpty = true;

        mPropertySet.isNameOrder = true;

        Lab3D.propertySets.Add(mPropertySet);
        #endregion

        #region PropertySet separator
        mPropertySet = new PropertySet();

        mPropertySet.strType = "分隔线";

        Lab3D.propertySets.Add(mPropertySet);
        #endregion

        #region PropertySet position title
        mPropertySet = new PropertySet();

        mPropertySet.strName = "";
        mPropertySet.strCenter = "位置";
        mPropertySet.strType = "下拉选择";

        Lab3D.propertySets.Add(mPropertySet);
        #endregion

        #region PropertySet 1 mid prop
        mPropertySet = new PropertySet();

        mPropertySet.strName = "坐标X：";
        mPropertySet.strEnd = "m";
        mPropertySet.strType = "数值输入";
        mPropertySet.strPlaceholder = "";

        // Formatting with Lab3D.strNumberRule and parsing back gives the value as the panel
        // displays it, not the raw double.
        mPropertySet.dProperty = double.Parse(labObj.x0.ToString(Lab3D.strNumberRule));
        mPropertySet.isStrCannotEmpty = true;
        mPropertySet.isdMinMax = true;
        mPropertySet.dmin = -1d;
        mPropertySet.isdminInclude = true;
        mPropertySet.dmax = 1d;
        mPropertySet.isdmaxInclude = true;

        Lab3D.propertySets.Add(mPropertySet);
        #endregion

        #region PropertySet 2 mid prop
        mPropertySet = new PropertySet();

        mPropertySet.strName = "坐标Y：";
        mPropertySet.strEnd = "m";
        mPropertySet.strType = "数值输入";
        mPropertySet.strPlaceholder = "";

        mPropertySet.dProperty = double.Parse(labObj.y0.ToString(Lab3D.strNumberRule));
        mPropertySet.isStrCannotEmpty = true;
        mPropertySet.isdMinMax = true;
        // The Y range is 0 to 1, while X runs from -1 to 1 and Z from -0.75 to 0.75.
        mPropertySet.dmin = 0d;
        mPropertySet.isdminInclude = true;
        mPropertySet.dmax = 1d;
        mPropertySet.isdmaxInclude = true;

        Lab3D.propertySets.Add(mPropertySet);
        #endregion

        #region PropertySet 3 mid prop
        mPropertySet = new PropertySet();

        mPropertySet.strName = "坐标Z：";
        mPropertySet.strEnd = "m";
        mPropertySet.strType = "数值输入";
        mPropertySet.strPlaceholder = "";

        mPropertySet.dProperty = double.Parse(labObj.z0.ToString(Lab3D.strNumberRule));
        mPropertySet.isStrCannotEmpty = true;
        mPropertySet.isdMinMax = true;
        mPropertySet.dmin = -0.75d;
        mPropertySet.isdminInclude = true;
        mPropertySet.dmax = 0.75d;
        mPropertySet.isdmaxInclude = true;

        Lab3D.propertySets.Add(mPropertySet);
        #endregion

        #region PropertySet rotation title
        mPropertySet = new PropertySet();

        mPropertySet.strName = "";
        mPropertySet.strCenter = "旋转";
        mPropertySet.strType = "下拉选择";

        Lab3D.propertySets.Add(mPropertySet);
        #endregion

        #region PropertySet 4 mid prop
        mPropertySet = new PropertySet();

        mPropertySet.strName = "绕X轴旋转：";
        mPropertySet.strEnd = "°";
        mPropertySet.strType = "数值输入";
        mPropertySet.strPlaceholder = "";

        // The angle comes from Unity's eulerAngles, which lies in 0 to 360, so it always fits the
        // -360 to 360 range.
        mPropertySet.dProperty = double.Parse(labObj.rx0.ToString(Lab3D.strNumberRule));
        mPropertySet.isStrCannotEmpty = true;
        mPropertySet.isdMinMax = true;
        mPropertySet.dmin = -360d;
        mPropertySet.isdminInclude = true;
        mPropertySet.dmax = 360d;
        mPropertySet.isdmaxInclude = true;

        Lab3D.propertySets.Add(mPropertySet);
        #endregion

        #region PropertySet 5 mid prop
        mPropertySet = new PropertySet();

        mPropertySet.strName = "绕Y轴旋转：";
        mPropertySet.strEnd = "°";
        mPropertySet.strType = "数值输入";
        mPropertySet.strPlaceholder = "";

        mPropertySet.dProperty = double.Parse(labObj.ry0.ToString(Lab3D.strNumberRule));
        mPropertySet.isStrCannotEmpty = true;
        mPropertySet.isdMinMax = true;
        mPropertySet.dmin = -360d;
        mPropertySet.isdminInclude = true;
        mPropertySet.dmax = 360d;
        mPropertySet.isdmaxInclude = true;

        Lab3D.propertySets.Add(mPropertySet);
        #endregion

        #region PropertySet 6 mid prop
        mPropertySet = new PropertySet();

        mPropertySet.strName = "绕Z轴旋转：";
        mPropertySet.strEnd = "°";
        mPropertySet.strType = "数值输入";
        mPropertySet.strPlaceholder = "";

        mPropertySet.dProperty = double.Parse(labObj.rz0.ToString(Lab3D.strNumberRule));
        mPropertySet.isStrCannotEmpty = true;
        mPropertySet.isdMinMax = true;
        mPropertySet.dmin = -360d;
        mPropertySet.isdminInclude = true;
        mPropertySet.dmax = 360d;
        mPropertySet.isdmaxInclude = true;

        Lab3D.propertySets.Add(mPropertySet);
        #endregion

    }

    private void ApplyPropertyPanel()
    {
        // Walks the list in the order SetPropertyPanel built it, and advances past entries that
        // hold no value.
        int iIndexPS = 0;
        iIndexPS++;
        // Index 1 holds the edited display name.
        labObj.showName = Lab3D.propertySets[iIndexPS++].strProperty;
        iIndexPS++;
        iIndexPS++;

        // Indices 4 to 6 are x, y and z; index 7, the rotation title, is skipped next.
        labObj.x0 = Lab3D.propertySets[iIndexPS++].dProperty;
        labObj.y0 = Lab3D.propertySets[iIndexPS++].dProperty;
        labObj.z0 = Lab3D.propertySets[iIndexPS++].dProperty;
        iIndexPS++;

        // Indices 8 to 10 are the three rotation angles.
        labObj.rx0 = Lab3D.propertySets[iIndexPS++].dProperty;
        labObj.ry0 = Lab3D.propertySets[iIndexPS++].dProperty;
        labObj.rz0 = Lab3D.propertySets[iIndexPS++].dProperty;

        // Pushing the new start values onto the transform at once is required: the next Update
        // overwrites x0 through rz0 from the transform, and without this call the edits would be
        // lost.
        PreparObjDatasForRun();
    }

    #endregion
}
