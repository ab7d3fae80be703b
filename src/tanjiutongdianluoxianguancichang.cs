/*
 * Drives a scene where two lists of cylinder renderers are shown or hidden according to three
 * flags: IsShowD (toggled by Button2), DianLiuDir (flipped by ChangeTheDir) and IsYouDian (not
 * changed here). Start sets up the shared Lab3D camera and scene names, links the sibling walker
 * components to the main walker, and then fills the button labels through ChangeLanguage.
 * ChangeTheDir also swaps the x positions of paired line and road control points and reverses the
 * main walker's direction. buttonclick2 reloads the active scene, which resets every flag and
 * position to its serialized value.
 */
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public partial class tanjiutongdianluoxianguancichang : MonoBehaviour
{


    public Text ButtonTest;
    public bool IsShowD;
    public bool IsYouDian;
    public bool DianLiuDir;

    public Transform Line1CP000;
    public Transform Line1CP001;
    public Transform Line2CP000;
    public Transform Line2CP001;

    public Transform cizheng;
    public Transform kg;
    public Transform Road1CP000;
    public Transform Road1CP001;
    public Transform Road2CP000;
    public Transform Road2CP001;

    public _Switch_S tmpSwitch;
    public xueshengdianyuan_kaiguan tmpKaiGuan;

    public GameObject gmeJianTouMain;
    TextSplineWalkerDistanceMain walkerDistanceMain;

    public List<MeshRenderer> ListCylinderLeft;
    public List<MeshRenderer> ListCylinderRight;

    public Text textBtnOpenOff;
    public Text textBtnChangeDir;
    public Text textBtnReset;


    private string strLanguage1;
    private string strLanguage2;

    void Start()
    {
        ys = cizheng.parent.transform.position;

        Lab3D.labScene.initCameraPosition1 = new Vector3(-0.0f, 0.45f, -0.8f);
        Lab3D.labScene.initLookAtPosition1 = new Vector3(-0.0f, 0.3f, 0);
        Lab3D.labScene.initfieldOfView1 = Lab3D.labScene.initFieldOfView1Value;
        Lab3D.labScene.backGroundColor1 = new Color(0.3137255f, 0.3137255f, 0.3137255f,1.0f);

        // currentSceneName must be set before ChangeLanguage runs at the end of Start, because
        // ChangeLanguage uses it to load the language table.
        Lab3D.currentSceneName = "tanjiutongdianluoxianguancichang";
        Lab3D.currentSceneTitleName = "摆针偏转";
        Lab3D.currentSceneNotesName = "探究通电螺线管磁场";
        Lab3D.titleNamePY = "tanjiutongdianluoxianguancichang";

        walkerDistanceMain = gmeJianTouMain.GetComponent<TextSplineWalkerDistanceMain>();

        // Every child of the main walker's parent except the main walker itself is added to its
        // list, so the main walker can drive all of its siblings; a child without a
        // TextSplineWalkerDistance adds a null entry.
        foreach (Transform child in gmeJianTouMain.transform.parent)
        {
            if (child.name != gmeJianTouMain.name)
            {
                walkerDistanceMain.listWalkerDistance.Add(child.GetComponent<TextSplineWalkerDistance>());
            }
        }

        Lab3D.labScene.iniTCamrea(GameObject.Find("CameraBasic").GetComponent<Camera>(), 1);

        this.ChangeLanguage();
    }

    public void Button2()
    {
        IsShowD = !IsShowD;
        // The label is chosen after the flip, so the shown state displays strLanguage2 and the
        // hidden state displays strLanguage1.
        ButtonTest.text = (IsShowD) ? strLanguage2 : strLanguage1;

        if (IsShowD == true)
        {
            // If IsShowD is true but IsYouDian is false, the renderers keep their current state.
            // Otherwise exactly one side is lit: DianLiuDir false shows the left list and true
            // shows the right. ListCylinderRight is indexed by the left list's count, so it needs
            // at least as many entries.
            if (IsYouDian == true)
            {
                for (int i = 0; i < ListCylinderLeft.Count; ++i)
                {
                    ListCylinderLeft[i].enabled = !DianLiuDir;
                    ListCylinderRight[i].enabled = DianLiuDir;
                }
            }
        }
        else
        {
            // Hiding turns off both sides whatever IsYouDian is.
            for (int j = 0; j < ListCylinderLeft.Count; ++j)
            {
                ListCylinderLeft[j].enabled = false;
                ListCylinderRight[j].enabled = false;
            }
        }
    }

    public void ChangeTheDir()
    {
        DianLiuDir = !DianLiuDir;

        //==更换导线的位置
        Vector3 tsLine1Left = Line1CP000.transform.position;
        Line1CP000.transform.position = new Vector3(Line2CP000.transform.position.x, Line1CP000.transform.position.y, Line1CP000.transform.position.z);
        Line2CP000.transform.position = new Vector3(tsLine1Left.x, Line2CP000.transform.position.y, Line2CP000.transform.position.z);

        Vector3 tsLine1Right = Line1CP001.transform.position;
        Line1CP001.transform.position = new Vector3(Line2CP001.transform.position.x, Line1CP001.transform.position.y, Line1CP001.transform.position.z);
        Line2CP001.transform.position = new Vector3(tsLine1Right.x, Line2CP001.transform.position.y, Line2CP001.transform.position.z);

        // Road1 takes Road2's x, while Road2 takes the x that Line1 had before the swap (saved in
        // tsLine1Left), not Road1's old x.
        Road1CP000.transform.position = new Vector3(Road2CP000.transform.position.x,
            Road1CP000.transform.position.y,
            Road1CP000.transform.position.z);

        Road2CP000.transform.position = new Vector3(tsLine1Left.x,
           Road2CP000.transform.position.y,
           Road2CP000.transform.position.z);

        Road1CP001.transform.position = new Vector3(Road2CP001.transform.position.x,
            Road1CP001.transform.position.y,
            Road1CP001.transform.position.z);

        Road2CP001.transform.position = new Vector3(tsLine1Right.x,
           Road2CP001.transform.position.y,
           Road2CP001.transform.position.z);

        // The walker direction is always the inverse of DianLiuDir, so each call reverses it.
        walkerDistanceMain.Forward = !DianLiuDir;

        // This applies the same renderer rule as Button2, but only when IsYouDian is true.
        // Otherwise the renderers are left untouched.
        if (IsYouDian == true)
        {
            if (IsShowD == true)
            {
                for (int i = 0; i < ListCylinderLeft.Count; ++i)
                {
                    ListCylinderLeft[i].enabled = !DianLiuDir;
                    ListCylinderRight[i].enabled = DianLiuDir;
                }
            }
            else
            {
                for (int j = 0; j < ListCylinderLeft.Count; ++j)
                {
                    ListCylinderLeft[j].enabled = false;
                    ListCylinderRight[j].enabled = false;
                }
            }
        }
    }

    //=============更换当前的场景
    public void buttonclick2()
    {
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }

    public void ChangeLanguage()
    {
        Lab3D.LoadLanguages(Lab3D.currentSceneName);

        // Each label is looked up in Lab3D.languagesDic after the current scene's table is loaded.
        // ButtonTest is reset to strLanguage1 whatever IsShowD currently is.
        textBtnOpenOff.text = Lab3D.languagesDic["切换到D面接通"];
        textBtnChangeDir.text = Lab3D.languagesDic["改变螺线管的电流方向"];
        textBtnReset.text = Lab3D.languagesDic["重置"];
        strLanguage1 = Lab3D.languagesDic["切换到D面断开"];
        strLanguage2 = Lab3D.languagesDic["切换到D面接通"];
        ButtonTest.text = strLanguage1;
    }
}
