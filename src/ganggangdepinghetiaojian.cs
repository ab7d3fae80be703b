/*
 * Tilts a lever model according to the weights hung on it and detects when it is balanced. Each
 * frame, Update walks the link chains hanging from four hook points. For each linked object it
 * adds 0.196 times that hook's position number (1 to 4), then compares the total with a balance
 * term taken from the x positions of two marker transforms. The difference drives the lever's z
 * rotation, or is handed to thc as a displacement when thc.b is set. Start must run first, because
 * it publishes the instance and sets the scene name that ChangeLanguage loads texts for.
 */
using static StringTable;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public partial class ganggangdepinghetiaojian : MonoBehaviour
{
    public static ganggangdepinghetiaojian instance;
    public ganggandepinghentiaojian_gz gzl1;
    public ganggandepinghentiaojian_gz gzl2;
    public ganggandepinghentiaojian_gz gzl3;
    public ganggandepinghentiaojian_gz gzl4;
    public Transform lml;
    public Transform lmr;
    public ganggandepinghetiaojian_thc thc;
    public ganggangdepinghentiaojian_gm gm1;
    public ganggangdepinghentiaojian_gm gm2;
    public ganggangdepinghentiaojian_gm gm3;
    private float ml = 0;//结杆偏转后增量
    private float mr = 0;
    private float mlm = 0;
    private float jd = 0;
    public Text txtBtnReset;
    public static string strWord1;
    public static string strWord2;
    bool isTP = false;
    void Start()
    {
        ysthc = thc.transform.position;
        yslml = lml.localPosition;
        yslmr = lmr.localPosition;
        instance = this;
        Lab3D.labScene.initCameraPosition1 = new Vector3(-0f, 0.4f, -0.9f);
        Lab3D.labScene.initLookAtPosition1 = new Vector3(-0f, 0.3f, 0f);
        Lab3D.labScene.initfieldOfView1 = Lab3D.labScene.initFieldOfView1Value;
        Lab3D.labScene.backGroundColor1 = new Color(0.3137255f, 0.3137255f, 0.3137255f, 1f);
        Lab3D.currentSceneName = Name.N(23086);
        Lab3D.currentSceneTitleName = Name.N(54036);
        Lab3D.currentSceneNotesName = Name.N(54058);

        Lab3D.titleNamePY = Name.N(54144);
        Lab3D.labScene.iniTCamrea(GameObject.Find(Name.N(570)).GetComponent<Camera>(),1);

        this.ChangeLanguage();
    }

    void Update()
    {
        // ml is rebuilt from zero each frame, so two chained objects on gzl3 add 0.196·3 twice,
        // giving 1.176.
        ml = 0;
        Transform tran = gzl1.linkobj;
        while (tran)
        {
            ml += 0.196f * 1;
            tran = tran.GetComponent<ganggandepinghentiaojian_gz>().linkobj;
        }
        tran = gzl2.linkobj;
        while (tran)
        {
            ml += 0.196f * 2;
            tran = tran.GetComponent<ganggandepinghentiaojian_gz>().linkobj;
        }
        tran = gzl3.linkobj;
        while (tran)
        {
            ml += 0.196f * 3;
            tran = tran.GetComponent<ganggandepinghentiaojian_gz>().linkobj;
        }
        tran = gzl4.linkobj;
        while (tran)
        {
            ml += 0.196f * 4;
            tran = tran.GetComponent<ganggandepinghentiaojian_gz>().linkobj;
        }

        mlm = (lml.position.x + lmr.position.x) * 10;//基准框

        // isTP latches, so the balanced message, the retagging and the control refresh happen only
        // once per scene load, and only while mouseState is 0.
        if (Mathf.Abs(mlm) <= 0.02f && !isTP && Lab3D.mouseState == 0)
        {
            TiShiCtrl.instance.TiShiMessageSet(Name.N(54166), 2);
            thc.gmeLuoMa1.tag = Name.N(34152);
            thc.gmeLuoMa2.tag = Name.N(34152);
            ShowLine.IsResUse = true;
            Lab3D.UpdatePlayerAndPlayerControl();
            isTP = true;
        }

        // With ml 0.392 and mlm 0, jd is 9.8, the target z angle that iTween eases toward over 0.5
        // s.
        jd = (ml - mlm) * 25;
        thc.mlm = mlm;
        if (thc.b)
        {
            thc.m = ml - mlm;//物体位移
            return;
        }
        iTween.RotateUpdate(base.gameObject, new Vector3(0, 0, jd), 0.5f);
    }

    public void click()
    {
        // Reloading the scene clears isTP and restores every position.
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }
    /// <summary>
    /// 多语言
    /// </summary>
    public void ChangeLanguage()
    {
        Lab3D.LoadLanguages(Lab3D.currentSceneName);
        txtBtnReset.text = Lab3D.languagesDic[Name.N(33746)];
        strWord1 = Lab3D.languagesDic[Name.N(54176)];
        strWord2 = Lab3D.languagesDic[Name.N(54194)];
    }
}
