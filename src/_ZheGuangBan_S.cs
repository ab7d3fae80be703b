/*
 * Registers a lab object for the ZheGuangBan_S prefab in the shared Lab3D scene lists, and keeps
 * its stored start pose in step with its transform. Awake builds the LabObjectOptics record, picks
 * a display name unique among Lab3D.labObjs and sets position-limit types from the camera's
 * projection mode. Start applies the stored pose and publishes position and rotation as
 * LabProgram.BLs entries. Each frame, Update copies the transform's position and rotation into the
 * x0..rz0 fields, re-syncs the limit types after a projection switch, then calls Lab3D's position
 * and velocity fixes. SetPropertyPanel fills Lab3D.propertySets in a fixed order that
 * ApplyPropertyPanel reads back by index before reapplying the pose.
 */
using UnityEngine;

public class _ZheGuangBan_S : MonoBehaviour
{
    /// <summary>
    /// Exactly one of Is2D and Is3D is true after Awake: Is3D goes with an orthographic main camera
    /// and Is2D with a perspective one, and Update swaps them when the mode changes.
    /// </summary>
    private bool Is2D;
    private bool Is3D;
    /// <summary>
    /// Record shared with Lab3D through Lab3D.labObjs; the fields ending in 0 hold the editable
    /// start pose, and the fields without that suffix hold the values last written to the
    /// transform.
    /// </summary>
    private LabObjectOptics labObj;

    private void Awake()
    {
        labObj = new LabObjectOptics();
        labObj.type = "ZheGuangBan_S";
        // Post-increment: the object name takes the current counter, so a counter of 5 gives
        // ZheGuangBan_S5 and Lab3D.ObjNameNO moves on to 6 for the next object.
        gameObject.name = "ZheGuangBan_S" + Lab3D.ObjNameNO++;
        labObj.name = gameObject.name;
        labObj.gmeObj = this.gameObject;

        labObj.isMenuEnable = true;
        labObj.isCastShadows = true;
        labObj.isRigidbody = false;
        labObj.labMenu = new LabMenu();
        labObj.labMenu.menuPosition = new Vector3(0, 0, 0);
        // Two menu entries, both given state 2; iCount is kept equal to the length of both
        // iMenuState and strMenu.
        labObj.labMenu.iMenuState = new int[2];
        labObj.labMenu.iMenuState[0] = 2;
        labObj.labMenu.iMenuState[1] = 2;
        labObj.labMenu.iCount = 2;
        labObj.labMenu.strMenu = new string[2];
        labObj.labMenu.strMenu[0] = _CustomStrings.TZYZRZ_Menu1;
        labObj.labMenu.strMenu[1] = _CustomStrings.TZYZRZ_Menu2;
        labObj.labMenu.isShowing = false;
        labObj.prefabName = "ZheGuangBan_S";
        labObj.settingDialogName = "SettingDialog_ZheGuang";
        labObj.iSelectOrder = 0;
        labObj.parentName = "";

        // Snapshot of the placed transform; the same values are split into x0..dHeight0 below,
        // with scale x, y and z stored as length, width and height.
        labObj.scale0 = transform.localScale;
        labObj.position0 = transform.position;
        labObj.eulerAngles0 = transform.eulerAngles;

        labObj.x0 = gameObject.transform.position.x;
        labObj.y0 = gameObject.transform.position.y;
        labObj.z0 = gameObject.transform.position.z;
        labObj.rx0 = gameObject.transform.eulerAngles.x;
        labObj.ry0 = gameObject.transform.eulerAngles.y;
        labObj.rz0 = gameObject.transform.eulerAngles.z;
        labObj.dLength0 = gameObject.transform.localScale.x;
        labObj.dWidth0 = gameObject.transform.localScale.y;
        labObj.dHeight0 = gameObject.transform.localScale.z;

        #region 限制位置和速度
        // The allowed box is the desktop bounds shrunk by 1, 2 and 1.25 at the minimum and by 1, 1
        // and 1.25 at the maximum; a desktopMin.x of -5 gives a limitMinPosition.x of -4.
        labObj.limitMinPosition = new Vector3(Lab3D.labScene.desktopMin.x + 1f, Lab3D.labScene.desktopMin.y + 2f, Lab3D.labScene.desktopMin.z + 1.25f);
        labObj.limitMaxPosition = new Vector3(Lab3D.labScene.desktopMax.x - 1f, Lab3D.labScene.desktopMax.y - 1f, Lab3D.labScene.desktopMax.z - 1.25f);

        labObj.limitEXType = 0;

        labObj.limitEYType = 0;

        labObj.limitEZType = 0;
        // An orthographic camera gives position limit type 0 on all three axes and a perspective
        // camera gives type 2; Camera.main must exist here or this line throws.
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
        #endregion

        int i = 0;
        // The display number uses the counter after the increment above, so it runs one ahead of
        // gameObject.name: a counter of 5 gives an object name ending in 5 and a first-try
        // showName ending in 6.
        labObj.showName = _CustomStrings.ZheGuangBan_S + (Lab3D.ObjNameNO + i);
        for (int j = 0; j < Lab3D.labObjs.Count; j++)
        {
            if (Lab3D.labObjs[j] == labObj) continue;
            if (labObj.showName == Lab3D.labObjs[j].showName)
            {
                i++;
                labObj.showName = _CustomStrings.ZheGuangBan_S + (Lab3D.ObjNameNO + i);
                // On a clash the suffix goes up by one and the scan restarts from index 0, because
                // j becomes 0 after the loop increment, so the final name differs from every
                // listed showName; if suffixes 6 and 7 are taken, it ends on 8.
                j = -1;
            }
        }
        Lab3D.labObjs.Add(labObj);
    }

    private void Start()
    {
        LabProgram.BL bl;

        // Pushes the start values into the working fields and the transform first, so the BL
        // entries below read the same x..rz values the object is placed at.
        PreparObjDatasForRun();

        #region position
        //位置坐标x
        bl = new LabProgram.BL();
        bl.strType = "";
        // Each variable is named by suffixing showName as it stands at Start; its current and
        // initial values are both the working coordinate in text form.
        bl.name = labObj.showName + "x";
        bl.strValue = labObj.x.ToString();
        bl.strInitValue = labObj.x.ToString();
        bl.strNote = "mm";
        LabProgram.BLs.Add(bl);

        //位置坐标y
        bl = new LabProgram.BL();
        bl.strType = "";
        bl.name = labObj.showName + "y";
        bl.strValue = labObj.y.ToString();
        bl.strInitValue = labObj.y.ToString();
        bl.strNote = "mm";
        LabProgram.BLs.Add(bl);

        //位置坐标z
        bl = new LabProgram.BL();
        bl.strType = "";
        bl.name = labObj.showName + "z";
        bl.strValue = labObj.z.ToString();
        bl.strInitValue = labObj.z.ToString();
        bl.strNote = "mm";
        LabProgram.BLs.Add(bl);
        #endregion


        #region rotation
        //旋转角度rx
        bl = new LabProgram.BL();
        bl.strType = "";
        bl.name = labObj.showName + "rx";
        bl.strValue = labObj.rx.ToString();
        bl.strInitValue = labObj.rx.ToString();
        bl.strNote = _CustomStrings.pValue_RX;
        LabProgram.BLs.Add(bl);

        //旋转角度ry
        bl = new LabProgram.BL();
        bl.strType = "";
        bl.name = labObj.showName + "ry";
        bl.strValue = labObj.ry.ToString();
        bl.strInitValue = labObj.ry.ToString();
        bl.strNote = _CustomStrings.pValue_RY;
        LabProgram.BLs.Add(bl);

        //旋转角度rz
        bl = new LabProgram.BL();
        bl.strType = "";
        bl.name = labObj.showName + "rz";
        bl.strValue = labObj.rz.ToString();
        bl.strInitValue = labObj.rz.ToString();
        bl.strNote = _CustomStrings.pValue_RZ;
        LabProgram.BLs.Add(bl);
        #endregion
    }

    private void Update()
    {
        // Runs before the limit handling and FixPosition, so x0..rz0 hold the pose as it stood
        // when this frame's Update began.
        DealObjDatasInUpdate_RuningAndPause();

        // Awake sets Is2D or Is3D from the camera mode at creation, so a later camera mode switch
        // updates the limit types here.
        if (Camera.main.orthographic == false)
        {
            // Acts only on the frame where the mode flips, so the limit types are not rewritten
            // every frame.
            if (Is3D)
            {
                labObj.limitPXType = 2;
                labObj.limitPYType = 2;
                labObj.limitPZType = 2;
                Is3D = false;
                Is2D = true;
            }
        }
        else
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

        // Called after the limit types are updated, so a projection switch already applies in this
        // frame's position fix.
        Lab3D.FixPosition(labObj);
        Lab3D.FixVelocity(labObj);
    }

    /// <summary>
    /// Resets the working x..dHeight fields from their start values and writes them to the
    /// transform, dropping any difference between the two; Start and ApplyPropertyPanel both call
    /// it, and the values are cast to float for Vector3.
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
        // localScale.y is fed from dWidth and z from dHeight, matching how Awake reads dWidth0 from
        // y and dHeight0 from z.
        gameObject.transform.localScale = new Vector3((float)labObj.dLength, (float)labObj.dWidth, (float)labObj.dHeight);
    }

    /// <summary>
    /// Copies the live position and rotation back into the start fields every frame, so a drag or
    /// any other change to the transform becomes the new start pose; scale is not read back here.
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

    void SetPropertyPanel()
    {
        // Clearing first fixes the indices: 0 title, 1 name, 2 and 3 width and height, 4
        // separator, 5 position header, 6 to 8 x, y, z, 9 rotation header and 10 to 12 rx, ry, rz,
        // which ApplyPropertyPanel depends on.
        Lab3D.propertySets.Clear();

        PropertySet propertySet;
        //标题
        propertySet = new PropertySet();
        propertySet.strType = _CustomStrings._GuanZhu;
        propertySet.strName = "";
        propertySet.strCenter = _CustomStrings.TRQ_NM;
        Lab3D.propertySets.Add(propertySet);

        //名称
        propertySet = new PropertySet();
        propertySet.strType = _CustomStrings._NameInput;
        propertySet.strName = _CustomStrings.Name;
        propertySet.isNameOrder = true;
        propertySet.strPlaceholder = "";
        propertySet.strProperty = labObj.showName;
        propertySet.strEnd = "";
        propertySet.isStrCannotEmpty = true;
        Lab3D.propertySets.Add(propertySet);

        //宽度
        propertySet = new PropertySet();
        propertySet.strType = _CustomStrings._Che;
        propertySet.strName = _CustomStrings.p_width_cn;
        propertySet.strPlaceholder = "";
        // The value is formatted with Lab3D.strNumberRule and parsed back, so the panel starts
        // from the number as that format renders it rather than the raw value.
        propertySet.dProperty = double.Parse(labObj.dWidth0.ToString(Lab3D.strNumberRule));
        // Width and height accept 0 to 5, both ends included.
        propertySet.dmin = 0;
        propertySet.isdminInclude = true;
        propertySet.dmax = 5;
        propertySet.isdmaxInclude = true;
        propertySet.isdMinMax = true;
        propertySet.strEnd = "";
        propertySet.isStrCannotEmpty = true;
        Lab3D.propertySets.Add(propertySet);

        //高度
        propertySet = new PropertySet();
        propertySet.strType = _CustomStrings._Che;
        propertySet.strName = _CustomStrings.p_height_cn;
        propertySet.strPlaceholder = "";
        propertySet.dProperty = double.Parse(labObj.dHeight0.ToString(Lab3D.strNumberRule));
        propertySet.dmin = 0;
        propertySet.isdminInclude = true;
        propertySet.dmax = 5;
        propertySet.isdmaxInclude = true;
        propertySet.isdMinMax = true;
        propertySet.strEnd = "";
        propertySet.isStrCannotEmpty = true;
        Lab3D.propertySets.Add(propertySet);

        //分隔线
        propertySet = new PropertySet();
        propertySet.strType = _CustomStrings._Separator;
        Lab3D.propertySets.Add(propertySet);

        //位置
        propertySet = new PropertySet();
        propertySet.strType = _CustomStrings._GuanZhu;
        propertySet.strName = "";
        propertySet.strCenter = _CustomStrings.Position;
        Lab3D.propertySets.Add(propertySet);

        //x
        propertySet = new PropertySet();
        propertySet.strType = _CustomStrings._Che;
        propertySet.strName = _CustomStrings.p_x_cn;
        propertySet.strPlaceholder = "";
        propertySet.dProperty = double.Parse(labObj.x0.ToString(Lab3D.strNumberRule));
        // x accepts -1 to 1, y 0 to 1 and z -0.75 to 0.75, both ends included; these bounds are
        // set separately from the limitMinPosition and limitMaxPosition box built in Awake.
        propertySet.dmin = -1;
        propertySet.isdminInclude = true;
        propertySet.dmax = 1;
        propertySet.isdmaxInclude = true;
        propertySet.isdMinMax = true;
        propertySet.strEnd = _CustomStrings.mm;
        propertySet.isStrCannotEmpty = true;
        Lab3D.propertySets.Add(propertySet);

        //y
        propertySet = new PropertySet();
        propertySet.strType = _CustomStrings._Che;
        propertySet.strName = _CustomStrings.p_y_cn;
        propertySet.strPlaceholder = "";
        propertySet.dProperty = double.Parse(labObj.y0.ToString(Lab3D.strNumberRule));
        propertySet.dmin = 0;
        propertySet.isdminInclude = true;
        propertySet.dmax = 1;
        propertySet.isdmaxInclude = true;
        propertySet.isdMinMax = true;
        propertySet.strEnd = _CustomStrings.mm;
        propertySet.isStrCannotEmpty = true;
        Lab3D.propertySets.Add(propertySet);

        //z
        propertySet = new PropertySet();
        propertySet.strType = _CustomStrings._Che;
        propertySet.strName = _CustomStrings.p_z_cn;
        propertySet.strPlaceholder = "";
        propertySet.dProperty = double.Parse(labObj.z0.ToString(Lab3D.strNumberRule));
        propertySet.dmin = -0.75;
        propertySet.isdminInclude = true;
        propertySet.dmax = 0.75;
        propertySet.isdmaxInclude = true;
        propertySet.isdMinMax = true;
        propertySet.strEnd = _CustomStrings.mm;
        propertySet.isStrCannotEmpty = true;
        Lab3D.propertySets.Add(propertySet);

        //旋转
        propertySet = new PropertySet();
        propertySet.strType = _CustomStrings._GuanZhu;
        propertySet.strName = "";
        propertySet.strCenter = _CustomStrings.Rotation;
        Lab3D.propertySets.Add(propertySet);

        //rx
        propertySet = new PropertySet();
        propertySet.strType = _CustomStrings._Che;
        propertySet.strName = _CustomStrings.p_rx_cn;
        propertySet.strPlaceholder = "";
        propertySet.dProperty = double.Parse(labObj.rx0.ToString(Lab3D.strNumberRule));
        // Rotations accept -360 to 360 inclusive; because the start angles are read from
        // eulerAngles, the value shown first lies between 0 and 360.
        propertySet.dmin = -360;
        propertySet.isdminInclude = true;
        propertySet.dmax = 360;
        propertySet.isdmaxInclude = true;
        propertySet.isdMinMax = true;
        propertySet.strEnd = _CustomStrings.du;
        propertySet.isStrCannotEmpty = true;
        Lab3D.propertySets.Add(propertySet);

        //ry
        propertySet = new PropertySet();
        propertySet.strType = _CustomStrings._Che;
        propertySet.strName = _CustomStrings.p_ry_cn;
        propertySet.strPlaceholder = "";
        propertySet.dProperty = double.Parse(labObj.ry0.ToString(Lab3D.strNumberRule));
        propertySet.dmin = -360;
        propertySet.isdminInclude = true;
        propertySet.dmax = 360;
        propertySet.isdmaxInclude = true;
        propertySet.isdMinMax = true;
        propertySet.strEnd = _CustomStrings.du;
        propertySet.isStrCannotEmpty = true;
        Lab3D.propertySets.Add(propertySet);

        //rz
        propertySet = new PropertySet();
        propertySet.strType = _CustomStrings._Che;
        propertySet.strName = _CustomStrings.p_rz_cn;
        propertySet.strPlaceholder = "";
        propertySet.dProperty = double.Parse(labObj.rz0.ToString(Lab3D.strNumberRule));
        propertySet.dmin = -360;
        propertySet.isdminInclude = true;
        propertySet.dmax = 360;
        propertySet.isdmaxInclude = true;
        propertySet.isdMinMax = true;
        propertySet.strEnd = _CustomStrings.du;
        propertySet.isStrCannotEmpty = true;
        Lab3D.propertySets.Add(propertySet);

        Lab3D.isPropertySetsFormHasBLButton = false;

        Lab3D.isPropertySetsFormHasInitButton = false;

        // Content height is 9 rows of 25, which is 225, inside a panel rect of 450 by 281.
        Lab3D.PropertyContentHeight = 9 * 25f;

        Lab3D.rectPropertyRect = new Rect(0, 0, 450, 281);
    }

    /// <summary>
    /// Reads the panel back in the order SetPropertyPanel built it, skipping the title at 0, the
    /// separator and position header at 4 and 5, and the rotation header at 9; adding or moving a
    /// row there needs the same change here.
    /// </summary>
    private void ApplyPropertyPanel()
    {
        int i = 0;
        i++;
        labObj.showName = Lab3D.propertySets[i++].strProperty;
        // Panel width and height replace dWidth0 and dHeight0; dLength0 has no row, so it keeps
        // its value.
        labObj.dWidth0 = Lab3D.propertySets[i++].dProperty;
        labObj.dHeight0 = Lab3D.propertySets[i++].dProperty;
        // Two skips move i from 4 to 6, so x is read from index 6.
        i++;
        i++;
        labObj.x0 = Lab3D.propertySets[i++].dProperty;
        labObj.y0 = Lab3D.propertySets[i++].dProperty;
        labObj.z0 = Lab3D.propertySets[i++].dProperty;
        // Skips index 9, so rx is read from 10.
        i++;
        labObj.rx0 = Lab3D.propertySets[i++].dProperty;
        labObj.ry0 = Lab3D.propertySets[i++].dProperty;
        labObj.rz0 = Lab3D.propertySets[i++].dProperty;

        // Pushes the edited start values to the transform at once, so the per-frame copy-back in
        // Update reads the new pose instead of overwriting it with the old one.
        PreparObjDatasForRun();
    }
}
