/*
 * Runs an interactive scene in which jiDan is dropped into place, yanDai is moved up and down
 * while boLiBang spins and a particle system plays, and jiDan is then held at a height tied to a
 * liquid level that rises when the shuiBeiTra beaker is emptied. Start caches positions and
 * particle modules, sets up the Lab3D camera and scene keys, then loads the texts. Update snaps
 * and floors jiDan, eases it toward jiDanH while isBalance is set, grows the water, and turns
 * drops of shiYanTra and shuiBeiTra into the two button handlers. Those handlers start coroutines
 * that share isJiaYaning, isJiaShuiing, isFirstJiaYan, isBalance, jiDanH and yeMianH.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public partial class phy_velverio_004_New : MonoBehaviour {
    
    /// <summary>
    /// Units per second for yanDai; YanDaiMove also divides the particle duration by it.
    /// </summary>
    [Header("压T到底部的速度")]
    public float yanDaiMoveSpeed = 1f;

    public float rotationSpeed = 0f;//裂紫罗面绕y轴的旋转速度

    public float flowSpeed = 0f;

    /// <summary>
    /// Height jiDan is eased toward while isBalance is true: 0.03 after the 8-cycle run, 0.019 when
    /// pouring starts, then stepped by Wait.
    /// </summary>
    [Header("铝胍的高度")]
    public float jiDanH = 0.03f;
    /// <summary>
    /// Recomputed from waterYScale in Update while water is being added.
    /// </summary>
    [Header("水面的高度")]
    public float yeMianH =0.04f;

    [Header("水悠缩块")]
    public Text jiaYanButtonText;


    /// <summary>
    /// Start resets these to 0.025 and 0.02. Nothing grows until DaoShui sets the target to 0.045,
    /// which at 0.0003 per second takes about 67 s.
    /// </summary>
    public float waterYScale = 0.02f;
    public float waterTargetScale = 0.025f;
    public float waterSpeed= 0.0003f;
    
    /// <summary>
    /// Picks 8 cycles (true) or 4 cycles plus Wait (false). DaoShui sets it back to true after a
    /// pour.
    /// </summary>
    public bool isFirstJiaYan;


    public Transform yanDai;
    public Transform boLiBang;

    /// <summary>
    /// While true, YanDaiMove heads yanDai toward yanDaiDownPos; while false, toward yanDaiUpPos.
    /// </summary>
    public bool isMoveUp = false;
    public bool isJiaYaning = false;
    public bool isJiaShuiing = false;

    //葡萄糖粉i
    public ParticleSystem particle;
    public ParticleSystem.MainModule particleMain;

    public Transform jiDan;
    public bool isJiDanIn = false;//铝胍是否水咳
    public bool isBalance;
    public bool canSaYan = false;//是否_始}峙K般
    public bool canJiaShui = false;

    public Transform shuiScale;

    public Material waterMat;
    public Rigidbody rigidJiDan;


    public Transform shiYanTra;

    
    [Header("烧杯倒水效果")]
    
    public Transform shuiBeiTra;//焊郏涣

    public Transform shuiBeiScale;//烧杯液体的缩放

    /// <summary>
    /// Per-second shrink rates for the beaker liquid in DaoShui.
    /// </summary>
    public float xSpeed = 0.05f;
    public float ySpeed = 0.1f;
    public float zSpeed = 0.1f;

    public float zMoveSpeed = 0.2f;


    /// <summary>
    /// Set 0.2 s after a pour starts. From then on, Update shortens the stream's particle lifetime.
    /// </summary>
    private bool isLate = false;
    private float startTime;
    
    
    public ParticleSystem particleShuiLiu;
    private ParticleSystem.MainModule particleMainShuiLiu; 
    
    public Text textAddWater;
    public Text textBtnReset;

    /// <summary>
    /// Kept so a new prompt can cancel the pending hide and get a full 4 s.
    /// </summary>
    private Coroutine tiShiCoroutine;
    

    void Start () {

        yanDaiUpPos = yanDai.position;
        // The cycle counting in YanDaiMove assumes yanDai starts at yanDaiUpPos.
        yanDaiDownPos = yanDaiUpPos + Vector3.down*0.05f;

        isFirstJiaYan = true;
        
        particleMain = particle.main;
        
      
        Lab3D.labScene.iniTCamrea(GameObject.Find("Main/CameraStage/OperationCamera").GetComponent<Camera>(),1);
        
        Lab3D.labScene.initCameraPosition1 = new Vector3(-0f, 0.14f, -0.48f);
        
        Lab3D.labScene.initLookAtPosition1 = new Vector3(-0f, 0.14f, 0);
        
        Lab3D.labScene.initfieldOfView1 = Lab3D.labScene.initFieldOfView1Value;
        Lab3D.labScene.backGroundColor1 = new Color(80/255f,80/255f,80/255f,1);
		
		Lab3D.currentSceneName = "67_smzzV";
        Lab3D.currentSceneNotesName = "67_smzz_notes";
 
        Lab3D.currentSceneTitleName = "67_smzzV_title";
        Lab3D.titleNamePY = "67_smzzV_pinyinTitle";
        

        // Overrides inspector values so every load begins at the same water state.
        waterTargetScale = 0.02f;
        yeMianH = 0.04f;
        waterYScale = 0.025f;


        particleMainShuiLiu = particleShuiLiu.main;
        startTime = particleMainShuiLiu.startLifetime.constant;

        yanResetPos = shiYanTra.position;
    
       // Must run after currentSceneName is set, because ChangeLanguage loads the dictionary for
       // that name.
       this. ChangeLanguage();
        
    }


    void Update () {

        // When Lab3D.mouseState is not 1, a jiDan with |x| under 0.015 is accepted where it is.
        // One within 0.015–0.05 or -0.06 to -0.015 is snapped to x = 0, z = 0. Either way its
        // collider becomes solid.
        if (Lab3D.mouseState != 1 && jiDan.position.x < 0.015f && jiDan.position.x > -0.015f && !isJiDanIn)
        {
            isJiDanIn = true;
            jiDan.GetComponent<CapsuleCollider>().isTrigger = false;
        }
        else if (Lab3D.mouseState != 1 && !isJiDanIn &&
                 ((jiDan.position.x > 0.015f && jiDan.position.x < 0.05f) ||
                  (jiDan.position.x > -0.06f && jiDan.position.x < -0.015f)))
        {
            jiDan.position = new Vector3(0, jiDan.position.y, 0);
            isJiDanIn = true;
            jiDan.GetComponent<CapsuleCollider>().isTrigger = false;
        }
        else if (jiDan.gameObject.layer == 8 && Lab3D.mouseState == 1)
        {
            jiDan.GetComponent<CapsuleCollider>().isTrigger = true;
        }
        else if (Lab3D.mouseState != 1)
        {
            jiDan.gameObject.layer = 0;
        }


        // Floors jiDan so it cannot sink below the surface: 0.019 once placed, 0.0141407
        // otherwise.
        if (isJiDanIn)
        {
            if (jiDan.position.y < 0.01f)
            {
                jiDan.position = new Vector3(jiDan.position.x, 0.019f, jiDan.position.z);
            }
        }
        else
        {
            if (jiDan.position.y < 0.01f)
            {
                jiDan.GetComponent<CapsuleCollider>().isTrigger = false;
                jiDan.position = new Vector3(jiDan.position.x, 0.0141407f, jiDan.position.z);
            }
        }


        // Caps the target at yeMianH + 0.01. For example, jiDanH 0.08 with yeMianH 0.05 is eased
        // to 0.06 at flowSpeed.
        if (isBalance)
        {
            if (jiDanH > yeMianH+0.01f)
            {
                jiDan.position = Vector3.MoveTowards(jiDan.position,
                    new Vector3(jiDan.position.x, yeMianH+0.01f, jiDan.position.z), Time.deltaTime * flowSpeed);
            }
            else
            {
                jiDan.position = Vector3.MoveTowards(jiDan.position,
                    new Vector3(jiDan.position.x,jiDanH , jiDan.position.z), Time.deltaTime * flowSpeed);
            }
        }


        if (isJiaShuiing)
        {
            waterYScale = Mathf.MoveTowards(waterYScale,waterTargetScale,Time.deltaTime* waterSpeed);

            shuiScale.localScale = new Vector3(shuiScale.localScale.x, waterYScale, shuiScale.localScale.z);

            // Maps the scale linearly to a height: 0.02→0.04, 0.025→about 0.0493, 0.045→about
            // 0.0864.
            yeMianH = 0.04f + (waterYScale - 0.02f) / 0.035f * 0.065f;

            // Exact equality holds because MoveTowards returns the target itself once within one
            // step.
            if (waterYScale == waterTargetScale)
            {
                isJiaShuiing = false;
            }
        }


        // Cancels vertical velocity every frame, so jiDan's height changes only through the
        // position writes above.
        rigidJiDan.velocity = new Vector3(rigidJiDan.velocity.x, 0, rigidJiDan.velocity.z);


        // canSaYan follows whether the dragged object is within |x| < 0.1. When the drag ends
        // while it was inside, the press handler fires once.
        if (shiYanTra.gameObject.layer == 8 && Lab3D.mouseState == 1)
        {
            if (shiYanTra.position.x < 0.1f && shiYanTra.position.x > -0.1f)
            {
                canSaYan = true;
            }
            else
            {
                canSaYan = false;
            }
        }
        else if (canSaYan)
        {
            canSaYan = false;
            OnClickJiaYanButton();
        }


        // Same drop detection for the beaker, with the window -0.05 < x < 0.1.
        if (shuiBeiTra.gameObject.layer == 8 && Lab3D.mouseState == 1)
        {
            if (shuiBeiTra.position.x > -0.05f && shuiBeiTra.position.x < 0.1f)
            {
                canJiaShui = true;
            }
            else
            {
                canJiaShui = false;
            }
        }
        else if (canJiaShui)
        {
            canJiaShui = false;
            OnClickJiaShuiButton();
        }


        if (isLate)
        {
            // Lifetime falls by 1/5.1 per second, so a lifetime of 1 reaches zero after about 5.1
            // s.
            startTime -= Time.deltaTime/5.1f;

            particleMainShuiLiu.startLifetime = startTime;
        }
    }
    
    
    public void OnClickJiaYanButton()
    {
        // Once jiDan's target reaches the liquid level, further presses do nothing.
        if (jiDanH >= yeMianH)
        {
            return;
        }

        if (!isJiaYaning && isJiDanIn)
        {
            shiYanTra.gameObject.SetActive(false);

            isJiaYaning = true;
            isMoveUp = false;

            yanDai.gameObject.SetActive(true);

            if (isFirstJiaYan)
            {
                isFirstJiaYan = false;
                // The first run after load or after a pour uses 8 cycles; only that count sets
                // isBalance in YanDaiMove.
                StartCoroutine(YanDaiMove(8));
            }
            else
            {
                StartCoroutine(YanDaiMove(4));
                // Wait adjusts jiDanH 1 s in, while the 4-cycle motion is still running.
                StartCoroutine(Wait());
            }
        }
        else if (!isJiDanIn)
        {
            // Without jiDan in place, shows a prompt, returns the dragged object and hides the
            // prompt 4 s later.
            TiShiCtrl.instance.TiShiMessageSet(Lab3D.languagesDic["043_4_1"]);

            shiYanTra.position = yanResetPos;

            if (tiShiCoroutine != null)
            {
                StopCoroutine(tiShiCoroutine);
            }
            tiShiCoroutine = StartCoroutine(SetTiShiFalse());
        }
    }

    public void OnClickJiaShuiButton()
    {
        if (isJiaShuiing == false)
        {
            // DaoShui raises waterTargetScale to 0.045, after which this guard blocks any further
            // pour.
            if (waterTargetScale < 0.045f)
            {
                // Lowers jiDan's target, and the BoxCollider is turned off so the beaker can't be
                // dropped again.
                jiDanH = 0.019f;

                StartCoroutine(DaoShui());
                StartCoroutine(lateShuiLiu());
                shuiBeiTra.GetComponent<BoxCollider>().enabled =false;
            }
        }
    }

    /// <summary>
    /// Steps jiDanH relative to the level. With jiDanH 0.03 and yeMianH 0.04 it becomes 0.04. With
    /// yeMianH 0.0864 it becomes 0.0764, and the next press makes it 0.0864.
    /// </summary>
    IEnumerator Wait()
    {
        yield return new WaitForSeconds(1);

        if (jiDanH == 0.03f)
        {
            if (yeMianH < 0.05f)
            {
                jiDanH = yeMianH;
            }
            else
            {
                jiDanH = yeMianH - 0.01f;
            }
        }
        else
        {
            if (yeMianH < 0.05f)
            {
                jiDanH = yeMianH + 0.01f;
            }
            else
            {
                jiDanH = yeMianH;
            }
        }
    }

    IEnumerator SetTiShiFalse()
    {
        yield return new WaitForSeconds(4);

        TiShiCtrl.instance.SetGmeMessageFalse();
    }


    IEnumerator lateShuiLiu()
    {

        yield return new WaitForSeconds(0.2f);
        
        isLate = true;
    }


    
    public void OnClickRestartButton()
    {
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }

  
    IEnumerator DaoShui()
    {
        // Moves the beaker to a fixed pouring spot and swaps child 0 for child 1.
        shuiBeiTra.position = new Vector3(0.12f, 0.0135f, 0f);

        shuiBeiTra.GetChild(0).gameObject.SetActive(false);
        shuiBeiTra.GetChild(1).gameObject.SetActive(true);

        isFirstJiaYan = true;

        while (true)
        {
            // Water starts rising only once the beaker's x scale falls below 0.6, so the rise lags
            // the start of the pour.
            if (shuiBeiScale.localScale.x < 0.6f)
            {
                isJiaShuiing = true;
                waterTargetScale = 0.045f;
            }

            if (shuiBeiScale.localScale.x > 0)
            {
                shuiBeiScale.localScale = new Vector3(shuiBeiScale.localScale.x-Time.deltaTime*xSpeed, shuiBeiScale.localScale.y, shuiBeiScale.localScale.z);
            }
            else
            {
                shuiBeiScale.localScale = new Vector3(0, shuiBeiScale.localScale.y, shuiBeiScale.localScale.z);
            }

            // The stages overlap by threshold: x shrinks first, y once x < 0.5, then slide and z
            // shrink once y < 0.5.
            if (shuiBeiScale.localScale.x < 0.5f)
            {
                if (shuiBeiScale.localScale.y > 0)
                {
                    shuiBeiScale.localScale = new Vector3(shuiBeiScale.localScale.x, shuiBeiScale.localScale.y-Time.deltaTime*ySpeed, shuiBeiScale.localScale.z);
                }
                else
                {
                    shuiBeiScale.localScale = new Vector3(shuiBeiScale.localScale.x, 0.0f, shuiBeiScale.localScale.z);
                }
            }

            if (shuiBeiScale.localScale.y < 0.5f)
            {
                if (shuiBeiScale.localPosition.x < 0.5f)
                {
                    shuiBeiScale.localPosition = new Vector3(shuiBeiScale.localPosition.x+Time.deltaTime*zMoveSpeed, shuiBeiScale.localPosition.y, shuiBeiScale.localPosition.z);
                }
                else
                {
                    shuiBeiTra.GetChild(1).gameObject.SetActive(false);
                }

                // Ends the coroutine when z scale is no longer positive; this is the only exit
                // from the loop.
                if (!(shuiBeiScale.localScale.z > 0))
                {
                    yield break;
                }

                shuiBeiScale.localScale = new Vector3(shuiBeiScale.localScale.x, shuiBeiScale.localScale.y, shuiBeiScale.localScale.z-Time.deltaTime*zSpeed);
            }

            yield return new WaitForEndOfFrame();
        }
    }

    /// <summary>
    /// Counts arrivals at yanDaiUpPos. The first frame already counts one, so time = 8 gives 7
    /// round trips of 0.1 distance (0.7 s at speed 1), against a particle duration of 0.8 s.
    /// </summary>
    IEnumerator YanDaiMove(int time)
    {
        int i = 0;

        particleMain.duration = 0.1f/yanDaiMoveSpeed*time;

        particle.Play();

        while (true)
        {
            if (isMoveUp)
            {
                yanDai.position = Vector3.MoveTowards(yanDai.position, yanDaiDownPos, Time.deltaTime * yanDaiMoveSpeed);

                if (yanDai.position == yanDaiDownPos)
                {
                    isMoveUp = false;
                }
            }
            else
            {
                yanDai.position = Vector3.MoveTowards(yanDai.position, yanDaiUpPos, Time.deltaTime * yanDaiMoveSpeed);

                if (yanDai.position == yanDaiUpPos)
                {
                    i++;
                    isMoveUp = true;
                }
            }

            // boLiBang spins on every frame of the motion, including the final one.
            boLiBang.Rotate(Vector3.up, Time.deltaTime * rotationSpeed);

            if (i >= time)
            {
                break;
            }

            yield return new WaitForEndOfFrame();
        }

        isJiaYaning = false;

        jiaYanButtonText.text = Lab3D.languagesDic["043_1_1-2"];

        yanDai.gameObject.SetActive(false);

        shiYanTra.position = yanResetPos;
        shiYanTra.gameObject.SetActive(true);

        particle.Stop();

        // Only the 8-cycle run turns on balancing, resets jiDanH to 0.03 and disables jiDan's
        // gravity so Update alone sets its height.
        if (i == 8)
        {
            isBalance = true;

            jiDanH = 0.03f;

            jiDan.GetComponent<Rigidbody>().useGravity = false;
        }
    }


    public void ChangeLanguage()
    {
        // Reloads the dictionary before reading the three keys.
        Lab3D.LoadLanguages(Lab3D.currentSceneName);
        
        jiaYanButtonText.text = Lab3D.languagesDic["043_1_1-1"];
        textAddWater.text = Lab3D.languagesDic["043_1_1-text-2"];
        textBtnReset.text = Lab3D.languagesDic["043_1_1-9"];
        
    }

}
