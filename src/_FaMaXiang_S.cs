/*
 * Registers this object with the shared Lab3D scene and keeps its physics and link data in step
 * each frame. Awake builds a translate control held inside the desktop bounds and a LabObject
 * carrying physics flags, position, rotation and velocity limits, seven link-by boxes tied to
 * child objects, and a one-item menu. Start re-applies the stored transform and Rigidbody flags,
 * then clamps. Update and LateUpdate switch gravity and velocity depending on whether the object
 * is on the "PlaceFlipped" layer while Lab3D.mouseState is 1. LateUpdate also refreshes link
 * positions, resolves links, snaps and clamps, so it depends on Awake having filled labObj.
 */
using UnityEngine;

public class _FaMaXiang_S : MonoBehaviour
{
    /// <summary>
    /// The object's own GameObject; its layer is tested in Update and UpdateTransFormForLink to
    /// detect the held state.
    /// </summary>
    GameObject gmeObjMain;
    GameObject linkByCenter;
    /// <summary>
    /// Child objects found by name prefix in Awake; UpdateLinkByPropertys copies their world
    /// positions into labObj.linkByPropertys by index, so their order must match the order in which
    /// Awake adds the link-by entries.
    /// </summary>
    GameObject linkByCenter100;
    GameObject linkByCenter50;
    GameObject linkByCenter20;
    GameObject linkByCenter10_1;
    GameObject linkByCenter10_2;
    GameObject linkByCenter5_1;
    GameObject linkByCenter5_2;

    /// <summary>
    /// The record registered in Lab3D.labObjs; every other method reads or writes it, so none of
    /// them can run before Awake.
    /// </summary>
    LabObject labObj;

    void Awake()
    {
        // This renames this object to a numbered name, using a shared counter, so later lookups by
        // name stay distinct.
        gmeObjMain = gameObject;
        gmeObjMain.name = "灭火相" + Lab3D.ObjNameNO++;

        linkByCenter = Lab3D.GetChildGameObjectStartsWith(gameObject, "领取甲一");
        linkByCenter100 = Lab3D.GetChildGameObjectStartsWith(gameObject, "领取甲十二");
        linkByCenter50 = Lab3D.GetChildGameObjectStartsWith(gameObject, "领取甲二");
        linkByCenter20 = Lab3D.GetChildGameObjectStartsWith(gameObject, "领取甲乙");
        linkByCenter10_1 = Lab3D.GetChildGameObjectStartsWith(gameObject, "领取甲一");
        linkByCenter10_2 = Lab3D.GetChildGameObjectStartsWith(gameObject, "领取甲十二");
        linkByCenter5_1 = Lab3D.GetChildGameObjectStartsWith(gameObject, "领取甲五");
        linkByCenter5_2 = Lab3D.GetChildGameObjectStartsWith(gameObject, "领取甲五");

        // TransControl 定义
        Lab3D.TranslateControl tCtrl;
        // The translate control clamps with an inset of 0.05 in x and 0.04 in z but uses the full
        // desktop range in y; for a desktop x range of -1 to 1 the allowed x range is -0.95 to
        // 0.95.
        tCtrl = new Lab3D.TranslateControl();
        tCtrl.gameObject = gameObject;
        tCtrl.isCheckMinMax = true;
        tCtrl.type = 1;
        tCtrl.min = new Vector3(Lab3D.labScene.desktopMin.x + 0.05f, Lab3D.labScene.desktopMin.y, Lab3D.labScene.desktopMin.z + 0.04f);
        tCtrl.max = new Vector3(Lab3D.labScene.desktopMax.x - 0.05f, Lab3D.labScene.desktopMax.y, Lab3D.labScene.desktopMax.z - 0.04f);
        tCtrl.position = Vector3.zero;
        tCtrl.rotate = new Vector3(0, 0, 0);
        Lab3D.tranCtrls.Add(tCtrl);

        // labObj 定义
        labObj = new LabObject();
        labObj.gmeObj = gmeObjMain;
        labObj.name = gmeObjMain.name;
        labObj.parentName = "";
        labObj.prefabName = "prefab/灭火相";
        labObj.type = "灭火相";
        labObj.position0 = transform.position;
        labObj.eulerAngles0 = transform.eulerAngles;
        labObj.scale0 = transform.localScale;

        labObj.isCastShadows = true;
        labObj.isSeparateXZ = true;
        labObj.isRigidbody = true;
        labObj.isUseGravity = true;
        labObj.isKinematic = false;
        // The mass is read from the Rigidbody once here, so the prefab must carry a Rigidbody or
        // this line throws.
        labObj.mass = gmeObjMain.GetComponent<Rigidbody>().mass;

        // These position limits use a 0.05 inset in both x and z; LateUpdate overwrites
        // limitPZType and limitMinPosition every frame, so these values hold only until the first
        // LateUpdate.
        labObj.limitPXType = 2;
        labObj.limitPYType = 2;
        labObj.limitPZType = 2;
        labObj.limitMinPosition = new Vector3(Lab3D.labScene.desktopMin.x + 0.05f, Lab3D.labScene.desktopMin.y, Lab3D.labScene.desktopMin.z + 0.05f);
        labObj.limitMaxPosition = new Vector3(Lab3D.labScene.desktopMax.x - 0.05f, Lab3D.labScene.desktopMax.y, Lab3D.labScene.desktopMax.z - 0.05f);

        // Only a minimum of zero is set for the rotation limits; no maximum is assigned here.
        labObj.limitEXType = 1;
        labObj.limitEYType = 1;
        labObj.limitEZType = 1;
        labObj.limitMinEulerAngles = new Vector3(0, 0, 0);

        // The y velocity is given the range -10 to 0, while x and z use limit type 1 with both
        // bounds at zero.
        labObj.limitVXType = 1;
        labObj.limitVYType = 2;
        labObj.limitVZType = 1;
        labObj.limitMinVelocity = new Vector3(0, -10, 0);
        labObj.limitMaxVelocity = new Vector3(0, 0, 0);

        Lab3D.LinkByProperty lbp;

        // ============== 领取甲十二 ==================
        lbp = new Lab3D.LinkByProperty();
        lbp.linkType = labObj.type;
        lbp.linkNameSW = "领取甲十二";
        lbp.maxLinkCount = 1;
        lbp.rangeMin.x = -0.025f;
        lbp.rangeMax.x = +0.075f;
        lbp.rangeMin.y = -0.015f;
        lbp.rangeMax.y = +0.07700001f;
        lbp.rangeMin.z = -0.05f;
        lbp.rangeMax.z = +0.025f;
        labObj.linkByPropertys.Add(lbp);

        // ============== 领取甲二 ==================
        lbp = new Lab3D.LinkByProperty();
        lbp.linkType = labObj.type;
        lbp.linkNameSW = "领取甲二";
        lbp.maxLinkCount = 1;
        lbp.rangeMin.x = -0.06f;
        lbp.rangeMax.x = +0.045f;
        lbp.rangeMin.y = -0.015f;
        lbp.rangeMax.y = +0.06915f;
        lbp.rangeMin.z = -0.05f;
        lbp.rangeMax.z = +0.025f;
        labObj.linkByPropertys.Add(lbp);

        // ============== 领取甲乙 ==================
        lbp = new Lab3D.LinkByProperty();
        lbp.linkType = labObj.type;
        lbp.linkNameSW = "领取甲乙";
        lbp.maxLinkCount = 1;
        lbp.rangeMin.x = -0.085f;
        lbp.rangeMax.x = +0.015f;
        lbp.rangeMin.y = -0.015f;
        lbp.rangeMax.y = +0.063200004f;
        lbp.rangeMin.z = -0.05f;
        lbp.rangeMax.z = +0.025f;
        labObj.linkByPropertys.Add(lbp);

        // ============== 领取甲一 ==================
        lbp = new Lab3D.LinkByProperty();
        lbp.linkType = labObj.type;
        lbp.linkNameSW = "领取甲一";
        lbp.maxLinkCount = 1;
        lbp.rangeMin.x = -0.065f;
        lbp.rangeMax.x = +0.04f;
        lbp.rangeMin.y = -0.015f;
        lbp.rangeMax.y = +0.058320004f;
        lbp.rangeMin.z = -0.02f;
        lbp.rangeMax.z = +0.055f;
        labObj.linkByPropertys.Add(lbp);

        // ============== 领取甲十二 -2 ==================
        lbp = new Lab3D.LinkByProperty();
        lbp.linkType = labObj.type;
        lbp.linkNameSW = "领取甲十二";
        lbp.maxLinkCount = 1;
        lbp.rangeMin.x = -0.06f;
        lbp.rangeMax.x = +0.04f;
        lbp.rangeMin.y = -0.015f;
        lbp.rangeMax.y = +0.058320004f;
        lbp.rangeMin.z = -0.02f;
        lbp.rangeMax.z = +0.055f;
        labObj.linkByPropertys.Add(lbp);

        // ============== 领取甲五 -1 ==================
        lbp = new Lab3D.LinkByProperty();
        lbp.linkType = labObj.type;
        lbp.linkNameSW = "领取甲五";
        lbp.maxLinkCount = 1;
        lbp.rangeMin.x = -0.025f;
        lbp.rangeMax.x = +0.075f;
        lbp.rangeMin.y = -0.015f;
        lbp.rangeMax.y = +0.055080004f;
        lbp.rangeMin.z = -0.02f;
        lbp.rangeMax.z = +0.055f;
        labObj.linkByPropertys.Add(lbp);

        // ============== 领取甲五 -2 ==================
        lbp = new Lab3D.LinkByProperty();
        lbp.linkType = labObj.type;
        lbp.linkNameSW = "领取甲五";
        lbp.maxLinkCount = 1;
        lbp.rangeMin.x = -0.043f;
        lbp.rangeMax.x = +0.06f;
        lbp.rangeMin.y = -0.015f;
        lbp.rangeMax.y = +0.055080004f;
        lbp.rangeMin.z = -0.02f;
        lbp.rangeMax.z = +0.055f;
        labObj.linkByPropertys.Add(lbp);

        Lab3D.AddTCBoxA(labObj, "灭火相");

        labObj.isMenuEnable = true;
        // iCount must agree with the length of both arrays, which is one here.
        labObj.labMenu = new LabMenu();
        labObj.labMenu.menuPosition = new Vector3(0, 0, 0);
        labObj.labMenu.iCount = 1;
        labObj.labMenu.strMenu = new string[1];
        labObj.labMenu.strMenu[0] = "获得首相印";
        labObj.labMenu.iMenuState = new int[1];
        labObj.labMenu.iMenuState[0] = 2;

        labObj.settingDialogName = "";

        // The object is added to the shared list only after it is fully configured.
        Lab3D.labObjs.Add(labObj);
    }

    void Start()
    {
        // The rotation is reset to identity before Rotate is called, so the result is exactly
        // eulerAngles0 rather than that rotation added to the current one.
        labObj.gmeObj.transform.position = labObj.position0;
        labObj.gmeObj.transform.rotation = Quaternion.identity;
        labObj.gmeObj.transform.Rotate(labObj.eulerAngles0);
        labObj.gmeObj.transform.localScale = labObj.scale0;

        // Rigidbody flags are applied only when isRigidbody is set; Awake sets it to true.
        if (labObj.isRigidbody == true)
        {
            labObj.gmeObj.GetComponent<Rigidbody>().isKinematic = labObj.isKinematic;
            labObj.gmeObj.GetComponent<Rigidbody>().useGravity = labObj.isUseGravity;
        }

        // Clamping happens before the link positions are refreshed, so the link data reflects the
        // clamped pose.
        Lab3D.FixPosition(labObj);
        Lab3D.FixVelocity(labObj);

        UpdateLinkByPropertys();
        UpdateLinkToPropertys();
    }

    // Update is called once per frame
    void LateUpdate()
    {
        // A link to another object of the same type pins this object's z to that partner's z.
        Lab3D.LinkedTo lt = Lab3D.FindLinkedToByType(labObj, "灭火相");

        if (lt != null)
        {
            labObj.limitPZType = 1;
            // While linked, the minimum z becomes the partner's current z and the object is moved
            // onto that z, so its z follows the partner.
            labObj.limitMinPosition = new Vector3(Lab3D.labScene.desktopMin.x + 0.058f, Lab3D.labScene.desktopMin.y, Lab3D.FindLabObjectByGuid(lt.guid).gmeObj.transform.position.z);
            gameObject.transform.position = new Vector3(gameObject.transform.position.x, gameObject.transform.position.y, Lab3D.FindLabObjectByGuid(lt.guid).gmeObj.transform.position.z);
        }
        else
        {
            // When unlinked, the z limit reverts to type 2 with a 0.055 inset; the x inset of
            // 0.058 differs from the 0.05 used in Awake.
            labObj.limitPZType = 2;
            labObj.limitMinPosition = new Vector3(Lab3D.labScene.desktopMin.x + 0.058f, Lab3D.labScene.desktopMin.y, Lab3D.labScene.desktopMin.z + 0.055f);
        }

        // While held, gravity is off and velocity is zeroed; otherwise only the horizontal
        // velocity is cleared, so a velocity of (0.3, -2, 0.1) becomes (0, -2, 0).
        if (gameObject.layer == LayerMask.NameToLayer("PlaceFlipped") && Lab3D.mouseState == 1)
        {
            if (labObj.gmeObj.GetComponent<Rigidbody>() != null)
            {
                labObj.gmeObj.GetComponent<Rigidbody>().useGravity = false;
                labObj.gmeObj.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 0);
            }
        }
        else
        {
            if (labObj.gmeObj.GetComponent<Rigidbody>() != null)
            {
                labObj.gmeObj.GetComponent<Rigidbody>().useGravity = labObj.isUseGravity;
                labObj.gmeObj.GetComponent<Rigidbody>().velocity = new Vector3(0, labObj.gmeObj.GetComponent<Rigidbody>().velocity.y, 0);
            }
        }

        // The order matters: refresh the link points, let Lab3D.UpdateLinkTos resolve links, snap
        // to them, clamp, then refresh again so the link data matches the final pose.
        UpdateLinkByPropertys();
        UpdateLinkToPropertys();
        Lab3D.UpdateLinkTos(labObj);
        UpdateTransFormForLink();
        Lab3D.FixPosition(labObj);
        Lab3D.FixVelocity(labObj);
        UpdateLinkByPropertys();
        UpdateLinkToPropertys();
    }

    private void Update()
    {
        // This repeats the held check and additionally puts the body to sleep while held and wakes
        // it otherwise.
        if (gmeObjMain.layer == LayerMask.NameToLayer("PlaceFlipped") && Lab3D.mouseState == 1)
        {
            if (labObj.gmeObj.GetComponent<Rigidbody>() != null)
            {
                labObj.gmeObj.GetComponent<Rigidbody>().useGravity = false;
                labObj.gmeObj.GetComponent<Rigidbody>().isKinematic = false;
                labObj.gmeObj.GetComponent<Rigidbody>().Sleep();
                labObj.gmeObj.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 0);
            }
        } else
        {
            if (labObj.gmeObj.GetComponent<Rigidbody>() != null)
            {
                labObj.gmeObj.GetComponent<Rigidbody>().WakeUp();
                labObj.gmeObj.GetComponent<Rigidbody>().useGravity = labObj.isUseGravity;
                labObj.gmeObj.GetComponent<Rigidbody>().velocity = new Vector3(0, labObj.gmeObj.GetComponent<Rigidbody>().velocity.y, 0);
            }
        }
    }

    /// <summary>
    /// Indices 0 to 6 are fixed, so linkByPropertys must hold the seven entries in Awake's order; a
    /// child that was not found leaves a null field, and this line throws.
    /// </summary>
    public void UpdateLinkByPropertys()
    {
        labObj.linkByPropertys[0].position = linkByCenter100.transform.position;
        labObj.linkByPropertys[1].position = linkByCenter50.transform.position;
        labObj.linkByPropertys[2].position = linkByCenter20.transform.position;
        labObj.linkByPropertys[3].position = linkByCenter10_1.transform.position;
        labObj.linkByPropertys[4].position = linkByCenter10_2.transform.position;
        labObj.linkByPropertys[5].position = linkByCenter5_1.transform.position;
        labObj.linkByPropertys[6].position = linkByCenter5_2.transform.position;
    }

    // 更新LinkToPropertys值
    public void UpdateLinkToPropertys()
    {
        // Every link-to point is placed at the object's own world position.
        foreach (Lab3D.LinkToProperty ltp in labObj.linkToPropertys)
            ltp.position = labObj.gmeObj.transform.position;
    }

    // 更新LinkedTo值，使之Link/LinkToPropertys相匹配
    public void UpdateTransFormForLink()
    {
        GameObject st;

        // Snapping is skipped while the object is held.
        if (gmeObjMain.layer == LayerMask.NameToLayer("PlaceFlipped") && Lab3D.mouseState == 1)
            return;

        foreach (Lab3D.LinkedTo lt in labObj.linkedTos)
        {
            // For a link to an object of another type, the object becomes kinematic and sits at
            // the link point plus its stored offset; with several links, the last one processed
            // sets the position.
            if (lt.linkType != "灭火相")
            {
                labObj.gmeObj.GetComponent<Rigidbody>().isKinematic = true;
                labObj.gmeObj.transform.position = lt.linkByProperty.position + lt.relativePosition;
            }
            else if (labObj.gmeObj.layer == LayerMask.NameToLayer("PlaceFlipped") || labObj.linkedTos.Count == 1)
            {
                st = Lab3D.FindLabObjectByGuid(lt.guid).gmeObj;
                labObj.gmeObj.transform.position = new Vector3(labObj.gmeObj.transform.position.x, labObj.gmeObj.transform.position.y, st.transform.position.z);
            }
        }
    }
}
