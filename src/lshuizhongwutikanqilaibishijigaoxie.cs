/*
 * This script runs a scene where water is added and removed and the sight line from a view point
 * to a submerged ball is drawn. Start writes the camera, background and title settings into Lab3D,
 * loads the localized texts and hides the reference lines. buttonclick toggles the water, moving
 * the floor and stretching this object vertically. OnShowButtonClick, which works only with water
 * present, switches between OnShowGme and OnHideGme. These swap the ball's material and show or
 * hide the lines and arrows. Update plays camera moves until their end callbacks clear the flags,
 * and it redraws the lines while this object is dragged with the result shown.
 */
using UnityEngine;
using UnityEngine.UI;

using UnityEngine.SceneManagement;

public class lshuizhongwutikanqilaibishijigaoxie : MonoBehaviour
{
    public GameObject shui;
    public GameObject gme;
    public GameObject qiu;
    public Material redQiu;
    public Material redXuYing;
    /// <summary>
    /// Nothing in this class writes y, so it keeps its default of 0 in the scaling formula.
    /// </summary>
    private float y;

    private bool isHaveWater;
    private bool isShow;
    public Text textBtnWater;
    //UI面板提示文字
    public Text textShow;        //参考线文字提示
    public GameObject gmeCurrent;

    public GameObject gmeQiu;
    public GameObject gmeFloor;

    public GameObject lineUp;
    public GameObject lineDown;
    public GameObject lineXuYing;
    public GameObject view;
    public Transform linePosition;
    public Transform viewPosition;

    /// <summary>
    /// When set, the lines are redrawn once in the current frame and the flag is then cleared.
    /// </summary>
    private bool isRefush;

    public GameObject cameraM;

    public bool isMove;
    /// <summary>
    /// Starts true so the opening camera move plays; rf clears it when the move ends.
    /// </summary>
    private bool isFirst;

    public GameObject gmeJianTouUp;
    public GameObject gmeJianTouDown;
    public Text textBtnReset;

    string strLanguage1;
    string strLanguage2;
    string strLanguage3;
    string strLanguage4;
    // Use this for initialization
    void Start()
    {
        Lab3D.labScene.backGroundColor1 = new Color(0.3137255f, 0.3137255f, 0.3137255f, 1);
        // This must come before ChangeLanguage, which loads the language table by
        // currentSceneName.
        Lab3D.currentSceneName = "lshuizhongwutikanqilaibishijigaoxie";
        Lab3D.labScene.initCameraPosition1 = new Vector3(-0f, 0.45f, -0.8f);
        Lab3D.labScene.initfieldOfView1 = Lab3D.labScene.initFieldOfView1Value;


        ChangeLanguage();

        isHaveWater = false;
        isShow = false;
        lineUp.SetActive(false);
        lineDown.SetActive(false);
        lineXuYing.SetActive(false);
        view.SetActive(false);

        isRefush = false;
        isFirst = true;

        //摄像机初始化位置
        Lab3D.labScene.initLookAtPosition1 = new Vector3(-0f, 0.25f, 0f);
        Lab3D.labScene.iniTCamrea(GameObject.Find("PlayerHead").GetComponent<Camera>(), 1);
        Lab3D.currentSceneTitleName = "水中物体看起来比实际高些";
        Lab3D.currentSceneNotesName = "水中物体看起来比实际高些";
        Lab3D.titleNamePY = "shuizhongwutikanqilaibishijigaoxie";
    }

    // Update is called once per frame
    void Update()
    {
        if (isMove)
        {
            // re, passed as the MoveEnd callback, is what clears isMove and ends this per-frame
            // call.
            JD_Tools.CameraMove(new Vector3(0.6f, 0.5f, -0.3f), gmeCurrent.transform.position, new JD_Tools.MoveEnd(re), 3, 3);
        }

        if (isFirst)
        {
            JD_Tools.CameraMove(new Vector3(0.0f, 0.5f, -0.8f), Lab3D.labScene.initLookAtPosition1, new JD_Tools.MoveEnd(rf), 2, 2);
        }

        if (isHaveWater == true)
        {
            // Vertical stretch grows as the object rises above y. For example, at y 0 and
            // position.y 0.1 the factor is 1 - 1.5 * (0 - 0.1) = 1.15.
            transform.localScale = new Vector3(1, 1 - 1.5f * (y - transform.position.y), 1);
            gmeCurrent.transform.position = transform.position;
        }
        else
        {
            transform.localScale = new Vector3(1, 1, 1);
        }

        if (transform.gameObject.layer == 8 && Lab3D.mouseState == 1)//layer== DragCube
        {
            if (isShow == true)
            {
                isRefush = true;
            }
        }
        else
        {
            // Redrawing happens only while this object is on the drag layer, the mouse state is 1
            // and the result is shown.
            isRefush = false;
        }

        if (isRefush)
        {
            //刷新线条与套筒
            OnRefushLine();
            isRefush = false;
        }
    }

    public void buttonclick()
    {
        isHaveWater = !isHaveWater;
        shui.SetActive(isHaveWater);

        // The button shows strLanguage2 while water is present and strLanguage1 when it is not.
        textBtnWater.text = (isHaveWater) ? strLanguage2 : strLanguage1; 

        //撤去水时隐藏结果
        if (isHaveWater == false && isShow == true)
        {
            isShow = false;
            textShow.text = strLanguage3;
            OnHideGme();
        }

        if (isHaveWater == true)
        {
            // The floor sits higher with water than without it: 0.028 compared with 0.0015.
            gmeFloor.transform.position = new Vector3(0f, 0.028f, 0f);
            transform.localScale = new Vector3(1, 1 - 1.5f * (y - transform.position.y), 1);
            gmeCurrent.transform.position = transform.position;
        }
        else
        {
            gmeFloor.transform.position = new Vector3(0f, 0.0015f, 0f);
            transform.localScale = new Vector3(1, 1, 1);
        }
    }

    //显示结果按钮
    public void OnShowButtonClick()
    {
        // Without water the result cannot be shown, so the click does nothing.
        if (isHaveWater == false) return;

        if (isShow == true)
        {
            isShow = false;
            textShow.text = strLanguage3;
            OnHideGme();
            return;
        }

        isShow = true;
        textShow.text = strLanguage4;
        OnShowGme();
    }

    //显示器械
    public void OnShowGme()
    {
        // Showing the result hides gme, gives the ball the redXuYing material and turns on
        // gmeCurrent; OnHideGme reverses each of these steps.
        gme.SetActive(false);

        qiu.GetComponent<MeshRenderer>().material = redXuYing;

        gmeCurrent.SetActive(true);

        isMove = true;

        if (!lineUp.activeSelf)
        {
            lineUp.SetActive(true);
            lineDown.SetActive(true);
            lineXuYing.SetActive(true);

            view.SetActive(true);
        }

        OnRefushLine();

        gmeJianTouDown.SetActive(true);
        gmeJianTouUp.SetActive(true);
    }

    //隐藏器械
    public void OnHideGme()
    {
        gme.SetActive(true);

        qiu.GetComponent<MeshRenderer>().material = redQiu;

        gmeCurrent.SetActive(false);

        if (lineUp.activeSelf)
        {
            lineUp.SetActive(false);
            lineDown.SetActive(false);
            lineXuYing.SetActive(false);

            view.SetActive(false);
        }

        gmeJianTouDown.SetActive(false);
        gmeJianTouUp.SetActive(false);
    }
    //刷新线条与套筒
    public void OnRefushLine()
    {
        float d = viewPosition.position.y - qiu.transform.position.y;
        float e = viewPosition.position.y - 0.13f;
        // d is the view's height above the ball, and e is its height above the plane y = 0.13. By
        // similar triangles, f is the z offset where the straight view-to-ball line meets that
        // plane. For example, view (y 0.5, z -0.3) and ball (y 0.1, z 0.1) give d 0.4, e 0.37 and
        // f 0.37, so the crossing point is at z 0.07.
        float f = (qiu.transform.position.z - viewPosition.position.z) / d * e;

        // The crossing point is always placed at x 0, whatever the x of the view or the ball.
        linePosition.position = new Vector3(0, 0.13f, viewPosition.position.z +f);

        //线条
        lineUp.GetComponent<LineRenderer>().SetPosition(0, linePosition.position);

        lineUp.GetComponent<LineRenderer>().SetPosition(1, viewPosition.position);

        // Both lower lines start from their ball's x and y with z flattened to 0, and end at the
        // crossing point.
        lineDown.GetComponent<LineRenderer>().SetPosition(0, new Vector3(gmeQiu.transform.position.x, gmeQiu.transform.position.y, 0));

        lineDown.GetComponent<LineRenderer>().SetPosition(1, linePosition.position);

        lineXuYing.GetComponent<LineRenderer>().SetPosition(0, new Vector3(qiu.transform.position.x, qiu.transform.position.y, 0));

        lineXuYing.GetComponent<LineRenderer>().SetPosition(1, linePosition.position);

        //套筒 1 非套筒锚箭头指向
        gmeJianTouUp.transform.position = new Vector3((viewPosition.position.x + linePosition.position.x) / 2, (viewPosition.position.y + linePosition.position.y) / 2, (viewPosition.position.z + linePosition.position.z) / 2);

        // The upper arrow sits midway between the view and the crossing point and faces from the
        // view toward that point.
        gmeJianTouUp.transform.forward = linePosition.position - viewPosition.position;

        //套筒 1 非套筒锚箭头指向
        gmeJianTouDown.transform.position = new Vector3((linePosition.position.x + gmeQiu.transform.position.x) / 2, (linePosition.position.y + gmeQiu.transform.position.y) / 2, linePosition.position.z / 2);

        // z / 2 is the midpoint z between the crossing point and the flattened ball position at z
        // 0; the arrow faces from the crossing point toward that position.
        gmeJianTouDown.transform.forward = new Vector3(gmeQiu.transform.position.x, gmeQiu.transform.position.y, 0) - linePosition.position;

    }

    public void buttonclick2()
    {
        // Reloading the active scene resets every field, and Start runs again.
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }

    public void ChangeLanguage()
    {
        Lab3D.LoadLanguages(Lab3D.currentSceneName);

        strLanguage1 = Lab3D.languagesDic["lshuizhongwutikanqilaibishijigaoxie_ui1"];
        strLanguage2 = Lab3D.languagesDic["lshuizhongwutikanqilaibishijigaoxie_ui2"];
        strLanguage3 = Lab3D.languagesDic["lshuizhongwutikanqilaibishijigaoxie_text3"];
        strLanguage4 = Lab3D.languagesDic["lshuizhongwutikanqilaibishijigaoxie_text4"];
        textBtnWater.text = strLanguage1;
       textShow.text = strLanguage3;
        // The reset label uses a key that is shared rather than prefixed with the scene name.
        textBtnReset.text = Lab3D.languagesDic["BtnReset"];

    }

    void re()
    {
        isMove = false;
    }
    void rf()
    {
        isFirst = false;
    }


}
