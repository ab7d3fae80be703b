/*
 * Registers a blue scene object, a sphere judging by the class name, in the Lab3D object list and
 * keeps its saved pose in step with its transform. Awake builds the LabObjectOptics record: a
 * unique display name, desktop position limits, one colour and a two-entry menu. Start adds six BL
 * records to LabProgram.BLs, one per position and rotation axis. Each frame, Update copies the
 * transform into the record. SetPropertyPanel fills the shared Lab3D.propertySets list in a fixed
 * order, and ApplyPropertyPanel reads it back by the same indices and reapplies the result.
 */
using UnityEngine;
using System.Runtime.CompilerServices;

public class _QiuBlue_S : MonoBehaviour
{
    /// <summary>
    /// Child object found by name in Awake; PreparObjDatasForRun sets the colour on its
    /// MeshRenderer, so it must exist before Start runs.
    /// </summary>
    GameObject SP;
    /// <summary>
    /// Tracks which limit-type setting was last applied, so Update rewrites the limits only when
    /// the camera projection changes rather than every frame.
    /// </summary>
    bool Is2D = false, Is3D = false;
    /// <summary>
    /// Shared record for this object, added to Lab3D.labObjs at the end of Awake; every other
    /// method reads or writes it.
    /// </summary>
    LabObjectOptics labObj;
    [MethodImpl(MethodImplOptions.NoInlining)]
    void Awake()
    {
        // Runs first because PreparObjDatasForRun, called from Start and ApplyPropertyPanel,
        // colours this child.
        SP = Lab3D.GetChildGameObjectByName(gameObject, vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(25578));
        labObj = new LabObjectOptics();
        labObj.gmeObj = gameObject;
        // The post-increment reserves the current counter value for the GameObject name. The
        // display name below starts from the advanced value: with ObjNameNO at 3, the object name
        // ends in 3 and the first display-name try ends in 4.
        gameObject.name = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(25594) + Lab3D.ObjNameNO++;
        labObj.name = gameObject.name;

        int i = 0;
        bool isNameUsed = true;
        // Tries successive suffixes until no other registered object has the same showName. For
        // example, if the suffixes 4 and 5 are taken, the loop leaves i at 2 and settles on 6. The
        // loop ends because each pass scans a finite list.
        while (isNameUsed)
        {
            labObj.showName = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(25614) + (Lab3D.ObjNameNO + i);
            isNameUsed = false;
            for (int n = 0; n < Lab3D.labObjs.Count; n++)
            {
                // Skips this object's own record, so it cannot clash with its own name.
                if (object.ReferenceEquals(Lab3D.labObjs[n], labObj))
                {
                    continue;
                }
                if (labObj.showName == Lab3D.labObjs[n].showName)
                {
                    isNameUsed = true;
                    break;
                }
            }
            if (isNameUsed)
            {
                i++;
            }
        }

        labObj.parentName = "";
        labObj.prefabName = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(25620);
        labObj.type = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(25656);
        labObj.iSelectOrder = 0;
        labObj.position0 = transform.position;
        labObj.eulerAngles0 = transform.eulerAngles;
        labObj.scale0 = transform.localScale;
        labObj.isCastShadows = true;
        labObj.isRigidbody = false;

        // Under an orthographic camera the position limit types become 0, otherwise 2. Update
        // applies the same mapping whenever the projection flips.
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

        // Insets the desktop bounds so the object stays away from the edges. With desktopMin.y at
        // 0, the lowest allowed y is 2.025, and the highest y sits 1.0 below desktopMax.y.
        labObj.limitMinPosition = new Vector3(Lab3D.labScene.desktopMin.x + 1.0f, Lab3D.labScene.desktopMin.y + 2.025f, Lab3D.labScene.desktopMin.z + 1.25f);
        labObj.limitMaxPosition = new Vector3(Lab3D.labScene.desktopMax.x - 1.0f, Lab3D.labScene.desktopMax.y - 1.0f, Lab3D.labScene.desktopMax.z - 1.25f);
        labObj.limitEXType = 0;
        labObj.limitEYType = 0;
        labObj.limitEZType = 0;

        // Index 0 is the only colour slot. PreparObjDatasForRun, SetPropertyPanel and
        // ApplyPropertyPanel all read or write colorDates[0], so this entry must exist.
        labObj.colorDates.Add(new Color(0f, 0f, 1f));

        // These fields repeat the pose stored in position0, eulerAngles0 and scale0 above. Length,
        // width and height come from the x, y and z scale in that order.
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
        labObj.labMenu.menuPosition = new Vector3(0, 0, 0);
        // iCount, strMenu and iMenuState must agree in length. The two entries are both given
        // state 2.
        labObj.labMenu.iCount = 2;
        labObj.labMenu.strMenu = new string[2];
        labObj.labMenu.iMenuState = new int[2];
        labObj.labMenu.isShowing = false;
        labObj.labMenu.strMenu[0] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(14744);
        labObj.labMenu.iMenuState[0] = 2;
        labObj.labMenu.strMenu[1] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(14834);
        labObj.labMenu.iMenuState[1] = 2;
        labObj.settingDialogName = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(14922);

        // Appended only after every field is set, so name checks by other objects see a complete
        // record.
        Lab3D.labObjs.Add(labObj);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    void Start()
    {
        LabProgram.BL bL = null;

        // Must come first, because it copies x0..rz0 into x..rz, and the values written below come
        // from those fields.
        PreparObjDatasForRun();

        // Each record is named from showName plus an axis suffix, and its strInitValue and
        // strValue hold that coordinate as text at start-up. A later rename in the panel does not
        // rename these records.
        bL = new LabProgram.BL();
        bL.name = labObj.showName + vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(15052);
        bL.strType = "";
        bL.strNote = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(15060);
        bL.strInitValue = (labObj.x).ToString();
        bL.strValue = bL.strInitValue;
        LabProgram.BLs.Add(bL);

        bL = new LabProgram.BL();
        bL.name = labObj.showName + vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(15074);
        bL.strType = "";
        bL.strNote = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(15082);
        bL.strInitValue = (labObj.y).ToString();
        bL.strValue = bL.strInitValue;
        LabProgram.BLs.Add(bL);

        bL = new LabProgram.BL();
        bL.name = labObj.showName + vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(15096);
        bL.strType = "";
        bL.strNote = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(15104);
        bL.strInitValue = (labObj.z).ToString();
        bL.strValue = bL.strInitValue;
        LabProgram.BLs.Add(bL);

        bL = new LabProgram.BL();
        bL.name = labObj.showName + vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(15118);
        bL.strType = "";
        bL.strNote = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(15134);
        bL.strInitValue = (labObj.rx).ToString();
        bL.strValue = bL.strInitValue;
        LabProgram.BLs.Add(bL);

        bL = new LabProgram.BL();
        bL.name = labObj.showName + vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(15150);
        bL.strType = "";
        bL.strNote = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(15166);
        bL.strInitValue = (labObj.ry).ToString();
        bL.strValue = bL.strInitValue;
        LabProgram.BLs.Add(bL);

        bL = new LabProgram.BL();
        bL.name = labObj.showName + vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(15182);
        bL.strType = "";
        bL.strNote = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(15198);
        bL.strInitValue = (labObj.rz).ToString();
        bL.strValue = bL.strInitValue;
        LabProgram.BLs.Add(bL);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    void Update()
    {
        // Reads the transform into x0..rz0 before anything else this frame, so the saved pose
        // follows any move made since the last frame.
        DealObjDatasInUpdate_RuningAndPause();

        // Awake sets the flag for the mode it did not choose, so the limit types follow the camera
        // whenever its mode changes.
        if (Camera.main.orthographic == false && Is3D)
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

        // Called after the limit types are updated, so these calls see this frame's settings.
        Lab3D.FixPosition(labObj);
        Lab3D.FixVelocity(labObj);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual void PreparObjDatasForRun()
    {
        // Resets the working values from the saved ones, then pushes them to the transform. The
        // transform, the record and the child's colour therefore agree after every Start or panel
        // apply.
        labObj.x = labObj.x0;
        labObj.y = labObj.y0;
        labObj.z = labObj.z0;
        labObj.rx = labObj.rx0;
        labObj.ry = (labObj.ry0);
        labObj.rz = (labObj.rz0);
        labObj.dLength = (labObj.dLength0);
        labObj.dHeight = (labObj.dHeight0);
        labObj.dWidth = (labObj.dWidth0);
        gameObject.transform.position = new Vector3((float)labObj.x, (float)labObj.y, (float)labObj.z);
        gameObject.transform.eulerAngles = new Vector3((float)(labObj.rx), (float)(labObj.ry), (float)(labObj.rz));
        // Width goes to y and height to z, matching how Awake stored them.
        gameObject.transform.localScale = new Vector3((float)labObj.dLength, (float)labObj.dWidth, (float)labObj.dHeight);
        // Needs SP from Awake and a first entry in colorDates. Reading .material gives this
        // renderer its own material instance, so the colour change does not affect shared copies.
        SP.GetComponent<MeshRenderer>().material.color = labObj.colorDates[0];
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual void DealObjDatasInUpdate_RuningAndPause()
    {
        // Scale is not copied back here, so dLength0, dWidth0 and dHeight0 keep their Awake
        // values. eulerAngles returns angles in the range 0 to 360, so a panel value such as -90
        // comes back as 270.
        labObj.x0 = gameObject.transform.position.x;
        labObj.y0 = gameObject.transform.position.y;
        labObj.z0 = gameObject.transform.position.z;
        labObj.rx0 = gameObject.transform.eulerAngles.x;
        labObj.ry0 = gameObject.transform.eulerAngles.y;
        labObj.rz0 = gameObject.transform.eulerAngles.z;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    void SetPropertyPanel()
    {
        PropertySet pS = null;

        // Rebuilds the shared list from empty. ApplyPropertyPanel relies on these positions: 1 is
        // the name, 2 the colour, 9 to 11 position, and 13 to 15 rotation. Any entry added or
        // removed here must be matched there.
        Lab3D.propertySets.Clear();
        Lab3D.rectPropertyRect = new Rect(0f, 0f, 450f, 256f);
        Lab3D.PropertyContentHeight = 200.0f;
        Lab3D.isPropertySetsFormHasInitButton = false;
        Lab3D.isPropertySetsFormHasBLButton = false;

        pS = new PropertySet();
        pS.strName = "";
        pS.strCenter = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(15326);
        pS.strType = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(6400);
        Lab3D.propertySets.Add(pS);

        pS = new PropertySet();
        pS.strName = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(15346);
        pS.strEnd = "";
        pS.strType = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(8154);
        pS.strPlaceholder = "";
        pS.strProperty = labObj.showName;
        // isNameOrder is set only on the name entry, alongside the rule that the name cannot be
        // empty.
        pS.isStrCannotEmpty = true;
        pS.isNameOrder = true;
        Lab3D.propertySets.Add(pS);

        pS = new PropertySet();
        pS.strName = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(25674);
        pS.strEnd = "";
        pS.strType = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(8312);
        pS.colProperty = labObj.colorDates[0];
        Lab3D.propertySets.Add(pS);

        // These five entries carry only a type and fill positions 3 to 7, which ApplyPropertyPanel
        // steps over.
        pS = new PropertySet();
        pS.strType = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(8140);
        Lab3D.propertySets.Add(pS);

        pS = new PropertySet();
        pS.strType = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(8140);
        Lab3D.propertySets.Add(pS);

        pS = new PropertySet();
        pS.strType = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(8140);
        Lab3D.propertySets.Add(pS);

        pS = new PropertySet();
        pS.strType = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(8140);
        Lab3D.propertySets.Add(pS);

        pS = new PropertySet();
        pS.strType = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(8140);
        Lab3D.propertySets.Add(pS);

        pS = new PropertySet();
        pS.strName = "";
        pS.strCenter = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(15440);
        pS.strType = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(6400);
        Lab3D.propertySets.Add(pS);

        pS = new PropertySet();
        pS.strName = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(15460);
        pS.strEnd = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(15476);
        pS.strType = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(8184);
        pS.strPlaceholder = "";
        // Formatting with strNumberRule and parsing back rounds the shown value to that format.
        // The allowed x range is -1 to 1, with both ends included.
        pS.dProperty = double.Parse(labObj.x0.ToString(Lab3D.strNumberRule));
        pS.isStrCannotEmpty = true;
        pS.isdMinMax = true;
        pS.dmin = -1.0;
        pS.isdminInclude = true;
        pS.dmax = 1.0;
        pS.isdmaxInclude = true;
        Lab3D.propertySets.Add(pS);

        pS = new PropertySet();
        pS.strName = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(15482);
        pS.strEnd = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(15476);
        pS.strType = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(8184);
        pS.strPlaceholder = "";
        pS.dProperty = double.Parse(labObj.y0.ToString(Lab3D.strNumberRule));
        pS.isStrCannotEmpty = true;
        pS.isdMinMax = true;
        // y allows 0 to 1, unlike x, which allows -1 to 1, and z, which allows -0.75 to 0.75.
        pS.dmin = 0.0;
        pS.isdminInclude = true;
        pS.dmax = 1.0;
        pS.isdmaxInclude = true;
        Lab3D.propertySets.Add(pS);

        pS = new PropertySet();
        pS.strName = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(15498);
        pS.strEnd = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(15476);
        pS.strType = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(8184);
        pS.strPlaceholder = "";
        pS.dProperty = double.Parse(labObj.z0.ToString(Lab3D.strNumberRule));
        pS.isStrCannotEmpty = true;
        pS.isdMinMax = true;
        pS.dmin = -0.75;
        pS.isdminInclude = true;
        pS.dmax = 0.75;
        pS.isdmaxInclude = true;
        Lab3D.propertySets.Add(pS);

        pS = new PropertySet();
        pS.strName = "";
        pS.strCenter = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(15514);
        pS.strType = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(6400);
        Lab3D.propertySets.Add(pS);

        pS = new PropertySet();
        pS.strName = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(15534);
        pS.strEnd = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(15548);
        pS.strType = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(8184);
        pS.strPlaceholder = "";
        pS.dProperty = double.Parse(labObj.rx0.ToString(Lab3D.strNumberRule));
        pS.isStrCannotEmpty = true;
        pS.isdMinMax = true;
        // All three rotation entries allow -360 to 360, both ends included.
        pS.dmin = -360.0;
        pS.isdminInclude = true;
        pS.dmax = 360.0;
        pS.isdmaxInclude = true;
        Lab3D.propertySets.Add(pS);

        pS = new PropertySet();
        pS.strName = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(15554);
        pS.strEnd = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(15548);
        pS.strType = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(8184);
        pS.strPlaceholder = "";
        pS.dProperty = double.Parse(labObj.ry0.ToString(Lab3D.strNumberRule));
        pS.isStrCannotEmpty = true;
        pS.isdMinMax = true;
        pS.dmin = -360.0;
        pS.isdminInclude = true;
        pS.dmax = 360.0;
        pS.isdmaxInclude = true;
        Lab3D.propertySets.Add(pS);

        pS = new PropertySet();
        pS.strName = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(15568);
        pS.strEnd = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(15548);
        pS.strType = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(8184);
        pS.strPlaceholder = "";
        pS.dProperty = double.Parse(labObj.rz0.ToString(Lab3D.strNumberRule));
        pS.isStrCannotEmpty = true;
        pS.isdMinMax = true;
        pS.dmin = -360.0;
        pS.isdminInclude = true;
        pS.dmax = 360.0;
        pS.isdmaxInclude = true;
        Lab3D.propertySets.Add(pS);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    void ApplyPropertyPanel()
    {
        // Walks the list in the order SetPropertyPanel built it. The first increment skips the
        // heading at 0, the six after the colour skip 3 to 8, and the one before rx0 skips the
        // heading at 12.
        int a = 0;
        a++;
        labObj.showName = Lab3D.propertySets[a++].strProperty;
        labObj.colorDates[0] = Lab3D.propertySets[a++].colProperty;
        a++;
        a++;
        a++;
        a++;
        a++;
        a++;
        labObj.x0 = Lab3D.propertySets[a++].dProperty;
        labObj.y0 = Lab3D.propertySets[a++].dProperty;
        labObj.z0 = Lab3D.propertySets[a++].dProperty;
        a++;
        labObj.rx0 = Lab3D.propertySets[a++].dProperty;
        labObj.ry0 = Lab3D.propertySets[a++].dProperty;
        labObj.rz0 = Lab3D.propertySets[a++].dProperty;
        // Applies the edited pose and colour to the transform and child straight away. The next
        // Update then reads the pose back into x0..rz0.
        PreparObjDatasForRun();
    }
}
