/*
 * Runs a lab scene that compares how fast two objects fall. Start spawns 90 and 80 prefab copies
 * in two fans, and a click on either layer object calls buttonclick, which sets IsStartMake.
 * Update then animates the copies for about one second, destroys them and shows the two finished
 * objects. The player sets a shared height by dragging or with sliderHigh, and buttonclick2
 * releases or pauses. FixedUpdate moves each object by y0 − ½·a·t² until it drops below zero, then
 * switches that object to gravity. The flags IsStartMake, IsMade, isRelease, isPause, isTime,
 * isTimeZC1/2 and bbb carry the state between these methods.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Fields assigned in Start (rigid1, rigid2, mesh1, mesh2) replace whatever the inspector held.
/// </summary>
public class bijiaozhichuixialuodekuaiman : MonoBehaviour
{

    [Header("小木棍预设件"), Tooltip("制作小木棍用，不要改它信息")]
    public Transform prefab;
    [Header("质地1"), Tooltip("质地1")]
    public Transform gmeZhiZhui1;
    [Header("质地2"), Tooltip("质地2")]
    public Transform gmeZhiZhui2;
    [Header("层1"), Tooltip("层1")]
    public GameObject gmeZCP1;
    [Header("层2"), Tooltip("层2")]
    public GameObject gmeZCP2;
    [Header("碰撞体质地1"), Tooltip("碰撞体质地1")]
    public MeshCollider mesh1;
    [Header("碰撞体质地2"), Tooltip("碰撞体质地2")]
    public MeshCollider mesh2;

    [Header("质地1位置文字"), Tooltip("质地1位置文字")]
    public Text txt;

    /// <summary>
    /// 是否为玩家触摸物体
    /// </summary>
    private bool IsMoveByPlayer;
    public GameObject gmeBtnMake;
    public Slider sliderHigh;
    /// <summary>
    /// The spawned copies for object 1 (90) and object 2 (80); the loop bounds in Start and Update
    /// are hard-coded to these lengths.
    /// </summary>
    private Transform[] zicui1;

    private Transform[] zicui2;


    /// <summary>
    /// True only while the build animation runs; buttonclick sets it, and Update clears it once blf
    /// passes 1.
    /// </summary>
    public bool IsStartMake;

    public bool IsMade;
    /// <summary>
    /// Set by a release in buttonclick2 and cleared by ResetState; while set, clicking either
    /// object (layer 8) in FixedUpdate resets the run.
    /// </summary>
    public bool bbb;

    public bool isRelease;

    /// <summary>
    /// Build animation progress in seconds, clamped to 1 at the end.
    /// </summary>
    private float blf;

    public bool isTime;
    public bool isTimeZC1;
    public bool isTimeZC2;

    /// <summary>
    /// 文字物理时间显示
    /// </summary>
    private float time;
    /// <summary>
    /// Rotations captured before anything moves, restored by ResetState.
    /// </summary>
    private Quaternion Rota1;
    private Quaternion Rota2;
    public TextMesh textmesh1;
    public TextMesh textmesh2;

    public bool isPause;

    public Text textRelease;
    public Text playText;
    public Slider playSlider;

    /// <summary>
    /// Multiplier on simulated time, taken from playSlider and rounded to five decimals in
    /// PlaySliderOnValueChange.
    /// </summary>
    private float playScale;

    /// <summary>
    /// Per-object acceleration used in the fall formula; different values make the two objects land
    /// at different times.
    /// </summary>
    public float speedAdd1;
    public float speedAdd2;

    public float rotateSpeed;
    /// <summary>
    /// Heights recorded at release; the fall formula measures from these, not from the current
    /// position.
    /// </summary>
    private float onAwakePosY1;

    private float onAwakePosY2;

    public Rigidbody rigid1;
    public Rigidbody rigid2;

    public GameObject gmeShadow1;
    public GameObject gmeShadow2;

    private GameObject gmeDeskTop;


    public Text txtPlaySpeed;
    public Text txtMakeZhiZhui;
    public Text txtReleaseZhiZhui;

    public Text txtBtnReset;
    public Text txtHigh;
    /// <summary>
    /// Button labels buttonclick2 swaps between: strWords1 while running, strWords2 while paused.
    /// </summary>
    private string strWords1;
    private string strWords2;


    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void Start()
    {
        Rota1 = gmeZhiZhui1.transform.rotation;
        Rota2 = gmeZhiZhui2.transform.rotation;

        gmeZhiZhui1.gameObject.SetActive(false);
        gmeZhiZhui2.gameObject.SetActive(false);

        Lab3D.labScene.initCameraPosition1 = new Vector3(0f, 0.45f, -0.8f);
        Lab3D.labScene.initLookAtPosition1 = new Vector3(0f, 0.35f, 0f);

        Lab3D.labScene.initfieldOfView1 = Lab3D.labScene.initFieldOfView1Value;

        Lab3D.labScene.backGroundColor1 = new Color(80 / 255f, 80 / 255f, 80 / 255f);

        Lab3D.currentSceneName = "定制3.0/01+1物理/01下落的快慢/落体（拖动比较）";
        Lab3D.currentSceneTitleName = "点击右上角的开始！预测物体下落";
        Lab3D.currentSceneNotesName = "SceneNotes";
        Lab3D.titleNamePY = "5-1-下落的快慢";

        Lab3D.labScene.iniTCamrea(GameObject.Find("摄像机2").GetComponent<Camera>(), 1);

        // At blf = 0 each copy's yaw step is 3.6°, matching the Update formula (4·0.9 and 4.5·0.8
        // both give 3.6).
        zicui1 = new Transform[90];
        zicui2 = new Transform[80];

        int i = 0;

        for (i = 0; i < 90; i++)
        {
            //质地1小木棍
            zicui1[i] = Instantiate(prefab, new Vector3(-0.3f, 0.01f, 0), Quaternion.Euler(90, 90 + 3.6f * i, 90));
            zicui1[i].GetComponent<Renderer>().shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.On;
        }

        for (int j = 0; j < 80; j++)
        {
            //质地2小木棍
            zicui2[j] = Instantiate(prefab, new Vector3(0.3f, 0.01f, 0), Quaternion.Euler(90, 3.6f * j + 90, 90));
            zicui2[j].GetComponent<Renderer>().shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.On;
        }

        rigid1 = gmeZhiZhui1.GetComponent<Rigidbody>();
        rigid2 = gmeZhiZhui2.GetComponent<Rigidbody>();
        mesh1 = gmeZhiZhui1.GetComponent<MeshCollider>();
        mesh2 = gmeZhiZhui2.GetComponent<MeshCollider>();

        playSlider.onValueChanged.AddListener(PlaySliderOnValueChange);
        playScale = playSlider.value;

        // The desk's first child gets a fully frozen, gravity-free Rigidbody plus an
        // OnColliderCtrl089 holding a reference back to this controller.
        gmeDeskTop = GameObject.Find("Ydesks").transform.GetChild(0).gameObject;

        gmeDeskTop.AddComponent<Rigidbody>();
        gmeDeskTop.AddComponent<OnColliderCtrl089>();
        gmeDeskTop.GetComponent<Rigidbody>().useGravity = false;
        gmeDeskTop.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
        gmeDeskTop.GetComponent<OnColliderCtrl089>().script = this;

        // Must come after currentSceneName is set above, since the language table is loaded by
        // that name.
        ChangeLanguage();
    }


    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void Update()
    {
        if (Lab3D.mouseState == 1 && !IsStartMake)
        {
            // Either layer object on layer 8 during a press starts the build; setting both to
            // layer 0 and hiding them means this fires only once.
            if (gmeZCP1.layer == 8 || gmeZCP2.layer == 8)
            {
                buttonclick();

                gmeZCP1.layer = 0;
                gmeZCP2.layer = 0;

                gmeZCP1.SetActive(false);
                gmeZCP2.SetActive(false);

                ShowLine.UseObj = null;
            }
        }

        if (IsStartMake)
        {
            blf += 1 * Time.deltaTime;

            // Destroy takes effect after the current frame's update, so the rotation loops below
            // still run once with blf = 1 before the copies disappear.
            if (blf > 1)
            {
                IsStartMake = false;
                blf = 1;

                for (int i = 0; i < 90; i++)
                {
                    //质地1小木棍
                    Destroy(zicui1[i].gameObject);
                }

                for (int j = 0; j < 80; j++)
                {
                    Destroy(zicui2[j].gameObject);
                }

                gmeZhiZhui1.gameObject.SetActive(true);
                gmeZhiZhui2.gameObject.SetActive(true);

                IsMade = true;
            }

            for (int i = 0; i < 90; i++)
            {
                // Tilt grows to asin(0.9) ≈ 64.16° and the yaw step to 4°, so at blf = 1 the 90
                // copies cover 90·4 = 360°; the second fan uses asin(0.8) ≈ 53.13° and 4.5°, and
                // 80·4.5 = 360°.
                zicui1[i].rotation = Quaternion.Euler(90 + Mathf.Asin(0.9f) * Mathf.Rad2Deg * blf, 90 + i * 4 * (0.9f + blf * 0.1f), 90);
            }
            for (int j = 0; j < 80; j++)
            {
                zicui2[j].rotation = Quaternion.Euler(90 + Mathf.Asin(0.8f) * Mathf.Rad2Deg * blf, 90 + j * 4.5f * (0.8f + blf * 0.2f), 90);
            }
        }
    }

    /// <summary>
    /// =物理引擎控制=
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void FixedUpdate()
    {
        // Reset on every step; inside FixedUpdate Time.deltaTime equals this value, so each step
        // adds 0.01·playScale seconds to time.
        Time.fixedDeltaTime = 0.01f;

        if (isTime && !isPause)
        {
            // Each label freezes at its own landing time, because its flag is cleared when that
            // object passes below zero.
            time += Time.deltaTime * playScale;

            if (isTimeZC1)
            {
                textmesh1.text = time.ToString("f1") + "s";
            }

            if (isTimeZC2)
            {
                textmesh2.text = time.ToString("f1") + "s";
            }

            if (!isTimeZC1 && !isTimeZC2)
            {
                isTime = false;
            }
        }

        // Pausing stops both the timer above and the motion here, since time alone drives the
        // formula.
        if (isRelease && !isPause)
        {
            if (isTimeZC1)
            {
                if (gmeZhiZhui1.position.y >= 0f)
                {
                    // Example: y0 = 0.5 and speedAdd1 = 9.8 give y ≈ 0.059 at t = 0.3, and y
                    // reaches 0 near t ≈ 0.32. The check comes before the move, so the object can
                    // end up to one step's drop below zero.
                    gmeZhiZhui1.position = new Vector3(gmeZhiZhui1.position.x, onAwakePosY1 - 0.5f * speedAdd1 * time * time, gmeZhiZhui1.position.z);
                }
                else
                {
                    isTimeZC1 = false;
                }

                // << 物体自由旋转 >>
                gmeZhiZhui1.Rotate(Vector3.up, Time.deltaTime * playScale * rotateSpeed * Random.Range(-1, 2), Space.Self);
            }
            else
            {
                // Runs on every physics step after this object lands, as long as the run is
                // released and not paused.
                rigid1.useGravity = true;
                gmeZhiZhui1.tag = "xmg1";
                Lab3D.UpdatePlayerAndPlayerControl();
            }

            if (isTimeZC2)
            {
                if (gmeZhiZhui2.position.y >= 0f)
                {
                    gmeZhiZhui2.position = new Vector3(gmeZhiZhui2.position.x, onAwakePosY2 - 0.5f * speedAdd2 * time * time, gmeZhiZhui2.position.z);
                }
                else
                {
                    isTimeZC2 = false;
                }

                gmeZhiZhui2.Rotate(Vector3.up, Time.deltaTime * playScale * rotateSpeed * Random.Range(-1, 2), Space.Self);
            }
            else
            {
                rigid2.useGravity = true;
                gmeZhiZhui2.tag = "xmg1";
                Lab3D.UpdatePlayerAndPlayerControl();
            }
        }

        if (Lab3D.mouseState == 1 && bbb)
        {
            if (gmeZhiZhui1.gameObject.layer == 8 || gmeZhiZhui2.gameObject.layer == 8)
            {
                ResetState();
            }
        }

        // While object 1 is dragged, object 2 copies its height and the slider mirrors it.
        // IsMoveByPlayer makes HighSliderOnValueChange ignore those slider changes.
        if (gmeZhiZhui1.gameObject.layer == 8)
        {
            IsMoveByPlayer = true;
            sliderHigh.value = gmeZhiZhui1.transform.position.y;
            gmeZhiZhui2.transform.position = new Vector3(gmeZhiZhui2.transform.position.x, gmeZhiZhui1.transform.position.y, gmeZhiZhui2.transform.position.z);

            gmeShadow1.SetActive(false);
            gmeShadow2.SetActive(false);

            if (rigid1.useGravity)
            {
                ResetState();
            }
        }

        if (gmeZhiZhui2.gameObject.layer == 8)
        {
            IsMoveByPlayer = true;
            sliderHigh.value = gmeZhiZhui2.transform.position.y;
            gmeZhiZhui1.transform.position = new Vector3(gmeZhiZhui1.transform.position.x, gmeZhiZhui2.transform.position.y, gmeZhiZhui1.transform.position.z);

            gmeShadow1.SetActive(false);
            gmeShadow2.SetActive(false);

            if (rigid2.useGravity)
            {
                ResetState();
            }
        }

        // On mouse release, both objects return to layer 0, which ends the drag branches above.
        if (Lab3D.mouseState == 0)
        {
            IsMoveByPlayer = false;
            gmeZhiZhui1.gameObject.layer = 0;
            gmeZhiZhui2.gameObject.layer = 0;
        }

        // Time labels follow their objects 0.0222 above, and their z is forced to 0.
        textmesh1.transform.position = new Vector3(textmesh1.transform.position.x, gmeZhiZhui1.transform.position.y + 0.0222f, 0f);
        textmesh2.transform.position = new Vector3(textmesh2.transform.position.x, gmeZhiZhui2.transform.position.y + 0.0222f, 0f);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void HighSliderOnValueChange()
    {
        if (IsMoveByPlayer)
        {
            return;
        }

        // Set even before the objects exist; every later step needs IsMade.
        Lab3D.isMouseCtrlButton = true;

        if (!IsMade)
        {
            return;
        }

        if (rigid1.useGravity)
        {
            ResetState();
        }

        isTime = false;//处理掉落可旋转状态
        isPause = false;
        isRelease = false;

        txtReleaseZhiZhui.text = Lab3D.languagesDic["wordFangScreen"];

        textmesh1.text = "";
        textmesh2.text = "";

        // Moves both objects to the slider height and faces them with (270, 0, 0); ResetState
        // instead restores the rotations saved in Start and leaves positions alone.
        gmeZhiZhui1.transform.position = new Vector3(gmeZhiZhui1.position.x, sliderHigh.value, gmeZhiZhui1.position.z);
        gmeZhiZhui2.transform.position = new Vector3(gmeZhiZhui2.position.x, sliderHigh.value, gmeZhiZhui2.position.z);

        gmeZhiZhui1.transform.localEulerAngles = new Vector3(270, 0, 0);
        gmeZhiZhui2.transform.localEulerAngles = new Vector3(270, 0, 0);

        gmeShadow1.SetActive(false);
        gmeShadow2.SetActive(false);

        rigid1.isKinematic = true;
        rigid2.isKinematic = true;

        rigid1.useGravity = false;
        rigid2.useGravity = false;

        rigid1.velocity = Vector3.zero;
        rigid2.velocity = Vector3.zero;

        isTimeZC2 = false;
        isTimeZC1 = false;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void buttonclick()
    {
        // Starts the build only once; later calls just keep the make button hidden and the height
        // slider shown.
        if (IsStartMake == false && !IsMade)
        {
            IsStartMake = true;
        }

        gmeBtnMake.SetActive(false);
        sliderHigh.gameObject.SetActive(true);
    }

    /// <summary>
    /// 重置状态方法
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void ResetState()
    {
        // Leaves isTime set; FixedUpdate clears it on the next step, because both per-object flags
        // are now false.
        rigid1.isKinematic = true;
        rigid2.isKinematic = true;

        rigid1.useGravity = false;
        rigid2.useGravity = false;

        isTimeZC2 = false;
        isTimeZC1 = false;

        rigid1.velocity = Vector3.zero;
        rigid2.velocity = Vector3.zero;

        txtReleaseZhiZhui.text = Lab3D.languagesDic["wordFangScreen"];

        //小木棍主体回到原点
        gmeZhiZhui1.transform.rotation = Rota1;
        gmeZhiZhui2.transform.rotation = Rota2;

        bbb = false;

        isRelease = false;
        isPause = false;

        textmesh1.text = "";
        textmesh2.text = "";

        gmeZhiZhui1.tag = "xmg1";
        gmeZhiZhui2.tag = "xmg1";

        Lab3D.UpdatePlayerAndPlayerControl();
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void buttonclick2()
    {
        // Once released, this button only toggles pause: "xmg1" is applied while paused and "xmg2"
        // while running, and the control state is refreshed each time.
        if (isRelease == true)
        {
            isPause = !isPause;
            textRelease.text = isPause ? strWords2 : strWords1;
            if (isPause == true)
            {
                gmeZhiZhui1.tag = "xmg1";
                gmeZhiZhui2.tag = "xmg1";
                Lab3D.UpdatePlayerAndPlayerControl();
            }
            else
            {
                gmeZhiZhui1.tag = "xmg2";
                gmeZhiZhui2.tag = "xmg2";
                Lab3D.UpdatePlayerAndPlayerControl();
            }
        }
        else
        {
            // Only object 1's height is checked; drag and slider keep object 2 at the same height.
            // Below 0.05 a release is refused.
            if (gmeZhiZhui1.position.y >= 0.05f)
            {
                isRelease = true;
                bbb = true;
                isTime = true;
                time = 0;
                isTimeZC2 = true;
                isTimeZC1 = true;

                onAwakePosY1 = gmeZhiZhui1.transform.position.y;
                onAwakePosY2 = gmeZhiZhui2.transform.position.y;

                // Shadows mark the start positions and stay there while the objects fall.
                gmeShadow1.transform.position = gmeZhiZhui1.transform.position;
                gmeShadow2.transform.position = gmeZhiZhui2.transform.position;

                gmeShadow1.SetActive(true);
                gmeShadow2.SetActive(true);

                textRelease.text = strWords1;

                gmeZhiZhui1.tag = "xmg2";
                gmeZhiZhui2.tag = "xmg2";

                Lab3D.UpdatePlayerAndPlayerControl();
            }
        }
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void buttonclick3()
    {
        // Reloading the active scene discards all state and rebuilds everything through Start.
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }


    /// <summary>
    /// 滑动显示时间
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void PlaySliderOnValueChange(float value)
    {
        playText.text = "下落时间：" + value.ToString("f1");
        // Example: a value of 1.234567 becomes playScale 1.23457 and is shown as 1.2.
        playScale = float.Parse(value.ToString("f5"));
    }

    /// <summary>
    /// 管理语言
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void ChangeLanguage()
    {

        // The keys read below must exist in the table loaded for currentSceneName.
        Lab3D.LoadLanguages(Lab3D.currentSceneName);

        txtPlaySpeed.text = Lab3D.languagesDic["wordYouXiSpeed"];
        txtMakeZhiZhui.text = Lab3D.languagesDic["wordStartSend"];
        txtReleaseZhiZhui.text = Lab3D.languagesDic["wordFangScreen"];

        txtBtnReset.text = Lab3D.languagesDic["wordReset"];
        txtHigh.text = Lab3D.languagesDic["wordHigh"];

        strWords1 = Lab3D.languagesDic["wordFangScreen"];
        strWords2 = Lab3D.languagesDic["wordStartRelease"];

    }


}
