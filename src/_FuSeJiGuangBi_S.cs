/*
 * Builds a lab-scene object that emits seven coloured beams from one point and keeps the object in
 * step with the shared Lab3D registry. Awake spawns seven copies of one beam prefab and gives each
 * its own material and BoChang value. It anchors them at the child Xin and registers a
 * LabObjectOptics record in Lab3D.labObjs. The record's x0..rz0 fields are the shared state:
 * Update copies the transform into them every frame, PreparObjDatasForRun copies them into the
 * live x..rz fields and back onto the transform, and Start then publishes those live values as six
 * LabProgram variables. SetPropertyPanel fills Lab3D.propertySets in a fixed order that
 * ApplyPropertyPanel reads back by position, so the two must change together.
 */
using System.Collections.Generic;
using UnityEngine;
using vJiGl01UUJfXfNWas3;

public class _FuSeJiGuangBi_S : MonoBehaviour
{
    /// <summary>
    /// Xin is the child whose name starts with the KX0HrYNeb(20394) string; each beam starts at its
    /// position and takes its direction from its up axis. The seven beam fields hold the instances
    /// made in Awake.
    /// </summary>
    GameObject Xin, _FuSejiGuang_red, _FuSejiGuang_orange, _FuSejiGuang_yellow,
    _FuSejiGuang_green, _FuSejiGuang_cyan, _FuSejiGuang_blue, _FuSejiGuang_purple;
    /// <summary>
    /// Awake fills this list with the seven beams in red-to-purple order, after any entries it
    /// already holds. PreparObjDatasForRun walks every entry and calls
    /// GetComponent&lt;_GuangXian_S&gt;() on each.
    /// </summary>
    public List<GameObject> ColorGam;

    /// <summary>
    /// Is2D and Is3D record which projection branch ran last, so the limit types are rewritten only
    /// when Camera.main.orthographic changes. YCX caches the last boolDates[0] value pushed to the
    /// beams and starts false.
    /// </summary>
    bool Is2D, Is3D, YCX;
    /// <summary>
    /// Each material is an instantiated copy of a loaded resource, so the beam's renderer and its
    /// FuSeMat field share one per-object material rather than the asset itself.
    /// </summary>
    Material red_Mat;
    Material orange_Mat;
    Material yellow_Mat;
    Material green_Mat;
    Material cyan_Mat;
    Material blue_Mat;
    Material purple_Mat;
    /// <summary>
    /// Record this object registers in Lab3D.labObjs; the fields ending in 0 hold the stored pose
    /// and scale, and the fields without that suffix hold the live values applied to the transform.
    /// </summary>
    LabObjectOptics labObj;

    private void Awake()
    {
        // All seven beams come from the same resource key; only the material and the BoChang value
        // set below tell them apart.
        _FuSejiGuang_red = (GameObject)Instantiate(Resources.Load(DyyVDbaRvM1YfIq9il.KX0HrYNeb(14210)));
        _FuSejiGuang_orange = (GameObject)Instantiate(Resources.Load(DyyVDbaRvM1YfIq9il.KX0HrYNeb(14210)));
        _FuSejiGuang_yellow = (GameObject)Instantiate(Resources.Load(DyyVDbaRvM1YfIq9il.KX0HrYNeb(14210)));
        _FuSejiGuang_green = (GameObject)Instantiate(Resources.Load(DyyVDbaRvM1YfIq9il.KX0HrYNeb(14210)));
        _FuSejiGuang_cyan = (GameObject)Instantiate(Resources.Load(DyyVDbaRvM1YfIq9il.KX0HrYNeb(14210)));
        _FuSejiGuang_blue = (GameObject)Instantiate(Resources.Load(DyyVDbaRvM1YfIq9il.KX0HrYNeb(14210)));
        _FuSejiGuang_purple = (GameObject)Instantiate(Resources.Load(DyyVDbaRvM1YfIq9il.KX0HrYNeb(14210)));

        labObj = new LabObjectOptics();
        labObj.isCastShadows = true;
        labObj.isMenuEnable = true;
        labObj.isRigidbody = false;
        labObj.parentName = "";
        labObj.limitEXType = 0;
        labObj.limitEYType = 0;
        labObj.limitEZType = 0;
        labObj.iSelectOrder = 0;
        // The menu has two entries, so both arrays are sized to match iCount, and both entries are
        // given state 2 below.
        labObj.labMenu = new LabMenu();
        labObj.labMenu.strMenu = new string[2];
        labObj.labMenu.iMenuState = new int[2];
        labObj.labMenu.iCount = 2;
        labObj.labMenu.menuPosition = new Vector3(0, 0, 0);
        labObj.labMenu.isShowing = false;
        // Allowed positions are the desktop box shrunk inward: by 1 on x, by 1 from the top and
        // 2.01 from the bottom on y, and by 1.25 at both ends of z. For a desktop from (-5,0,-3)
        // to (5,4,3) this gives (-4,2.01,-1.75) to (4,3,1.75).
        labObj.limitMaxPosition = new Vector3(Lab3D.labScene.desktopMax.x - 1, Lab3D.labScene.desktopMax.y - 1, Lab3D.labScene.desktopMax.z - 1.25f);
        labObj.limitMinPosition = new Vector3(Lab3D.labScene.desktopMin.x + 1, Lab3D.labScene.desktopMin.y + 2.01f, Lab3D.labScene.desktopMin.z + 1.25f);
        // boolDates[0] starts true. Because YCX starts false, the first PreparObjDatasForRun call
        // sees a change and sets every beam's YCXInt to -1.
        labObj.boolDates.Add(true);
        // This is a post-increment, so the GameObject name uses the counter's current value and
        // the counter is advanced before showName is built below.
        name = DyyVDbaRvM1YfIq9il.KX0HrYNeb(21088) + Lab3D.ObjNameNO++;
        labObj.settingDialogName = DyyVDbaRvM1YfIq9il.KX0HrYNeb(14922);
        labObj.name = name;
        labObj.prefabName = DyyVDbaRvM1YfIq9il.KX0HrYNeb(21134);
        labObj.type = DyyVDbaRvM1YfIq9il.KX0HrYNeb(21182);
        labObj.labMenu.strMenu[0] = DyyVDbaRvM1YfIq9il.KX0HrYNeb(14744);
        labObj.labMenu.strMenu[1] = DyyVDbaRvM1YfIq9il.KX0HrYNeb(14834);
        labObj.labMenu.iMenuState[0] = 2;
        labObj.labMenu.iMenuState[1] = 2;
        labObj.gmeObj = gameObject;
        // The stored values start from the transform as spawned; length, width and height are
        // taken from scale x, y and z.
        labObj.position0 = transform.position;
        labObj.rx0 = gameObject.transform.eulerAngles.x;
        labObj.ry0 = gameObject.transform.eulerAngles.y;
        labObj.rz0 = gameObject.transform.eulerAngles.z;
        labObj.x0 = gameObject.transform.position.x;
        labObj.y0 = gameObject.transform.position.y;
        labObj.z0 = gameObject.transform.position.z;
        labObj.dLength0 = gameObject.transform.localScale.x;
        labObj.dWidth0 = gameObject.transform.localScale.y;
        labObj.dHeight0 = gameObject.transform.localScale.z;
        labObj.scale0 = transform.localScale;
        labObj.eulerAngles0 = transform.eulerAngles;
        // Picks the first free display number, starting at the already-advanced counter. With
        // ObjNameNO at 3 before naming, name gets 3, the counter becomes 4, and showName tries 4,
        // then 5 and so on until no registered record uses it. The loop exits only through the
        // break.
        for (int a = 0; true; a++)
        {
            labObj.showName = DyyVDbaRvM1YfIq9il.KX0HrYNeb(21122) + (Lab3D.ObjNameNO + a);
            bool isUsed = false;
            for (int i = 0; i < Lab3D.labObjs.Count; i++)
            {
                if (Lab3D.labObjs[i] != labObj && labObj.showName == Lab3D.labObjs[i].showName)
                {
                    isUsed = true;
                    break;
                }
            }
            if (!isUsed)
            {
                break;
            }
        }
        // The record is added after the search, so it joins Lab3D.labObjs with its final showName.
        Lab3D.labObjs.Add(labObj);
        // Every beam placement below reads Xin's transform, so this lookup has to come before
        // them.
        Xin = Lab3D.GetChildGameObjectStartsWith(gameObject, DyyVDbaRvM1YfIq9il.KX0HrYNeb(20394));

        red_Mat = (Material)Instantiate(Resources.Load(DyyVDbaRvM1YfIq9il.KX0HrYNeb(20404)));
        orange_Mat = (Material)Instantiate(Resources.Load(DyyVDbaRvM1YfIq9il.KX0HrYNeb(20498)));
        yellow_Mat = (Material)Instantiate(Resources.Load(DyyVDbaRvM1YfIq9il.KX0HrYNeb(20598)));
        green_Mat = (Material)Instantiate(Resources.Load(DyyVDbaRvM1YfIq9il.KX0HrYNeb(20698)));
        cyan_Mat = (Material)Instantiate(Resources.Load(DyyVDbaRvM1YfIq9il.KX0HrYNeb(20796)));
        blue_Mat = (Material)Instantiate(Resources.Load(DyyVDbaRvM1YfIq9il.KX0HrYNeb(20892)));
        purple_Mat = (Material)Instantiate(Resources.Load(DyyVDbaRvM1YfIq9il.KX0HrYNeb(20988)));

        // Each beam gets its own coloured material here; the same material objects are handed to
        // _GuangXian_S as FuSeMat further down.
        _FuSejiGuang_red.GetComponent<MeshRenderer>().material = red_Mat;
        _FuSejiGuang_orange.GetComponent<MeshRenderer>().material = orange_Mat;
        _FuSejiGuang_yellow.GetComponent<MeshRenderer>().material = yellow_Mat;
        _FuSejiGuang_green.GetComponent<MeshRenderer>().material = green_Mat;
        _FuSejiGuang_cyan.GetComponent<MeshRenderer>().material = cyan_Mat;
        _FuSejiGuang_blue.GetComponent<MeshRenderer>().material = blue_Mat;
        _FuSejiGuang_purple.GetComponent<MeshRenderer>().material = purple_Mat;

        // Each beam is placed at Xin and given the world rotation that turns -Xin.up onto this
        // object's forward, then parented. SetParent keeps the world pose, so from then on the
        // beam moves and turns with this object.
        _FuSejiGuang_red.transform.position = Xin.transform.position;
        _FuSejiGuang_red.transform.rotation = Quaternion.FromToRotation(-Xin.transform.up, transform.forward);
        _FuSejiGuang_red.transform.SetParent(gameObject.transform);

        _FuSejiGuang_orange.transform.position = Xin.transform.position;
        _FuSejiGuang_orange.transform.rotation = Quaternion.FromToRotation(-Xin.transform.up, transform.forward);
        _FuSejiGuang_orange.transform.SetParent(gameObject.transform);

        _FuSejiGuang_yellow.transform.position = Xin.transform.position;
        _FuSejiGuang_yellow.transform.rotation = Quaternion.FromToRotation(-Xin.transform.up, transform.forward);
        _FuSejiGuang_yellow.transform.SetParent(gameObject.transform);

        _FuSejiGuang_green.transform.position = Xin.transform.position;
        _FuSejiGuang_green.transform.rotation = Quaternion.FromToRotation(-Xin.transform.up, transform.forward);
        _FuSejiGuang_green.transform.SetParent(gameObject.transform);

        _FuSejiGuang_cyan.transform.position = Xin.transform.position;
        _FuSejiGuang_cyan.transform.rotation = Quaternion.FromToRotation(-Xin.transform.up, transform.forward);
        _FuSejiGuang_cyan.transform.SetParent(gameObject.transform);

        _FuSejiGuang_blue.transform.position = Xin.transform.position;
        _FuSejiGuang_blue.transform.rotation = Quaternion.FromToRotation(-Xin.transform.up, transform.forward);
        _FuSejiGuang_blue.transform.SetParent(gameObject.transform);

        _FuSejiGuang_purple.transform.position = Xin.transform.position;
        _FuSejiGuang_purple.transform.rotation = Quaternion.FromToRotation(-Xin.transform.up, transform.forward);
        _FuSejiGuang_purple.transform.SetParent(gameObject.transform);

        // All seven components get the same settings except FuSeMat and BoChang; BoChang steps
        // down by 50 from 710 for red to 410 for purple.
        _GuangXian_S _GuangXian_S_red = _FuSejiGuang_red.GetComponent<_GuangXian_S>();
        _GuangXian_S_red.FZXBool = false;
        _GuangXian_S_red.AngBool = false;
        _GuangXian_S_red.BoChang = 710;
        _GuangXian_S_red.FanXiangLength = 1;
        _GuangXian_S_red.FZXBool = false;
        _GuangXian_S_red.FuSeMat = red_Mat;
        _GuangXian_S_red.IsFuSe = true;
        _GuangXian_S_red.ZheShe_FanShe = false;
        _GuangXian_S_red.ShuaiJian = false;

        _GuangXian_S _GuangXian_S_orange = _FuSejiGuang_orange.GetComponent<_GuangXian_S>();
        _GuangXian_S_orange.FZXBool = false;
        _GuangXian_S_orange.AngBool = false;
        _GuangXian_S_orange.BoChang = 660;
        _GuangXian_S_orange.FanXiangLength = 1;
        _GuangXian_S_orange.FZXBool = false;
        _GuangXian_S_orange.FuSeMat = orange_Mat;
        _GuangXian_S_orange.IsFuSe = true;
        _GuangXian_S_orange.ZheShe_FanShe = false;
        _GuangXian_S_orange.ShuaiJian = false;

        _GuangXian_S _GuangXian_S_yellow = _FuSejiGuang_yellow.GetComponent<_GuangXian_S>();
        _GuangXian_S_yellow.FZXBool = false;
        _GuangXian_S_yellow.AngBool = false;
        _GuangXian_S_yellow.BoChang = 610;
        _GuangXian_S_yellow.FanXiangLength = 1;
        _GuangXian_S_yellow.FZXBool = false;
        _GuangXian_S_yellow.FuSeMat = yellow_Mat;
        _GuangXian_S_yellow.IsFuSe = true;
        _GuangXian_S_yellow.ZheShe_FanShe = false;
        _GuangXian_S_yellow.ShuaiJian = false;

        _GuangXian_S _GuangXian_S_green = _FuSejiGuang_green.GetComponent<_GuangXian_S>();
        _GuangXian_S_green.FZXBool = false;
        _GuangXian_S_green.AngBool = false;
        _GuangXian_S_green.BoChang = 560;
        _GuangXian_S_green.FanXiangLength = 1;
        _GuangXian_S_green.FZXBool = false;
        _GuangXian_S_green.FuSeMat = green_Mat;
        _GuangXian_S_green.IsFuSe = true;
        _GuangXian_S_green.ZheShe_FanShe = false;
        _GuangXian_S_green.ShuaiJian = false;

        _GuangXian_S _GuangXian_S_cyan = _FuSejiGuang_cyan.GetComponent<_GuangXian_S>();
        _GuangXian_S_cyan.FZXBool = false;
        _GuangXian_S_cyan.AngBool = false;
        _GuangXian_S_cyan.BoChang = 510;
        _GuangXian_S_cyan.FanXiangLength = 1;
        _GuangXian_S_cyan.FZXBool = false;
        _GuangXian_S_cyan.FuSeMat = cyan_Mat;
        _GuangXian_S_cyan.IsFuSe = true;
        _GuangXian_S_cyan.ZheShe_FanShe = false;
        _GuangXian_S_cyan.ShuaiJian = false;

        _GuangXian_S _GuangXian_S_blue = _FuSejiGuang_blue.GetComponent<_GuangXian_S>();
        _GuangXian_S_blue.FZXBool = false;
        _GuangXian_S_blue.AngBool = false;
        _GuangXian_S_blue.BoChang = 460;
        _GuangXian_S_blue.FanXiangLength = 1;
        _GuangXian_S_blue.FZXBool = false;
        _GuangXian_S_blue.FuSeMat = blue_Mat;
        _GuangXian_S_blue.IsFuSe = true;
        _GuangXian_S_blue.ZheShe_FanShe = false;
        _GuangXian_S_blue.ShuaiJian = false;

        _GuangXian_S _GuangXian_S_purple = _FuSejiGuang_purple.GetComponent<_GuangXian_S>();
        _GuangXian_S_purple.FZXBool = false;
        _GuangXian_S_purple.AngBool = false;
        _GuangXian_S_purple.BoChang = 410;
        _GuangXian_S_purple.FanXiangLength = 1;
        _GuangXian_S_purple.FZXBool = false;
        _GuangXian_S_purple.FuSeMat = purple_Mat;
        _GuangXian_S_purple.IsFuSe = true;
        _GuangXian_S_purple.ZheShe_FanShe = false;
        _GuangXian_S_purple.ShuaiJian = false;

        // Starting orthographic sets limit types 0 and marks Is3D; starting perspective sets them
        // to 2 and marks Is2D. This is the same pairing Update applies when the projection changes
        // later.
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
        // This order fixes the index order PreparObjDatasForRun uses when it updates YCXInt.
        ColorGam.Add(_FuSejiGuang_red);
        ColorGam.Add(_FuSejiGuang_orange);
        ColorGam.Add(_FuSejiGuang_yellow);
        ColorGam.Add(_FuSejiGuang_green);
        ColorGam.Add(_FuSejiGuang_cyan);
        ColorGam.Add(_FuSejiGuang_blue);
        ColorGam.Add(_FuSejiGuang_purple);
    }

    private void Start()
    {
        // This call must come first: it copies x0..rz0 into x..rz, and the six variables below
        // take their initial values from those live fields.
        PreparObjDatasForRun();

        // Each variable's name is built once from showName plus a suffix, so a later rename
        // through the property panel does not change variables already added here. strValue starts
        // equal to strInitValue.
        LabProgram.BL bL;
        bL = new LabProgram.BL();
        bL.name = labObj.showName + DyyVDbaRvM1YfIq9il.KX0HrYNeb(15052);
        bL.strNote = DyyVDbaRvM1YfIq9il.KX0HrYNeb(15060);
        bL.strInitValue = labObj.x.ToString();
        bL.strType = "";
        bL.strValue = bL.strInitValue;
        LabProgram.BLs.Add(bL);

        bL = new LabProgram.BL();
        bL.name = labObj.showName + DyyVDbaRvM1YfIq9il.KX0HrYNeb(15074);
        bL.strNote = DyyVDbaRvM1YfIq9il.KX0HrYNeb(15082);
        bL.strInitValue = labObj.y.ToString();
        bL.strType = "";
        bL.strValue = bL.strInitValue;
        LabProgram.BLs.Add(bL);

        bL = new LabProgram.BL();
        bL.name = labObj.showName + DyyVDbaRvM1YfIq9il.KX0HrYNeb(15096);
        bL.strNote = DyyVDbaRvM1YfIq9il.KX0HrYNeb(15104);
        bL.strInitValue = labObj.z.ToString();
        bL.strType = "";
        bL.strValue = bL.strInitValue;
        LabProgram.BLs.Add(bL);

        bL = new LabProgram.BL();
        bL.name = labObj.showName + DyyVDbaRvM1YfIq9il.KX0HrYNeb(15118);
        bL.strNote = DyyVDbaRvM1YfIq9il.KX0HrYNeb(15134);
        bL.strInitValue = labObj.rx.ToString();
        bL.strType = "";
        bL.strValue = bL.strInitValue;
        LabProgram.BLs.Add(bL);

        bL = new LabProgram.BL();
        bL.name = labObj.showName + DyyVDbaRvM1YfIq9il.KX0HrYNeb(15150);
        bL.strNote = DyyVDbaRvM1YfIq9il.KX0HrYNeb(15166);
        bL.strInitValue = labObj.ry.ToString();
        bL.strType = "";
        bL.strValue = bL.strInitValue;
        LabProgram.BLs.Add(bL);

        bL = new LabProgram.BL();
        bL.name = labObj.showName + DyyVDbaRvM1YfIq9il.KX0HrYNeb(15182);
        bL.strNote = DyyVDbaRvM1YfIq9il.KX0HrYNeb(15198);
        bL.strInitValue = labObj.rz.ToString();
        bL.strType = "";
        bL.strValue = bL.strInitValue;
        LabProgram.BLs.Add(bL);
    }

    void Update()
    {
        // Copies the current transform into x0..rz0 before anything else this frame, so the stored
        // pose follows any move of the object.
        DealObjDatasInUpdate_RuningAndPause();

        // Is2D and Is3D both start false until Awake sets one for the starting projection;
        // after that they alternate, and each branch sets the limit types once per projection
        // change rather than every frame.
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
        else
        {
            if (Is3D)
            {
                labObj.limitPXType = 2;
                labObj.limitPYType = 2;
                labObj.limitPZType = 2;
                Is3D = false;
                Is2D = true;
            }
        }

        // Lab3D.FixPosition receives the record after this frame's limit types have been updated
        // for the current projection.
        Lab3D.FixPosition(labObj);
    }

    public virtual void PreparObjDatasForRun()
    {
        // Resets the live values from the stored ones and applies them to the transform. It then
        // pushes boolDates[0] to the beams, but only when that value differs from YCX.
        int i;
        //位置赋值
        labObj.x = labObj.x0;
        labObj.y = labObj.y0;
        labObj.z = labObj.z0;
        //欧拉角赋值
        labObj.rx = labObj.rx0;
        labObj.ry = labObj.ry0;
        labObj.rz = labObj.rz0;
        //缩放比例赋值
        labObj.dLength = labObj.dLength0;
        labObj.dWidth = labObj.dWidth0;
        labObj.dHeight = labObj.dHeight0;

        //更新位置、角度和缩放到transform
        transform.position = new Vector3((float)labObj.x, (float)labObj.y, (float)labObj.z);
        transform.eulerAngles = new Vector3((float)labObj.rx, (float)labObj.ry, (float)labObj.rz);
        // Length goes to the x scale, width to y and height to z, matching how Awake filled dWidth0
        // from scale.y and dHeight0 from scale.z.
        transform.localScale = new Vector3((float)labObj.dLength, (float)labObj.dWidth, (float)labObj.dHeight);

        // Only a change in boolDates[0] touches the beams: true sets every YCXInt to -1 and false
        // sets it to 0. Repeated calls with the same value leave YCXInt alone, including any value
        // set elsewhere.
        if (YCX != labObj.boolDates[0])
        {
            YCX = labObj.boolDates[0];
            if (YCX)
            {
                for (i = 0; i < ColorGam.Count; i++)
                {
                    ColorGam[i].GetComponent<_GuangXian_S>().YCXInt = -1;
                }
            }
            else
            {
                for (i = 0; i < ColorGam.Count; i++)
                {
                    ColorGam[i].GetComponent<_GuangXian_S>().YCXInt = 0;
                }
            }
        }
    }
    /// <summary>
    /// Stores position and rotation only. The scale fields dLength0..dHeight0 keep their Awake
    /// values, so PreparObjDatasForRun restores that scale over any later scaling of the transform.
    /// </summary>
    public virtual void DealObjDatasInUpdate_RuningAndPause()
    {
        labObj.x0 = transform.position.x;
        labObj.y0 = transform.position.y;
        labObj.z0 = transform.position.z;
        // Unity returns eulerAngles in 0..360, so the rotation values shown in the panel fall
        // inside its -360..360 limits.
        labObj.rx0 = transform.eulerAngles.x;
        labObj.ry0 = transform.eulerAngles.y;
        labObj.rz0 = transform.eulerAngles.z;
    }

    /// <summary>
    /// Rebuilds Lab3D.propertySets from scratch as 18 entries. In order they are: a strCenter
    /// entry, the showName text field, the boolDates[0] switch, five KX0HrYNeb(8140) entries, a
    /// strCenter entry, x0, y0, z0, a strCenter entry, rx0, ry0, rz0, one more KX0HrYNeb(8140)
    /// entry and a final strCenter entry.
    /// </summary>
    void SetPropertyPanel()
    {
        PropertySet propertySet;

        Lab3D.isPropertySetsFormHasInitButton = false;
        Lab3D.isPropertySetsFormHasBLButton = false;
        Lab3D.propertySets.Clear();

        propertySet = new PropertySet();
        propertySet.strName = "";
        propertySet.strCenter = DyyVDbaRvM1YfIq9il.KX0HrYNeb(15326);
        propertySet.strType = DyyVDbaRvM1YfIq9il.KX0HrYNeb(6400);
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = DyyVDbaRvM1YfIq9il.KX0HrYNeb(15346);
        propertySet.strEnd = "";
        propertySet.strType = DyyVDbaRvM1YfIq9il.KX0HrYNeb(8154);
        propertySet.strPlaceholder = "";
        propertySet.strProperty = labObj.showName;
        propertySet.isStrCannotEmpty = true;
        propertySet.isNameOrder = true;
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = DyyVDbaRvM1YfIq9il.KX0HrYNeb(21214);
        propertySet.strEnd = "";
        propertySet.strType = DyyVDbaRvM1YfIq9il.KX0HrYNeb(8210);
        propertySet.bProperty = labObj.boolDates[0];
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strType = DyyVDbaRvM1YfIq9il.KX0HrYNeb(8140);
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strType = DyyVDbaRvM1YfIq9il.KX0HrYNeb(8140);
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strType = DyyVDbaRvM1YfIq9il.KX0HrYNeb(8140);
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strType = DyyVDbaRvM1YfIq9il.KX0HrYNeb(8140);
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strType = DyyVDbaRvM1YfIq9il.KX0HrYNeb(8140);
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = "";
        propertySet.strCenter = DyyVDbaRvM1YfIq9il.KX0HrYNeb(15440);
        propertySet.strType = DyyVDbaRvM1YfIq9il.KX0HrYNeb(6400);
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = DyyVDbaRvM1YfIq9il.KX0HrYNeb(15460);
        propertySet.strEnd = DyyVDbaRvM1YfIq9il.KX0HrYNeb(15476);
        propertySet.strType = DyyVDbaRvM1YfIq9il.KX0HrYNeb(8184);
        propertySet.strPlaceholder = "";
        // Formatting x0 with Lab3D.strNumberRule and parsing it back means the panel starts from
        // the formatted figure, and any precision the rule drops is lost if the value is applied
        // unchanged.
        propertySet.dProperty = double.Parse(labObj.x0.ToString(Lab3D.strNumberRule));
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;
        // Position limits are -1..1 on x, 0..1 on y and -0.75..0.75 on z, all inclusive; the
        // rotation entries below allow -360..360.
        propertySet.dmin = -1;
        propertySet.isdminInclude = true;
        propertySet.dmax = 1;
        propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = DyyVDbaRvM1YfIq9il.KX0HrYNeb(15482);
        propertySet.strEnd = DyyVDbaRvM1YfIq9il.KX0HrYNeb(15476);
        propertySet.strType = DyyVDbaRvM1YfIq9il.KX0HrYNeb(8184);
        propertySet.strPlaceholder = "";
        propertySet.dProperty = double.Parse(labObj.y0.ToString(Lab3D.strNumberRule));
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;
        propertySet.dmin = 0;
        propertySet.isdminInclude = true;
        propertySet.dmax = 1;
        propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = DyyVDbaRvM1YfIq9il.KX0HrYNeb(15498);
        propertySet.strEnd = DyyVDbaRvM1YfIq9il.KX0HrYNeb(15476);
        propertySet.strType = DyyVDbaRvM1YfIq9il.KX0HrYNeb(8184);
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
        propertySet.strCenter = DyyVDbaRvM1YfIq9il.KX0HrYNeb(15514);
        propertySet.strType = DyyVDbaRvM1YfIq9il.KX0HrYNeb(6400);
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = DyyVDbaRvM1YfIq9il.KX0HrYNeb(15534);
        propertySet.strEnd = DyyVDbaRvM1YfIq9il.KX0HrYNeb(15548);
        propertySet.strType = DyyVDbaRvM1YfIq9il.KX0HrYNeb(8184);
        propertySet.strPlaceholder = "";
        propertySet.dProperty = double.Parse(labObj.rx0.ToString(Lab3D.strNumberRule));
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;
        propertySet.dmin = -360;
        propertySet.isdminInclude = true;
        propertySet.dmax = 360;
        propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = DyyVDbaRvM1YfIq9il.KX0HrYNeb(15554);
        propertySet.strEnd = DyyVDbaRvM1YfIq9il.KX0HrYNeb(15548);
        propertySet.strType = DyyVDbaRvM1YfIq9il.KX0HrYNeb(8184);
        propertySet.strPlaceholder = "";
        propertySet.dProperty = double.Parse(labObj.ry0.ToString(Lab3D.strNumberRule));
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;
        propertySet.dmin = -360;
        propertySet.isdminInclude = true;
        propertySet.dmax = 360;
        propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = DyyVDbaRvM1YfIq9il.KX0HrYNeb(15568);
        propertySet.strEnd = DyyVDbaRvM1YfIq9il.KX0HrYNeb(15548);
        propertySet.strType = DyyVDbaRvM1YfIq9il.KX0HrYNeb(8184);
        propertySet.strPlaceholder = "";
        propertySet.dProperty = double.Parse(labObj.rz0.ToString(Lab3D.strNumberRule));
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;
        propertySet.dmin = -360;
        propertySet.isdminInclude = true;
        propertySet.dmax = 360;
        propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strType = DyyVDbaRvM1YfIq9il.KX0HrYNeb(8140);
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = "";
        propertySet.strCenter = DyyVDbaRvM1YfIq9il.KX0HrYNeb(21234);
        propertySet.strType = DyyVDbaRvM1YfIq9il.KX0HrYNeb(6400);
        Lab3D.propertySets.Add(propertySet);

        // Sets a fixed panel size for this object's 18 entries.
        Lab3D.PropertyContentHeight = 200;
        Lab3D.rectPropertyRect = new Rect(0, 0, 450, 256);
    }
    //在进入弹出式菜单后应用属性面板的属性
    void ApplyPropertyPanel()
    {
        // Reads entries by position, so it depends on SetPropertyPanel's order. It skips index 0,
        // reads showName from 1 and boolDates[0] from 2, then uses +6 to jump from 3 to 9, past
        // five unnamed entries and a strCenter entry. It reads x0..z0 from 9..11, skips 12, and
        // reads rx0..rz0 from 13..15; entries 16 and 17 are not read.
        int index = 0;
        index++;
        labObj.showName = Lab3D.propertySets[index++].strProperty;
        labObj.boolDates[0] = Lab3D.propertySets[index++].bProperty;
        index += 6;
        labObj.x0 = Lab3D.propertySets[index++].dProperty;
        labObj.y0 = Lab3D.propertySets[index++].dProperty;
        labObj.z0 = Lab3D.propertySets[index++].dProperty;
        index++;
        labObj.rx0 = Lab3D.propertySets[index++].dProperty;
        labObj.ry0 = Lab3D.propertySets[index++].dProperty;
        labObj.rz0 = Lab3D.propertySets[index++].dProperty;

        // Applies the edited stored pose to the transform right away and pushes a changed
        // boolDates[0] to the beams. Without this call, the next Update would overwrite x0..rz0
        // from the unchanged transform and the panel edits would be lost.
        PreparObjDatasForRun();
    }
}
