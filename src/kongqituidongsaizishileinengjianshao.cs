/*
 * Runs an interactive demo. A click starts a back-and-forth tween on this object, and each tween
 * pass goes through fun, which re-scatters a batch of child objects under weiguan. On the tenth
 * pass fun releases pingsai, plays its sound and shows water. Timers then hand off control: Delay
 * enables FixedUpdate's step-by-step reveal and the rise of the WeiGuanDotMove speed scales, and
 * the dot2 tween's completion calls fun2, which after a further 3.5 s lets those scales fall back.
 * isWG switches between two display modes and sets speedTime, which stretches the timings and
 * slows the rates; dropping pingsai back near corkPosition resets the run.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public partial class kongqituidongsaizishileinengjianshao : MonoBehaviour
{
    public Transform pingsai;
    public GameObject suiqi; //撒气音效

    public Transform dot1, dot2, dot3, dot;
    public Transform dot15, dot17, dotA, dotB;
    /// <summary>
    /// Counts tween passes handled by fun; reaching 10 ends the back-and-forth motion and is reset
    /// to 0 there.
    /// </summary>
    private int count = 0;
    /// <summary>
    /// b is set once a run starts; it blocks buttonclick from starting a second run and gates
    /// whether OnShowBtnClick touches the second weiguan group.
    /// </summary>
    public bool b = false, isShow = false;

    private GameObject labRoom, table;
    public Text roomBtnText;
    public Transform corkPosition;

    public GameObject shaobei;
    public GameObject weiguan;
    public bool isWG = false;
    public Text showBtnText;

    public GameObject water;//水
    public GameObject qiu;//毛球的颗粒
    /// <summary>
    /// Per-particle vertical velocities; each is only reassigned when its particle passes a bound,
    /// so a change in moveSpeed reaches a particle at its next bounce.
    /// </summary>
    private float moveSpeedA, moveSpeedB, moveSpeedC, moveSpeedD, moveSpeedE, moveSpeedF;
    private float moveSpeed = 0;//加速;
    private bool isSpeedUp, isSpeedDown;//粒子加速
    /// <summary>
    /// num is how many children of the second weiguan group are revealed so far; numAdd accumulates
    /// fractional steps when speedTime is 10.
    /// </summary>
    private int num = 0;
    private float numAdd;
    /// <summary>
    /// Either 1 or 10; tween times are multiplied by it and the speed-up increments in FixedUpdate
    /// are divided by it.
    /// </summary>
    private int speedTime = 1;//慢速减速倍数
    private AudioSource source_PingSai;

    private string strLanguage1, strLanguage2;

    public Text txtBtnDaQi, txtBtnReset; 
    private bool isShowStart = false;

    void Start()
    {
        suiqi.SetActive(false);
        pos1 = dot1.position;
        pos2 = dot2.position;
        pos3 = dot3.position;
        pos = pingsai.position;

        isShow = true;
        isWG = false;
        isShowStart = false;

        isSpeedUp = false;
        //初始速度为最慢
        isSpeedDown = false;
        water.SetActive(false);
        qiu.SetActive(false);
        source_PingSai = pingsai.GetComponent<AudioSource>();

        // Camera defaults are written into shared Lab3D state before the camera is initialised
        // below.
        Lab3D.labScene.initCameraPosition1 = new Vector3(-0f, 0.45f, -0.8f);
        Lab3D.labScene.initLookAtPosition1 = new Vector3(-0f, 0.35f, 0f);
        Lab3D.labScene.initfieldOfView1 = Lab3D.labScene.initFieldOfView1Value;
        Lab3D.labScene.backGroundColor1 = new Color(80 / 255f, 80 / 255f, 80 / 255f);

        // ChangeLanguage reads currentSceneName, so it must be set before that call at the end of
        // Start.
        Lab3D.currentSceneName = "Scenes/OpticaExperiments/Scenarios/05.Lid Driven Cavity Flow";
        Lab3D.currentSceneTitleName = "生活中剪刀用久了需频繁更换的原因";
        Lab3D.currentSceneNotesName = "Scenes/OpticaExperimentsNotes/Volume visual scattering diagram notes";
        Lab3D.titleNamePY = "space-time conversion\r\nexperiment(限发票)";
        Lab3D.labScene.iniTCamrea(GameObject.Find("ADFanShe").GetComponent<Camera>(), 1);

        ChangeLanguage();     
    }

    void Update()
    {
        // Copied every frame so dot1, dot15 and dot17 follow dot, dotA and dotB while those are
        // moved.
        dot1.position = dot.position;
        dot15.position = dotA.position;
        dot17.position = dotB.position;

        // Layer 8 with mouse state 1 is when pingsai is being handled; only then is it held
        // upright and checked against corkPosition.
        if (pingsai.gameObject.layer == 8 && Lab3D.mouseState == 1)
        {
            pingsai.eulerAngles = new Vector3(-90, 0, 0);

            //瓶塞复位
            if (Vector3.Distance(pingsai.position, corkPosition.position) < 0.05f)
            {
                // Snapping within 0.05 of corkPosition restores the whole experiment to its
                // pre-click state, so buttonclick can run again.
                pingsai.position = corkPosition.position;
                pingsai.gameObject.layer = 0;
                pingsai.gameObject.tag = "UnTagObject";
                ShowLine.UseObj = null;
                Lab3D.UpdatePlayerAndPlayerControl();

                //数值回复为0
                num = 0;
                numAdd = 0;

                isSpeedUp = false;
                isSpeedDown = false;

                //水
                water.SetActive(false);

                // In the first weiguan group, the first 8 children go into a small upper box (y
                // 0.1 to 0.14) and the rest into a wider, lower box; their visibility follows
                // isWG.
                for (int i = 0; i < weiguan.transform.GetChild(0).childCount; i++)
                {
                    weiguan.transform.GetChild(0).GetChild(i).gameObject.SetActive(true);
                    if (i < 8)
                        weiguan.transform.GetChild(0).GetChild(i).position = new Vector3(Random.Range(.18f, .19f), Random.Range(.1f, .14f), Random.Range(-.008f, .008f));
                    else
                        weiguan.transform.GetChild(0).GetChild(i).position = new Vector3(Random.Range(.16f, .2f), Random.Range(.007f, .07f), Random.Range(-.03f, .03f));
                    weiguan.transform.GetChild(0).GetChild(i).GetComponent<MeshRenderer>().enabled = isWG;
                }
                for (int i = 0; i < weiguan.transform.GetChild(1).childCount; i++)
                {
                    weiguan.transform.GetChild(1).GetChild(i).gameObject.SetActive(true);
                    // In the second group, indices 0 to 7 and 71 to 111 use the upper box; all
                    // start hidden and FixedUpdate reveals them again one by one.
                    if (i < 8 || (i > 70 && i < 112))
                        weiguan.transform.GetChild(1).GetChild(i).position = new Vector3(Random.Range(.18f, .19f), Random.Range(.1f, .14f), Random.Range(-.008f, .008f));
                    else
                        weiguan.transform.GetChild(1).GetChild(i).position = new Vector3(Random.Range(.16f, .2f), Random.Range(.007f, .07f), Random.Range(-.03f, .03f));
                    weiguan.transform.GetChild(1).GetChild(i).GetComponent<MeshRenderer>().enabled = false;
                }

                b = false;
                isShowStart = false;
                // Restarts the particle speed at 0.1, below the 0.12, 0.16 and 0.2 thresholds, so
                // particles D, E and F are hidden again.
                moveSpeed = 0.1f;
                qiu.SetActive(isWG);

                weiguan.transform.GetComponent<WeiGuanDotMove>().xSpeedScale = 1;
                weiguan.transform.GetComponent<WeiGuanDotMove>().ySpeedScale = 4;
                weiguan.transform.GetComponent<WeiGuanDotMove>().zSpeedScale = 1;

                shaobei.GetComponent<MeshRenderer>().material.color = new Color(1, 0, 0, 0);
                shaobei.GetComponent<MeshRenderer>().enabled = isWG;
                // Stops every running tween, including the back-and-forth motion and the colour
                // fades.
                iTween.Stop();
                suiqi.SetActive(false);
            }
        }

        // Moves the first six children of qiu every frame, so qiu needs at least six children.
        MoveGmeA(qiu.transform.GetChild(0).gameObject);
        MoveGmeB(qiu.transform.GetChild(1).gameObject);
        MoveGmeC(qiu.transform.GetChild(2).gameObject);
        MoveGmeD(qiu.transform.GetChild(3).gameObject);
        MoveGmeE(qiu.transform.GetChild(4).gameObject);
        MoveGmeF(qiu.transform.GetChild(5).gameObject);
    }
    public void FixedUpdate()
    {
        // Nothing happens here until Delay sets isShowStart, 2.5 s after the click.
        if (!isShowStart)
            return;

        //数字到达板子
        if (num < weiguan.transform.GetChild(1).childCount)
        {
            // At speedTime 1, num rises by one every fixed step; at 10, numAdd gains 0.1 per step,
            // so num rises roughly every tenth step.
            if (speedTime == 1)
                num++;
            else
            {
                numAdd += 0.1f;
                if (numAdd >= 1)
                {
                    num++;
                    numAdd = 0;
                }
            }

            //加速
            if (isSpeedUp && weiguan.transform.GetComponent<WeiGuanDotMove>().xSpeedScale < 5)
            {
                weiguan.transform.GetComponent<WeiGuanDotMove>().xSpeedScale += Time.fixedDeltaTime * 1.5f / speedTime;
                weiguan.transform.GetComponent<WeiGuanDotMove>().ySpeedScale += Time.fixedDeltaTime * 8f / speedTime;
                weiguan.transform.GetComponent<WeiGuanDotMove>().zSpeedScale += Time.fixedDeltaTime * 1.5f / speedTime;
                // moveSpeed grows by 0.1 per second at speedTime 1. Starting from 0.1, particle D
                // appears after 0.2 s of acceleration, E after 0.6 s and F after 1 s.
                moveSpeed += Time.fixedDeltaTime / (10 * speedTime);
            }
        }

        if (num < weiguan.transform.GetChild(1).childCount)
        {
            for (int i = 0; i < num; i++)
                weiguan.transform.GetChild(1).GetChild(i).GetComponent<MeshRenderer>().enabled = isWG;
        }
        else if (num > weiguan.transform.GetChild(1).childCount)
        {
            for (int i = 0; i < weiguan.transform.GetChild(1).childCount; i++)
                weiguan.transform.GetChild(1).GetChild(i).GetComponent<MeshRenderer>().enabled = isWG;
            num = weiguan.transform.GetChild(1).childCount;
        }

        // isSpeedDown is set by WaitSecond; the scales then fall until xSpeedScale is no longer
        // above 1.
        if (isSpeedDown && weiguan.transform.GetComponent<WeiGuanDotMove>().xSpeedScale > 1)
        {
            weiguan.transform.GetComponent<WeiGuanDotMove>().xSpeedScale -= Time.fixedDeltaTime * 2;
            weiguan.transform.GetComponent<WeiGuanDotMove>().ySpeedScale -= Time.fixedDeltaTime * 10.5f;
            weiguan.transform.GetComponent<WeiGuanDotMove>().zSpeedScale -= Time.fixedDeltaTime * 2;
        }
    }

    /// <summary>
    /// Started by fun2, so the slow-down begins 3.5 s after the dot2 tween completes.
    /// </summary>
    private IEnumerator WaitSecond()
    {
        yield return new WaitForSeconds(3.5f);
        isSpeedDown = true;
    }

    public void OnBackgroundShowClick()
    {
        // The scene objects are looked up by name only on the first click and kept for later
        // clicks.
        if (labRoom == null)
        {
            labRoom = GameObject.Find("BackGround");
            table = GameObject.Find("GongNeng1");

        }

        if (isShow)
        {
            isShow = false;
            roomBtnText.text = "实验室可视化";
        }
        else
        {
            isShow = true;
            roomBtnText.text = "仅显示仪器";
        }

        for (int i = 0; i < labRoom.transform.childCount; i++)
        {
            labRoom.transform.GetChild(i).gameObject.SetActive(isShow);
            // Children whose names start with "SXS" stay hidden whichever way the toggle goes, and
            // table is always left active.
            if (labRoom.transform.GetChild(i).gameObject.name.StartsWith("SXS"))
            {
                labRoom.transform.GetChild(i).gameObject.SetActive(false);
            }
        }
        table.SetActive(true);
    }

    public void OnShowBtnClick()
    {
        switch (isWG)
        {
            case true:
                isWG = false;
                showBtnText.text = strLanguage1;
                speedTime = 1;
                break;
            case false:
                {
                    isWG = true;
                    showBtnText.text = strLanguage2;
                    //慢速
                    speedTime = 10;
                    break;
                }
        }

        shaobei.GetComponent<MeshRenderer>().enabled = isWG;
        qiu.SetActive(isWG);

        for (int i = 0; i < weiguan.transform.GetChild(0).childCount; i++)
            weiguan.transform.GetChild(0).GetChild(i).GetComponent<MeshRenderer>().enabled = isWG;
        // The second group is only toggled after a run has started, because before that its
        // children stay hidden from the reset.
        if (b)
            for (int i = 0; i < weiguan.transform.GetChild(1).childCount; i++)
                weiguan.transform.GetChild(1).GetChild(i).GetComponent<MeshRenderer>().enabled = isWG;
    }
    //粒子

    public void MoveGmeA(GameObject gme)
    {
        // Reverses the particle when it passes local y 8 or -8, taking the current moveSpeed as
        // the new magnitude; the motion itself is applied in world space.
        if (gme.transform.localPosition.y > 8)
            moveSpeedA = -moveSpeed;
        if (gme.transform.localPosition.y < -8)
            moveSpeedA = moveSpeed;
        gme.transform.Translate(new Vector3(0, moveSpeedA * Time.deltaTime, 0), Space.World);
    }
    public void MoveGmeB(GameObject gme)
    {
        if (gme.transform.localPosition.y > 8)
            moveSpeedB = -moveSpeed;
        if (gme.transform.localPosition.y < -8)
            moveSpeedB = moveSpeed;
        gme.transform.Translate(new Vector3(0, moveSpeedB * Time.deltaTime, 0), Space.World);
    }
    public void MoveGmeC(GameObject gme)
    {
        if (gme.transform.localPosition.y > 8)
            moveSpeedC = -moveSpeed;
        if (gme.transform.localPosition.y < -8)
            moveSpeedC = moveSpeed;
        gme.transform.Translate(new Vector3(0, moveSpeedC * Time.deltaTime, 0), Space.World);
    }
    public void MoveGmeD(GameObject gme)
    {
        if (gme.transform.localPosition.y > 8)
            moveSpeedD = -moveSpeed;
        if (gme.transform.localPosition.y < -8)
            moveSpeedD = moveSpeed;
        gme.transform.Translate(new Vector3(0, moveSpeedD * Time.deltaTime, 0), Space.World);
        // Particles D, E and F only show once moveSpeed passes their own threshold, so more of
        // them appear as the speed-up continues.
        if (moveSpeed >= 0.12f)
            gme.GetComponent<MeshRenderer>().enabled = true;
        else
            gme.GetComponent<MeshRenderer>().enabled = false;
    }
    public void MoveGmeE(GameObject gme)
    {
        if (gme.transform.localPosition.y > 8)
            moveSpeedE = -moveSpeed;
        if (gme.transform.localPosition.y < -8)
            moveSpeedE = moveSpeed;
        gme.transform.Translate(new Vector3(0, moveSpeedE * Time.deltaTime, 0), Space.World);
        if (moveSpeed >= 0.16f)
            gme.GetComponent<MeshRenderer>().enabled = true;
        else
            gme.GetComponent<MeshRenderer>().enabled = false;
    }
    public void MoveGmeF(GameObject gme)
    {
        if (gme.transform.localPosition.y > 8)
            moveSpeedF = -moveSpeed;
        if (gme.transform.localPosition.y < -8)
            moveSpeedF = moveSpeed;
        gme.transform.Translate(new Vector3(0, moveSpeedF * Time.deltaTime, 0), Space.World);
        if (moveSpeed >= 0.2f)
            gme.GetComponent<MeshRenderer>().enabled = true;
        else
            gme.GetComponent<MeshRenderer>().enabled = false;
    }

    public void buttonclick()
    {
        if (b)
            return;

        b = true;
        shaobei.transform.GetComponent<MeshRenderer>().enabled = isWG;

        float a = 0.0f;
        // Half-cycle time is 0.1 × speedTime (1 s when isWG, since speedTime is then 10) or 0.2 ×
        // 1 = 0.2 s otherwise.
        if (isWG)
            a = 0.1f;
        else
            a = 0.2f;

        // A ping-pong loop of 0.1 along x; each completed pass calls fun, and the name lets fun
        // stop it with StopByName.
        iTween.MoveTo(this.gameObject, iTween.Hash("name", "buttonclick2", "x", this.transform.position.x - 0.1f, "time", a * speedTime, "looptype", iTween.LoopType.pingPong, "easetype", iTween.EaseType.linear, "oncomplete", "fun"));
        iTween.ColorTo(shaobei, iTween.Hash("color", 0.5f, "time", 2f * speedTime));

        //加速
        isSpeedUp = true;
        StartCoroutine(Delay());
    }

    IEnumerator Delay()
    {
        yield return new WaitForSeconds(2.5f);
        // Opens FixedUpdate's reveal and acceleration; it is set 2.5 s after the click whether or
        // not the tween has finished.
        isShowStart = true;
    }

    private void fun()
    {
        // Each call re-scatters the next ten children of the second group: call 1 covers indices
        // 10 to 19 and call 10 covers 100 to 109, so the group needs at least 110 children.
        count++;
        for (int i = count * 10; i < (count + 1) * 10; i++)
            weiguan.transform.GetChild(1).GetChild(i).position = new Vector3(Random.Range(.18f, .19f), Random.Range(.1f, .14f), Random.Range(-.008f, .008f));

        // On the tenth pass the stopper fires. The dot2 tween's oncomplete targets this object and
        // calls fun2, which starts the slow-down.
        if (count > 9)
        {
            iTween.StopByName("buttonclick2");
            count = 0;

            iTween.MoveTo(this.dot2.gameObject, iTween.Hash("delay", 0.0265f, "time", 0.6f, "oncomplete", "fun2", "oncompletetarget", this.gameObject));
            iTween.MoveTo(this.dot3.gameObject, iTween.Hash("delay", 0.0265f, "time", 0.5f));
            iTween.ColorTo(shaobei, iTween.Hash("color", 0, "time", 5f));

            //撒气
            water.SetActive(true);
            // Playback starts 0.2 s into the clip.
            source_PingSai.time = 0.2f;
            source_PingSai.Play();

            //瓶塞
            pingsai.eulerAngles = new Vector3(20, 30, 0);
            pingsai.position = new Vector3(0.12f, 0.02f, -0.05f);
            pingsai.gameObject.tag = "UnTagObject";

            //隐藏颗粒
            qiu.SetActive(false);
            // Called after the tag change on pingsai so the player control state is refreshed with
            // it.
            Lab3D.UpdatePlayerAndPlayerControl();
            suiqi.SetActive(true);
        }
    }
    private void fun2()
    {
        // Ends the speed-up; the slow-down follows once WaitSecond finishes.
        b = true;
        isSpeedUp = false;
        base.StartCoroutine(this.WaitSecond());
    }

    public void buttonclick2()
    {
        // All tweens are stopped before the active scene is reloaded by name, which rebuilds
        // everything from Start.
        iTween.Stop();
        Scene activeScene = SceneManager.GetActiveScene();

        SceneManager.LoadScene(activeScene.name);
    }
    //双语部分
    public void ChangeLanguage()
    {
        // The dictionary is loaded for currentSceneName, so this depends on Start having set that
        // name first.
        Lab3D.LoadLanguages(Lab3D.currentSceneName);

        txtBtnDaQi.text = Lab3D.languagesDic["打开气阀"];
        txtBtnReset.text = Lab3D.languagesDic["复位"];

        strLanguage1 = Lab3D.languagesDic["仪器探头"];
        strLanguage2 = Lab3D.languagesDic["仪器本体"];

        // strLanguage1 is the label for isWG false, which is the state Start leaves the experiment
        // in.
        showBtnText.text = strLanguage1;
    }
    //在物体销毁前，还原模拟速度
    void OnDestroy()
    {
        // Writes 4 into the shared static ShowLine.ViewScale so the value survives this object's
        // destruction.
        ShowLine.ViewScale = 4;
    }

    IEnumerator ChangeViewPos()
    {
        yield return new WaitForSeconds(0.1f);
    }
}
