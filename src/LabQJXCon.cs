/*
 * Two data holders are written to and read back from a binary stream: LabQJX holds a panel's
 * position, width and list of buttons, and LabScene holds a scene's camera, desktop and top/bottom
 * panel settings. In each class, Save writes fields in a fixed order and Load reads them back in
 * exactly that order, so the two methods must always be edited together; a single missing or
 * reordered value shifts every read after it. LabQJX delegates each button's TranslateControl
 * bytes to that control's own Save and Load. LabScene.iniTCamrea applies the first camera's stored
 * settings to a Unity Camera.
 */
using System.Collections.Generic;
using UnityEngine;
using static Lab3D;
using System.IO;

/// <summary>
/// Panel layout plus its buttons; Save and Load form one binary record whose field order must
/// match.
/// </summary>
public class LabQJX
{
    public float left;
    public float width;
    public Vector2 AnchoredPosition0;
    /// <summary>
    /// Save never writes AnchoredPosition, so after Load it keeps whatever value it already had.
    /// </summary>
    public Vector2 AnchoredPosition;
    /// <summary>
    /// Must be non-null before Save, which reads Count; Load creates the list when it is null.
    /// </summary>
    public List<QJXButton> buttons;
    /// <summary>
    /// Not written by Save, so it is not restored by Load.
    /// </summary>
    public string currentSubPanelQJX;

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void Save(BinaryWriter bw)
    {
        bw.Write(left);
        bw.Write(width);
        bw.Write(AnchoredPosition0.x);
        bw.Write(AnchoredPosition0.y);
        // The count prefix tells Load how many button records follow; an empty list writes just 0
        // and no records.
        bw.Write(buttons.Count);
        foreach (QJXButton b in buttons)
        {
            bw.Write(b.prefabBtnName);
            bw.Write(b.gmeObjBtnName);
            bw.Write(b.gmeObjPrefabName);
            bw.Write(b.type);
            bw.Write(b.anchoredPosition.x);
            bw.Write(b.anchoredPosition.y);

            bw.Write(b.Count0);
            bw.Write(b.Count);
            bw.Write(b.isCreating);
            // The control's bytes are appended inline after the button's own fields, so
            // TranslateControl.Load must consume exactly what its Save wrote. translateControl
            // must be non-null here.
            b.translateControl.Save(bw);
        }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void Load(BinaryReader br)
    {
        left = br.ReadSingle();
        width = br.ReadSingle();
        AnchoredPosition0.x = br.ReadSingle();
        AnchoredPosition0.y = br.ReadSingle();
        int count = br.ReadInt32();
        // Clearing an existing list keeps a repeated Load from appending duplicates onto earlier
        // buttons.
        if (buttons == null)
            buttons = new List<QJXButton>();
        else
            buttons.Clear();
        for (int i = 0; i < count; i++)
        {
            // subPanelQJX, gmeCenter and isAlphaing are not in the stream, so they stay at their
            // defaults (null, null, false).
            QJXButton b = new QJXButton();
            b.prefabBtnName = br.ReadString();
            b.gmeObjBtnName = br.ReadString();
            b.gmeObjPrefabName = br.ReadString();
            b.type = br.ReadInt32();
            b.anchoredPosition.x = br.ReadSingle();
            b.anchoredPosition.y = br.ReadSingle();

            b.Count0 = br.ReadInt32();
            b.Count = br.ReadInt32();
            b.isCreating = br.ReadBoolean();
            // A fresh TranslateControl is created for every button rather than reusing one, so
            // buttons never share translation state.
            b.translateControl = new TranslateControl();
            b.translateControl.Load(br);

            buttons.Add(b);
        }
    }
    /// <summary>
    /// One button entry in a LabQJX panel; only part of its fields is persisted.
    /// </summary>
    public class QJXButton
    {
        public string prefabBtnName;//拖拽的Prefab按钮名
        public string gmeObjBtnName;//创建的obj按钮名
        public string gmeObjPrefabName;
        public string subPanelQJX;

        public int type;
        public Vector2 anchoredPosition;
        /// <summary>
        /// A live scene object reference; it is not serialized.
        /// </summary>
        public GameObject gmeCenter;
        //以下为实验材料专有
        public int Count0;
        public int Count;
        public bool isCreating;
        /// <summary>
        /// Runtime-only flag; Save and Load skip it.
        /// </summary>
        public bool isAlphaing;
        //以下为平移控制专有
        public TranslateControl translateControl;
    }
}




public partial class LabScene
{
    /// <summary>
    /// Not every field is persisted: cameraType1/2, cameraDistance31/32, initFieldOfView1Value, the
    /// min/max field-of-view values, size1/2, the fMax/fMin FY limits and isTCBoxA are absent from
    /// Save and Load.
    /// </summary>
    public string name;
    public string instruction;
    public string sType;
    public int index;

    public float initFieldOfView1Value;

    public string cameraType1;
    public string cameraType2;
    public float cameraDistance31;
    public float cameraDistance32;

    public float initfieldOfView1;
    public float initfieldOfView2;
    public float minfieldOfView1;
    public float maxfieldOfView1;
    public float minfieldOfView2;
    public float maxfieldOfView2;
    public float size1;
    public float size2;
    public float near1;
    public float far1;
    public float near2;
    public float far2;
    public Color backGroundColor1;
    public Color backGroundColor2;
    public bool isCanTranslate1;
    public bool isCanTranslate2;

    public bool isCanFocus1;
    public bool isCanFocus2;

    public bool isCanRound1;
    public bool isCanRound2;

    public bool isCanFY1;
    public bool isCanFY2;

    public float fMaxFY1;
    public float fMinFY1;
    public float fMaxFY2;
    public float fMinFY2;

    /// <summary>
    /// Stored and read as a float, matching ReadSingle in Load.
    /// </summary>
    public float cameraCount;

    public string desktopName;
    public bool isTCBoxA;

    /// <summary>
    /// Load writes into these existing objects rather than creating them, so both must be non-null
    /// before Save or Load.
    /// </summary>
    public PanelProperty panelTopProperty;
    public PanelProperty panelBottomProperty;

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void iniTCamrea(Camera camera, int n)
    {
        if (n != 1)
            return;

        camera.transform.position = initCameraPosition1;
        camera.backgroundColor = backGroundColor1;
        camera.fieldOfView = initfieldOfView1;
        camera.nearClipPlane = near1;
        camera.farClipPlane = far1;
        // LookAt runs after the position is set, so the rotation is computed from the new
        // position.
        camera.transform.LookAt(initLookAtPosition1);
        lookAtPositionNow1 = initLookAtPosition1;

        // Recomputed from the stored positions, e.g. a camera at (0,0,-10) looking at the origin
        // gives 10.
        cameraDistance31 = Vector3.Distance(initCameraPosition1, initLookAtPosition1);
    }


    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void Save(BinaryWriter bw)
    {
        bw.Write(name);
        bw.Write(instruction);
        bw.Write(sType);
        bw.Write(index);
        bw.Write(cameraCount);

        // Vectors are written one component at a time as x, y, z, with camera positions for 1 and
        // 2 before both look-at points.
        bw.Write(initCameraPosition1.x);
        bw.Write(initCameraPosition1.y);
        bw.Write(initCameraPosition1.z);
        bw.Write(initCameraPosition2.x);
        bw.Write(initCameraPosition2.y);
        bw.Write(initCameraPosition2.z);
        bw.Write(initLookAtPosition1.x);
        bw.Write(initLookAtPosition1.y);
        bw.Write(initLookAtPosition1.z);
        bw.Write(initLookAtPosition2.x);
        bw.Write(initLookAtPosition2.y);
        bw.Write(initLookAtPosition2.z);

        bw.Write(initfieldOfView1);
        bw.Write(initfieldOfView2);
        // The order here is near1, near2, far1, far2 rather than grouped per camera; Load follows
        // the same interleaving.
        bw.Write(near1);
        bw.Write(near2);
        bw.Write(far1);
        bw.Write(far2);
        // Colors go out as four floats in r, g, b, a order.
        bw.Write(backGroundColor1.r);
        bw.Write(backGroundColor1.g);
        bw.Write(backGroundColor1.b);
        bw.Write(backGroundColor1.a);
        bw.Write(backGroundColor2.r);
        bw.Write(backGroundColor2.g);
        bw.Write(backGroundColor2.b);
        bw.Write(backGroundColor2.a);

        bw.Write(isCanTranslate1);
        bw.Write(isCanTranslate2);
        bw.Write(isCanFocus1);
        bw.Write(isCanFocus2);
        bw.Write(isCanRound1);
        bw.Write(isCanRound2);
        bw.Write(isCanFY1);
        bw.Write(isCanFY2);

        bw.Write(desktopName);
        bw.Write(desktopPosition.x);
        bw.Write(desktopPosition.y);
        bw.Write(desktopPosition.z);
        bw.Write(desktopScale.x);
        bw.Write(desktopScale.y);
        bw.Write(desktopScale.z);
        bw.Write(desktopMin.x);
        bw.Write(desktopMin.y);
        bw.Write(desktopMin.z);
        bw.Write(desktopMax.x);
        bw.Write(desktopMax.y);
        bw.Write(desktopMax.z);

        // Four flags for the top panel, then the same four for the bottom panel.
        bw.Write(panelTopProperty.isEnable);
        bw.Write(panelTopProperty.isAuto);
        bw.Write(panelTopProperty.isInitShow);
        bw.Write(panelTopProperty.isInitLock);
        bw.Write(panelBottomProperty.isEnable);
        bw.Write(panelBottomProperty.isAuto);
        bw.Write(panelBottomProperty.isInitShow);
        bw.Write(panelBottomProperty.isInitLock);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void Load(BinaryReader br)
    {
        name = br.ReadString();
        instruction = br.ReadString();
        sType = br.ReadString();
        index = br.ReadInt32();
        cameraCount = br.ReadSingle();

        initCameraPosition1.x = br.ReadSingle();
        initCameraPosition1.y = br.ReadSingle();
        initCameraPosition1.z = br.ReadSingle();
        initCameraPosition2.x = br.ReadSingle();
        initCameraPosition2.y = br.ReadSingle();
        initCameraPosition2.z = br.ReadSingle();
        initLookAtPosition1.x = br.ReadSingle();
        initLookAtPosition1.y = br.ReadSingle();
        initLookAtPosition1.z = br.ReadSingle();
        initLookAtPosition2.x = br.ReadSingle();
        initLookAtPosition2.y = br.ReadSingle();
        initLookAtPosition2.z = br.ReadSingle();

        initfieldOfView1 = br.ReadSingle();
        initfieldOfView2 = br.ReadSingle();
        near1 = br.ReadSingle();
        near2 = br.ReadSingle();
        far1 = br.ReadSingle();
        far2 = br.ReadSingle();
        backGroundColor1.r = br.ReadSingle();
        backGroundColor1.g = br.ReadSingle();
        backGroundColor1.b = br.ReadSingle();
        backGroundColor1.a = br.ReadSingle();
        backGroundColor2.r = br.ReadSingle();
        backGroundColor2.g = br.ReadSingle();
        backGroundColor2.b = br.ReadSingle();
        backGroundColor2.a = br.ReadSingle();

        isCanTranslate1 = br.ReadBoolean();
        isCanTranslate2 = br.ReadBoolean();
        isCanFocus1 = br.ReadBoolean();
        isCanFocus2 = br.ReadBoolean();
        isCanRound1 = br.ReadBoolean();
        isCanRound2 = br.ReadBoolean();
        isCanFY1 = br.ReadBoolean();
        isCanFY2 = br.ReadBoolean();

        desktopName = br.ReadString();
        desktopPosition.x = br.ReadSingle();
        desktopPosition.y = br.ReadSingle();
        desktopPosition.z = br.ReadSingle();
        desktopScale.x = br.ReadSingle();
        desktopScale.y = br.ReadSingle();
        desktopScale.z = br.ReadSingle();
        desktopMin.x = br.ReadSingle();
        desktopMin.y = br.ReadSingle();
        desktopMin.z = br.ReadSingle();
        desktopMax.x = br.ReadSingle();
        desktopMax.y = br.ReadSingle();
        desktopMax.z = br.ReadSingle();

        panelTopProperty.isEnable = br.ReadBoolean();
        panelTopProperty.isAuto = br.ReadBoolean();
        panelTopProperty.isInitShow = br.ReadBoolean();
        panelTopProperty.isInitLock = br.ReadBoolean();
        panelBottomProperty.isEnable = br.ReadBoolean();
        panelBottomProperty.isAuto = br.ReadBoolean();
        panelBottomProperty.isInitShow = br.ReadBoolean();
        panelBottomProperty.isInitLock = br.ReadBoolean();
    }

    /// <summary>
    /// Four display flags for one panel; LabScene keeps one instance for the top panel and one for
    /// the bottom.
    /// </summary>
    public class PanelProperty
    {
        public bool isEnable;
        public bool isAuto;
        public bool isInitShow;
        public bool isInitLock;
    }
}
