/*
 * Sets up and runs an adjustable stand object in the Lab3D scene. Awake registers the root and
 * three movable shape parts with Lab3D's translate controls. It also builds a LabObject with four
 * link points, stored flags and positions, position limits and a two-item menu. Start applies the
 * stored LabObject data back to the transforms, so values in intDates and vector3Dates win over
 * the prefab layout. Each frame, Update shows or hides shape parts when their flags change,
 * rebuilds links, snaps to linked objects and refreshes link points; LateUpdate handles dragging
 * and writes active state and local positions back into the LabObject.
 */
using System.Collections.Generic;
using UnityEngine;

public class _TieJiaTai_S : MonoBehaviour {

    /// <summary>
    /// Three shape parts whose visibility follows intDates[0..2] and whose local positions are
    /// stored in vector3Dates[0..2], in this field order.
    /// </summary>
    GameObject gmeShapeTieJia;
    GameObject gmeShapeTieQuanSmall;
    GameObject gmeShapeTieQuanBig;
    /// <summary>
    /// Child found by the "Link2" prefix; Update changes only its local z scale, according to which
    /// object links to it.
    /// </summary>
    GameObject gmeJiaZi;
    /// <summary>
    /// Marker cubes that LateUpdate keeps at the root's x and z and at the world height of the
    /// matching shape part.
    /// </summary>
    GameObject gmeCubeTieJia;
    GameObject gmeCubeS;
    GameObject gmeCubeB;

    /// <summary>
    /// Child transforms whose world positions UpdateLinkByPropertys copies into the four link
    /// points.
    /// </summary>
    GameObject tieJiaLinkByCenter;
    GameObject linkByCenter;
    GameObject linkByTieJiaTaiQuanS;
    GameObject linkByTieJiaTaiQuanB;
    /// <summary>
    /// Scene record created and registered in Awake and read by every other method, so all of them
    /// depend on Awake having run first.
    /// </summary>
    LabObject labObj;

    void Awake() {
        // Children are found by name prefix, so renaming a child in the prefab breaks these
        // lookups.
        gmeShapeTieJia = Lab3D.GetChildGameObjectStartsWith(gameObject, "ShapeTieJia");
        gmeShapeTieQuanSmall = Lab3D.GetChildGameObjectStartsWith(gameObject, "ShapeTieQuanSmall");
        gmeShapeTieQuanBig = Lab3D.GetChildGameObjectStartsWith(gameObject, "ShapeTieQuanBig");
        gmeJiaZi = Lab3D.GetChildGameObjectStartsWith(gameObject, "Link2");
        linkByCenter = Lab3D.GetChildGameObjectStartsWith(gameObject, "LinkByCenter");
        linkByTieJiaTaiQuanS = Lab3D.GetChildGameObjectStartsWith(gameObject, "LinkByTieJiaTaiSmall");
        linkByTieJiaTaiQuanB = Lab3D.GetChildGameObjectStartsWith(gameObject, "LinkByTieJiaTaiQuan");
        tieJiaLinkByCenter = Lab3D.GetChildGameObjectStartsWith(gameObject, "TieJiaLinkByCenter");
        gmeCubeTieJia = Lab3D.GetChildGameObjectStartsWith(gameObject, "CubeTiaJia");
        gmeCubeS = Lab3D.GetChildGameObjectStartsWith(gameObject, "CubeS");
        gmeCubeB = Lab3D.GetChildGameObjectStartsWith(gameObject, "CubeB");

        // Each ++ takes the next value of the shared counter, giving unique names: with the
        // counter at 5, the root becomes _TieJiaTai_S5 and the three shapes get 6, 7 and 8.
        gameObject.name = "_TieJiaTai_S" + Lab3D.ObjNameNO++;

        gmeShapeTieJia.name = "ShapeTieJia" + Lab3D.ObjNameNO++;
        gmeShapeTieQuanSmall.name = "ShapeTieQuanSmall" + Lab3D.ObjNameNO++;
        gmeShapeTieQuanBig.name = "ShapeTieQuanBig" + Lab3D.ObjNameNO++;

        Lab3D.TranslateControl tranCtrl;

        // Root translate control: x and z limited to -10..10, while y is held at 0 because both
        // its min and max are 0.
        tranCtrl = new Lab3D.TranslateControl();
        tranCtrl.gameObject = gameObject;
        tranCtrl.type = 1;
        tranCtrl.position = Vector3.zero;
        tranCtrl.rotate = new Vector3(0, 0, 0);
        tranCtrl.min = new Vector3(-10, 0, -10);
        tranCtrl.max = new Vector3(10, 0, 10);
        tranCtrl.isCheckMinMax = true;
        Lab3D.tranCtrls.Add(tranCtrl);

        // The three shape controls share rotate (90,0,0) and a y range of 0.03..0.58; they differ
        // only in x range, and z min and max are both 0.
        tranCtrl = new Lab3D.TranslateControl();
        tranCtrl.gameObject = gmeShapeTieJia.gameObject;
        tranCtrl.type = 1;
        tranCtrl.position = new Vector3(0, 0, 0);
        tranCtrl.rotate = new Vector3(90, 0, 0);
        tranCtrl.min = new Vector3(0.03f, 0.03f, 0);
        tranCtrl.max = new Vector3(0.168f, 0.58f, 0);
        tranCtrl.isCheckMinMax = true;
        Lab3D.tranCtrls.Add(tranCtrl);

        tranCtrl = new Lab3D.TranslateControl();
        tranCtrl.gameObject = gmeShapeTieQuanSmall.gameObject;
        tranCtrl.type = 1;
        tranCtrl.position = new Vector3(0, 0, 0);
        tranCtrl.rotate = new Vector3(90, 0, 0);
        tranCtrl.min = new Vector3(-0.04f, 0.03f, 0);
        tranCtrl.max = new Vector3(0.045f, 0.58f, 0);
        tranCtrl.isCheckMinMax = true;
        Lab3D.tranCtrls.Add(tranCtrl);


        tranCtrl = new Lab3D.TranslateControl();
        tranCtrl.gameObject = gmeShapeTieQuanBig.gameObject;
        tranCtrl.type = 1;
        tranCtrl.position = new Vector3(0, 0, 0);
        tranCtrl.rotate = new Vector3(90, 0, 0);
        tranCtrl.min = new Vector3(-0.045f, 0.03f, 0);
        tranCtrl.max = new Vector3(0.03f, 0.58f, 0);
        tranCtrl.isCheckMinMax = true;
        Lab3D.tranCtrls.Add(tranCtrl);

        ///////////////////////////////////
        Lab3D.LinkByProperty linkByProperty;
        // Link point 0 must stay first, because UpdateLinkByPropertys writes positions by index
        // and feeds index 0 from the LinkByCenter child. Its range box spans ±0.065 in x,
        // -0.02..0.03 in y and ±0.055 in z, and it accepts up to 5 links.
        linkByProperty = new Lab3D.LinkByProperty();
        linkByProperty.linkNameSW = "LinkByCenter";
        linkByProperty.linkType = "TieJiaTai";
        linkByProperty.rangeMin.x = -0.065f;
        linkByProperty.rangeMin.y = -0.02f;
        linkByProperty.rangeMin.z = -0.055f;
        linkByProperty.rangeMax.x = 0.065f;
        linkByProperty.rangeMax.y = 0.03f;
        linkByProperty.rangeMax.z = 0.055f;
        linkByProperty.maxLinkCount = 5;

        ///////////////////////////////////
        labObj = new LabObject();
        labObj.linkByPropertys.Add(linkByProperty);

        ///////////////////////////////////
        linkByProperty = new Lab3D.LinkByProperty();
        // Index 1, fed from linkByTieJiaTaiQuanS, has a ±0.0375 range in x and z and takes one
        // link; Update toggles its isEnable together with the small shape.
        linkByProperty.linkNameSW = "LinkByTieJiaTaiSmall";
        linkByProperty.linkType = "TieJiaTaiQuanSmall";
        linkByProperty.rangeMin.x = -0.0375f;
        linkByProperty.rangeMin.y = -0.02f;
        linkByProperty.rangeMin.z = -0.0375f;
        linkByProperty.rangeMax.x = 0.0375f;
        linkByProperty.rangeMax.y = 0.03f;
        linkByProperty.rangeMax.z = 0.0375f;
        linkByProperty.maxLinkCount = 1;

        ///////////////////////////////////
        labObj.linkByPropertys.Add(linkByProperty);

        ///////////////////////////////////
        linkByProperty = new Lab3D.LinkByProperty();
        // Index 2, fed from linkByTieJiaTaiQuanB and toggled together with the big shape.
        linkByProperty.linkNameSW = "LinkByTieJiaTaiQuan";
        linkByProperty.linkType = "TieJiaTaiQuanBig";
        linkByProperty.rangeMin.x = -0.045f;
        linkByProperty.rangeMin.y = -0.02f;
        linkByProperty.rangeMin.z = -0.045f;
        linkByProperty.rangeMax.x = 0.045f;
        linkByProperty.rangeMax.y = 0.03f;
        linkByProperty.rangeMax.z = 0.045f;
        linkByProperty.maxLinkCount = 1;

        ///////////////////////////////////
        labObj.linkByPropertys.Add(linkByProperty);

        ///////////////////////////////////
        linkByProperty = new Lab3D.LinkByProperty();
        // Index 3, toggled together with gmeShapeTieJia; its min and max y are both 0, so the
        // range is flat in y.
        linkByProperty.linkNameSW = "TieJiaLinkByCenter";
        linkByProperty.linkType = "TieJia";
        linkByProperty.rangeMin.x = -0.03f;
        linkByProperty.rangeMin.y = 0;
        linkByProperty.rangeMin.z = -0.03f;
        linkByProperty.rangeMax.x = 0.03f;
        linkByProperty.rangeMax.y = 0;
        linkByProperty.rangeMax.z = 0.03f;
        linkByProperty.maxLinkCount = 1;

        ///////////////////////////////////
        labObj.linkByPropertys.Add(linkByProperty);

        // The starting transform is recorded here; Start writes it back, so the stored values, not
        // the current transform, decide the first pose.
        labObj.name = gameObject.name;
        labObj.prefabName = "_TieJiaTai_S";
        labObj.position0 = transform.position;
        labObj.eulerAngles0 = transform.eulerAngles;
        labObj.scale0 = transform.localScale;
        labObj.gmeObj = gameObject;
        labObj.type = "TieJia";
        labObj.parentName = "";
        labObj.isKinematic = false;
        labObj.isUseGravity = false;
        // With isRigidbody false, Start skips its Rigidbody setup, but LateUpdate and
        // UpdateTransFormForLink still fetch a Rigidbody component directly.
        labObj.isRigidbody = false;
        labObj.isCastShadows = true;

        // Limits are the desktop bounds pulled in by fixed margins: x runs from min+0.032 to
        // max-0.15, z from min+0.055 to max-0.055, and y is fixed at desktopMin.y. LateUpdate
        // later replaces the minimum with an x margin of 0.058.
        labObj.limitMinPosition = new Vector3(Lab3D.labScene.desktopMin.x + 0.032f, Lab3D.labScene.desktopMin.y, Lab3D.labScene.desktopMin.z + 0.055f);
        labObj.limitMaxPosition = new Vector3(Lab3D.labScene.desktopMax.x - 0.15f, Lab3D.labScene.desktopMin.y, Lab3D.labScene.desktopMax.z - 0.055f);
        labObj.limitMinEulerAngles = new Vector3(0, 0, 0);
        // Rotation is allowed only about y, from 0 to 90 degrees.
        labObj.limitMaxEulerAngles = new Vector3(0, 90, 0);

        labObj.limitPXType = 0;
        labObj.limitPYType = 0;
        labObj.limitPZType = 0;
        labObj.limitEXType = 0;
        labObj.limitEYType = 0;
        labObj.limitEZType = 0;

        Lab3D.AddTCBoxA(labObj, "TieJia");

        // Visibility flags, one per shape in field order: ShapeTieJia and the big shape start
        // shown, and the small shape starts hidden.
        labObj.intDates.Add(1);
        labObj.intDates.Add(0);
        labObj.intDates.Add(1);

        // Prefab local positions of the three shapes, in the same order as the flags; Start copies
        // them back, and LateUpdate refreshes them every frame.
        labObj.vector3Dates.Add(gmeShapeTieJia.transform.localPosition);
        labObj.vector3Dates.Add(gmeShapeTieQuanSmall.transform.localPosition);
        labObj.vector3Dates.Add(gmeShapeTieQuanBig.transform.localPosition);

        labObj.settingDialogName = "SettingDialogTieJiaTai";

        labObj.isMenuEnable = true;
        labObj.labMenu = new LabMenu();
        labObj.labMenu.menuPosition = new Vector3(0, 0, 0);
        labObj.labMenu.iCount = 2;
        // Both menu entries get state 1, and iCount is 2 to match both arrays.
        labObj.labMenu.iMenuState = new int[2];
        labObj.labMenu.iMenuState[0] = 1;
        labObj.labMenu.iMenuState[1] = 1;
        labObj.labMenu.strMenu = new string[2];
        labObj.labMenu.strMenu[0] = "设置";
        labObj.labMenu.strMenu[1] = "删除";

        // Registering exposes the object to Lab3D's scene-wide lookups and to the link rebuild
        // loops in Update.
        Lab3D.labObjs.Add(labObj);
    }

    void Start() {
        // Rotation is reset to identity before Rotate, so eulerAngles0 becomes the absolute
        // orientation instead of being added to the prefab's rotation.
        labObj.gmeObj.transform.position = labObj.position0;
        labObj.gmeObj.transform.rotation = Quaternion.identity;
        labObj.gmeObj.transform.Rotate(labObj.eulerAngles0);
        labObj.gmeObj.transform.localScale = labObj.scale0;

        // Only the value 1 shows a shape; any other value hides it.
        if (labObj.intDates[0] == 1)
            gmeShapeTieJia.SetActive(true);
        else
            gmeShapeTieJia.SetActive(false);

        if (labObj.intDates[1] == 1)
            gmeShapeTieQuanSmall.SetActive(true);
        else
            gmeShapeTieQuanSmall.SetActive(false);

        if (labObj.intDates[2] == 1)
            gmeShapeTieQuanBig.SetActive(true);
        else
            gmeShapeTieQuanBig.SetActive(false);

        gmeShapeTieJia.transform.localPosition = labObj.vector3Dates[0];
        gmeShapeTieQuanSmall.transform.localPosition = labObj.vector3Dates[1];
        gmeShapeTieQuanBig.transform.localPosition = labObj.vector3Dates[2];

        // Applied only when isRigidbody is set, in which case the object is expected to carry a
        // Rigidbody.
        if (labObj.isRigidbody) {
            labObj.gmeObj.GetComponent<Rigidbody>().useGravity = labObj.isUseGravity;
            labObj.gmeObj.GetComponent<Rigidbody>().isKinematic = labObj.isKinematic;
        }

        // Position and velocity are corrected against the Awake limits before the link points are
        // first published.
        Lab3D.FixPosition(labObj);
        Lab3D.FixVelocity(labObj);

        UpdateLinkByPropertys();
        UpdateLinkToPropertys();
    }

    void LateUpdate() {
        Lab3D.LinkedTo linkedTo;
        bool isDragging;

        // Dragging means the root is on the Handle layer while Lab3D.mouseState is 1;
        // UpdateTransFormForLink uses the same test.
        isDragging = gameObject.layer == LayerMask.NameToLayer("Handle") && Lab3D.mouseState == 1;

        // When linked to a LinkByPanBen object, both the minimum z limit and this root's own z
        // follow that object's z, and limitPZType switches between 1 and 2. Example: a linked
        // object at z 0.4 puts this root at z 0.4 every frame, leaving x and y unchanged.
        linkedTo = Lab3D.FindLinkedToByType(labObj, "LinkByPanBen");
        if (linkedTo != null) {
            labObj.limitPZType = 1;
            labObj.limitMinPosition = new Vector3(Lab3D.labScene.desktopMin.x + 0.058f, Lab3D.labScene.desktopMin.y, Lab3D.FindLabObjectByGuid(linkedTo.guid).gmeObj.transform.position.z);
            gameObject.transform.position = new Vector3(gameObject.transform.position.x, gameObject.transform.position.y, Lab3D.FindLabObjectByGuid(linkedTo.guid).gmeObj.transform.position.z);
        }
        else {
            labObj.limitPZType = 2;
            labObj.limitMinPosition = new Vector3(Lab3D.labScene.desktopMin.x + 0.058f, Lab3D.labScene.desktopMin.y, Lab3D.labScene.desktopMin.z + 0.055f);
        }

        // While dragged, gravity is off and all velocity is cleared. Otherwise gravity returns to
        // the stored setting and only the vertical velocity is kept, which stops horizontal drift.
        if (labObj.gmeObj.GetComponent<Rigidbody>() != null) {
            if (isDragging) {
                labObj.gmeObj.GetComponent<Rigidbody>().useGravity = false;
                labObj.gmeObj.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 0);
            }
            else {
                labObj.gmeObj.GetComponent<Rigidbody>().useGravity = labObj.isUseGravity;
                labObj.gmeObj.GetComponent<Rigidbody>().velocity = new Vector3(0, labObj.gmeObj.GetComponent<Rigidbody>().velocity.y, 0);
            }
        }

        // Each cube sits under the root in x and z, at its shape's world height.
        gmeCubeTieJia.transform.position = new Vector3(gameObject.transform.position.x, gmeShapeTieJia.transform.position.y, gameObject.transform.position.z);
        gmeCubeS.transform.position = new Vector3(gameObject.transform.position.x, gmeShapeTieQuanSmall.transform.position.y, gameObject.transform.position.z);
        gmeCubeB.transform.position = new Vector3(gameObject.transform.position.x, gmeShapeTieQuanBig.transform.position.y, gameObject.transform.position.z);

        // Writes scene state back into the LabObject. Update reacts to these flags, so a flag
        // change must reach Update before this copy runs in the same frame, or it is overwritten.
        labObj.intDates[0] = gmeShapeTieJia.activeSelf ? 1 : 0;
        labObj.intDates[1] = gmeShapeTieQuanSmall.activeSelf ? 1 : 0;
        labObj.intDates[2] = gmeShapeTieQuanBig.activeSelf ? 1 : 0;

        labObj.vector3Dates[0] = gmeShapeTieJia.transform.localPosition;
        labObj.vector3Dates[1] = gmeShapeTieQuanSmall.transform.localPosition;
        labObj.vector3Dates[2] = gmeShapeTieQuanBig.transform.localPosition;
    }

    void Update() {
        List<LabObject>.Enumerator labObjEmtor;
        int i = 0;
        string linkByName;

        // A flag that disagrees with its shape's active state toggles the shape and enables or
        // disables its link point. It then clears all links and rebuilds them for every registered
        // object. When flag and state already agree nothing runs, so the costly rebuild happens
        // only on a change.
        if (labObj.intDates[0] == 1) {
            if (!gmeShapeTieJia.activeSelf) {
                gmeShapeTieJia.SetActive(true);
                Lab3D.UpdatePlayerAndPlayerControl();
                Lab3D.FindLinkByPropertyBylinkNameSW(labObj, "TieJiaLinkByCenter").isEnable = true;
                Lab3D.RemoveAllLinkeds();
                labObjEmtor = Lab3D.labObjs.GetEnumerator();
                while (labObjEmtor.MoveNext()) Lab3D.UpdateLinkTos(labObjEmtor.Current);
            }
        }
        else if (gmeShapeTieJia.activeSelf) {
            gmeShapeTieJia.SetActive(false);
            Lab3D.UpdatePlayerAndPlayerControl();
            Lab3D.FindLinkByPropertyBylinkNameSW(labObj, "TieJiaLinkByCenter").isEnable = false;
            Lab3D.RemoveAllLinkeds();
            labObjEmtor = Lab3D.labObjs.GetEnumerator();
            while (labObjEmtor.MoveNext()) Lab3D.UpdateLinkTos(labObjEmtor.Current);
        }

        if (labObj.intDates[1] == 1) {
            if (!gmeShapeTieQuanSmall.activeSelf) {
                gmeShapeTieQuanSmall.SetActive(true);
                Lab3D.UpdatePlayerAndPlayerControl();
                Lab3D.FindLinkByPropertyBylinkNameSW(labObj, "LinkByTieJiaTaiSmall").isEnable = true;
                Lab3D.RemoveAllLinkeds();
                labObjEmtor = Lab3D.labObjs.GetEnumerator();
                while (labObjEmtor.MoveNext()) Lab3D.UpdateLinkTos(labObjEmtor.Current);
            }
        }
        else if (gmeShapeTieQuanSmall.activeSelf) {
            gmeShapeTieQuanSmall.SetActive(false);
            Lab3D.UpdatePlayerAndPlayerControl();
            Lab3D.FindLinkByPropertyBylinkNameSW(labObj, "LinkByTieJiaTaiSmall").isEnable = false;
            Lab3D.RemoveAllLinkeds();
            labObjEmtor = Lab3D.labObjs.GetEnumerator();
            while (labObjEmtor.MoveNext()) Lab3D.UpdateLinkTos(labObjEmtor.Current);
        }

        if (labObj.intDates[2] == 1) {
            if (!gmeShapeTieQuanBig.activeSelf) {
                gmeShapeTieQuanBig.SetActive(true);
                Lab3D.UpdatePlayerAndPlayerControl();
                Lab3D.FindLinkByPropertyBylinkNameSW(labObj, "LinkByTieJiaTaiQuan").isEnable = true;
                Lab3D.RemoveAllLinkeds();
                labObjEmtor = Lab3D.labObjs.GetEnumerator();
                while (labObjEmtor.MoveNext()) Lab3D.UpdateLinkTos(labObjEmtor.Current);
            }
        }
        else if (gmeShapeTieQuanBig.activeSelf) {
            gmeShapeTieQuanBig.SetActive(false);
            Lab3D.UpdatePlayerAndPlayerControl();
            Lab3D.FindLinkByPropertyBylinkNameSW(labObj, "LinkByTieJiaTaiQuan").isEnable = false;
            Lab3D.RemoveAllLinkeds();
            labObjEmtor = Lab3D.labObjs.GetEnumerator();
            while (labObjEmtor.MoveNext()) Lab3D.UpdateLinkTos(labObjEmtor.Current);
        }

        // For each incoming link of type TieJia, the linking object's name sets gmeJiaZi's z
        // scale; for example, a name starting with JiaZiTarget6 gives 1.08. Names matching no
        // prefix leave the scale unchanged, and with several such links the last match wins.
        for (i = 0; i < labObj.linkedBys.Count; i++) {
            if (labObj.linkedBys[i].linkType != "TieJia") continue;

            linkByName = Lab3D.FindLabObjectByGuid(labObj.linkedBys[i].linkByGuid).name;
            if (linkByName.StartsWith("JiaZiTarget1"))
                gmeJiaZi.transform.localScale = new Vector3(1, 1, 0.65f);
            else if (linkByName.StartsWith("JiaZiTarget2"))
                gmeJiaZi.transform.localScale = new Vector3(1, 1, 0.75f);
            else if (linkByName.StartsWith("JiaZiTarget3"))
                gmeJiaZi.transform.localScale = new Vector3(1, 1, 0.95f);
            else if (linkByName.StartsWith("JiaZiTarget4"))
                gmeJiaZi.transform.localScale = new Vector3(1, 1, 0.65f);
            else if (linkByName.StartsWith("JiaZiTarget5"))
                gmeJiaZi.transform.localScale = new Vector3(1, 1, 0.85f);
            else if (linkByName.StartsWith("JiaZiTarget6"))
                gmeJiaZi.transform.localScale = new Vector3(1, 1, 1.08f);
            else if (linkByName.StartsWith("JiaZiTarget7"))
                gmeJiaZi.transform.localScale = new Vector3(1, 1, 0.95f);
        }

        // Link points are published, links recomputed, and the object is moved to its links and
        // clamped. The points are then published again, because the move and clamp may have
        // shifted the children.
        UpdateLinkByPropertys();
        UpdateLinkToPropertys();
        Lab3D.UpdateLinkTos(labObj);
        UpdateTransFormForLink();
        Lab3D.FixPosition(labObj);
        Lab3D.FixVelocity(labObj);
        UpdateLinkByPropertys();
        UpdateLinkToPropertys();

        // A shape's child meshes cast shadows only while that shape is on the Handle layer or
        // Lab3D.isAlwaysShowShadow is set; children without a MeshRenderer are skipped.
        if (gmeShapeTieJia.layer == LayerMask.NameToLayer("Handle") || Lab3D.isAlwaysShowShadow) {
            foreach (Transform child in gmeShapeTieJia.transform) {
                MeshRenderer meshRenderer = child.gameObject.GetComponent<MeshRenderer>();
                if (meshRenderer != null) {
                    meshRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.On;
                }
            }
        }
        else {
            foreach (Transform child in gmeShapeTieJia.transform) {
                MeshRenderer meshRenderer = child.gameObject.GetComponent<MeshRenderer>();
                if (meshRenderer != null) {
                    meshRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
                }
            }
        }

        // Same shadow rule for the small shape.
        if (gmeShapeTieQuanSmall.layer == LayerMask.NameToLayer("Handle") || Lab3D.isAlwaysShowShadow) {
            foreach (Transform child in gmeShapeTieQuanSmall.transform) {
                MeshRenderer meshRenderer = child.gameObject.GetComponent<MeshRenderer>();
                if (meshRenderer != null) {
                    meshRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.On;
                }
            }
        }
        else {
            foreach (Transform child in gmeShapeTieQuanSmall.transform) {
                MeshRenderer meshRenderer = child.gameObject.GetComponent<MeshRenderer>();
                if (meshRenderer != null) {
                    meshRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
                }
            }
        }

        // Same shadow rule for the big shape.
        if (gmeShapeTieQuanBig.layer == LayerMask.NameToLayer("Handle") || Lab3D.isAlwaysShowShadow) {
            foreach (Transform child in gmeShapeTieQuanBig.transform) {
                MeshRenderer meshRenderer = child.gameObject.GetComponent<MeshRenderer>();
                if (meshRenderer != null) {
                    meshRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.On;
                }
            }
        }
        else {
            foreach (Transform child in gmeShapeTieQuanBig.transform) {
                MeshRenderer meshRenderer = child.gameObject.GetComponent<MeshRenderer>();
                if (meshRenderer != null) {
                    meshRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
                }
            }
        }
    }

    /// <summary>
    /// Indices follow the order in which Awake added the link points: 0 LinkByCenter, 1 small, 2
    /// big, 3 TieJiaLinkByCenter. Reordering either side sends positions to the wrong point.
    /// </summary>
    public void UpdateLinkByPropertys() {
        labObj.linkByPropertys[3].position = tieJiaLinkByCenter.transform.position;
        labObj.linkByPropertys[2].position = linkByTieJiaTaiQuanB.transform.position;
        labObj.linkByPropertys[1].position = linkByTieJiaTaiQuanS.transform.position;
        labObj.linkByPropertys[0].position = linkByCenter.transform.position;
    }

    /// <summary>
    /// Every outgoing link point of this object is placed at the root's position, whatever its
    /// name.
    /// </summary>
    public void UpdateLinkToPropertys() {
        foreach (Lab3D.LinkToProperty linkToProperty in labObj.linkToPropertys) {
            linkToProperty.position = labObj.gmeObj.transform.position;
        }
    }

    public void UpdateTransFormForLink() {
        GameObject gme = null;

        // Returns while the root is being dragged, so links do not override the user's drag.
        if (gameObject.layer == LayerMask.NameToLayer("Handle") && Lab3D.mouseState == 1) return;

        foreach (Lab3D.LinkedTo linkedTo in labObj.linkedTos) {
            // For links of any other type, the body becomes kinematic and the root is placed at
            // the link point plus the stored offset; with several links, the last one in linkedTos
            // decides the position.
            if (linkedTo.linkType != "LinkByPanBen") {
                labObj.gmeObj.GetComponent<Rigidbody>().isKinematic = true;
                labObj.gmeObj.transform.position = linkedTo.linkByProperty.position + linkedTo.relativePosition;
            }
            else if (labObj.gmeObj.layer == LayerMask.NameToLayer("Handle") || labObj.linkedTos.Count == 1) {
                gme = Lab3D.FindLabObjectByGuid(linkedTo.guid).gmeObj;
                labObj.gmeObj.transform.position = new Vector3(labObj.gmeObj.transform.position.x, labObj.gmeObj.transform.position.y, gme.transform.position.z);
            }
        }
    }
}
