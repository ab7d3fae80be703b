/*
 * Registers its game object as a LabObject in the shared Lab3D.labObjs list and keeps its physics
 * and link data in step each frame. Awake caches child objects, names the object with a running
 * number, and fills the record with its starting transform, rigidbody settings, position and
 * rotation limits and five "Force" link entries. Start puts the stored transform and rigidbody
 * flags back, then runs one Update at once. Each Update either freezes the rigidbody or restores
 * its stored flags, moves the object along its links, applies Lab3D position and velocity
 * correction, and refreshes link positions before and after that correction.
 */
using System;
using System.Diagnostics;
using DG.Tweening;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;
using Debug = UnityEngine.Debug;
using Random = UnityEngine.Random;

public class _LvZhiPian_S : MonoBehaviour
{
    //共數
    //初始大小
    private float initMeshScale;
    private GameObject gmeQingDaoPoint;
    private GameObject gmeLiquidMesh, gmeGasMesh, gmeSolidMesh, gmeSolidMeshFenMo;
    /// <summary>
    /// Holds ten entries to match the loop in Awake that looks up children named "SolidMeshKeLi0"
    /// through "SolidMeshKeLi9".
    /// </summary>
    private GameObject[] gmeSolidMeshKeLi = new GameObject[10];
    private GameObject gmePSQiPaoTypeA, gmePSQiPaoTypeB, gmePSChenDianTypeA, gmePSChenDianTypeB;

    private LabObject labObj;

    //私有變數區
    private string mlType = "";

    /// <summary>
    /// Read in Awake to pull the x and z desktop limits inward on both sides, so it must already
    /// hold its value when Awake runs.
    /// </summary>
    public float halfR;

    private GameObject gmeMainBody, gmeWQBody;

    public bool isAutoStopFor082;

    //---------------------------------------------------------------------------------------------
    //函式區
    //---------------------------------------------------------------------------------------------

    void Awake()
    {
        //取得元件
        gmePSQiPaoTypeA = Lab3D.GetChildGameObjectStartsWith(gameObject, "PSQiPaoTypeA");
        gmePSQiPaoTypeB = Lab3D.GetChildGameObjectStartsWith(gameObject, "PSQiPaoTypeB");
        gmePSChenDianTypeA = Lab3D.GetChildGameObjectStartsWith(gameObject, "PSChenDianTypeA");
        gmePSChenDianTypeB = Lab3D.GetChildGameObjectStartsWith(gameObject, "PSChenDianTypeB");
        gmeMainBody = Lab3D.GetChildGameObjectByName(gameObject, "MainBody");
        gmeWQBody = Lab3D.GetChildGameObjectByName(gameObject, "WQBody");
        gmeWQBody.SetActive(false);

        // Appends the current Lab3D.ObjNameNO and then advances it, so objects set up one after
        // another get different suffixes.
        gameObject.name = "_LvZhiPian_S" + (Lab3D.ObjNameNO++);

        //初始大小
        initMeshScale = 1f;

        //取得元件
        gmeLiquidMesh = Lab3D.GetChildGameObjectStartsWith(gameObject, "LiquidMesh");
        gmeGasMesh = Lab3D.GetChildGameObjectStartsWith(gameObject, "GasMesh");
        gmeSolidMesh = Lab3D.GetChildGameObjectStartsWith(gameObject, "SolidMesh");
        gmeSolidMeshFenMo = Lab3D.GetChildGameObjectStartsWith(gameObject, "SolidMeshFenMo");
        for (var i = 0; i < 10; i++)
            gmeSolidMeshKeLi[i] = Lab3D.GetChildGameObjectStartsWith(gameObject, "SolidMeshKeLi" + i);

        labObj = new LabObject();

        labObj.gmeObj = gameObject;

        // Copied after the rename so the record carries the numbered name.
        labObj.name = gameObject.name;

        labObj.type = "S";

        // These snapshots are what Start writes back onto the transform.
        labObj.position0 = transform.position;
        labObj.eulerAngles0 = transform.eulerAngles;
        labObj.scale0 = transform.localScale;

        labObj.isCastShadows = true;

        // With no Rigidbody the record falls back to mass 1, no gravity and not kinematic, and
        // Start and Update then skip all rigidbody changes.
        var theRigidbody = labObj.gmeObj.GetComponent<Rigidbody>();
        if (theRigidbody != null)
        {
            //剛體
            labObj.isRigidbody = true;

            labObj.isUseGravity = theRigidbody.useGravity;
            labObj.isKinematic = theRigidbody.isKinematic;
            labObj.mass = theRigidbody.mass;
        }
        else
        {
            //剛體
            labObj.isRigidbody = false;

            labObj.isUseGravity = false;
            labObj.isKinematic = false;
            labObj.mass = 1f;
        }

        labObj.limitPXType = 2;
        labObj.limitPYType = 2;
        labObj.limitPZType = 2;
        // The limit box is the desktop shrunk by halfR in x and z, with y left as is. For example,
        // desktopMin.x -1 and desktopMax.x 1 with halfR 0.1 give x limits -0.9 to 0.9.
        labObj.limitMinPosition = new Vector3(Lab3D.labScene.desktopMin.x + halfR, Lab3D.labScene.desktopMin.y,
            Lab3D.labScene.desktopMin.z + halfR);
        labObj.limitMaxPosition = new Vector3(Lab3D.labScene.desktopMax.x - halfR, Lab3D.labScene.desktopMax.y,
            Lab3D.labScene.desktopMax.z - halfR);
        labObj.limitEXType = 1;
        labObj.limitEYType = 1;
        labObj.limitEZType = 0;
        labObj.limitMinEulerAngles = new Vector3(0, 0, 0);

        // All five entries start at Vector3.zero, and UpdateLinkToPropertys later overwrites each
        // position with the object's world position. They differ only in their rev flags and
        // rangeMin.
        Lab3D.LinkToProperty link = new Lab3D.LinkToProperty();
        link.linkType = "Force";
        link.linkNameSW = "S";
        link.position = Vector3.zero;
        link.xRevType = 1;
        link.yRevType = 1;
        link.zRevType = 1;
        link.rangeMin = Vector3.zero;

        labObj.linkToPropertys.Add(link);

        link = new Lab3D.LinkToProperty();
        link.linkType = "Force";
        link.linkNameSW = "S";
        link.position = Vector3.zero;
        link.yRevType = 1;
        link.ryRevType = 1;
        link.rangeMin.y = 0.002f;

        labObj.linkToPropertys.Add(link);

        link = new Lab3D.LinkToProperty();
        link.linkType = "Force";
        link.linkNameSW = "S";
        link.position = Vector3.zero;
        link.yRevType = 1;
        link.rangeMin.y = 0f;

        labObj.linkToPropertys.Add(link);

        link = new Lab3D.LinkToProperty();
        link.linkType = "Force";
        link.linkNameSW = "S";
        link.position = Vector3.zero;
        link.xRevType = 1;
        link.yRevType = 1;
        link.zRevType = 1;
        link.rangeMin = new Vector3(0, 0.0005f, 0);

        labObj.linkToPropertys.Add(link);

        link = new Lab3D.LinkToProperty();
        link.linkType = "Force";
        link.linkNameSW = "S";
        link.position = Vector3.zero;
        link.yRevType = 1;
        link.rangeMin.y = 0f;

        labObj.linkToPropertys.Add(link);
        Lab3D.AddTCBoxA(labObj, "S");

        Lab3D.labObjs.Add(labObj);
    }

    void Start()
    {
        labObj.gmeObj.transform.position = labObj.position0;
        // The rotation is reset to identity before Rotate so the result equals eulerAngles0
        // instead of adding to the current rotation.
        labObj.gmeObj.transform.rotation = Quaternion.identity;
        labObj.gmeObj.transform.Rotate(labObj.eulerAngles0);
        labObj.gmeObj.transform.localScale = labObj.scale0;

        if (labObj.isRigidbody)
        {
            labObj.gmeObj.GetComponent<Rigidbody>().useGravity = labObj.isUseGravity;
            labObj.gmeObj.GetComponent<Rigidbody>().isKinematic = labObj.isKinematic;
        }

        //位置修正
        Lab3D.FixPosition(labObj);
        Lab3D.FixVelocity(labObj);

        UpdateLinkByPropertys();
        UpdateLinkToPropertys();

        // Calling Update here runs the first frame's physics and link logic straight away in
        // Start.
        Update();
    }


    void Update()
    {
        // On the Ignore Raycast layer with Lab3D.mouseState 1, gravity is turned off, the body is
        // not kinematic, it is put to sleep and its velocity is zeroed.
        if (gameObject.layer == LayerMask.NameToLayer("Ignore Raycast") && Lab3D.mouseState == 1)
        {
            if (labObj.gmeObj.GetComponent<Rigidbody>() != null)
            {
                labObj.gmeObj.GetComponent<Rigidbody>().useGravity = false;
                labObj.gmeObj.GetComponent<Rigidbody>().isKinematic = false;
                labObj.gmeObj.GetComponent<Rigidbody>().Sleep();
                labObj.gmeObj.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 0);
            }
        }
        else
        {
            if (labObj.gmeObj.GetComponent<Rigidbody>() != null)
            {
                labObj.gmeObj.GetComponent<Rigidbody>().useGravity = labObj.isUseGravity;
                labObj.gmeObj.GetComponent<Rigidbody>().isKinematic = labObj.isKinematic;

                labObj.gmeObj.GetComponent<Rigidbody>().WakeUp();

                // Only the vertical velocity is kept, so the body can still fall but stops any
                // sideways drift.
                labObj.gmeObj.GetComponent<Rigidbody>().velocity = new Vector3(0,
                    labObj.gmeObj.GetComponent<Rigidbody>().velocity.y, 0);
            }
        }

        UpdateLinkByPropertys();
        UpdateLinkToPropertys();
        UpdateTransFormForLink();

        //位置修正
        Lab3D.FixPosition(labObj);
        Lab3D.FixVelocity(labObj);

        UpdateLinkByPropertys();
        UpdateLinkToPropertys();
    }

    //更新PROPERTY
    public void UpdateLinkByPropertys()
    {
    }

    //更新被連結的PROPERTY
    public void UpdateLinkToPropertys()
    {
        // Every link's position follows the object's current world position.
        foreach (var link in labObj.linkToPropertys) link.position = labObj.gmeObj.transform.position;
    }

    //依連結移動
    public void UpdateTransFormForLink()
    {
        //判斷是否有更新
        if (gameObject.layer == LayerMask.NameToLayer("Ignore Raycast") && Lab3D.mouseState == 1)
            return;

        foreach (var link in labObj.linkedTos)
        {
            if (link.linkType != "none")
            {
                // A link of any type other than "none" makes the body kinematic and places the
                // object at the linked property's position plus relativePosition.
                labObj.gmeObj.GetComponent<Rigidbody>().isKinematic = true;
                labObj.gmeObj.transform.position = link.linkByProperty.position + link.relativePosition;
                continue;
            }

            //只有一次連結時要移動
            if (labObj.gmeObj.layer != LayerMask.NameToLayer("Ignore Raycast") && labObj.linkedTos.Count != 1)
                continue;

            if (Lab3D.FindLabObjectByGuid(link.guid) == null)
                continue;

            //固定與已連結物件同座標的 Z 軸
            GameObject theGme = Lab3D.FindLabObjectByGuid(link.guid).gmeObj;
            // Only z is taken from the linked object. For example, an object at (0.2, 0.1, 0)
            // linked to one at z 0.5 ends up at (0.2, 0.1, 0.5).
            labObj.gmeObj.transform.position = new Vector3(labObj.gmeObj.transform.position.x,
                labObj.gmeObj.transform.position.y, theGme.transform.position.z);
        }
    }
}
