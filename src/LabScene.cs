using UnityEngine;

public partial class LabScene
{
    //摄像机
    public Vector3 initCameraPosition1;
    public Vector3 initCameraPosition2;
    public Vector3 initLookAtPosition1;
    public Vector3 initLookAtPosition2;
    public Vector3 lookAtPositionNow1;
    public Vector3 minCameraPosition1;
    public Vector3 maxCameraPosition1;
    public Vector3 cameraPosition1;
    public Vector3 initPosition1Value;
    public Vector3 initLookAtPosition1Value;
    public Vector3 operatePosition1Value;
    public Vector3 operateLookAtPosition1Value;
    public float operateFieldOfView1Value;
    public float fFieldOfView1;
    public bool orthographic1;
    public float fSize;
    public float size;
    public Vector3 screenPosition;
    public Quaternion rotation;

    //桌面
    public Vector3 desktopPosition;
    public Vector3 desktopScale;
    public Vector3 desktopMin;
    public Vector3 desktopMax;

    /// <summary>
    /// Load and Save read and write both panel properties, so they exist from the start. The lab
    /// camera starts at the 60 degrees CameraMain_S.Awake sets, clipped from the 0.01 its eye cameras
    /// take to the engine's 1000, in the box celiangzizuixialuodesudu
    /// gives as its maximum and mirrored below, free to pan, zoom, orbit and pitch up to straight
    /// above or below the focus.
    /// </summary>
    public LabScene()
    {
        name = instruction = sType = cameraType1 = cameraType2 = desktopName = "";
        panelTopProperty = new PanelProperty();
        panelBottomProperty = new PanelProperty();
        initFieldOfView1Value = 60;
        near1 = 0.01f;
        far1 = 1000;
        minCameraPosition1 = new Vector3(-3, -2, -4);
        maxCameraPosition1 = new Vector3(3, 2, 4);
        isCanTranslate1 = isCanFocus1 = isCanRound1 = isCanFY1 = true;
        fMinFY1 = -90;
        fMaxFY1 = 90;
    }
}
