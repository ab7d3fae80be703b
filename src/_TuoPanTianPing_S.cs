/*
 * Simulates a pan balance in the lab scene. Awake finds the beam, pans, pan centres, nuts, rider,
 * base and tweezers by child-name prefix, then registers a LabObject with Lab3D that holds the
 * drag limits, a mass menu and two sliding link points. Start restores the saved pose from that
 * LabObject, including the nut, rider and beam-angle values kept in floatDates. Each frame, Update
 * sums the masses on each pan plus the nut and rider offsets, FixedUpdate integrates a damped beam
 * angle from that imbalance, and Update poses the beam and pans from the angle. LateUpdate handles
 * links and rigidbody state, then writes the nuts, rider and angle back to floatDates.
 */
using UnityEngine;


public class _TuoPanTianPing_S : MonoBehaviour
{
    private GameObject gmeObjMain;//主体物体
    private GameObject hengLiang;//横梁
    private GameObject luoMuLeft;//左螺母
    private GameObject luoMuRight;//右螺母
    private GameObject tuoPanLeft;//左托盘
    private GameObject panXinLeft;//左盘心
    private GameObject tuoPanRight;//右托盘
    private GameObject panXinRight;//右盘心
    private GameObject youMa;//游码
    private GameObject diZuo;//底座
    private GameObject gmeNieZi;//镊子

    private LabObject labObj;

    /// <summary>
    /// Recomputed in each Update from the objects linked onto each pan. The nut and rider offsets
    /// are added to massRight, so the difference between the two drives the beam.
    /// </summary>
    private float massLeft, massRight;//左右托盘砝码质量
    /// <summary>
    /// anglePH is the target beam angle in degrees, angleF the driving term, angleV the angular
    /// velocity, and angleS the current angle, which Update applies to the beam's z rotation.
    /// angleS stays within -6..6.
    /// </summary>
    private float anglePH, angleF, angleV, angleS;//立杆与横梁角度，力矩，角速度，横梁角度

    /// <summary>
    /// Run
    /// </summary>
    void Awake()
    {
        gmeObjMain = this.gameObject;
        // Appending the shared counter and then incrementing it gives each instance a distinct
        // name, which labObj.name copies below.
        gmeObjMain.name = this.name + (Lab3D.ObjNameNO++);

        hengLiang = Lab3D.GetChildGameObjectStartsWith(gmeObjMain, "横梁");
        luoMuLeft = Lab3D.GetChildGameObjectStartsWith(gmeObjMain, "螺母_左");
        luoMuRight = Lab3D.GetChildGameObjectStartsWith(gmeObjMain, "螺母_右");
        tuoPanLeft = Lab3D.GetChildGameObjectStartsWith(gmeObjMain, "托盘_左");
        panXinLeft = Lab3D.GetChildGameObjectStartsWith(gmeObjMain, "盘心_左");
        tuoPanRight = Lab3D.GetChildGameObjectStartsWith(gmeObjMain, "托盘_右");
        panXinRight = Lab3D.GetChildGameObjectStartsWith(gmeObjMain, "盘心_右");
        youMa = Lab3D.GetChildGameObjectStartsWith(gmeObjMain, "游码");
        diZuo = Lab3D.GetChildGameObjectStartsWith(gmeObjMain, "底座");
        gmeNieZi = Lab3D.GetChildGameObjectStartsWith(gmeObjMain, "镊子");

        labObj = new LabObject();
        labObj.gmeObj = gmeObjMain;
        labObj.name = gmeObjMain.name;
        labObj.prefabName = "天平";     //预制体名称
        labObj.type = "tuoPanTianPing_s";     //脚本名称

        labObj.parentName = "";     //父级物体名称

        labObj.limitMinEulerAngles = new Vector3(0, 0, 0);

        labObj.eulerAngles0 = transform.eulerAngles;//欧拉角
        labObj.position0 = transform.position;//位置
        labObj.scale0 = transform.localScale;//大小

        labObj.isUseGravity = false;
        labObj.isRigidbody = false;
        labObj.isKinematic = true;

        labObj.limitEXType = 1;
        labObj.limitEYType = 1;
        labObj.limitEZType = 1;

        labObj.limitPXType = 2;
        labObj.limitPYType = 1;
        labObj.limitPZType = 2;
        // Every LateUpdate overwrites limitMinPosition, so this minimum only holds until the first
        // LateUpdate runs.
        labObj.limitMinPosition = new Vector3(-0.6f, 0, -0.35f);
        labObj.limitMaxPosition = new Vector3(0.6f, 0, 0.35f);

        labObj.isCastShadows = false;//投影 

        #region 浮点数据浮点数组
        // These values persist between sessions: Start reads them back and each LateUpdate
        // rewrites them. Index 0 and 1 are the nuts' local x, 2 is the rider's local x and 3 is
        // angleS. The first three are also the rest values that Update subtracts when it adds
        // mass.
        labObj.floatDates.Add(-0.115f);//螺母_左x
        labObj.floatDates.Add(0.115f);//螺母_右x
        labObj.floatDates.Add(-0.0645f);//游码x
        labObj.floatDates.Add(0);//角度
        #endregion

        #region 菜单
        labObj.isMenuEnable = true;
        labObj.labMenu = new LabMenu();
        labObj.labMenu.menuPosition = new Vector3(0, 0, 0);//菜单位置
        labObj.labMenu.iCount = 1;//菜单计数
        labObj.labMenu.strMenu = new string[labObj.labMenu.iCount];
        labObj.labMenu.strMenu[0] = "质量：0.0000g";
        labObj.labMenu.iMenuState = new int[labObj.labMenu.iCount];
        labObj.labMenu.iMenuState[0] = 2;
        #endregion

        #region TranslateControl 限制父级不移动；游码横移；横梁转动
        Lab3D.TranslateControl tranCtrl = new Lab3D.TranslateControl();
        tranCtrl.gameObject = gmeObjMain;
        tranCtrl.type = 1;
        // The body may be dragged across the desktop, inset by 0.15 on x and 0.05 on z. Update
        // replaces its rotate value every frame.
        tranCtrl.min = new Vector3(Lab3D.labScene.desktopMin.x + 0.15f, Lab3D.labScene.desktopMin.y, Lab3D.labScene.desktopMin.z + 0.05f);
        tranCtrl.max = new Vector3(Lab3D.labScene.desktopMax.x - 0.15f, Lab3D.labScene.desktopMax.y, Lab3D.labScene.desktopMax.z - 0.05f);
        tranCtrl.position = Vector3.zero;
        tranCtrl.rotate = new Vector3(90, 0, 0);
        tranCtrl.isCheckMinMax = true;
        Lab3D.tranCtrls.Add(tranCtrl);

        tranCtrl = new Lab3D.TranslateControl();
        tranCtrl.gameObject = luoMuLeft;
        tranCtrl.type = 3;
        tranCtrl.position = Vector3.zero;
        tranCtrl.rotate = new Vector3(90, 0, 0);
        // The nuts move only along local x. The left nut ranges from -0.123 to -0.109 around its
        // rest at -0.115; the right nut ranges from 0.109 to 0.123 around 0.115.
        tranCtrl.lineBegin = new Vector3(-0.123f, 0, 0);
        tranCtrl.lineEnd = new Vector3(-0.109f, 0, 0);
        tranCtrl.isCheckMinMax = false;
        Lab3D.tranCtrls.Add(tranCtrl);

        tranCtrl = new Lab3D.TranslateControl();
        tranCtrl.gameObject = luoMuRight;
        tranCtrl.type = 3;
        tranCtrl.position = Vector3.zero;
        tranCtrl.rotate = new Vector3(90, 0, 0);
        tranCtrl.lineBegin = new Vector3(0.109f, 0, 0);
        tranCtrl.lineEnd = new Vector3(0.123f, 0, 0);
        tranCtrl.isCheckMinMax = false;
        Lab3D.tranCtrls.Add(tranCtrl);

        tranCtrl = new Lab3D.TranslateControl();
        tranCtrl.gameObject = youMa;
        tranCtrl.type = 3;
        tranCtrl.position = Vector3.zero;
        tranCtrl.rotate = new Vector3(90, 0, 0);
        // The rider track spans 0.1493 in x from its rest at -0.0645. Update divides by this span
        // to turn rider travel into up to 0.01 of mass.
        tranCtrl.lineBegin = new Vector3(-0.0645f, -0.0021f, -0.0288f);
        tranCtrl.lineEnd = new Vector3(0.0848f, -0.0021f, -0.0288f);
        tranCtrl.isCheckMinMax = false;
        Lab3D.tranCtrls.Add(tranCtrl);
        #endregion

        Lab3D.LinkByProperty linkPoint;
        //左盘心-滑动1
        linkPoint = new Lab3D.LinkByProperty();
        // UpdateLinkByPropertys keeps this link point on panXinLeft and relies on it being entry
        // 0, with the right pan as entry 1. Up to 30 objects can link within this box around the
        // point.
        linkPoint.linkType = "滑动";
        linkPoint.linkNameSW = "盘心_左";
        linkPoint.rangeMin.x = -0.05f;
        linkPoint.rangeMin.y = -0.03f;
        linkPoint.rangeMin.z = -0.05f;
        linkPoint.rangeMax.x = 0.05f;
        linkPoint.rangeMax.y = 0.01f;
        linkPoint.rangeMax.z = 0.05f;
        linkPoint.maxLinkCount = 30;
        labObj.linkByPropertys.Add(linkPoint);

        //右盘心-滑动2
        linkPoint = new Lab3D.LinkByProperty();
        linkPoint.linkType = "滑动";
        linkPoint.linkNameSW = "盘心_右";
        linkPoint.rangeMin.x = -0.05f;
        linkPoint.rangeMin.y = -0.03f;
        linkPoint.rangeMin.z = -0.05f;
        linkPoint.rangeMax.x = 0.05f;
        linkPoint.rangeMax.y = 0.01f;
        linkPoint.rangeMax.z = 0.05f;
        linkPoint.maxLinkCount = 30;
        labObj.linkByPropertys.Add(linkPoint);

        Lab3D.AddTCBoxA(labObj, "tuoPanTianPing_s");

        Lab3D.labObjs.Add(labObj);

        anglePH = 0;
        angleF = 0;
        angleV = 0;
        angleS = 0;
    }

    /// <summary>
    /// Start
    /// </summary>
    void Start()
    {
        // Resetting to identity before Rotate makes the saved euler angles absolute instead of
        // adding them to the prefab's rotation.
        transform.rotation = Quaternion.identity;//重置旋转
        gmeObjMain.transform.Rotate(labObj.eulerAngles0);//恢复旋转
        gmeObjMain.transform.position = labObj.position0;//恢复位置
        gmeObjMain.transform.localScale = labObj.scale0;//恢复大小

        //刚体
        if (gmeObjMain.GetComponent<Rigidbody>() != null)
        {
            gmeObjMain.GetComponent<Rigidbody>().useGravity = labObj.isUseGravity;
            gmeObjMain.GetComponent<Rigidbody>().isKinematic = labObj.isKinematic;
        }
        Lab3D.FixPosition(labObj);
        Lab3D.FixVelocity(labObj);

        luoMuLeft.transform.localPosition = new Vector3(labObj.floatDates[0], 0, 0);
        luoMuRight.transform.localPosition = new Vector3(labObj.floatDates[1], 0, 0);
        youMa.transform.localPosition = new Vector3(labObj.floatDates[2], -0.0021f, -0.0288f);

        // Seeding angleS lets the simulation continue from the saved angle. Each pan sits 0.0943
        // from the beam pivot along the rotated beam; at 0 degrees the left pan is at x -0.0943, y
        // 0 relative to the beam.
        angleS = labObj.floatDates[3];
        hengLiang.transform.localRotation = Quaternion.identity;
        hengLiang.transform.Rotate(0, 0, labObj.floatDates[3]);

        tuoPanLeft.transform.localRotation = Quaternion.identity;
        tuoPanLeft.transform.localPosition = hengLiang.transform.localPosition + new Vector3(-0.0943f * Mathf.Cos(Mathf.Deg2Rad * hengLiang.transform.localEulerAngles.z), -0.0943f * Mathf.Sin(Mathf.Deg2Rad * hengLiang.transform.localEulerAngles.z), 0);
        panXinLeft.transform.position = tuoPanLeft.transform.position + new Vector3(0, 0.023f, 0);

        tuoPanRight.transform.localRotation = Quaternion.identity;
        tuoPanRight.transform.localPosition = hengLiang.transform.localPosition + new Vector3(0.0943f * Mathf.Cos(Mathf.Deg2Rad * hengLiang.transform.localEulerAngles.z), 0.0943f * Mathf.Sin(Mathf.Deg2Rad * hengLiang.transform.localEulerAngles.z), 0);
        panXinRight.transform.position = tuoPanRight.transform.position + new Vector3(-0.002f, 0.023f, 0);

        gmeNieZi.SetActive(false);
        gmeNieZi.transform.localScale = new Vector3(0.00001f, 0.00001f, 0.00001f);

        UpdateLinkByPropertys();
        UpdateLinkToPropertys();
    }

    /// <summary>
    /// 固定更新方法
    /// </summary>
    void FixedUpdate()
    {
        // Integration is skipped while the beam is at rest: the angle is within 0.001 of the
        // target, the masses match within 0.00001 and the speed is under 0.01. anglePH here is
        // still the value from the previous step.
        if (Mathf.Abs(anglePH - angleS) < 0.001f)
        {
            if (Mathf.Abs(massLeft - massRight) < 0.00001f)
            {
                if (Mathf.Abs(angleV) < 0.01f)
                {
                    return;
                }
            }
        }
        // The target angle is 1 degree per 0.001 of mass difference. The driving term adds a
        // direct imbalance term, a spring toward the target and damping against angleV. For
        // example, a difference of 0.002 from rest gives anglePH 2 and angleF 0.2 + 1 - 0 = 1.2.
        anglePH = (massLeft - massRight) / 0.001f;
        angleF = (massLeft - massRight) / 0.01f + (anglePH - angleS) / 2 - angleV / 6;

        // This is an explicit Euler step scaled by fixedDeltaTime*100. With a 0.02 step, the
        // example above adds 0.48 to angleV and then 0.192 to angleS.
        angleV += angleF / 5 * Time.fixedDeltaTime * 100;
        angleS += angleV / 5 * Time.fixedDeltaTime * 100;
        // The beam stops hard at ±6 degrees, and its velocity is zeroed so it does not keep
        // pressing past the stop.
        if (angleS > 6)
        {
            angleS = 6;
            angleV = 0;
        }
        if (angleS < -6)
        {
            angleS = -6;
            angleV = 0;
        }
    }

    /// <summary>
    /// 后期更新方法
    /// </summary>
    void LateUpdate()
    {
        // With a tray slide link, z is pinned: the minimum z becomes the linked object's z and the
        // body snaps to it. Without one, the desktop-based bound applies again.
        Lab3D.LinkedTo linkTo = Lab3D.FindLinkedToByType(labObj, "托托盘天平托盘滑动");
        if (linkTo != null)
        {//关联到托托盘天平托盘滑动
            labObj.limitPZType = 1;
            labObj.limitMinPosition = new Vector3(Lab3D.labScene.desktopMin.x + 0.058f, Lab3D.labScene.desktopMin.y, Lab3D.FindLabObjectByGuid(linkTo.guid).gmeObj.transform.position.z);
            gmeObjMain.transform.position = new Vector3(gmeObjMain.transform.position.x, gmeObjMain.transform.position.y, Lab3D.FindLabObjectByGuid(linkTo.guid).gmeObj.transform.position.z);
        }
        else
        {
            labObj.limitPZType = 2;
            labObj.limitMinPosition = new Vector3(Lab3D.labScene.desktopMin.x + 0.058f, Lab3D.labScene.desktopMin.y, Lab3D.labScene.desktopMin.z + 0.055f);
        }

        // While the body is held with the mouse down it floats still. Otherwise gravity follows
        // the setting and only vertical velocity is kept, so the body cannot drift sideways.
        if (labObj.gmeObj.GetComponent<Rigidbody>() != null)
        {
            if (gmeObjMain.layer == LayerMask.NameToLayer("Hold") && Lab3D.mouseState == 1)
            {
                labObj.gmeObj.GetComponent<Rigidbody>().useGravity = false;
                labObj.gmeObj.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 0);
            }
            else
            {
                labObj.gmeObj.GetComponent<Rigidbody>().useGravity = labObj.isUseGravity;
                labObj.gmeObj.GetComponent<Rigidbody>().velocity = new Vector3(0, labObj.gmeObj.GetComponent<Rigidbody>().velocity.y, 0);
            }
        }

        // Link points are refreshed before Lab3D.UpdateLinkTos and again at the end, because
        // UpdateTransFormForLink can move the body after the first refresh.
        UpdateLinkByPropertys();
        UpdateLinkToPropertys();
        Lab3D.UpdateLinkTos(labObj);
        UpdateTransFormForLink();

        // Saving the pose here lets Start restore it and lets the next Update read the nut and
        // rider offsets.
        labObj.floatDates[0] = luoMuLeft.transform.localPosition.x;
        labObj.floatDates[1] = luoMuRight.transform.localPosition.x;
        labObj.floatDates[2] = youMa.transform.localPosition.x;
        labObj.floatDates[3] = angleS;

        UpdateLinkByPropertys();
        UpdateLinkToPropertys();
    }

    /// <summary>
    /// 帧更新方物法
    /// </summary>
    void Update()
    {
        // The body's TranslateControl rotate is set each frame: (90,0,0) with a tray slide link,
        // zero otherwise. Matching on gameObject reaches only the control registered for the body.
        if (Lab3D.FindLinkedToByType(labObj, "托托盘天平托盘滑动") != null)
        {
            #region 锁定横移1|角度1
            foreach (Lab3D.TranslateControl tranCtrl in Lab3D.tranCtrls)
            {
                if (tranCtrl.gameObject == gameObject)
                {
                    tranCtrl.rotate = new Vector3(90, 0, 0);
                }
            }
            #endregion
        }
        else
        {
            #region 锁定旋转0
            foreach (Lab3D.TranslateControl tranCtrl in Lab3D.tranCtrls)
            {
                if (tranCtrl.gameObject == gameObject)
                {
                    tranCtrl.rotate = new Vector3(0, 0, 0);
                }
            }
            #endregion
        }

        // While held, Sleep and a zeroed velocity clear leftover motion. On release, WakeUp lets
        // physics resume with horizontal velocity removed.
        if (gmeObjMain.layer == LayerMask.NameToLayer("Hold") && Lab3D.mouseState == 1)
        {//主体受力，鼠标是按下状态
            if (gmeObjMain.GetComponent<Rigidbody>() != null)
            {
                gmeObjMain.GetComponent<Rigidbody>().useGravity = false;
                gmeObjMain.GetComponent<Rigidbody>().isKinematic = false;
                gmeObjMain.GetComponent<Rigidbody>().Sleep();//清除刚体持续加速度
                gmeObjMain.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 0);
            }
        }
        else
        {//主体没受力
            if (gmeObjMain.GetComponent<Rigidbody>() != null)
            {
                gmeObjMain.GetComponent<Rigidbody>().useGravity = labObj.isUseGravity;
                gmeObjMain.GetComponent<Rigidbody>().WakeUp();
                gmeObjMain.GetComponent<Rigidbody>().velocity = new Vector3(0, gmeObjMain.GetComponent<Rigidbody>().velocity.y, 0);
            }
        }

        if (youMa.layer == LayerMask.NameToLayer("Hold") && Lab3D.mouseState == 1)
        {//游码受力，鼠标是按下状态
            gmeNieZi.SetActive(true);
            gmeNieZi.transform.localScale = new Vector3(0.3030303f, 0.3030303f, 0.3030303f);
        }
        else
        {//鼠标是松开状态
            gmeNieZi.transform.localScale = new Vector3(0.00001f, 0.00001f, 0.00001f);
            gmeNieZi.SetActive(false);
        }

        // Pan masses are rebuilt from zero each frame and split by which pan centre each link
        // used. Links to any other point add nothing.
        massLeft = 0;
        massRight = 0;
        foreach (Lab3D.LinkedBy linkBy in labObj.linkedBys)
        {
            if (linkBy.linkNameSW == "盘心_左")
            {
                massLeft += Lab3D.FindLabObjectByGuid(linkBy.linkByGuid).mass;
            }
            else if (linkBy.linkNameSW == "盘心_右")
            {
                massRight += Lab3D.FindLabObjectByGuid(linkBy.linkByGuid).mass;
            }
        }

        // These offsets come from floatDates, written in the previous LateUpdate. Each nut adds
        // 0.002 per 0.007 moved in +x from rest, so the left nut at -0.109 adds about 0.0017. The
        // rider adds 0.01 across its full track, for example 0.005 at x 0.01015.
        massRight += (labObj.floatDates[0] - (-0.115f)) / 0.007f * 0.002f;
        massRight += (labObj.floatDates[1] - (0.115f)) / 0.007f * 0.002f;
        massRight += (labObj.floatDates[2] - (-0.0645f)) / 0.1493f * 0.01f;

        // This is the same rest test as in FixedUpdate, so the beam pose is left alone while
        // nothing is moving.
        if (Mathf.Abs(anglePH - angleS) < 0.001f)
        {
            if (Mathf.Abs(massLeft - massRight) < 0.00001f)
            {
                if (Mathf.Abs(angleV) < 0.01f)
                {
                    return;
                }
            }
        }

        // The beam is reset to a fixed pivot and identity rotation before rotating, so angleS is
        // applied as an absolute angle and never accumulates.
        hengLiang.transform.localPosition = new Vector3(0, 0.1035f, 0);
        hengLiang.transform.localRotation = Quaternion.identity;
        hengLiang.transform.Rotate(0, 0, angleS);

        // Pans hang 0.0943 from the pivot along the beam; localEulerAngles.z comes back in 0..360,
        // which cos and sin handle the same as a negative angle. Mathf.Deg2Rad converts degrees to
        // radians.
        tuoPanLeft.transform.localPosition = hengLiang.transform.localPosition + new Vector3(-0.0943f * Mathf.Cos(Mathf.Deg2Rad * hengLiang.transform.localEulerAngles.z), -0.0943f * Mathf.Sin(Mathf.Deg2Rad * hengLiang.transform.localEulerAngles.z), 0);
        tuoPanLeft.transform.localRotation = Quaternion.identity;
        // Each pan centre sits 0.021 above its pan in world space, with the right one shifted
        // 0.002 in -x. Link points copy these positions in LateUpdate.
        panXinLeft.transform.position = tuoPanLeft.transform.position + new Vector3(0, 0.021f, 0);

        tuoPanRight.transform.localPosition = hengLiang.transform.localPosition + new Vector3(0.0943f * Mathf.Cos(Mathf.Deg2Rad * hengLiang.transform.localEulerAngles.z), 0.0943f * Mathf.Sin(Mathf.Deg2Rad * hengLiang.transform.localEulerAngles.z), 0);
        tuoPanRight.transform.localRotation = Quaternion.identity;
        panXinRight.transform.position = tuoPanRight.transform.position + new Vector3(-0.002f, 0.021f, 0);
    }

    /// <summary>
    /// Indexes 0 and 1 follow the order in which Awake added the two pan links.
    /// </summary>
    public void UpdateLinkByPropertys()
    {
        labObj.linkByPropertys[0].position = panXinLeft.transform.position;
        labObj.linkByPropertys[1].position = panXinRight.transform.position;
    }
    public void UpdateLinkToPropertys()
    {
        labObj.linkToPropertys[0].position = gmeObjMain.transform.position;
    }

    #region 固定连接位置
    public void UpdateTransFormForLink()
    {
        // While the body is dragged it follows the mouse, so links do not reposition it.
        if (gmeObjMain.layer == LayerMask.NameToLayer("Hold") && Lab3D.mouseState == 1)
        {
            return;
        }
        else
        {
            foreach (Lab3D.LinkedTo linkTo in labObj.linkedTos)
            {
                // Any link type other than the tray slide makes the body kinematic and places it
                // at the link point plus its stored offset.
                if (linkTo.linkType != "托托盘天平托盘滑动")
                {
                    labObj.gmeObj.GetComponent<Rigidbody>().isKinematic = true;
                    labObj.gmeObj.transform.position = linkTo.linkByProperty.position + linkTo.relativePosition;
                    continue;
                }

                // A tray slide link sets only z, and only when the body is on the Hold layer or
                // this is its sole link. x and y stay free, so the body slides along the tray.
                if (labObj.gmeObj.layer != LayerMask.NameToLayer("Hold") && labObj.linkedTos.Count != 1)
                {
                    continue;
                }

                GameObject gmeObj = Lab3D.FindLabObjectByGuid(linkTo.guid).gmeObj;
                labObj.gmeObj.transform.position = new Vector3(labObj.gmeObj.transform.position.x, labObj.gmeObj.transform.position.y, gmeObj.transform.position.z);
            }
        }
    }
    #endregion
}
