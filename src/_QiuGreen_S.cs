/*
 * Registers a lab object in Awake: it fills a LabObjectOptics record from the object's transform,
 * gives it a display name not used by other entries, position limits, a two-item menu and a green
 * colour, then adds it to Lab3D.labObjs. Start pushes the saved start values onto the transform
 * and publishes six position and rotation variables to LabProgram.BLs. Each frame the live
 * transform is copied back into the start values, the limit types follow the camera's projection,
 * and Lab3D corrects position and velocity. SetPropertyPanel and ApplyPropertyPanel exchange data
 * through Lab3D.propertySets by row position, so their row orders must stay in step.
 */
using UnityEngine;

public class _QiuGreen_S : MonoBehaviour
{
    /// <summary>
    /// Child named "SP" whose MeshRenderer takes the object's colour in PreparObjDatasForRun; if no
    /// such child exists, that call fails.
    /// </summary>
    GameObject SP;
    /// <summary>
    /// Is2D and Is3D record which projection the limit types were last written for, so Update
    /// rewrites them only when the camera changes.
    /// </summary>
    private bool Is2D;
    private bool Is3D;
    /// <summary>
    /// The record that represents this object to Lab3D, LabProgram and the property panel; every
    /// method here reads or writes it.
    /// </summary>
    LabObjectOptics labObj;
 
    // Use this for initialization
    void Awake()
    {
        SP = Lab3D.GetChildGameObjectByName(this.gameObject, "SP");

        labObj = new LabObjectOptics();
        labObj.gmeObj = gameObject;

        // ObjNameNO is post-incremented, so the showName search below starts one number higher:
        // with ObjNameNO at 5, the object becomes wpg_Grid_5 and the search begins at wpg_Grid_6.
        gameObject.name = "wpg_Grid_" + Lab3D.ObjNameNO++;
        labObj.name = gameObject.name;

        // i is the offset added to ObjNameNO until the display name matches no other registered
        // object.
        int i = 0;
        labObj.showName = "wpg_Grid_" + (Lab3D.ObjNameNO + i);
        for (int j = 0; j < Lab3D.labObjs.Count; j++)
        {
            if (Lab3D.labObjs[j] == labObj)
                continue;

            if (labObj.showName == Lab3D.labObjs[j].showName)
            {
                i++;
                labObj.showName = "wpg_Grid_" + (Lab3D.ObjNameNO + i);
                // Setting j to -1 restarts the scan from index 0 after each clash, because a new
                // name may clash with an entry already passed; the loop ends only when one full
                // pass finds no match.
                j = -1;
            }
        }

        labObj.parentName = "";
        labObj.prefabName = "lab/LabObjOptics/Prefabs/Grid";
        labObj.type = "sg";

        labObj.iSelectOrder = 0;

        // Both the vectors and the separate doubles below hold the start pose;
        // PreparObjDatasForRun and the property panel use only the doubles.
        labObj.position0 = transform.position;
        labObj.eulerAngles0 = transform.eulerAngles;
        labObj.scale0 = transform.localScale;

        labObj.isCastShadows = true;
        labObj.isRigidbody = false;

        // An orthographic camera gets limit type 0 on all three axes and a perspective camera gets
        // 2; Update keeps this mapping when the projection changes later.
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

        // The allowed box is the desk bounds shrunk inward: 1 on x each side, 1.25 on z each side,
        // and on y raised 2.025 from the bottom but lowered only 1 from the top.
        labObj.limitMinPosition = new Vector3(Lab3D.labScene.desktopMin.x + 1,
                                              Lab3D.labScene.desktopMin.y + 2.025f,
                                              Lab3D.labScene.desktopMin.z + 1.25f);
        labObj.limitMaxPosition = new Vector3(Lab3D.labScene.desktopMax.x - 1,
                                          Lab3D.labScene.desktopMax.y - 1,
                                          Lab3D.labScene.desktopMax.z - 1.25f);
        labObj.limitEXType = 0;
        labObj.limitEYType = 0;
        labObj.limitEZType = 0;
        // Slot 0 is the object's colour; PreparObjDatasForRun, SetPropertyPanel and
        // ApplyPropertyPanel all use index 0.
        labObj.colorDates.Add(new Color(0f, 1f, 0f));

        labObj.x0 = this.gameObject.transform.position.x;
        labObj.y0 = transform.position.y;
        labObj.z0 = this.gameObject.transform.position.z;
        labObj.rx0 = this.gameObject.transform.eulerAngles.x;
        labObj.ry0 = this.gameObject.transform.eulerAngles.y;
        labObj.rz0 = this.gameObject.transform.eulerAngles.z;
        // Length comes from scale x, width from z and height from y; PreparObjDatasForRun rebuilds
        // the scale as (length, height, width), so the axes return to their own places.
        labObj.dLength0 = gameObject.transform.localScale.x;
        labObj.dWidth0 = gameObject.transform.localScale.z;
        labObj.dHeight0 = gameObject.transform.localScale.y;

        labObj.isMenuEnable = true;
        // Two entries, group adjustment and single-device adjustment; iCount and both arrays are
        // sized 2 and must agree.
        labObj.labMenu = new LabMenu();
        labObj.labMenu.menuPosition = new Vector3(0, 0, 0);
        labObj.labMenu.iCount = 2;
        labObj.labMenu.strMenu = new string[2];
        labObj.labMenu.iMenuState = new int[2];
        labObj.labMenu.isShowing = false;
        labObj.labMenu.strMenu[0] = "同组调整";
        labObj.labMenu.iMenuState[0] = 2;
        labObj.labMenu.strMenu[1] = "单器件调整";
        labObj.labMenu.iMenuState[1] = 2;

        labObj.settingDialogName = "FormLabObjectSetLightingSource";
        // Added last, after the name search, so the record is already complete when other code
        // finds it in the list.
        Lab3D.labObjs.Add(labObj);
    }

    void Start()
    {
        // Runs first so x, y, z, rx, ry and rz are copied from the start values before they are
        // read as initial values below.
        PreparObjDatasForRun();

        LabProgram.BL bL;

        // Each variable is named showName plus a suffix, such as wpg_Grid_6.x, with its value
        // taken once here; a later rename or move does not change these entries.
        bL = new LabProgram.BL();
        bL.name = labObj.showName + ".x";
        bL.strInitValue = labObj.x.ToString();
        bL.strValue = bL.strInitValue;
        bL.strType = "";
        bL.strNote = "X";
        LabProgram.BLs.Add(bL);

        bL = new LabProgram.BL();
        bL.name = labObj.showName + ".y";
        bL.strInitValue = labObj.y.ToString();
        bL.strValue = bL.strInitValue;
        bL.strType = "";
        bL.strNote = "Y";
        LabProgram.BLs.Add(bL);

        bL = new LabProgram.BL();
        bL.name = labObj.showName + ".z";
        bL.strInitValue = labObj.z.ToString();
        bL.strValue = bL.strInitValue;
        bL.strType = "";
        bL.strNote = "Z";
        LabProgram.BLs.Add(bL);

        bL = new LabProgram.BL();
        bL.name = labObj.showName + ".rx";
        bL.strInitValue = labObj.rx.ToString();
        bL.strValue = bL.strInitValue;
        bL.strType = "";
        bL.strNote = "方位角";
        LabProgram.BLs.Add(bL);

        bL = new LabProgram.BL();
        bL.name = labObj.showName + ".ry";
        bL.strInitValue = labObj.ry.ToString();
        bL.strValue = bL.strInitValue;
        bL.strType = "";
        bL.strNote = "绕Y轴旋转";
        LabProgram.BLs.Add(bL);

        bL = new LabProgram.BL();
        bL.name = labObj.showName + ".rz";
        bL.strInitValue = labObj.rz.ToString();
        bL.strValue = bL.strInitValue;
        bL.strType = "";
        bL.strNote = "绕Z轴旋转";
        LabProgram.BLs.Add(bL);

    }

    void Update()
    {
        // Copies the live transform into the start values before the projection check and the
        // Lab3D corrections, so the saved pose follows wherever the object was dragged.
        DealObjDatasInUpdate_RuningAndPause();

        // Awake sets Is3D in the 2D view and Is2D in perspective, so the next camera change fires
        // a branch. Each branch flips the flags so the limit types are rewritten
        // once per camera change, not every frame.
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
    /// Resets the working values from the start values and applies them to the transform and
    /// colour; Start and ApplyPropertyPanel both rely on this to make stored values visible.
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

       
        this.gameObject.transform.position = new Vector3((float)labObj.x,
                                                   (float)labObj.y,
                                                   (float)labObj.z);

        this.gameObject.transform.eulerAngles = new Vector3((float)labObj.rx,
                                                      (float)labObj.ry,
                                                      (float)labObj.rz);

        // Order is (length, height, width) to match how Awake read scale x, y and z into these
        // fields.
        this.gameObject.transform.localScale = new Vector3((float)labObj.dLength,
                                                     (float)labObj.dHeight,
                                                     (float)labObj.dWidth);

        // Renderer.material gives this renderer its own material instance, so the colour change
        // does not spread to other objects sharing the material.
        SP.GetComponent<MeshRenderer>().material.color = labObj.colorDates[0];
    }

    /// <summary>
    /// Only position and rotation are copied back; scale and colour are not, so they keep their
    /// saved values.
    /// </summary>
    public virtual void DealObjDatasInUpdate_RuningAndPause()
    {

        labObj.x0 = this.gameObject.transform.position.x;
        labObj.y0 = this.gameObject.transform.position.y;
        labObj.z0 = this.gameObject.transform.position.z;

        labObj.rx0 = this.gameObject.transform.eulerAngles.x;

        labObj.ry0 = this.gameObject.transform.eulerAngles.y;

        labObj.rz0 = this.gameObject.transform.eulerAngles.z;



    }

    /// <summary>
    /// Rebuilds Lab3D.propertySets from scratch for this object: a title, name, colour, five
    /// spacers, a position title with X, Y and Z, then a rotation title with three angles, sixteen
    /// rows in all.
    /// </summary>
    void SetPropertyPanel()
    {
        Lab3D.propertySets.Clear();

        Lab3D.rectPropertyRect = new Rect(0f, 0f, 450f, 256f);

        Lab3D.PropertyContentHeight = 200f;

        Lab3D.isPropertySetsFormHasInitButton = false;

        Lab3D.isPropertySetsFormHasBLButton = false;

        PropertySet propertySet;


        propertySet = new PropertySet();

        propertySet.strName = "";
        propertySet.strCenter = "baseTitle";
        propertySet.strType = "propertyTitle";
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();

        propertySet.strName = "名称";
        propertySet.strEnd = "";
        propertySet.strType = "string";
        propertySet.strPlaceholder = "";
        propertySet.strProperty = labObj.showName;
        propertySet.isStrCannotEmpty = true;
        propertySet.isNameOrder = true;
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();

        propertySet.strName = "颜色";
        propertySet.strEnd = "";
        propertySet.strType = "Color";
        propertySet.colProperty = labObj.colorDates[0];
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strType = "propertySpace";
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strType = "propertySpace";
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strType = "propertySpace";
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strType = "propertySpace";
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strType = "propertySpace";
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();

        propertySet.strName = "";
        propertySet.strCenter = "positionTitle";
        propertySet.strType = "propertyTitle";
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();

        propertySet.strName = "X";
        propertySet.strEnd = "lengthUnit";
        propertySet.strType = "float";
        propertySet.strPlaceholder = "";
        // Formatting with Lab3D.strNumberRule and parsing back shows the value as that format
        // renders it; the panel works on this converted copy, not on x0 itself.
        propertySet.dProperty = double .Parse(labObj.x0.ToString(Lab3D.strNumberRule));
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;
        // X may range from -1 to 1, Y from 0 to 1 and Z from -0.75 to 0.75, both ends included;
        // these panel limits are separate from limitMinPosition and limitMaxPosition.
        propertySet.dmin = -1.0;
        propertySet.isdminInclude = true;
        propertySet.dmax = 1.0;
        propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();

        propertySet.strName = "Y";
        propertySet.strEnd = "lengthUnit";
        propertySet.strType = "float";
        propertySet.strPlaceholder = "";
        propertySet.dProperty = double.Parse(labObj.y0.ToString(Lab3D.strNumberRule));
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;
        propertySet.dmin = 0;
        propertySet.isdminInclude = true;
        propertySet.dmax = 1.0;
        propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);


        propertySet = new PropertySet();

        propertySet.strName = "Z";
        propertySet.strEnd = "lengthUnit";
        propertySet.strType = "float";
        propertySet.strPlaceholder = "";
        propertySet.dProperty = double.Parse(labObj.z0.ToString(Lab3D.strNumberRule));
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;
        propertySet.dmin = -0.75;
        propertySet.isdminInclude = true;
        propertySet.dmax = 0.75;
        propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();

        propertySet.strName = "";
        propertySet.strCenter = "rotationTitle";
        propertySet.strType = "propertyTitle";
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();

        propertySet.strName = "方位角";
        propertySet.strEnd = "angleUnit";
        propertySet.strType = "float";
        propertySet.strPlaceholder = "";
        propertySet.dProperty = double.Parse(labObj.rx0.ToString(Lab3D.strNumberRule));
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;
        // Angles allow -360 to 360 inclusive, which covers the 0 to 360 values Unity returns from
        // eulerAngles.
        propertySet.dmin = -360.0;
        propertySet.isdminInclude = true;
        propertySet.dmax = 360.0;
        propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();

        propertySet.strName = "绕Y轴旋转";
        propertySet.strEnd = "angleUnit";
        propertySet.strType = "float";
        propertySet.strPlaceholder = "";
        propertySet.dProperty = double.Parse(labObj.ry0.ToString(Lab3D.strNumberRule));
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;
        propertySet.dmin = -360.0;
        propertySet.isdminInclude = true;
        propertySet.dmax = 360.0;
        propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();

        propertySet.strName = "绕Z轴旋转";
        propertySet.strEnd = "angleUnit";
        propertySet.strType = "float";
        propertySet.strPlaceholder = "";
        propertySet.dProperty = double.Parse(labObj.rz0.ToString(Lab3D.strNumberRule));
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;
        propertySet.dmin = -360.0;
        propertySet.isdminInclude = true;
        propertySet.dmax = 360.0;
        propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);

    }

    // 点击 属性页面 Apply 按钮后将属性窗口的属性写回到此对象的LabObjectXXX类中
    void ApplyPropertyPanel()
    {
        // i walks the rows in the order SetPropertyPanel added them: 0 title, 1 name, 2 colour, 3
        // to 7 spacers, 8 title, 9 to 11 position, 12 title, 13 to 15 rotation. A row added or
        // removed there shifts every read below.
        int i = 0;

        i++;

        labObj.showName = Lab3D.propertySets[i++].strProperty;

        labObj.colorDates[0] = Lab3D.propertySets[i++].colProperty;

        // Steps over the five spacer rows, 3 to 7, and the next step skips the position title at
        // 8.
        i++;
        i++;
        i++;
        i++;
        i++;

        i++;

        // Writes the start values rather than x, y, z, because PreparObjDatasForRun copies the
        // start values into the working ones.
        labObj.x0 = Lab3D.propertySets[i++].dProperty;
        labObj.y0 = Lab3D.propertySets[i++].dProperty;
        labObj.z0 = Lab3D.propertySets[i++].dProperty;

        // Skips the rotation title at row 12.
        i++;

        labObj.rx0 = Lab3D.propertySets[i++].dProperty;
        labObj.ry0 = Lab3D.propertySets[i++].dProperty;
        labObj.rz0 = Lab3D.propertySets[i++].dProperty;


        // Pushes the new pose and colour onto the transform and the SP renderer straight away.
        PreparObjDatasForRun();
    }

}
