/*
 * Drives a pointer gauge. As this object moves left, it carries the pointer until the pointer
 * reaches a stop, and a fingertip model is pinned once it passes a threshold. Each Update first
 * matches the model scale (1 or 3) to the camera mode and eases the stopper home after
 * buttonclick. It then uses this object's per-frame displacement in tmp to move or clamp the
 * pointer. Every x threshold is multiplied by scale, so the same logic holds when the parent is
 * enlarged three times.
 */
using static StringTable;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public partial class gucedaqiyadezhi : MonoBehaviour
{
    public Transform transZhenTou;//指头
    public Transform transSaiZi;//塞子
    public Transform transLaTiao;//拉条
    public Transform transCeli;//侧壁
    public Transform transZhiZhen;//指针
    Transform _trans;
    public float dlt = 0;//塞子移动偏移
    private bool IsReadyMove = false;//是否准备移动塞子

    public bool b = false;//按钮
    public bool bb = false;//按钮
    public bool bbb = false;//按钮
    public bool bbbb = false;//按钮
    private bool IsFirstProtent = false;//第一次触发
    private bool isModelPC = false;//是否模型被电脑移动
    private bool isModelVR = false;//是否模型被手柄移动
    /// <summary>
    /// Either 1 or 3, matching the parent's localScale, and every x threshold and offset in Update
    /// is multiplied by it.
    /// </summary>
    private float scale =1;//放大效果
    public Text txtBtnReady, txtBtnReset;//多语言
    // Use this for initialization
    void Start()
    {
        vecZhenTou = transZhenTou.position;
        _trans = base.transform;
        vecLaTiao = transLaTiao.localPosition;
        transZhenTou.transform.localPosition = new Vector3(-2.767f, 0, -1.695f);
        vecTrans = base.transform.position;
        dlt = transZhiZhen.position.x;
        // 0.0508 is the scale-1 value; Update switches it to 0.1524 (3 × 0.0508) when the model is
        // enlarged.
        dlt = 0.0508f;
        tmp = transLaTiao.position;
        Lab3D.labScene.initCameraPosition1 = new Vector3(-0.0497f, 0.17f, -0.217f);
        Lab3D.labScene.initLookAtPosition1 = new Vector3(-0.0497f, 0.18f, 0f);
        Lab3D.labScene.initfieldOfView1 = Lab3D.labScene.initFieldOfView1Value;
        Lab3D.labScene.minfieldOfView1 = 1;
        Lab3D.labScene.backGroundColor1 = new Color(0.3137255f, 0.3137255f, 0.3137255f, 1f);
        Lab3D.currentSceneName = Name.N(15968);
        Lab3D.currentSceneTitleName = Name.N(54210);
        Lab3D.currentSceneNotesName = Name.N(54228);

        Lab3D.titleNamePY = Name.N(54314);
        Lab3D.labScene.iniTCamrea(GameObject.Find(Name.N(570)).GetComponent<Camera>(),1);
        this.ChangeLanguage();
    }

    // Update is called once per frame
    void Update()
    {
        // isModelPC and isModelVR act as a two-state toggle, so the rescale happens once per
        // camera-mode change rather than every frame.
        if (isModelPC && CameraMain_S.IsChange)
        {
            isModelVR = true;
            isModelPC = false;
            base.transform.parent.localScale = Vector3.one * 3f;
            dlt = 0.1524f;
            scale = 3;
        }
        if (isModelVR && !CameraMain_S.IsChange)
        {
            isModelPC = true;
            isModelVR = false;
            base.transform.parent.localScale = Vector3.one;
            dlt = 0.0508f;
            scale = 1;
        }

        if (IsReadyMove)
        {
            // The stopper moves 10% of the remaining distance per frame. Unity's Vector3 equality
            // is approximate, so this check ends the easing once the stopper is close enough.
            transSaiZi.transform.localPosition = Vector3.Lerp(transSaiZi.transform.localPosition, Vector3.zero, .1f);
            if (transSaiZi.transform.localPosition == Vector3.zero)
                IsReadyMove = false;
        }

        // Moving the stopper off layer 8 lets this block run only once.
        if (Lab3D.mouseState == 1 && transSaiZi.gameObject.layer == 8)//圈选态
        {
            transSaiZi.gameObject.layer = 0;
            transSaiZi.gameObject.tag = Name.N(34152);
            Lab3D.UpdatePlayerAndPlayerControl();
            buttonclick();
            ShowLine.IsResUse = true;
        }

        // tmp held last frame's position, stored at the end of Update, so this turns it into this
        // object's per-frame displacement. On the first frame it is measured from the transLaTiao
        // position that Start saved.
        tmp = base.transform.position - tmp;

        if (base.gameObject.layer == 8)
        {
            // Snaps the stopper home once, overriding the easing that buttonclick started.
            if (transSaiZi.localPosition != Vector3.zero && !IsFirstProtent)
            {
                IsReadyMove = false;
                transSaiZi.localPosition = Vector3.zero;
                IsFirstProtent = true;
            }

            // The pointer has reached its stop at dlt − 0.0197·scale, which is 0.0311 at scale 1.
            // It is clamped there. Once the fingertip x drops below 0.1·scale, bbbb latches and the
            // fingertip is pinned to the last position saved in t0.
            if (transZhiZhen.position.x <= dlt - 0.0197f * scale)
            {
                bbb = true;
                transZhiZhen.position = new Vector3(dlt - 0.0197f * scale, transZhiZhen.position.y, transZhiZhen.position.z);
                if (transZhenTou.position.x < 0.1f * scale)
                {
                    bbbb = true;
                    transZhenTou.position = t0;
                }
                else if (!bbbb)
                {
                    t0 = transZhenTou.position;
                }
            }
            else
            {
                t0 = transZhenTou.position;
                // The pointer follows only leftward movement while it is off the stop. A rightward
                // move moves it back only when the pull handle has returned past −0.116325·scale.
                if (tmp.x < 0)
                    transZhiZhen.Translate(new Vector3(tmp.x, 0, 0), Space.World);

                if (base.transform.position.x <= -0.116325f * scale)//按钮复位
                {
                    if (tmp.x > 0)
                        transZhiZhen.Translate(new Vector3(-tmp.x, 0, 0), Space.World);
                }
                else//按钮按下
                {
                    // Right of the threshold, the pointer is held 0.14764512·scale to the right of
                    // this object, and the fingertip returns to its start pose.
                    transZhiZhen.position = new Vector3(base.transform.position.x + 0.14764512f * scale, transZhiZhen.position.y, transZhiZhen.position.z);
                    transZhenTou.localPosition = new Vector3(-2.767f, 0, -1.695f);
                }
            }
        }

        tmp = base.transform.position;

        // Runs on any layer and keeps the pointer at least the offset away. At scale 1, with this
        // object at −0.2 and the pointer at −0.1, the gap of 0.1 is below 0.1476, so the pointer
        // is moved to −0.0524.
        if (Mathf.Abs(transZhiZhen.position.x - base.transform.position.x) < (0.14764512f * scale))
        {
            transZhiZhen.position = new Vector3(base.transform.position.x + 0.14764512f * scale, transZhiZhen.position.y, transZhiZhen.position.z);
            transZhenTou.localPosition = new Vector3(-2.767f, 0, -1.695f);
        }
    }
    /// <summary>
    /// 按钮按下松开
    /// </summary>
    public void buttonclick()
    {
        // The b flag makes the stopper release happen only once until the scene is reloaded.
        if (b)
            return;
        IsReadyMove = true;
        b = true;
        base.gameObject.tag = Name.N(978);
        Lab3D.UpdatePlayerAndPlayerControl();
    }
    /// <summary>
    /// 按钮重置回起始位置
    /// </summary>
    public void buttonclick2()
    {
        // Reloading restores every position and flag to its Start state.
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }

    /// <summary>
    /// 多语言
    /// </summary>
    public void ChangeLanguage()
    {
        Lab3D.LoadLanguages(Lab3D.currentSceneName);
        txtBtnReady.text = Lab3D.languagesDic[Name.N(54332)];
        txtBtnReset.text = Lab3D.languagesDic[Name.N(33746)];
    }
}
