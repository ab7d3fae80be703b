/*
 * Removes a fixed set of scene objects when it loads, opens a panel from the BookRight prefab on
 * demand, and shows the current time scale on a label. Awake runs once and destroys each listed
 * object that exists. For two of them it also lowers the shared counter Lab3D.ObjNameNO.
 * OnButtonTimeClick creates the panel under _ICPP:/Panel/Bg and sets Lab3D.isMouseCtrlButton.
 * RefreshButtonTime copies Lab3D.fTimeScale into textTime.
 */
using UnityEngine;
using UnityEngine.UI;

public class Canvas_S : MonoBehaviour {

    public GameObject gmeButtonTime;
    /// <summary>
    /// Label that RefreshButtonTime writes Lab3D.fTimeScale into; if it is left unassigned, the
    /// refresh does nothing.
    /// </summary>
    public Text textTime;  
    public float fMaxWidthTextTime;  
    private float fLastRealTime;    
    // The scene-file chooser and where it opens: vPanelFormPosition at the play station (Lab3D.iPlayStation 1), else vPanelFormPositionWeiBot.
    public GameObject panelForm_FileSelect_Scene_S;
    public Vector3 vPanelFormPosition, vPanelFormPositionWeiBot;

    /// <summary>
    /// Each lookup is by full path or name, and a missing object is simply skipped.
    /// DestroyImmediate removes the object at once instead of at the end of the frame, so later
    /// lookups in this frame no longer find it.
    /// </summary>
    void Awake()
    {
        GameObject gmeBookRight = GameObject.Find("_ICPP:/BookRight");
        if (gmeBookRight != null){
            DestroyImmediate(gmeBookRight); }
        GameObject gmeTextTime = GameObject.Find("_ICPP:/Panel/Bg/Time_Text");
        if (gmeTextTime != null) {
            DestroyImmediate(gmeTextTime);
        }
        GameObject gmeButtonExit = GameObject.Find("_ICPP:/Panel/Bg/ArrowleftButton");
        if (gmeButtonExit != null) {
            DestroyImmediate(gmeButtonExit);//暂时去掉退出键
        }

        GameObject gmeMouseCtrlBall = GameObject.Find("Mouse/MouseCtrlBall");
        if (gmeMouseCtrlBall != null)
        {
            //暂时去掉鼠标
            DestroyImmediate(gmeMouseCtrlBall);
        }
        GameObject gmeCanvas = GameObject.Find("Canvas");
        if (gmeCanvas != null)
        {
            DestroyImmediate(gmeCanvas);
        }
        GameObject gmeButtonLable = GameObject.Find("_ICPP:/Panel/FormBigMapBackground_Start/Lable");
        if (gmeButtonLable != null)
        {
            DestroyImmediate(gmeButtonLable);
        }
        GameObject gmeRun = GameObject.Find("Bottom/Run/Canvas/ButtonRun");
        if (gmeRun != null)
        {
            DestroyImmediate(gmeRun);
        }
        GameObject gmeObj08 = GameObject.Find("RemoveObj08");
        if (gmeObj08 != null)
        {
            DestroyImmediate(gmeObj08);
        }
        GameObject gmeObj09 = GameObject.Find("RemoveObj09");
        if (gmeObj09 != null)
        {
            DestroyImmediate(gmeObj09);
        }
        // Only RemoveObj10 and RemoveObj12 lower Lab3D.ObjNameNO, by one each and only if found,
        // so the counter drops by 0, 1 or 2.
        GameObject gmeObj10 = GameObject.Find("RemoveObj10");
        if (gmeObj10 != null)
        {
            DestroyImmediate(gmeObj10);
            Lab3D.ObjNameNO--;
        }
        GameObject gmeObj11 = GameObject.Find("RemoveObj11");
        if (gmeObj11 != null)
        {
            DestroyImmediate(gmeObj11);
        }
        GameObject gmeObj12 = GameObject.Find("RemoveObj12");
        if (gmeObj12 != null)
        {
            DestroyImmediate(gmeObj12);
            Lab3D.ObjNameNO--;
        }
        GameObject gmeObj13 = GameObject.Find("RemoveObj13");
        if (gmeObj13 != null)
        {
            DestroyImmediate(gmeObj13);
        }
        GameObject gmeObj14 = GameObject.Find("RemoveObj14");
        if (gmeObj14 != null)
        {
            DestroyImmediate(gmeObj14);
        }
    }
    void Start () {
		
	}	
	void Update () {
    }
    public void OnButtonTimeClick()
    {
        // A panel is built only when no child of this object has a name starting with "Canvas".
        GameObject gmeBookRight = Lab3D.GetChildGameObjectStartsWith(this.gameObject, "Canvas");
        if (gmeBookRight == null)
        {
            gmeBookRight = Instantiate(Resources.Load("Prefab/Panel/BookRight"), Vector3.zero, Quaternion.identity) as GameObject;
            gmeBookRight.transform.SetParent(GameObject.Find("_ICPP:/Panel/Bg").transform);
            // All three axes get the ratio PanelFormScaleBase / PanelFormScale; with a base of 1
            // and a scale of 2, the panel is set to 0.5.
            gmeBookRight.transform.localScale = new Vector3(Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale, Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale, Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale);
            ///3D或VR状态
            if (CameraMain_S.Is3D || CameraMain_S.IsVR)
            {
                // In 3D or VR the panel keeps its local x and is set to 0 on local y and z under
                // its new parent.
                gmeBookRight.transform.localPosition = new Vector3(gmeBookRight.transform.localPosition.x, 0, 0);
            }
            else
            {
                // Screen size is integer-divided, so a 1920×1080 screen puts the panel at world
                // (960, 540, 0).
                gmeBookRight.transform.position = new Vector3(Screen.width / 2, Screen.height / 2, 0);
            }
        }
        // Set whether or not a new panel was made.
        Lab3D.isMouseCtrlButton = true;
    }
    public void RefreshButtonTime()
    {
        // The time button shows the speed chosen in _TimeScaleSetting_S.
        if (textTime != null)
        {
            textTime.text = Lab3D.fTimeScale.ToString();
        }
    }
}
