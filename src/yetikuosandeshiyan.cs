/*
 * Runs a one-shot timed scene: Start hides the pouring objects, sets Lab3D camera values and loads
 * text, and Update calls buttonclick once ShaoBei sits past a start point. While b holds, Update
 * raises yt's _Fillpos up to 0.06 and shows a message picked by that value. It then moves
 * changjingloudou and ShaoBei aside with iTween and fills more slowly until 0.15, where it clears
 * b. OnShowClick toggles the water and bule children, and buttonclick2 starts over by reloading
 * the scene.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class yetikuosandeshiyan : MonoBehaviour
{
    public GameObject ShaoBei;
    public GameObject PingMian;
    public GameObject GaiZi;
    public Transform ytboot;
    public Transform yt;
    public float speed;
    public float h;
    public Transform daoshui;
    public Transform daoshuishaobei;
    public Transform changjingloudou;
    public Transform lddan;
    public ParticleSystem ps;
    /// <summary>
    /// Gates the fill steps of Update; set by buttonclick and cleared once _Fillpos reaches 0.15.
    /// </summary>
    public bool b;
    private bool IsBegin = false;
    private bool ShaoBeiMove = false;
    private bool ChangMove = false;
    private bool JiaGai = false;
    private bool isShow=false;

    public Text text;
    public GameObject showButton;
    public GameObject water;
    public GameObject bule;
    public GameObject floor;
    public GameObject waterCylider;
    public GameObject waterLT;
    public Text txtBtnReset;

    private string strLanguage1;
    private string strLanguage2;
    private string strWords1;
    private string strWords2;
    private string strWords3;
    private string strWords4;
    private string strWords5;

    public List<Text> listTag;
    List<string> listTagKey;
    // Use this for initialization
    void Start()
    {
        ytboot.gameObject.SetActive(false);
        daoshui.GetComponent<Renderer>().enabled = false;
        daoshuishaobei.GetComponent<Renderer>().enabled = false;
        lddan.gameObject.SetActive(false);
        ps.gameObject.SetActive(false);
        yt.GetComponent<Renderer>().material.SetFloat("_Fillpos", 0.05f);  //yeti
        Lab3D.labScene.initCameraPosition1 = new Vector3(-0.0f, 0.45f, -0.8f);
        Lab3D.labScene.initLookAtPosition1 = new Vector3(-0.0f, 0.3f, 0);
        Lab3D.labScene.initfieldOfView1 = Lab3D.labScene.initFieldOfView1Value;
        Lab3D.labScene.backGroundColor1 = new Color(80.0f / 255.0f, 80.0f / 255.0f, 80.0f / 255.0f, 1);
        Lab3D.currentSceneName = LanguagesEN.LabText[2];                       //the scene name
        Lab3D.currentSceneTitleName = LanguagesZH.LabText[0];
        Lab3D.currentSceneNotesName = LanguagesZH.LabText[10];  //the Notes of Scene
        Lab3D.titleNamePY = LanguagesEN.LabText[61];                //the Title of scene 
        Lab3D.labScene.iniTCamrea(GameObject.Find("LabContainer").GetComponent<Camera>(), 1);            //initialize camera
        isShow = false;
        showButton.SetActive(false);
        floor.SetActive(true);
        ChangeLanguage();
    }

    // Update is called once per frame
    void Update()
    {
        if (!IsBegin && Lab3D.mouseState == 0)
        {
            // Checked only while IsBegin is false and Lab3D.mouseState is 0, so the pour starts
            // once, after ShaoBei is right of x -0.07 and above y 0.26.
            if (ShaoBei.transform.position.x > -0.07f && ShaoBei.transform.position.y > 0.26f)                                 //satrtPos
            {
                ShaoBei.transform.rotation = Quaternion.Euler(new Vector3(0f, 0f, 33));
                PingMian.SetActive(false);
                buttonclick();
                IsBegin = true;
            }
        }

        lddan.GetComponent<Renderer>().material.SetFloat("_Fillpos", h);              //gaoF

        // This point is where the second phase sends changjingloudou; on arriving within 0.02 it
        // is moved and tilted to its final pose, and ChangMove stops the second phase from sending
        // it back.
        if (Vector3.Distance(new Vector3(-0.02f, 0.4f, 0), changjingloudou.position) < 0.02f)
        {
            ChangMove = true;
            iTween.MoveTo(changjingloudou.gameObject, 
                new Vector3(-0.129f, 0.02f, 0), 1);
            iTween.RotateTo(changjingloudou.gameObject, new Vector3(85f, 0f, 0f), 1);
            JiaGai = true;
            waterLT.SetActive(false);
        }

        if (JiaGai == true)                                                    //if add substance
        {
            // After JiaGai is set, a lid within 0.1 of its seat is snapped there and made
            // kinematic with its collider off, so physics cannot move it again.
            if (Vector3.Distance(GaiZi.transform.position, new Vector3(-0.027f, 0.2078f, 0)) < 0.1f)                      //of lid
            {
                GaiZi.transform.position = new Vector3(-0.027f, 0.2078f, 0);
                GaiZi.transform.rotation = Quaternion.Euler(new Vector3(0f, 0f, 0f));
                GaiZi.GetComponent<Rigidbody>().isKinematic = true;
                GaiZi.GetComponent<BoxCollider>().enabled = false;
            }
        }

        if (!b)
        {
            return;
        }

        // h starts at -0.17 from buttonclick and climbs 0.25 per second, reaching the 0.02 cap in
        // about 0.76 s; once the second phase also lowers it by 0.5 per second, the net drop is
        // 0.25 per second until it settles near -0.05.
        if (h < 0.02f)
        {
            h += Time.deltaTime * 0.25f;                    //dan pos
        }
        else
        {
            h = 0.02f;
        }

        float yh = yt.GetComponent<Renderer>().material.GetFloat("_Fillpos");         //height of yeti wate
        float yth = yt.GetComponent<Renderer>().material.GetFloat("_Fillpos");
        float level = yt.GetComponent<Renderer>().material.GetFloat("_Fillpos");

        // The first threshold passed from the top picks the message; for example 0.01 is not above
        // 0.012 but is above 0.008, so strWords3 shows.
        if (level > 0.02f)
        {
            TiShiCtrl.instance.TiShiMessageSet(strWords5);
        }
        else if (level > 0.012f)
        {
            TiShiCtrl.instance.TiShiMessageSet(strWords4);
        }
        else if (level > 0.008f)
        {
            TiShiCtrl.instance.TiShiMessageSet(strWords3);
        }
        else if (level > 0.004f)
        {
            TiShiCtrl.instance.TiShiMessageSet(strWords2);
        }
        else if (level > 0)
        {
            TiShiCtrl.instance.TiShiMessageSet(strWords1);
        }

        float temp;
        // First phase: below 0.06 the fill rises by speed per second and the method returns, so
        // nothing after this runs until 0.06 is reached.
        if (yh < 0.06f)
        {
            temp = Time.deltaTime * speed;
            yt.GetComponent<Renderer>().material.SetFloat("_Fillpos", yh + temp);    //move water
            yt.GetComponent<Renderer>().material.SetFloat("_Fillpos", yth + temp);
            return;
        }

        if (h > -0.05f)
        {
            h -= Time.deltaTime * 0.5f;
        }
        else
        {
            h = -0.05f;
        }

        // Second phase, reached on every frame once the fill is at least 0.06; these renderers are
        // hidden again on each such frame.
        daoshui.GetComponent<Renderer>().enabled = false;
        daoshuishaobei.GetComponent<Renderer>().enabled = false;

        if (ChangMove == false)
        {
            iTween.MoveTo(changjingloudou.gameObject, new Vector3(-0.02f, 0.4f, 0), 1);
        }

        // ShaoBeiMove makes this block run once: ShaoBei is carried aside, showButton appears and
        // floor is hidden.
        if (ShaoBeiMove == false)
        {
            iTween.MoveTo(ShaoBei, new Vector3(-0.23f, 0.14f, 0), 1);
            iTween.RotateTo(ShaoBei, new Vector3(0, 0, 90), 1);
            ShaoBeiMove = true;
            showButton.SetActive(true);
            floor.SetActive(false);
        }

        ps.gameObject.SetActive(false);

        // The second SetFloat overwrites the first with level plus 0.8 of the step, so the rate is
        // speed times 0.12 per second; with speed 1, going from 0.06 to 0.15 takes 0.75 s.
        if (yh < 0.15f)
        {
            temp = Time.deltaTime * speed * 0.15f;
            yt.GetComponent<Renderer>().material.SetFloat("_Fillpos", yh + temp);
            yt.GetComponent<Renderer>().material.SetFloat("_Fillpos", level + temp * 0.8f);
        }
        else
        {
            // Later frames return at the b check, leaving h and the fill where they are.
            b = false;
        }
    }

    /// <summary>
    /// Sets b, places ShaoBei, starts a 12 s iTween rotation, disables ShaoBei's collider and shows
    /// the pouring objects; the daoshui Animation needs a clip named daoshuiani, and h = -0.17
    /// starts lddan's ramp.
    /// </summary>
    public void buttonclick()
    {
        b = true;
        daoshui.tag = "YTKSDSY";
        ShaoBei.transform.position = new Vector3(-0.05f, 0.325f, 0);
        iTween.RotateTo(ShaoBei, new Vector3(0, 0, -5.0f), 12.0f);
        ShaoBei.GetComponent<BoxCollider>().enabled = false;
        ytboot.gameObject.SetActive(b);
        daoshui.GetComponent<Renderer>().enabled = b;
        Animation daoshuiAni = daoshui.GetComponent<Animation>();  //bubble
        daoshuiAni.Play();
        daoshuiAni["daoshuiani"].speed = 0.35f;//change speed
        daoshuishaobei.GetComponent<Renderer>().enabled = b;
        lddan.gameObject.SetActive(b);
        h = -0.17f;
        ps.gameObject.SetActive(b);
    }

    public void buttonclick2()
    {
        // Tweens are stopped before reloading the active scene, so this component starts over from
        // Start.
        iTween.Stop();
        Scene currentScene = SceneManager.GetActiveScene();
        SceneManager.LoadScene(currentScene.name);
    }
    /// <summary>
    /// 显示液面及地面
    /// </summary>
    public void OnShowClick() {
        // isShow is flipped before Refush runs, since Refush reads it; waterCylider is then shown
        // only while the water is hidden.
        if (isShow) {
            isShow = false;
            text.text = strLanguage1;
            water.SetActive(false);
            bule.SetActive(false);
            
        }
        else {
            isShow = true;
            text.text = strLanguage2;
            water.SetActive(true);
            bule.SetActive(true);
        }

        Refush();
        waterCylider.SetActive(!isShow);
    }
    /// <summary>
    /// 刷新瓶子
    /// </summary>
    public void Refush()
    {
        
        // Only direct children are touched, and each needs a MeshRenderer.
        for (int i = 0; i < water.transform.childCount; i++)
        {
            water.transform.GetChild(i).GetComponent<MeshRenderer>().enabled = isShow;
        }
        for (int i = 0; i < bule.transform.childCount; i++)
        {
            bule.transform.GetChild(i).GetComponent<MeshRenderer>().enabled = isShow;
        }
    }

    public void ChangeLanguage()
    {
        // Loads the dictionary for currentSceneName, which Start sets before calling this, then
        // reads every string by key from Lab3D.languagesDic.
        Lab3D.LoadLanguages(Lab3D.currentSceneName);
        txtBtnReset.text = Lab3D.languagesDic["todd_002_text_101"];
        strLanguage1 = Lab3D.languagesDic["todd_002_text_162"];
        strLanguage2 = Lab3D.languagesDic["todd_002_text_163"];
        text.text = strLanguage1;
        strWords1 = Lab3D.languagesDic["todd_002_text_164"];
        strWords2 = Lab3D.languagesDic["todd_002_text_131"];
        strWords3 = Lab3D.languagesDic["todd_002_text_136"];
        strWords4 = Lab3D.languagesDic["todd_002_text_130"];
        strWords5 = Lab3D.languagesDic["todd_002_text_165"];
        // Keys are captured only once, because on a later call the labels already hold translated
        // text rather than keys.
        if (listTagKey == null)
        {
            listTagKey = new List<string>();
            for (int i = 0; i < listTag.Count; i++)
                listTagKey.Add(listTag[i].text);
        }
        for (int i = 0; i < listTag.Count; i++)
        {
            // Each tag's original text, captured on the first call, is used as its dictionary key.
            listTag[i].text = Lab3D.languagesDic[listTagKey[i]];
        }
    }
}
