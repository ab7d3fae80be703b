/*
 * Runs a Unity lab scene step by step, driven mostly by Update polling object positions and by
 * one-way flags that are set in order: IsDownH, IsXiQu, IsOver, then IsJiaSai. OnTriggerEnter
 * snaps GaiZi and ZhuSheQi into the drawing pose, and dragging LaChou then scales YiMi. The QueRen
 * button sends ZhuSheQi to ReadyPos, where Update swaps it for ZhuSheQiEnd. After that, the height
 * of ZhuSheQiEnd drives the scale, texture and alpha of ShuiZhu, gmeTop and YiMi2. Two coroutines
 * time the reveal and refresh stages, and Again reloads the scene to reset everything.
 */
using System;
using UnityEngine;
using DG.Tweening;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class yehuayimi : MonoBehaviour
{  
    public GameObject Btn;

    public GameObject ZhuSheQi;
    public GameObject LaChou;
    public GameObject ZhuSheQiEnd;
    public GameObject GaiZi;
    public GameObject YiMi;   
    public GameObject YiMi2;   

    public GameObject SaiZi;
    public GameObject hand;

    public GameObject ShuiZhu;

    public Transform LuoDian;
    public Transform XiQuPos;
    public Transform ReadyPos;

    public Transform SaiZiPos;
    public Transform gmePosition;
    public GameObject saiZiInZSQ;
    public GameObject handMesh;
    public GameObject gmeTop;

    /// <summary>
    /// Once set to true, none of these flags is cleared again in this class; only reloading the
    /// scene through Again resets them.
    /// </summary>
    bool IsDownH, IsXiQu, IsOver, IsJiaSai;
    Color ShuiZhuCol;
    /// <summary>
    /// a makes the snap of LaChou to its baseline height happen on the first arrival only.
    /// </summary>
    int S, a;
    float XX, TouMing;
    public GameObject gmeYiMiYeMian;
    TCControler tcZhuSheQiEnd;
    private bool isUp;//记录是否向上移动
    private bool isFirstFrameDown;
    private float downY;//记录按下
    /// <summary>
    /// Lowest z scale YiMi2 may take; it clamps the manual scaling below.
    /// </summary>
    private float theMinScaleZ;
    /// <summary>
    /// Highest y that ZhuSheQiEnd has reached while being dragged; it anchors the YiMi2 scale
    /// formula.
    /// </summary>
    private float theMaxHigh;
    private bool isFirstRefush;//控制固态酵母刷新
    private bool isScenderRefush;


    public Text txtBtnOver;
    public Text txtBtnReset;
    public Text txtTag;
    string txtTagKey;

    #region Initial
    // Use this for initialization.
    void Start()
    {       
        //初始化视角信息
        Lab3D.labScene.initCameraPosition1 = new Vector3(-0F, 0.45F, -0.8F);
        Lab3D.labScene.initLookAtPosition1 = new Vector3(-0F, 0.35F, 0F);
        Lab3D.labScene.initfieldOfView1 = Lab3D.labScene.initFieldOfView1Value;
        Lab3D.labScene.backGroundColor1 = new Color(80 / 255f, 80 / 255f, 80 / 255f, 1);

        Lab3D.currentSceneName = "霉菌酵母接种-handover";
        Lab3D.currentSceneTitleName = "Yeast Seeding";
        Lab3D.currentSceneNotesName = "Tip: Please Maintain A Sufficient Distance From The Well. / Drag The Slot To The Lid To Complete The Yeast Seeding.";

        Lab3D.titleNamePY = "Yeast Seeding";
        Lab3D.labScene.iniTCamrea(GameObject.Find("Camera").GetComponent<Camera>(), 1);

        // The original colour is cached so that later alpha changes keep the same RGB values.
        ShuiZhuCol = ShuiZhu.GetComponent<Renderer>().material.color;
        this.tcZhuSheQiEnd = this.ZhuSheQiEnd.GetComponent<TCControler>();
        // A render queue of 3100 draws YiMi2 after Unity's default transparent queue of 3000.
        this.YiMi2.GetComponent<MeshRenderer>().material.renderQueue = 3100;
        this.ChangeLanguage();
    }
    #endregion

    #region 固定更新
    // Update is called once per frame.
    void Update()
    {
        //注射器放下
        if (!IsDownH && ZhuSheQi.transform.position.y > 0.183f)
        {
            // The IsDownH flag makes this rotation and controller update run once, the first time
            // ZhuSheQi rises above y 0.183.
            iTween.RotateTo(ZhuSheQi, new Vector3(270, 180, 0f), 0.2f);
            this.ZhuSheQi.GetComponent<TCControler>().min.y = 0.1857423f;
            this.ZhuSheQi.GetComponent<TCControler>().Refresh();
            IsDownH = true;
        }

        //吸取
        if (!IsXiQu && Vector3.Distance(LaChou.transform.position, XiQuPos.position) < 0.005F)
        {
            // LaChou is detached at XiQuPos, and its y is set to 0.3945, the baseline that the
            // scaling below subtracts.
            LaChou.transform.parent = null;
            if (a == 0)
            {
                a = 1;
                LaChou.transform.position = new Vector3(-0.1855f, 0.3945f, LaChou.transform.position.z);
            }
            IsXiQu = true;
        }

        if (!IsOver && IsXiQu)
        {
            // YiMi depth grows and gmeYiMiYeMian shrinks with the LaChou height. For example, y
            // 0.4045 gives 0.01*25 = 0.25 for YiMi and 0.5-0.25 = 0.25 for the surface, while y
            // 0.3945 gives 0 and 0.5.
            this.YiMi.transform.localScale = new Vector3(0.4f, 0.4f, (LaChou.transform.position.y - 0.3945f) * 25);
            this.gmeYiMiYeMian.transform.localScale = new Vector3(1, 1, 0.5f - (LaChou.transform.position.y - 0.3945f) * 25);
            // Btn shows only when y equals exactly 0.4045, the height where YiMi's z scale is
            // 0.25.
            if (LaChou.transform.position.y == 0.4045f)
            {
                Btn.SetActive(true);
            }
            else
            {
                Btn.SetActive(false);
            }
        }

        // While the mouse is held on a ZhuSheQiEnd in layer 8, this tracks the direction of each
        // frame in isUp and keeps the running maximum in theMaxHigh.
        if (Lab3D.mouseState == 1 && ZhuSheQiEnd.layer == 8)
        {
            // On the first held frame, downY is reset so that the direction is not compared
            // against a value from an earlier drag.
            if (isFirstFrameDown)
            {
                isFirstFrameDown = false;
                downY = ZhuSheQiEnd.transform.position.y;
            }

            if (ZhuSheQiEnd.transform.position.y - downY > 0)
            {
                isUp = true;
            }
            else
            {
                isUp = false;
            }
            downY = ZhuSheQiEnd.transform.position.y;

            if (ZhuSheQiEnd.transform.position.y > theMaxHigh)
            {
                theMaxHigh = ZhuSheQiEnd.transform.position.y;
            }
        }

        // Releasing the mouse re-arms the first-frame reset for the next drag.
        if (Lab3D.mouseState == 0 && !isFirstFrameDown)
        {
            isFirstFrameDown = true;
        }

        //判断是否已经加赛
        if (IsJiaSai)
        {
            if (YiMi2.activeSelf)
            {
                // DelayTime sets isFirstRefush, which starts a 6-second scale tween.
                // DelayTimeRefush enables manual scaling after the same 6 seconds, so the two do
                // not fight.
                if (isFirstRefush)
                {
                    iTween.ScaleTo(this.YiMi2, new Vector3(0.4f, 0.4f, 0.12f), 6f);
                    isFirstRefush = false;
                    StartCoroutine(DelayTimeRefush());
                }
                else if (isScenderRefush)
                {
                    // ZhuSheQiEnd at y 0.303 gives exactly 0.25. Once the result drops to
                    // theMinScaleZ or below, it is held there.
                    if (0.25f - (0.303f - ZhuSheQiEnd.transform.position.y) * 1.33f <= this.theMinScaleZ)
                    {
                        this.YiMi2.transform.localScale = new Vector3(0.4f, 0.4f, this.theMinScaleZ);
                    }
                    else
                    {
                        // With theMaxHigh at 0.303 and ZhuSheQiEnd 0.01 below it, this gives 0.25
                        // - 0.009 = 0.241.
                        this.YiMi2.transform.localScale = new Vector3(0.4f, 0.4f, 0.25f - (0.303f - this.theMaxHigh) * 1.33f + (ZhuSheQiEnd.transform.position.y - this.theMaxHigh) * 0.9f);
                    }
                }
                // YiMi2 is pinned to gmePosition every frame, whatever its scale.
                this.YiMi2.transform.position = this.gmePosition.position;
            }

            // Depth, texture tiling and alpha all follow the y of ZhuSheQiEnd. For example, y
            // 0.534 tiles at 1 and 0.434 at 0.5, and the alpha (y-0.25)*40 is 1 at y 0.275 and 0
            // at y 0.25.
            this.ShuiZhu.transform.localScale = new Vector3(this.ShuiZhu.transform.localScale.x, this.ShuiZhu.transform.localScale.y, (ZhuSheQiEnd.transform.position.y - 0.303f) * 0.1047f - 0.00325f);
            this.ShuiZhu.GetComponent<Renderer>().material.SetTextureScale("_MainTex", new Vector2(1, 1 - (0.534f - ZhuSheQiEnd.transform.position.y) / 0.1f * 0.5f));
            TouMing = (ZhuSheQiEnd.transform.position.y - 0.25f) * 40;
            ShuiZhu.GetComponent<Renderer>().material.color = new Color(ShuiZhuCol.r, ShuiZhuCol.g, ShuiZhuCol.b, TouMing);
            gmeTop.transform.GetComponent<MeshRenderer>().material.color = new Color(ShuiZhuCol.r, ShuiZhuCol.g, ShuiZhuCol.b, TouMing);
        }
        else if (IsOver && Vector3.Distance(ZhuSheQi.transform.position, ReadyPos.position) < 0.001f)
        {
            // This runs once ZhuSheQi sits within 0.001 of ReadyPos after QueRen. Setting IsJiaSai
            // makes the first branch win from then on, so this branch is never reached again.
            hand.SetActive(true);
            saiZiInZSQ.SetActive(false);
            handMesh.SetActive(false);
            ShuiZhu.SetActive(false);
            gmeTop.SetActive(false);
            // ZhuSheQiEnd replaces ZhuSheQi at LaChou's current height. It then descends 0.15 over
            // 2 seconds, which matches the wait in DelayTime.
            ZhuSheQiEnd.transform.position = new Vector3(0.459f, LaChou.transform.position.y, -9.998679e-05f);
            ZhuSheQi.SetActive(false);
            ZhuSheQiEnd.SetActive(true);
            gameObject.transform.parent.GetComponent<BoxCollider>().enabled = true;
            gameObject.transform.parent.GetComponent<Rigidbody>().useGravity = true;
            GaiZi.transform.parent = gameObject.transform.parent;
            iTween.MoveTo(ZhuSheQiEnd, new Vector3(ZhuSheQiEnd.transform.position.x, ZhuSheQiEnd.transform.position.y - 0.15f, ZhuSheQiEnd.transform.position.z), 2f);
            Lab3D.UpdatePlayerAndPlayerControl();
            this.YiMi2.transform.position = this.gmePosition.position;
            StartCoroutine(DelayTime());
            IsJiaSai = true;
        }

        // The rotation depends on whether LaChou is attached to ZhuSheQi, because local angles
        // change meaning once it is detached.
        if (LaChou.transform.parent != null)
        {
            LaChou.transform.localEulerAngles = new Vector3(270, 0, 0);
        }
        else
        {
            LaChou.transform.localEulerAngles = new Vector3(0, 0, 180);
        }
    }
    #endregion

    #region Methods   
    IEnumerator DelayTime()
    {
        // This waits out the 2-second descent before the liquid, gmeTop and saiZiInZSQ are shown.
        yield return new WaitForSeconds(2f);
        SaiZi.SetActive(false);
        saiZiInZSQ.SetActive(true);
        handMesh.SetActive(true);
        ShuiZhu.SetActive(true);
        gmeTop.SetActive(true);
        isFirstRefush = true;
    }

    IEnumerator DelayTimeRefush()
    {
        yield return new WaitForSeconds(6f);
        isScenderRefush = true;
    }




    /// <summary>
    /// Contact with "lC_blueCan" before drawing clears the shared drag state. It also tweens GaiZi
    /// and ZhuSheQi into place and turns off the parent's collider and gravity so the setup stays
    /// put.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.name == "lC_blueCan")
        {
            if (IsXiQu)
            {
                return;
            }
            Lab3D.mouseState = 0;
            ShowLine.UseObj = null;
            iTween.MoveTo(GaiZi, LuoDian.position, 0.1f);
            iTween.MoveTo(ZhuSheQi, XiQuPos.position, 0.1f);
            ZhuSheQi.GetComponent<BoxCollider>().enabled = false;
            gameObject.transform.parent.GetComponent<BoxCollider>().enabled = false;
            gameObject.transform.parent.GetComponent<Rigidbody>().useGravity = false;
            GaiZi.transform.parent = null;
        }
    }

    /// <summary>
    /// QueRen is ignored until drawing has happened. It reattaches LaChou so that it travels with
    /// ZhuSheQi, and Update detects the arrival at ReadyPos.
    /// </summary>
    public void QueRen()
    {
        if (IsXiQu)
        {
            IsOver = true;
            gameObject.GetComponent<BoxCollider>().enabled = false;
            LaChou.transform.parent = ZhuSheQi.transform;
            iTween.MoveTo(GaiZi, transform.position, 0.2f);
            iTween.MoveTo(ZhuSheQi, ReadyPos.position, 2f);
            iTween.RotateTo(ZhuSheQi, new Vector3(90f, 0f, 180f), 0.5f);
        }
    }

    /// <summary>
    /// Reloading the active scene restores every field and flag to its starting state.
    /// </summary>
    public void Again()
    {
        String activeSceneName = SceneManager.GetActiveScene().name;
        SceneManager.LoadScene(activeSceneName);
    }
    #endregion
    /// <summary>
    /// This builds a type-3 translate control for LaChou along a line running in local z from
    /// 0.0014 to 0.15, without min/max checks, and registers it in Lab3D.tranCtrls.
    /// </summary>
    private void TcSet()
    {
        Lab3D.TranslateControl translateControl2 = new Lab3D.TranslateControl();
        translateControl2.type = 3;
        translateControl2.gameObject = this.LaChou;
        translateControl2.position = Vector3.zero;
        translateControl2.rotate = new Vector3(90, 0f, 0f);
        translateControl2.lineBegin = new Vector3(-0.0044f, -0.0001f, 0.0014f);
        translateControl2.lineEnd = new Vector3(-0.0044f, -0.0001f, 0.15f);
        translateControl2.isCheckMinMax = false;
        Lab3D.tranCtrls.Add(translateControl2);
    }

    /// <summary>
    /// 切换语言
    /// </summary>
    public void ChangeLanguage()
    {
        // The dictionary is loaded for the scene name that Start sets before it calls this method.
        Lab3D.LoadLanguages(Lab3D.currentSceneName);
        this.txtBtnReset.text = Lab3D.languagesDic["重置"];
        this.txtBtnOver.text = Lab3D.languagesDic["确认使用"];
        // The tag's original text, captured on the first call, is used as the lookup key.
        if (this.txtTagKey == null)
        {
            this.txtTagKey = this.txtTag.text;
        }
        this.txtTag.text = Lab3D.languagesDic[this.txtTagKey];
    }
}
