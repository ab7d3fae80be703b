/*
 * Sets up and drives a Unity lab scene. Start configures the shared Lab3D camera, background and
 * scene keys, scatters 2500 clones of prefab around QiJianZuHe, and builds one main arrow plus 12
 * follower arrows whose renderers are collected for toggling. Buttons, a tagged trigger or layer 8
 * then call buttonclick2, which sets every clone moving; ShowD and ShowLineCtrl toggle the arrows,
 * labels and field lines. Each of these three does nothing while kg's z angle exceeds 20 degrees.
 * ChangeLanguage depends on Lab3D.currentSceneName, which Start sets first.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

public class tongdianluoxianguandecichang : MonoBehaviour {

    public Text ShowDian;
    public bool IsShowD;


    public Transform prefab;
    public Transform kg;//开关转动物体
    public Transform QiJianZuHe;//用来定位生成的铁屑的位置
    public _Switch_S tmpSwitch;
    public xueshengdianyuan048 tmpKaiGuan;
    public Transform PanelControl;
    public List<GameObject> arylst;
    bool isFirstOn;
    public float perDis;

    //箭头translate
    public GameObject gmeJianTouParent;//箭头的TRANSLATE
    public GameObject gmeJianTouMain;//主箭头
    public GameObject gmeJianTouFollow;//副箭头

    TextSplineWalkerDistanceMain walkerDistanceMain;


    public List<MeshRenderer> ListCylinderLeft;
    public List<tongdianluoxianguandecichang_tiexe> ListTieXieCtrl;

    public Material l;

    public bool IsShowLine;
    public Text textLine;
    public Text ChangeDianLiu;

    public GameObject vecGmeLine;
    public GameObject gmeLineR;
    public GameObject gmeLineL;

    public GameObject gmeExamTheory;
    public GameObject gmeExamTheory1;

    public Text textKnock;
    public Text textOpenOff;
    public Text textBtnReset;
    public TextMesh meshRule;

    public Material matForLine;

    private string strLanguage1, strLanguage2, strLanguage5;
    private string strLanguage3, strLanguage4;

    // Use this for initialization
    void Start () {

        Lab3D.labScene.initCameraPosition1 = new Vector3(0f, 0.45f, -0.80f);
        Lab3D.labScene.initLookAtPosition1 = new Vector3(0.0f, 0.30f, 0.0f);
        Lab3D.labScene.initfieldOfView1 = Lab3D.labScene.initFieldOfView1Value;

        //背景
        Lab3D.labScene.backGroundColor1 = new Color32(0x50, 0x50, 0x50, 255);

        Lab3D.currentSceneName = "cxjxsyzn000027";
        Lab3D.currentSceneTitleName = "cxjxsyzn000027";
        Lab3D.currentSceneNotesName = "cxjxsyzn000028";
        Lab3D.titleNamePY = "cxjxsyzn000029";
        Lab3D.labScene.iniTCamrea(GameObject.Find("Camera").GetComponent<Camera>(), 1);

        Random.seed = Time.frameCount;
        //生成铁屑
        for (int i = 0; i < 2500; i++)
        {
            // Random.Range with ints excludes the upper bound, so the x offset is -0.15 to 0.14999
            // and the z offset is -0.07 to 0.06999, about 0.0075 above QiJianZuHe.
            Transform tran = Instantiate(prefab, QiJianZuHe.position 
                + new Vector3(Random.Range(-15000,15000)*0.00001f,0.0075f, Random.Range(-7000, 7000) * 0.00001f)
                , Quaternion.identity);
            // The prefab must carry tongdianluoxianguandecichang_tiexe, because buttonclick2
            // dereferences every entry of this list.
            ListTieXieCtrl.Add(tran.GetComponent<tongdianluoxianguandecichang_tiexe>());
        }

        tmpSwitch.gameObject.GetComponent<Scrollbar>().value = 0f;

        //箭头VIEW
        walkerDistanceMain = gmeJianTouMain.GetComponent<TextSplineWalkerDistanceMain>();
        // Two renderers from each of the 13 arrows give ListCylinderLeft 26 entries, which ShowD
        // switches together.
        ListCylinderLeft.Add(gmeJianTouMain.transform.GetChild(0).GetComponent<MeshRenderer>());
        ListCylinderLeft.Add(gmeJianTouMain.transform.GetChild(1).GetComponent<MeshRenderer>());
        for (int i = 0; i < 12; i++)
        {
            // gmeJianTouFollow serves only as a template: each clone is parented, activated and
            // registered with the main walker's list.
            GameObject gmeTempFollow = Instantiate(gmeJianTouFollow);
            gmeTempFollow.transform.SetParent(gmeJianTouParent.transform);
            ListCylinderLeft.Add(gmeTempFollow.transform.GetChild(0).GetComponent<MeshRenderer>());
            ListCylinderLeft.Add(gmeTempFollow.transform.GetChild(1).GetComponent<MeshRenderer>());
            gmeTempFollow.SetActive(true);
            walkerDistanceMain.listWalkerDistance.Add(gmeTempFollow.GetComponent<TextSplineWalkerDistance>());
        }

        l.renderQueue = 3500;

        tmpKaiGuan.chang();

        //语言变换
        ChangeLanguage();
    }

    void FixedUpdate()
    {
        // Layer 8 acts as a one-shot signal: resetting it to 0 stops buttonclick2 from firing on
        // every physics step.
        if (gameObject.layer == 8)
        {
            buttonclick2();
            gameObject.layer = 0;
        }
    }

    //
    public void buttonclick1()
    {
        //返回时清除
        Lab3D.labObjs.Clear();

        // Reloading destroys this object, so OnDestroy runs and the scatter is spawned again by
        // the new Start.
        Scene scene = SceneManager.GetActiveScene();
        SceneManager.LoadScene(scene.name);//重载当前场景
    }

    public void buttonclick2()
    {
        Quaternion tmp = kg.rotation;
        // eulerAngles.z reads back in 0 to 360, so a tilt of -10 reads as 350 and also blocks the
        // action.
        if (tmp.eulerAngles.z > 20f)
            return;

        // Only a flag is set here; each clone carries out its own movement in its Update.
        for (int i = 0; i < ListTieXieCtrl.Count; i++)
            ListTieXieCtrl[i].gomove = true;
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == "OnKa")
        {
            buttonclick2();
        }
    }



    public void ShowD()
    {
        print("dldffa000054");

        Quaternion tmp = kg.rotation;
        if (tmp.eulerAngles.z > 20f)
            return;

        // The flag flips only after the angle check passes, so blocked clicks leave the label and
        // the visibility unchanged.
        IsShowD = !IsShowD;

        //文字变换
        ShowDian.text = IsShowD ? strLanguage1 : strLanguage2;

        // The static isZheng decides which of the two theory panels follows the flag; the other
        // panel is left as it is.
        if (xueshengdianyuan048.isZheng)
            gmeExamTheory.SetActive(IsShowD);
        else
            gmeExamTheory1.SetActive(IsShowD);

        //箭头的显示
        walkerDistanceMain.enabled = IsShowD;
        for (int i = 0; i < ListCylinderLeft.Count; i++)
        {
            ListCylinderLeft[i].enabled = IsShowD;
        }
    }

    //
    public void ShowLineCtrl()
    {
        Quaternion tmp = kg.rotation;
        if (tmp.eulerAngles.z > 20f)
            return;

        IsShowLine = !IsShowLine;

        //文字变化
        textLine.text = IsShowLine? strLanguage3 : strLanguage4;

        //线开关
        if (xueshengdianyuan048.isZheng)
        {
            // The position and rotation are re-applied on each toggle so the line always appears
            // at vecGmeLine.
            gmeLineR.SetActive(IsShowLine);
            //保持在一个位置！
            gmeLineR.transform.localEulerAngles = new Vector3(0, 90, 0);
            gmeLineR.transform.position = vecGmeLine.transform.position;
        }
        else
        {
            gmeLineL.SetActive(IsShowLine);
            //保持在一个位置！
            gmeLineL.transform.localEulerAngles = new Vector3(0, 90, 0);
            gmeLineL.transform.position = vecGmeLine.transform.position;
        }

        Lab3D.UpdatePlayerAndPlayerControl();
    }

    //
    public void ChangeLanguage()
    {
        // The languages must be loaded before the dictionary lookups below.
        Lab3D.LoadLanguages(Lab3D.currentSceneName);

        //字符串
        strLanguage1 = Lab3D.languagesDic["dldffa000052"];
        strLanguage2 = Lab3D.languagesDic["dldffa000054"];

        ShowDian.text = strLanguage2;

        //
        strLanguage3 = Lab3D.languagesDic["cxjxsyzn000030"];
        strLanguage4 = Lab3D.languagesDic["cxjxsyzn000032"];

        textLine.text = strLanguage4;

        //
        textKnock.text = Lab3D.languagesDic["dianliudecixiaojia000019"];

        textOpenOff.text = Lab3D.languagesDic["suipianshebei000021"];

        textBtnReset.text = Lab3D.languagesDic["cjhd000005"];

        ChangeDianLiu.text = Lab3D.languagesDic["cxjxsyzn000031"];

        //
        meshRule.text = Lab3D.languagesDic["dianliudecixiaojia000029"];
    }

    //
    void OnDestroy()
    {
        // Runs on destruction, including the reload, and puts matForLine back to a fixed colour.
        matForLine.color = new Color32(65, 90, 216, 255);
        matForLine.DisableKeyword("_EmissionColor");
    }


    //
    IEnumerator ChangeViewPos()
    {
        yield return new WaitForSeconds(0.1f);
    }
}
