/*
 * Runs a scene in which a ball is pulled toward the ciTie object, and holds the scene-wide state
 * that the ball script reads and writes through instance. Start registers the singleton, wires the
 * reset button, stores the camera start pose and scene texts in Lab3D, then loads the localized
 * labels. Each frame, Update hides the view button while CameraMain_S.IsChange is set. It also
 * links ciTie and the dir handle and pulses the arrow's width. The button handlers show or hide
 * ciTie, drop the ball from its start point, and switch the camera view through a coroutine that
 * ends when the move's callback fires.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public partial class phy_velverio_062 : MonoBehaviour
{
    /// <summary>
    /// Assigned in Start and read by the ball script to set isFlash, so it stays null until this
    /// Start has run.
    /// </summary>
    public static phy_velverio_062 instance;

    private Button againButton;
    private Button vragainButton;
    private Transform canvas;
    private Transform vrcanvas;
    private Transform cameraMain;

    public Transform dir;
    /// <summary>
    /// 磁铁
    /// </summary>
    public Transform ciTie;
    public Transform ball;
    public Transform huxingjiantou;
    public Text ciTieText;
    public Text viewButtonText;
    /// <summary>
    /// Oscillates between 0.75 and 1.0. It rises 0.0025 per frame for 100 frames (0.75 + 100 ×
    /// 0.0025 = 1.0), then falls for 100 frames, and repeats.
    /// </summary>
    public float huxingjiantoulocalScaleX;
    public bool isAdd;
    public int count;
    public bool isShowCiTie;
    public bool isFlash;
    public bool isFuShi;
    public bool isCameraMove;

    public GameObject gmePanelControl;
    public Text txtBtnFrom;
    public Text txtBtnReset;

    private string strLanguage1; //多语言-导入类别视角
    private string strLanguage2; //多语言-改为俯视视角
    private string strLanguage3; //多语言-显示磁铁
    private string strLanguage4; //多语言-隐藏磁铁

    void Start()
    {
        instance = this;
        canvas = GameObject.Find("工具界面Panel").transform;
        againButton = canvas.Find("backButton").GetComponent<Button>();
        againButton.onClick.AddListener(RestartScene);

        Lab3D.labScene.initCameraPosition1 = new Vector3(0, 0.7f, -1.3f);
        Lab3D.labScene.initLookAtPosition1 = new Vector3(0, 0.4f, 0);
        Lab3D.currentSceneName = "phy_velverio_062";
        Lab3D.currentSceneTitleName = "滑轮";
        Lab3D.currentSceneNotesName = "1.理解定滑轮的特点和动滑轮的特点，\n知道使用滑轮组时绳股数与省力情况的关系。\n2.会根据要求组装定滑轮和动滑轮进行实验探究。";
        Lab3D.titleNamePY = "3．\"滑轮\"的使用\n（不用滑轮的情况下拉动物体）";
        isAdd = true;
        huxingjiantoulocalScaleX = 0.75f;
        count = 0;
        ChangeLanguage();
    }

    void RestartScene()
    {
        SceneManager.LoadScene("phy_velverio_062");
    }

    void Update()
    {
        if (CameraMain_S.IsChange == true)
        {
            viewButtonText.transform.parent.gameObject.SetActive(false);
        }
        else
        {
            viewButtonText.transform.parent.gameObject.SetActive(true);
        }

        // Layer 8 together with a click means dir is being dragged, so ciTie turns to face it,
        // with down as its up vector. Otherwise dir is kept 0.1 units in front of ciTie so the
        // handle stays with it.
        if (dir.gameObject.layer == 8 && Lab3D.mouseState == (int)MouseState.MouseClick)
        {
            ciTie.LookAt(dir, Vector3.down);
        }
        else
        {
            dir.position = ciTie.position + ciTie.forward.normalized * 0.1f;
        }

        // count is shared by both directions and is reset at 100, so each half of the pulse lasts
        // exactly 100 frames.
        count++;
        if (isAdd)
        {
            huxingjiantoulocalScaleX += 0.0025f;
            if (count == 100)
            {
                isAdd = false;
                count = 0;
            }
        }
        else
        {
            huxingjiantoulocalScaleX -= 0.0025f;
            if (count == 100)
            {
                isAdd = true;
                count = 0;
            }
        }
        huxingjiantou.localScale = new Vector3(huxingjiantoulocalScaleX, 1, 1);
    }

    public void OnClickCiTieButton()
    {
        isShowCiTie = !isShowCiTie;
        if (isShowCiTie)
        {
            ciTieText.text = strLanguage4;
            // Besides toggling visibility, the height is switched between 0 and 100. At y 100 the
            // ball script's distance check against ciTie (offset 0.32) cannot pass, so a hidden
            // ciTie exerts no pull.
            ciTie.position = new Vector3(ciTie.position.x, 0, ciTie.position.z);
            ciTie.gameObject.SetActive(true);
        }
        else
        {
            ciTieText.text = strLanguage3;
            ciTie.position = new Vector3(ciTie.position.x, 100, ciTie.position.z);
            ciTie.gameObject.SetActive(false);
        }
        Lab3D.UpdatePlayerAndPlayerControl();
    }

    public void OnClickDropButton()
    {
        isFlash = false;
        // Places the ball back at its start point with no velocity. Drag goes back to 0.2, undoing
        // the 20 set on ground contact, and clearing isFlash lets the next landing spawn a virtual
        // ball.
        ball.position = new Vector3(-0.47f, 0.065f, 0);
        ball.GetComponent<Rigidbody>().velocity = Vector3.zero;
        ball.GetComponent<Rigidbody>().drag = 0.2f;
    }

    public void OnClickViewButton()
    {
        // Clicks are ignored while a move runs, so isFuShi and the label cannot change before the
        // current move finishes.
        if (isCameraMove)
        {
            return;
        }
        isFuShi = !isFuShi;
        if (isFuShi)
        {
            viewButtonText.text = strLanguage2;
        }
        else
        {
            viewButtonText.text = strLanguage1;
        }
        StartCoroutine(CameraMove());
    }

    /// <summary>
    /// Moves to endPos looking at the origin in top view, or back to the stored start pose. Both
    /// moves use 5, 5 as their last arguments. The callback clears isCameraMove, and the loop keeps
    /// the coroutine alive until then.
    /// </summary>
    IEnumerator CameraMove()
    {
        isCameraMove = true;
        if (isFuShi)
        {
            JD_Tools.CameraMove(endPos, Vector3.zero, () => {
                isCameraMove = false;
            }, 5, 5);
        }
        else
        {
            JD_Tools.CameraMove(Lab3D.labScene.initCameraPosition1, Lab3D.labScene.initLookAtPosition1, () => { isCameraMove = false; }, 5, 5);
        }
        while (isCameraMove)
        {
            yield return new WaitForEndOfFrame();
        }
    }

    public void OnDestroy()
    {
    }

    public void OnApplicationQuit()
    {
    }

    public void ChangeLanguage()
    {
        Lab3D.LoadLanguages(Lab3D.currentSceneName);

        txtBtnFrom.text = Lab3D.languagesDic["文字交互界面"];
        txtBtnReset.text = Lab3D.languagesDic["重置页面"];

        strLanguage1 = Lab3D.languagesDic["导入类别视角"];
        strLanguage2 = Lab3D.languagesDic["改为俯视视角"];
        // The labels are set to the texts that match isFuShi and isShowCiTie being false, the
        // state they have at start.
        viewButtonText.text = strLanguage1;
        strLanguage3 = Lab3D.languagesDic["显示磁铁生物"];
        strLanguage4 = Lab3D.languagesDic["不显示磁铁生物"];
        ciTieText.text = strLanguage3;
    }
}
