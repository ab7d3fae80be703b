/*
 * Registers a scene object with the shared Lab3D registry, keeps its pose data in step with its
 * transform, and exposes that pose through an editable property panel. Awake builds a
 * LabObjectOptics record with a unique display name, desktop-based position limits and a two-entry
 * menu, then adds it to Lab3D.labObjs. Start and PreparObjDatasForRun push the stored starting
 * values onto the transform. Each Update copies the live transform back into the starting fields
 * and re-applies Lab3D's position and velocity fixes. SetPropertyPanel fills Lab3D.propertySets in
 * a fixed order, and ApplyPropertyPanel reads it back by matching indices.
 */
using UnityEngine;

public class _AoTouJing_ZS_S : MonoBehaviour
{
    public GameObject cam_1;
    public GameObject cam_2;
    private Camera Cam_1;
    private Camera Cam_2;
    public GameObject Plan;
    public Material PlanMat;
    public RenderTexture Cam_1_tex;
    public RenderTexture Cam_2_tex;
    bool Is2D;
    bool Is3D;
    private Ray ray;
    private RaycastHit hit;
    private GameObject gmeObjMain;
    private LabObjectOptics labObj;

    void Awake()
    {
        gmeObjMain = this.gameObject;

        // The counter is read and then incremented, so with ObjNameNO at 5 the object is named
        // ObjNo5 and the counter moves to 6.
        gmeObjMain.name = "ObjNo" + (Lab3D.ObjNameNO++);

        labObj = new LabObjectOptics();

        labObj.gmeObj = this.gameObject;

        labObj.name = this.gameObject.name;

        // Searches for a display name not used by any other registered object, starting at the
        // already incremented counter. With the counter at 6 and ObjNo6 taken, i becomes 1 and
        // ObjNo7 is tried; the loop stops at the first free name.
        int i = 0;
        bool isNameUsed;
        do
        {
            labObj.showName = "ObjNo" + (Lab3D.ObjNameNO + i);
            isNameUsed = false;

            foreach (var obj in Lab3D.labObjs)
            {
                // Comparing against the record itself keeps it from clashing with its own name.
                if (obj == labObj)
                {
                    continue;
                }

                if (labObj.showName == obj.showName)
                {
                    isNameUsed = true;
                    i++;
                    break;
                }
            }
        } while (isNameUsed);

        labObj.parentName = "";
        labObj.prefabName = "";
        labObj.type = "对象";

        labObj.position0 = this.transform.position;
        labObj.eulerAngles0 = this.transform.eulerAngles;
        labObj.scale0 = this.transform.localScale;

        labObj.isCastShadows = true;
        labObj.isRigidbody = false;

        // The starting camera mode picks the position limit types: orthographic gives 0 on all
        // axes, otherwise 2. Update switches them again when the mode changes.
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

        // The allowed box is the desktop bounds pulled inward: 1 on x, 1.25 on z, and on y 2.1
        // from the bottom and 1 from the top. With desktopMin.y at 0 and desktopMax.y at 5, y may
        // range from 2.1 to 4.
        labObj.limitMinPosition = new Vector3(Lab3D.labScene.desktopMin.x + 1, Lab3D.labScene.desktopMin.y + 2.1f,
            Lab3D.labScene.desktopMin.z + 1.25f);

        labObj.limitMaxPosition = new Vector3(Lab3D.labScene.desktopMax.x - 1, Lab3D.labScene.desktopMax.y - 1,
            Lab3D.labScene.desktopMax.z - 1.25f);

        labObj.limitEXType = 0;
        labObj.limitEYType = 0;
        labObj.limitEZType = 0;

        labObj.x0 = this.gameObject.transform.position.x;
        labObj.y0 = this.gameObject.transform.position.y;
        labObj.z0 = this.gameObject.transform.position.z;

        labObj.rx0 = this.gameObject.transform.eulerAngles.x;
        labObj.ry0 = this.gameObject.transform.eulerAngles.y;
        labObj.rz0 = this.gameObject.transform.eulerAngles.z;

        // Scale is stored as length = x, width = y, height = z, and the scale line in
        // PreparObjDatasForRun uses the same mapping.
        labObj.dLength0 = this.gameObject.transform.localScale.x;
        labObj.dWidth0 = this.gameObject.transform.localScale.y;
        labObj.dHeight0 = this.gameObject.transform.localScale.z;

        labObj.isMenuEnable = true;

        labObj.labMenu = new LabMenu();
        labObj.labMenu.menuPosition = new Vector3(0, 0, 0);
        // iCount, strMenu and iMenuState must all describe the same two entries.
        labObj.labMenu.iCount = 2;
        labObj.labMenu.strMenu = new string[2];
        labObj.labMenu.iMenuState = new int[2];
        labObj.labMenu.isShowing = false;
        labObj.labMenu.strMenu[0] = "属性";
        labObj.labMenu.iMenuState[0] = (int)MenuState.Select;
        labObj.labMenu.strMenu[1] = "";
        labObj.labMenu.iMenuState[1] = (int)MenuState.Select;

        labObj.settingDialogName = "/SettingPanel";

        // The record is registered last, after every field is set.
        Lab3D.labObjs.Add(labObj);
    }

    void Start()
    {
        // The transform is written twice: PreparObjDatasForRun uses the x0/rx0 fields, then the
        // lines below use the Vector3 values captured in Awake. Since both were read from the same
        // transform, they agree unless one was changed in between.
        PreparObjDatasForRun();

        labObj.gmeObj.transform.position = labObj.position0;
        // Resetting to identity before Rotate makes the result the absolute Euler angles rather
        // than a rotation added to the current one.
        labObj.gmeObj.transform.rotation = Quaternion.identity;
        labObj.gmeObj.transform.Rotate(labObj.eulerAngles0);
        labObj.gmeObj.transform.localScale = labObj.scale0;

        // Awake sets isRigidbody to false, so this runs only if the flag is set to true before
        // Start. GetComponent then expects a Rigidbody on the object.
        if (labObj.isRigidbody)
        {
            labObj.gmeObj.GetComponent<Rigidbody>().useGravity = labObj.isUseGravity;
            labObj.gmeObj.GetComponent<Rigidbody>().isKinematic = labObj.isKinematic;
        }

        Lab3D.FixPosition(labObj);
        Lab3D.FixVelocity(labObj);
    }

    void Update()
    {
        // The starting fields track the live transform each frame, so the property panel and
        // PreparObjDatasForRun see the current pose.
        DealObjDatasInUpdate_RuningAndPause();

        // Awake sets Is3D or Is2D from the starting camera mode, so the branch for the other mode is armed.
        // Each branch flips the pair, so the limits are rewritten once per mode change and not
        // every frame.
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

        // The limits are enforced every frame, not only when the camera mode changes.
        Lab3D.FixPosition(labObj);
        Lab3D.FixVelocity(labObj);
    }

    public virtual void PreparObjDatasForRun()
    {
        // Copies the starting values into the working fields and then onto the transform. Called
        // from Start and after the panel is applied.
        labObj.x = labObj.x0;
        labObj.y = labObj.y0;
        labObj.z = labObj.z0;

        labObj.rx = labObj.rx0;
        labObj.ry = labObj.ry0;
        labObj.rz = labObj.rz0;

        labObj.dLength = labObj.dLength0;
        labObj.dHeight = labObj.dHeight0;
        labObj.dWidth = labObj.dWidth0;

        base.gameObject.transform.position = new Vector3((float)labObj.x, (float)labObj.y, (float)labObj.z);
        base.gameObject.transform.eulerAngles = new Vector3((float)labObj.rx, (float)labObj.ry, (float)labObj.rz);
        // The scale is applied as (length, width, height), matching how Awake read it: length = x,
        // width = y, height = z.
        base.gameObject.transform.localScale = new Vector3((float)labObj.dLength, (float)labObj.dWidth, (float)labObj.dHeight);
    }

    public virtual void DealObjDatasInUpdate_RuningAndPause()
    {
        // Only position and rotation are copied back. Scale keeps the values read in Awake.
        labObj.x0 = base.gameObject.transform.position.x;
        labObj.y0 = base.gameObject.transform.position.y;
        labObj.z0 = base.gameObject.transform.position.z;

        labObj.rx0 = base.gameObject.transform.eulerAngles.x;
        labObj.ry0 = base.gameObject.transform.eulerAngles.y;
        labObj.rz0 = base.gameObject.transform.eulerAngles.z;
    }

    /// <summary>
    /// Rebuilds the shared property list from scratch. The order of entries is fixed: 0 header, 1
    /// name, 2 spacer, 3 coordinate header, 4-6 X/Y/Z, 7 header, 8-10 rotations. ApplyPropertyPanel
    /// depends on this exact order.
    /// </summary>
    void SetPropertyPanel()
    {
        PropertySet property;

        Lab3D.propertySets.Clear();

        // Sets the panel size and content height and turns off both extra panel buttons.
        Lab3D.rectPropertyRect = new Rect(0, 0, 450, 356);
        Lab3D.PropertyContentHeight = 300;
        Lab3D.isPropertySetsFormHasInitButton = false;
        Lab3D.isPropertySetsFormHasBLButton = false;

        property = new PropertySet();
        property.strName = "";
        property.strCenter = "";
        property.strType = "";
        Lab3D.propertySets.Add(property);

        property = new PropertySet();
        property.strName = "";
        property.strEnd = "";
        property.strType = "";
        property.strPlaceholder = "";
        property.strProperty = labObj.showName;
        // isNameOrder and isStrCannotEmpty apply to the name field.
        property.isStrCannotEmpty = true;
        property.isNameOrder = true;
        Lab3D.propertySets.Add(property);

        property = new PropertySet();
        property.strType = "";
        Lab3D.propertySets.Add(property);

        property = new PropertySet();
        property.strName = "";
        property.strCenter = "坐标";
        property.strType = "";
        Lab3D.propertySets.Add(property);

        property = new PropertySet();
        property.strName = "X";
        property.strEnd = "米";
        property.strType = "";
        property.strPlaceholder = "";
        // Formatting with Lab3D.strNumberRule and parsing back rounds the value shown in the panel
        // to that number format.
        property.dProperty = double.Parse(labObj.x0.ToString(Lab3D.strNumberRule));
        property.isStrCannotEmpty = true;
        // The inclusive ranges are -1 to 1 for X, 0 to 1 for Y, and -0.75 to 0.75 for Z. These are
        // separate from the limitMin/MaxPosition box built in Awake.
        property.isdMinMax = true;
        property.dmin = -1;
        property.isdminInclude = true;
        property.dmax = 1;
        property.isdmaxInclude = true;
        Lab3D.propertySets.Add(property);

        property = new PropertySet();
        property.strName = "Y";
        property.strEnd = "米";
        property.strType = "";
        property.strPlaceholder = "";
        property.dProperty = double.Parse(labObj.y0.ToString(Lab3D.strNumberRule));
        property.isStrCannotEmpty = true;
        property.isdMinMax = true;
        property.dmin = 0;
        property.isdminInclude = true;
        property.dmax = 1;
        property.isdmaxInclude = true;
        Lab3D.propertySets.Add(property);

        property = new PropertySet();
        property.strName = "Z";
        property.strEnd = "米";
        property.strType = "";
        property.dProperty = base.gameObject.transform.position.z;
        property.strPlaceholder = "";
        property.dProperty = double.Parse(labObj.z0.ToString(Lab3D.strNumberRule));
        property.isStrCannotEmpty = true;
        property.isdMinMax = true;
        property.dmin = -0.75;
        property.isdminInclude = true;
        property.dmax = 0.75;
        property.isdmaxInclude = true;
        Lab3D.propertySets.Add(property);

        property = new PropertySet();
        property.strName = "";
        property.strCenter = "";
        property.strType = "";
        Lab3D.propertySets.Add(property);

        property = new PropertySet();
        property.strName = "俯仰(X)";
        property.strEnd = "度";
        property.strType = "";
        property.strPlaceholder = "";
        property.dProperty = double.Parse(labObj.rx0.ToString(Lab3D.strNumberRule));
        property.isStrCannotEmpty = true;
        property.isdMinMax = true;
        // Each angle field accepts -360 to 360 inclusive, so both signed and unsigned forms of an
        // angle pass.
        property.dmin = -360.0f;
        property.isdminInclude = true;
        property.dmax = 360.0f;
        property.isdmaxInclude = true;
        Lab3D.propertySets.Add(property);

        property = new PropertySet();
        property.strName = "水平(Y)";
        property.strEnd = "度";
        property.strType = "";
        property.strPlaceholder = "";
        property.dProperty = double.Parse(labObj.ry0.ToString(Lab3D.strNumberRule));
        property.isStrCannotEmpty = true;
        property.isdMinMax = true;
        property.dmin = -360.0f;
        property.isdminInclude = true;
        property.dmax = 360.0f;
        property.isdmaxInclude = true;
        Lab3D.propertySets.Add(property);

        property = new PropertySet();
        property.strName = "方位(Z)";
        property.strEnd = "度";
        property.strType = "";
        property.strPlaceholder = "";
        property.dProperty = double.Parse(labObj.rz0.ToString(Lab3D.strNumberRule));
        property.isStrCannotEmpty = true;
        property.isdMinMax = true;
        property.dmin = -360.0f;
        property.isdminInclude = true;
        property.dmax = 360.0f;
        property.isdmaxInclude = true;
        Lab3D.propertySets.Add(property);
    }

    /// <summary>
    /// Reads values back by index, skipping headers and spacers. Index 1 is the name, 4-6 are the
    /// position and 8-10 are the angles, mirroring SetPropertyPanel. Adding or removing an entry
    /// there shifts every index here.
    /// </summary>
    void ApplyPropertyPanel()
    {
        int i = 0;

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

        // Pushes the edited starting values onto the transform right away.
        PreparObjDatasForRun();
    }

}
