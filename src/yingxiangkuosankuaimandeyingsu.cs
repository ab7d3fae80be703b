/*
 * Runs one lab scene: it sets up the camera and localized labels, then on a single button press
 * starts particles and colour tweens that tint two objects, and it can toggle between a full and a
 * "mini" rendering of the same scene. The start action runs once; buttonclick2 undoes it by
 * reloading the whole scene. The other scripts reach this controller through the static instance.
 * The mini toggle hides the gmeNeiDan meshes and shows the water and dot meshes instead, or the
 * reverse.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class yingxiangkuosankuaimandeyingsu : MonoBehaviour
{

    #region 粒子栏
    /// <summary>
    /// Assigned in Awake, so it points at the most recently awoken copy of this component.
    /// </summary>
    public static yingxiangkuosankuaimandeyingsu instance;
    public Transform dg1;//物理形状变化粒子
    public Transform dg2;//实际物理变化粒子
    public Transform dg1_1;
    public Transform dg2_1;
    public ParticleSystem ps1;
    public ParticleSystem ps2;
    public ParticleSystem ps3;
    public ParticleSystem ps4;

    public Material mat;
    public Material matForShuiQi;

    public Transform gmeNeiDan1;
    public Transform gmeNeiDan2;
    public Transform gmeNeiDanAwake1;
    public Transform gmeNeiDanAwake2;


    public Color c;
    /// <summary>
    /// Original colour of gmeNeiDan1, read in Start before any tween changes it.
    /// </summary>
    private Color ysc;
    /// <summary>
    /// Set by the first buttonclick and never cleared here. Only the scene reload in buttonclick2
    /// brings it back to false.
    /// </summary>
    bool b;
    #endregion


    #region 迷你版控制区

    public GameObject MiniBtn;
    public Text MiniBtnText;

    public Text textDiJiaMoShui;
    public Text textBtnReset;
    public Text textHotWater;
    public Text textColdWater;
    

    public SphereMoveCtrl075 DotCtrl1;
    public SphereMoveCtrl075 DotCtrl2;

    public bool IsShowMini;
    /// <summary>
    /// Set while Lab3D.mouseState is 0, which the code treats as pressed. It makes the message hide
    /// only once per release.
    /// </summary>
    bool isFirstFrameDown;

    public List<MeshRenderer> listWaterMesh1;
    public List<MeshRenderer> listWaterMesh2;
    public List<MeshRenderer> listDotMesh;

    /// <summary>
    /// Localized button captions for the mini toggle, filled by ChangeLanguage and swapped by
    /// MiniMethond.
    /// </summary>
    string strLanguage1;
    string strLanguage2;
    #endregion



    void Awake()
    {
        instance = this;
    }
    void Start()
    {
        //初始化相机参数
        Lab3D.labScene.initCameraPosition1 = new Vector3(0, 0.45f, -0.8f);
        Lab3D.labScene.initLookAtPosition1 = new Vector3(0, 0.3f, 0);
        Lab3D.labScene.initfieldOfView1 = Lab3D.labScene.initFieldOfView1Value;
        Lab3D.labScene.backGroundColor1 = new Color(0.3137255f, 0.3137255f, 0.3137255f, 1);

        Lab3D.currentSceneName = "SceneName";
        Lab3D.currentSceneTitleName = "SceneTitle";
        Lab3D.currentSceneNotesName = "SceneNotes";
        Lab3D.titleNamePY = "SceneTitlePinyin";

        Lab3D.labScene.iniTCamrea(GameObject.Find("SceneCamera").GetComponent<Camera>(), 1);

        ChangeLanguage();

        dg1.gameObject.SetActive(false);
        dg2.gameObject.SetActive(false);

        ysc = gmeNeiDan1.GetComponent<Renderer>().material.color;

        // Half-alpha red. MiniMethond restores this same value when leaving mini mode and sets
        // alpha 0 when entering it.
        mat.SetColor("_TintColor", new Color(1, 0, 0, 0.5019608f));

        // 3010 is above Unity's Transparent queue (3000), so these meshes draw after default
        // transparent objects.
        gmeNeiDan1.GetComponent<MeshRenderer>().material.renderQueue = 3010;
        gmeNeiDan2.GetComponent<MeshRenderer>().material.renderQueue = 3010;
    }
    void Update()
    {
        //鼠标松开取消提示
        if (Lab3D.mouseState == 1 && isFirstFrameDown)
        {
            TiShiCtrl.instance.SetGmeMessageFalse();
            isFirstFrameDown = false;
        }

        //判断鼠标是否按下
        if (Lab3D.mouseState == 0)
            isFirstFrameDown = true;
    }

    #region method
    /// <summary>
    /// 将物体放入水里面
    /// </summary>
    public void buttonclick()
    {
        // A second press only shows a hint and changes nothing.
        if (b)
        {
            TiShiCtrl.instance.TiShiMessageSet(Lab3D.languagesDic["手按一下任务栏三次重置"]);
            return;
        }

        b = true;

        dg1.gameObject.SetActive(true);
        dg2.gameObject.SetActive(true);
        dg1_1.gameObject.SetActive(true);
        dg2_1.gameObject.SetActive(true);

        ps1.emissionRate = 1;
        ps2.emissionRate = 1;

        // iTween invokes "fun" by name on this GameObject when the tween starts, so the longer
        // tint tweens begin right away.
        iTween.ColorTo(gmeNeiDan1.gameObject, iTween.Hash("color", ysc, "time", 1.5f
            , "onstart", "fun", "onstarttarget", this.gameObject));

        MiniBtn.SetActive(true);

        // The 1.5 s wait in Later matches this tween's duration before the dot movers are enabled.
        StartCoroutine(Later());
    }
    
    /// <summary>
    /// 恢复默认状态
    /// </summary>
    public void buttonclick2()
    {
        iTween.Stop();

        // Reloading creates fresh instances, so b, IsShowMini and all tweens return to their
        // initial state.
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }

    /// <summary>
    /// 开启水颜色改变动画
    /// </summary>
    void fun()
    {
        dg1_1.gameObject.SetActive(false);
        dg2_1.gameObject.SetActive(false);

        // The different durations make gmeNeiDan1 reach colour c after 3 s and gmeNeiDan2 after 8
        // s.
        iTween.ColorTo(gmeNeiDan1.gameObject, iTween.Hash("color", c, "time", 3f));
        iTween.ColorTo(gmeNeiDan2.gameObject, iTween.Hash("color", c, "time", 8f));
    }

    /// <summary>
    /// 延时开启粒子运动控制
    /// </summary>
    /// <returns></returns>
    IEnumerator Later()
    {
        yield return new WaitForSeconds(1.5f);

        //加载电荷移动控制脚本
        DotCtrl1.enabled = true;
        DotCtrl2.enabled = true;
    }

    /// <summary>
    /// 切换迷你显示模式
    /// </summary>
    public void MiniMethond()
    {
        IsShowMini = !IsShowMini;

        MiniBtnText.text = IsShowMini ? strLanguage2 : strLanguage1;

        // listWaterMesh2 is indexed with listWaterMesh1's count, so it needs at least as many
        // entries.
        for (int i = 0; i < listWaterMesh1.Count; i++)
        {
            listWaterMesh1[i].enabled = IsShowMini;
            listWaterMesh2[i].enabled = IsShowMini;
        }

        for (int i = 0; i < listDotMesh.Count; i++)
        {
            listDotMesh[i].enabled = IsShowMini;
        }

        gmeNeiDan1.GetComponent<MeshRenderer>().enabled = !IsShowMini;
        gmeNeiDan2.GetComponent<MeshRenderer>().enabled = !IsShowMini;

        if (!IsShowMini)
        {
            mat.SetColor("_TintColor", new Color(1, 0, 0, 0.5019608f));
        }
        else
            mat.SetColor("_TintColor", new Color(1, 0, 0, 0));

        gmeNeiDanAwake1.gameObject.SetActive(IsShowMini);
        gmeNeiDanAwake2.gameObject.SetActive(IsShowMini);
    }

    /// <summary>
    /// 切换语言环境
    /// </summary>
    public void ChangeLanguage()
    {
        Lab3D.LoadLanguages(Lab3D.currentSceneName);

        strLanguage1 = Lab3D.languagesDic["展开"];
        strLanguage2 = Lab3D.languagesDic["隐藏"];
        MiniBtnText.text = strLanguage1;
        textDiJiaMoShui.text = Lab3D.languagesDic["低浓度湿度"];
        textBtnReset.text = Lab3D.languagesDic["重置"];


        // On the first call each tag's current text is stored as its dictionary key. Later calls,
        // such as a language switch, look up the stored keys instead of the already-translated
        // text.
        if (listTagKey == null)
        {
            listTagKey = new List<string>();
            for (int i = 0; i < listTag.Count; i++)
                listTagKey.Add(listTag[i].text);
        }

        for (int i = 0; i < listTag.Count; i++)
        {
            // Each tag's original text, captured on the first call, is used as the dictionary key.
            listTag[i].text = Lab3D.languagesDic[listTagKey[i]];
        }
    }
    #endregion




    #region mono method
    private void OnDestroy()
    {
        // Restores shared material and ShowLine settings when the scene object is destroyed,
        // including on a reload.
        matForShuiQi.SetColor("_TintColor", new Color(0.37254903f, 0.37254903f, 0.37254903f, 0.5882353f));
        ShowLine.ViewScale = 4;
    }
    #endregion

    public List<Text> listTag;
    List<string> listTagKey;

    /// <summary>
    /// Waits 0.1 s and then ends without further effect.
    /// </summary>
    IEnumerator ChangeViewPos()
    {
        yield return new WaitForSeconds(0.1f);
    }
}
