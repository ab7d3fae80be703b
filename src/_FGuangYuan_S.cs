/*
 * Registers a light-source lab object in the shared Lab3D scene state and keeps that record in
 * step with its GameObject. Awake builds a LabObjectOptics record with a unique display name,
 * start transform, position limits inside the desktop bounds and a two-entry menu, then adds it to
 * Lab3D.labObjs. Start applies the stored start values to the transform and publishes position and
 * angle as LabProgram variables. Each frame Update copies the transform back into the start
 * values, reapplies limit types when the camera projection changes, and then passes the record to
 * Lab3D's fix-up calls. The property panel methods write and read Lab3D.propertySets by fixed
 * index, so their layouts must match.
 */
using UnityEngine;


//********************************************************
//** __Script__ 光源s类
public class _FGuangYuan_S : MonoBehaviour {


    //**初始化
    void Awake() {
        // Created here; every later method reads or writes this record and assumes it is already
        // set.
        labObj = new LabObjectOptics();

        labObj.gmeObj = this.gameObject;
        // Post-increment, so the GameObject name takes the counter's old value while the display
        // name below reads the new one; a counter of 5 gives _FGuangYuan_S5 and 光源s6.
        this.gameObject.name = "_FGuangYuan_S" + Lab3D.ObjNameNO++;
        labObj.name = this.gameObject.name;

        int iNO = 0;
        labObj.showName = "光源s" + (Lab3D.ObjNameNO + iNO);
        // Looks for a display name that no registered object uses. On each clash the suffix rises
        // by one and t = -1 restarts the scan at index 0, so earlier entries are checked again;
        // with 光源s6 and 光源s7 taken, the name ends as 光源s8.
        for (int t = 0; t < Lab3D.labObjs.Count; t++) {
            if (Lab3D.labObjs[t] == labObj) { continue; }
            if (labObj.showName == Lab3D.labObjs[t].showName) {
                iNO++;
                labObj.showName = "光源s" + (Lab3D.ObjNameNO + iNO);
                t = -1;
            }
        }

        labObj.parentName = "";
        labObj.prefabName = "1_FGuangYuan_S";
        labObj.type = "光源s";
        labObj.isMenuEnable = true;
        labObj.iSelectOrder = 0;

        labObj.position0 = this.transform.position;
        labObj.eulerAngles0 = this.transform.eulerAngles;
        labObj.scale0 = this.transform.localScale;

        labObj.isCastShadows = true;
        labObj.isRigidbody = false;

        // An orthographic camera gives limit type 0 on each axis and a perspective camera gives 2;
        // Update reapplies this same mapping when the projection changes.
        labObj.limitPXType = (Camera.main.orthographic) ? 0 : 2;
        labObj.limitPYType = (Camera.main.orthographic) ? 0 : 2;
        labObj.limitPZType = (Camera.main.orthographic) ? 0 : 2;
        // Is3D starts equal to the orthographic flag and Is2D to its opposite; Update compares
        // these with the live camera to detect a switch.
        Is3D = Camera.main.orthographic;
        Is2D = !Camera.main.orthographic;

        // PreparObjDatasForRun copies these start values into the live fields, and Update
        // overwrites the position and angle ones every frame.
        labObj.x0 = this.gameObject.transform.position.x;
        labObj.y0 = this.gameObject.transform.position.y;
        labObj.z0 = this.gameObject.transform.position.z;

        labObj.rx0 = this.gameObject.transform.eulerAngles.x;
        labObj.ry0 = this.gameObject.transform.eulerAngles.y;
        labObj.rz0 = this.gameObject.transform.eulerAngles.z;

        labObj.dLength0 = this.gameObject.transform.localScale.x;
        labObj.dWidth0 = this.gameObject.transform.localScale.y;
        labObj.dHeight0 = this.gameObject.transform.localScale.z;

        labObj.limitEXType = 0; labObj.limitEYType = 0; labObj.limitEZType = 0;
        // The allowed box is the desktop bounds shrunk by 1 on each side of X, by 2 at the bottom
        // and 1 at the top of Y, and by 1.25 on each side of Z.
        labObj.limitMinPosition = new Vector3(Lab3D.labScene.desktopMin.x + 1.0f, Lab3D.labScene.desktopMin.y + 2f, Lab3D.labScene.desktopMin.z + 1.25f);
        labObj.limitMaxPosition = new Vector3(Lab3D.labScene.desktopMax.x - 1.0f, Lab3D.labScene.desktopMax.y - 1f, Lab3D.labScene.desktopMax.z - 1.25f);


        labObj.settingDialogName = "_FDlgGuangYuan_S";

        labObj.labMenu = new LabMenu();
        // Both menu arrays have two slots to match iCount.
        labObj.labMenu.strMenu = new string[2];
        labObj.labMenu.strMenu[0] = "复制";
        labObj.labMenu.strMenu[1] = "删除";
        labObj.labMenu.iCount = 2;
        labObj.labMenu.iMenuState = new int[2];
        labObj.labMenu.iMenuState[0] = 2;
        labObj.labMenu.iMenuState[1] = 2;
        labObj.labMenu.menuPosition = new Vector3(0,0,0);
        labObj.labMenu.isShowing = false;

        // Registered only after every field is filled.
        Lab3D.labObjs.Add(labObj);
    }


    void Start() {
        // Must run first, so that x through rz hold the start values before they are turned into
        // strings below.
        PreparObjDatasForRun();

        LabProgram.BL bl;
        bl = new LabProgram.BL();
        // Variable names are built from showName as it is now, so a later rename through
        // ApplyPropertyPanel does not rename these entries.
        bl.name = labObj.showName + "_位置_X";
        bl.strType = "";
        // The current value and the initial value start equal.
        bl.strValue = labObj.x.ToString(); bl.strInitValue = bl.strValue;
        bl.strNote = "米";
        LabProgram.BLs.Add(bl);
        bl = new LabProgram.BL();
        bl.name = labObj.showName + "_位置_Y";
        bl.strType = "";
        bl.strValue = labObj.y.ToString(); bl.strInitValue = bl.strValue;
        bl.strNote = "米";
        LabProgram.BLs.Add(bl);
        bl = new LabProgram.BL();
        bl.name = labObj.showName + "_位置_Z";
        bl.strType = "";
        bl.strValue = labObj.z.ToString(); bl.strInitValue = bl.strValue;
        bl.strNote = "米";
        LabProgram.BLs.Add(bl);

        bl = new LabProgram.BL();
        bl.name = labObj.showName + "_角度_X";
        bl.strType = "";
        bl.strValue = labObj.rx.ToString(); bl.strInitValue = bl.strValue;
        bl.strNote = "度";
        LabProgram.BLs.Add(bl);
        bl = new LabProgram.BL();
        bl.name = labObj.showName + "_角度_Y";
        bl.strType = "";
        bl.strValue = labObj.ry.ToString(); bl.strInitValue = bl.strValue;
        bl.strNote = "度";
        LabProgram.BLs.Add(bl);
        bl = new LabProgram.BL();
        bl.name = labObj.showName + "_角度_Z";
        bl.strType = "";
        bl.strValue = labObj.rz.ToString(); bl.strInitValue = bl.strValue;
        bl.strNote = "度";
        LabProgram.BLs.Add(bl);
    }


    //**iupdate
    void Update() {
        // Runs before the limit switch and the fix-up calls, so the start values already hold this
        // frame's transform.
        DealObjDatasInUpdate_RuningAndPause();

        // Awake sets the two flags for the starting view, so this switch fires on each view change.
        // The limits set in Awake cover the starting view.
        if (!UnityEngine.Camera.main.orthographic && Is3D) {
            labObj.limitPXType = 2;
            labObj.limitPYType = 2;
            labObj.limitPZType = 2;
            Is3D = false;
            Is2D = true;
        }
        else if (UnityEngine.Camera.main.orthographic && Is2D) {
            labObj.limitPXType = 0;
            labObj.limitPYType = 0;
            labObj.limitPZType = 0;
            Is3D = true;
            Is2D = false;
        }

        // Called after the limit types are updated, so both calls see the types for the current
        // projection.
        Lab3D.FixPosition(labObj);
        Lab3D.FixVelocity(labObj);
    }


    private bool Is2D = false;
    private bool Is3D = false;

    private LabObjectOptics labObj;


    //**预备前控件的的值**//
    virtual public void PreparObjDatasForRun() {
        // Resets the live values from the start values, then pushes them into the transform,
        // casting each double to float.
        labObj.x = labObj.x0;
        labObj.y = labObj.y0;
        labObj.z = labObj.z0;

        labObj.rx = labObj.rx0;
        labObj.ry = labObj.ry0;
        labObj.rz = labObj.rz0;

        labObj.dLength = labObj.dLength0;
        labObj.dWidth = labObj.dWidth0;
        labObj.dHeight = labObj.dHeight0;


        this.gameObject.transform.position = new Vector3((float)labObj.x, (float)labObj.y, (float)labObj.z);
        this.gameObject.transform.eulerAngles = new Vector3((float)labObj.rx, (float)labObj.ry, (float)labObj.rz);
        // Length, width and height map to scale X, Y and Z, matching how Awake reads width from
        // scale Y and height from scale Z.
        this.gameObject.transform.localScale = new Vector3((float)labObj.dLength, (float)labObj.dWidth, (float)labObj.dHeight);
    }

    //**在界面运行和暂时状态是，处理实验对象数据
    virtual public void DealObjDatasInUpdate_RuningAndPause() {
        // Reads the transform back each frame, so a moved or rotated object keeps its new pose as
        // its start values. Scale is not read back, so the dLength0 to dHeight0 values keep what
        // Awake stored.
        labObj.x0 = this.gameObject.transform.position.x;
        labObj.y0 = this.gameObject.transform.position.y;
        labObj.z0 = this.gameObject.transform.position.z;
        labObj.rx0 = this.gameObject.transform.eulerAngles.x;
        labObj.ry0 = this.gameObject.transform.eulerAngles.y;
        labObj.rz0 = this.gameObject.transform.eulerAngles.z;
    }

    //**设置属性_Panel的各属性的值
    private void SetPropertyPanel() {
        PropertySet field;
        // Clears the shared list first, so afterwards it holds only this object's rows.
        Lab3D.propertySets.Clear();

        Lab3D.isPropertySetsFormHasInitButton = false;
        Lab3D.isPropertySetsFormHasBLButton = false;

        // Rows go in a fixed order: 0 header, 1 model name, 2 spacer, 3 position header, 4 to 6
        // position X/Y/Z, 7 angle header, 8 to 10 angle X/Y/Z. ApplyPropertyPanel reads the rows
        // by these indices.
        field = new PropertySet();
        field.strName = "";
        field.strCenter = "基本属性";
        field.strType = "";
        Lab3D.propertySets.Add(field);

        field = new PropertySet();
        field.strName = "　　模型";
        field.strEnd = ""; field.strType = "";
        field.strPlaceholder = ""; field.strProperty = labObj.showName;
        field.isStrCannotEmpty = true; field.isNameOrder = true;
        Lab3D.propertySets.Add(field);

        field = new PropertySet();
        field.strType = "";
        Lab3D.propertySets.Add(field);

        field = new PropertySet();
        field.strName = "";
        field.strCenter = "位置";
        field.strType = "";
        Lab3D.propertySets.Add(field);

        field = new PropertySet();
        field.strName = "　　位置_X（默认：米）";
        field.strEnd = "米"; field.strType = "数值";
        field.strPlaceholder = "";
        // Formatting with Lab3D.strNumberRule and then parsing rounds the value that is shown; X
        // is bounded to -1 through 1 inclusive.
        field.dProperty = double.Parse(labObj.x0.ToString(Lab3D.strNumberRule));
        field.isStrCannotEmpty = true; field.isdMinMax = true;
        field.dmin = -1.0; field.isdminInclude = true;
        field.dmax = 1.0; field.isdmaxInclude = true;
        Lab3D.propertySets.Add(field);

        field = new PropertySet();
        field.strName = "　　位置_Y（默认：米）";
        field.strEnd = "米"; field.strType = "数值";
        field.strPlaceholder = "";
        field.dProperty = double.Parse(labObj.y0.ToString(Lab3D.strNumberRule));
        field.isStrCannotEmpty = true; field.isdMinMax = true;
        // Y may not go below 0 and is capped at 1, both ends inclusive.
        field.dmin = 0; field.isdminInclude = true;
        field.dmax = 1.0; field.isdmaxInclude = true;
        Lab3D.propertySets.Add(field);

        field = new PropertySet();
        field.strName = "　　位置_Z（默认：米）";
        field.strEnd = "米"; field.strType = "数值";
        field.strPlaceholder = "";
        field.dProperty = double.Parse(labObj.z0.ToString(Lab3D.strNumberRule));
        field.isStrCannotEmpty = true; field.isdMinMax = true;
        // Z is bounded to plus or minus 0.75 inclusive.
        field.dmin = -0.75; field.isdminInclude = true;
        field.dmax = 0.75; field.isdmaxInclude = true;
        Lab3D.propertySets.Add(field);

        field = new PropertySet();
        field.strName = "";
        field.strCenter = "角度";
        field.strType = "";
        Lab3D.propertySets.Add(field);

        field = new PropertySet();
        field.strName = "　　角度_X（默认：度）";
        field.strEnd = "度"; field.strType = "数值";
        field.strPlaceholder = "";
        field.dProperty = double.Parse(labObj.rx0.ToString(Lab3D.strNumberRule));
        field.isStrCannotEmpty = true; field.isdMinMax = true;
        // Each angle accepts -360 through 360 inclusive.
        field.dmin = -360; field.isdminInclude = true;
        field.dmax = 360; field.isdmaxInclude = true;
        Lab3D.propertySets.Add(field);

        field = new PropertySet();
        field.strName = "　　角度_Y（默认：度）";
        field.strEnd = "度"; field.strType = "数值";
        field.strPlaceholder = "";
        field.dProperty = double.Parse(labObj.ry0.ToString(Lab3D.strNumberRule));
        field.isStrCannotEmpty = true; field.isdMinMax = true;
        field.dmin = -360; field.isdminInclude = true;
        field.dmax = 360; field.isdmaxInclude = true;
        Lab3D.propertySets.Add(field);

        field = new PropertySet();
        field.strName = "　　角度_Z（默认：度）";
        field.strEnd = "度"; field.strType = "数值";
        field.strPlaceholder = "";
        field.dProperty = double.Parse(labObj.rz0.ToString(Lab3D.strNumberRule));
        field.isStrCannotEmpty = true; field.isdMinMax = true;
        field.dmin = -360; field.isdminInclude = true;
        field.dmax = 360; field.isdmaxInclude = true;
        Lab3D.propertySets.Add(field);

        Lab3D.PropertyContentHeight = 300;

        Lab3D.rectPropertyRect = new Rect(0, 0, 450f, 356f);
    }


    //**应用属性
    private void ApplyPropertyPanel() {
        // Walks the same index layout: iNO moves from 0 to 1 to read the name, skips rows 2 and 3
        // to read positions 4 to 6, then skips row 7 to read angles 8 to 10. Adding or reordering
        // rows in SetPropertyPanel needs matching changes here.
        int iNO = 0;

        iNO++;
        labObj.showName = Lab3D.propertySets[iNO++].strProperty;
        iNO += 2;

        labObj.x0 = Lab3D.propertySets[iNO++].dProperty;
        labObj.y0 = Lab3D.propertySets[iNO++].dProperty;
        labObj.z0 = Lab3D.propertySets[iNO++].dProperty;
        iNO++;

        labObj.rx0 = Lab3D.propertySets[iNO++].dProperty;
        labObj.ry0 = Lab3D.propertySets[iNO++].dProperty;
        labObj.rz0 = Lab3D.propertySets[iNO++].dProperty;

        // Applies the new start values to the transform at once; scale is also reset to its stored
        // start values.
        PreparObjDatasForRun();
    }

}
