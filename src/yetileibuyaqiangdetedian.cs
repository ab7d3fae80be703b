/*
 * Runs one lab scene whose object's depth below y = 0.2 drives two opposite bar heights. Awake
 * picks a mode from the object's name and caches five panel buttons, and Start registers camera
 * and title values with Lab3D. FixedUpdate shows or hides buttons with CameraMain_S.IsChange and
 * snaps the object to a check height after a drag. LateUpdate updates bars and markers, and the
 * public methods toggle panels, reload the scene and relabel text.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class yetileibuyaqiangdetedian : MonoBehaviour
{
    public GameObject[] Yeti;
    public Transform dot;
    public Transform curydot;
    public Transform l;
    public Transform r;
    public Transform tb;
    public Transform dot2;
    public Transform curydot2;

    public float minx, maxx, miny, maxy, minz, maxz;

    public float rou=1;

    public Transform cp0;
    public Transform cp1;
    public GameObject line;
    /// <summary>
    /// h is recomputed each LateUpdate; qs scales depth into the change of the l and r heights.
    /// </summary>
    private float h, qs = 10, jd, flg;
    private GameObject gmeObjMain;
    private LabObject labObj;

    //VR  遥控器 角度
    public float VROperatorAngleX;//VR  遥控器 角度
    public float VROperatorAngleY;
    public float VROperatorAngleZ;
    public GameObject gmeRotote;
    public Text textRotate;
    private string str;
    //控制动态的线
    private bool IsShowAssistLine;
    private bool IsFirstFrameUp;
    public Text textAssistLine;
    public GameObject gmeAssistLine;
    public GameObject gmeCheck1, gmeCheck3;
    private GameObject gmeRealyChcek;


    public GameObject gmePanelControl;
    private GameObject gmeButton0;
    private GameObject gmeButton1;
    private GameObject gmeButton2;
    private GameObject gmeButton3;
    private GameObject gmeButton4;
    public Text txtBtnRotote1, txtBtnRotote2, txtBtnRotote3;
    public Text txtBtnReset;
    public string strLanguage1, strLanguage2;
    public List<Text> listTag = new List<Text>();
    List<string> listTagKey;

	private void Awake()
	{
        // The VR case leaves gmeRealyChcek null, so the snap in FixedUpdate never runs for it.
        if (transform.name.Contains("Mouse"))
        {
            str = "Mouse";
            gmeRealyChcek = gmeCheck1;
        }
        else if (transform.name.Contains("VR"))
        {
            str = "VR";
        }
        else if (transform.name.Contains("diandidian"))
        {
            str = "diandidian";
            gmeRealyChcek = gmeCheck3;
        }
        // GetChild by index needs gmePanelControl to have at least five children in this order.
        gmeButton0 = gmePanelControl.transform.GetChild(0).gameObject;
        gmeButton1 = gmePanelControl.transform.GetChild(1).gameObject;
        gmeButton2 = gmePanelControl.transform.GetChild(2).gameObject;
        gmeButton3 = gmePanelControl.transform.GetChild(3).gameObject;
        gmeButton4 = gmePanelControl.transform.GetChild(4).gameObject;
	}

    void Start()
    {
        if (Yeti != null)
        {
            for (int i = 0; i < Yeti.Length; i++)
            {
                // Queue 3500 draws these renderers after Unity's default transparent queue of
                // 3000.
                Yeti[i].GetComponent<Renderer>().material.renderQueue = 3500;
            }
        }
        Lab3D.labScene.initCameraPosition1 = new Vector3(-0.0f, 0.45f, -0.8f);
        Lab3D.labScene.initLookAtPosition1 = new Vector3(-0.0f, 0.25f, 0f);
        Lab3D.labScene.initfieldOfView1 = Lab3D.labScene.initFieldOfView1Value;
        Lab3D.currentSceneName = "yetileibuyaqiangdetedian";
        Lab3D.currentSceneTitleName = "yetileibuyaqiangdetedian_Title";
        Lab3D.currentSceneNotesName = "StrNote06";
        Lab3D.titleNamePY = "yetileibuyaqiangdetedian_PY";
        if (txtBtnRotote1 != null)
        {
            this.ChangeLanguage();
        }
    }

    void FixedUpdate()
    {
        // Buttons 1 to 3 change only when their state differs from IsChange, so SetActive runs
        // once per switch; buttons 0 and 4 get the same positions either way.
        if (CameraMain_S.IsChange)
        {
            if (gmeButton1.activeSelf)
            {
                gmeButton1.SetActive(false);
                gmeButton2.SetActive(false);
                gmeButton3.SetActive(false);
                gmeButton0.GetComponent<RectTransform>().anchoredPosition =
                    new Vector3(-48.00f, 20.0f, 0);
                gmeButton4.GetComponent<RectTransform>().anchoredPosition =
                new Vector3(-48.00f, -20.0f, 0);
            }
        }
        else if (!gmeButton1.activeSelf)
        {
            gmeButton1.SetActive(true);
            gmeButton2.SetActive(true);
            gmeButton3.SetActive(true);
            gmeButton0.GetComponent<RectTransform>().anchoredPosition =
                new Vector3(-48.00f, 20.0f, 0);
            gmeButton4.GetComponent<RectTransform>().anchoredPosition =
            new Vector3(-48.00f, -20.0f, 0);
        }

        if (CameraMain_S.IsChange && CameraMain_S.IsVR && gmeRotote.activeSelf)
        {
            gmeRotote.SetActive(false);
        }

        // Any pressed frame sets IsFirstFrameUp and this clears it, so the snap happens once per
        // release, only on layer 8 with the assist line shown.
        if (Lab3D.mouseState == 0 && IsFirstFrameUp && gameObject.layer == 8 && gmeAssistLine.activeSelf)
        {
            IsFirstFrameUp = false;
            // Example: at y 0.185 with the check at 0.20, the gap of 0.015 is within 0.02, so y
            // becomes exactly 0.20; a gap of 0.03 leaves the object in place.
            if (gmeRealyChcek != null && Mathf.Abs(transform.position.y - gmeRealyChcek.transform.position.y) <= 0.02f)
            {
                transform.position = new Vector3(transform.position.x, gmeRealyChcek.transform.position.y, transform.position.z);
            }
        }

        if (Lab3D.mouseState == 1)
        {
            IsFirstFrameUp = true;
        }
    }

    void LateUpdate()
    {
        // Depth is measured below a surface at y = 0.2.
        h = 0.2f - transform.position.y;
        // Example: with rou 1, qs 10 and the object at y 0.15, h is 0.05, so l grows to 2.75 and r
        // shrinks to 1.75; above y 0.2, h is negative and the changes reverse.
        l.localScale = new Vector3(l.localScale.x, 2.25f + (rou * h * qs), l.localScale.z);
        r.localScale = new Vector3(l.localScale.x, 2.25f - (rou * h * qs), l.localScale.z);
        curydot.position = dot.position;
        curydot2.position = dot2.position;
        // cp1 takes cp0's x and sits 0.1 above tb, and both have world z forced to 0.
        cp0.position = new Vector3(cp0.position.x, tb.position.y, 0);
        cp1.position = new Vector3(cp0.position.x, tb.position.y + 0.1f, 0);
    }

    public void buttonclick4()
    {
        gmeRotote.SetActive(!gmeRotote.activeSelf);
    }
    public void AssistLine()
    {
        IsShowAssistLine = !IsShowAssistLine;
        // The flag starts false, so the first call shows the line and strLanguage2.
        textAssistLine.text = IsShowAssistLine ? strLanguage2 : strLanguage1;
        gmeAssistLine.SetActive(IsShowAssistLine);
    }

    public void ResetStart()
    {
        UnityEngine.SceneManagement.SceneManager.LoadScene(UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
    }

    public void ChangeLanguage()
    {
        Lab3D.LoadLanguages(Lab3D.currentSceneName);
        txtBtnRotote1.text = Lab3D.languagesDic["yetileibuyaqiangdetedian_ConversionUse"];
        txtBtnRotote2.text = Lab3D.languagesDic["StrROTATEConversion"];
        txtBtnRotote3.text = Lab3D.languagesDic["ChooseUseTheLeft"];
        txtBtnReset.text = Lab3D.languagesDic["Reset"];
        strLanguage1 = Lab3D.languagesDic["Language1"];
        strLanguage2 = Lab3D.languagesDic["Language2"];
        textAssistLine.text = strLanguage1;
        // Keys are captured only while listTagKey is null, so later calls look up the original
        // texts, not the already translated ones.
        if (listTagKey == null)
        {
            listTagKey = new List<string>();
            for (int i = 0; i < listTag.Count; i++)
                listTagKey.Add(listTag[i].text);
        }
        // Each tag's original text, captured on the first call, serves as its dictionary key.
        for (int i = 0; i < listTag.Count; i++)
        {
            listTag[i].text = Lab3D.languagesDic[listTagKey[i]];
        }
    }
}
