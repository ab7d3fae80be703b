/*
 * Runs a staged scene: a lid opens, a dropper is shown and its liquid is dissolved away, the lid
 * closes, and then firing launches the lid in slow motion. Button handlers only set flags and
 * targets. Update advances each stage every frame and calls fun and fun1 to chain the stages, so
 * the order is buttonclick1, then the automatic open, drip and close, then buttonclick2. The flag
 * bb is set only when the drip stage ends and is cleared by firing, which gates the two buttons.
 * The slider sets both the slow-motion time scale and the delay before launch.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public partial class guanchadianhuobaozaxianxiang : MonoBehaviour
{
    public GameObject diguan, jj1, jj2, gaizi, dgjiujing;
    public Transform jiujing;
    public Transform dotdh, dotbz;

    public GameObject yeti;

    /// <summary>
    /// b is true while the drip stage runs; bb is true once it has finished and the lid is ready to
    /// fire.
    /// </summary>
    private bool b;
    private bool bb;

    private bool cpMove;

    private float ysh;
    bool  isFirstUpdate = false;
    float t;
    public ParticleSystem GasPS, firePs;
    ParticleSystem.MainModule firePsMain;
    public GameObject psFire, psBomb;

    public Slider timeSlider;
    public Text timeText;
    public float timeRecord;

    public AudioSource audio;

    bool IsGaiZiAddSpeed;

    public float velocity;
    public float waitForSecond;
    bool IsGaiZiMove;
    bool isOpen;
    bool isClose;

    public Text textBtnAdd, textBtnFire, textBtnReset;
    string strLanguage1 = "";

    float delayTime;
    bool isShow=false;

    /// <summary>
    /// The Lab3D settings must come before ChangeLanguage, which loads its text by
    /// currentSceneName.
    /// </summary>
    void Start()
    {
        Lab3D.labScene.initfieldOfView1 = Lab3D.labScene.initFieldOfView1Value;
        Lab3D.currentSceneTitleName = "Scene_0015";

        Lab3D.currentSceneName = "Scene_0015";

        Lab3D.currentSceneNotesName = "Scene_0015_notes";
        Lab3D.labScene.initCameraPosition1 = new Vector3(-0f, 0.45f, -0.8f);
        Lab3D.labScene.initLookAtPosition1 = new Vector3(-0f, 0.25f, 0f);

        Lab3D.labScene.backGroundColor1 = new Color(0.3137255f, 0.3137255f, 0.3137255f, 1);

        Lab3D.titleNamePY = "Scene_0015";
        Lab3D.labScene.iniTCamrea(GameObject.Find("Camera").GetComponent<Camera>(),1);
        ChangeLanguage();

        // The lid position and dropper scale are stored so later stages can restore them.
        gzysd = gaizi.transform.position;
        jjysd = jj1.transform.position;
        scale = dgjiujing.transform.localScale;
        // ysh is the starting dissolve value; buttonclick2 writes it back to make the liquid
        // visible again.
        ysh = jiujing.GetComponent<Renderer>().material.GetFloat("_DissolveAmount");
        Time.timeScale = 1;
        firePsMain = firePs.main;
    }
    void Update()
    {
        // Time.timeScale is reapplied every frame while fire or the explosion is showing, which
        // keeps the slow motion in place.
        if (firePs.isPlaying || psBomb.activeSelf)
        {
            Time.timeScale = timeRecord;
        }

        if (b)
        {
            isShow = true;
        }

        if (isShow)
        {
            yeti.SetActive(true);
            // delayTime grows by 0.01 per frame, not per second, so the dropper hides after about
            // 90 frames and dissolving starts at 100.
            delayTime += 0.01f;

            if (delayTime > 0.9f)
            {
                diguan.SetActive(false);
                dgjiujing.SetActive(false);
            }

            if (delayTime >= 1f)
            {
                float amount = jiujing.GetComponent<Renderer>().material.GetFloat("_DissolveAmount");
                jiujing.GetComponent<Renderer>().material.SetFloat("_DissolveAmount", amount + 0.025f);
                GasPS.gameObject.SetActive(true);
                GasPS.Play();
            }
        }

        if (cpMove)
        {
            // The dropper part moves 0.0012 per frame from 0.5517 to 0.4593, which takes about 77
            // frames. MoveTowards lands exactly on the target, so the equality test can pass, but
            // fun1 still waits until delayTime passes 2, about 200 frames.
            jj1.transform.localPosition = Vector3.MoveTowards(jj1.transform.localPosition, new Vector3(jj1.transform.localPosition.x, 0.4593f, jj1.transform.localPosition.z), 0.0012f); 
            if (jj1.transform.localPosition.y == 0.4593f && delayTime > 2f)
            {
                cpMove = false;
                fun1();
            }
        }

        if (IsGaiZiAddSpeed)
        {
            // The launch speed rises by 5 per second, is capped at 2.5, and is reapplied to the
            // rigidbody each frame.
            velocity += Time.deltaTime * 5;
            if (velocity >= 2.5f)
            {
                velocity = 2.5f;
                IsGaiZiAddSpeed = false;
            }
            gaizi.GetComponent<Rigidbody>().velocity = new Vector3(velocity, velocity, 0);

        }

        if (IsGaiZiMove)
        {
            if (gaizi.transform.position.y <= -0.8f)
            {
                IsGaiZiMove = false;
            }
        }

        if (isOpen)
        {
            // Lerping 7% of the remaining distance each frame slows the lid as it nears vecTarget,
            // and the 0.002 threshold ends the open.
            gaizi.transform.position = Vector3.Lerp(gaizi.transform.position, vecTarget, 0.07f);
            if (Vector3.Distance(gaizi.transform.position, vecTarget) <= 0.002)
            {
                isOpen=false;
                fun();
            }
        }

        if (isClose)
        {
            gaizi.transform.position = Vector3.Lerp(gaizi.transform.position, vecTarget, 0.07f);
            if (Vector3.Distance(gaizi.transform.position, vecTarget) <= 0.002)
            {
                isClose = false;
            }
        }
    }
    

    IEnumerator Delay()
    {
        yield return new WaitForSeconds(1);
        isShow = false;
    }

    /// <summary>
    /// This resets slow motion, then refuses to start while the lid is flying, while the drip runs,
    /// or once liquid has been added.
    /// </summary>
    public void buttonclick1()
    {
        Time.timeScale = 1;
        audio.pitch = 1;
        if (IsGaiZiMove) { return; }
        if (bb) { return; }
        if (b) { return; }
        velocity = 1;
        gaizi.transform.localEulerAngles = new Vector3(0, 0, -53.84f);
        gaizi.GetComponent<Rigidbody>().isKinematic = true;
        isOpen=true;
        vecTarget = new Vector3(0.242f, 0.4f, 0f);
    }
    public void buttonclick2()
    {
        if (IsGaiZiMove) { return; }
        if (!bb) { return; }
        if (isClose) { return; }
        psFire.SetActive(true);
        UnityEngine.Time.timeScale = timeRecord;
        audio.pitch = timeRecord;
        firePs.Play();
        audio.Play();
        // Fire lifetime and speed are scaled against the time scale. At slider 5, timeRecord is
        // 0.5, so lifetime is 0.14 and speed is 1.
        firePsMain.startLifetime = 0.07f / timeRecord;
        firePsMain.startSpeed = 2 * timeRecord;
        // At slider 5, velocity is 2 - 5 * 0.02 = 1.9.
        velocity = 2 - timeSlider.value * ( 0.1f/5 );
        bb = false;
        b = false;
        isShow = false;
        delayTime = 0;
        jiujing.GetComponent<Renderer>().material.SetFloat("_DissolveAmount", ysh);
        yeti.SetActive(false);
        // later hides the effects after one second, while later2 launches the lid after
        // waitForSecond. Both waits use scaled time.
        base.StartCoroutine(later());
        base.StartCoroutine(later2());
    }


    void fun()
    {
        diguan.SetActive(true);
        dgjiujing.SetActive(true);
        dgjiujing.transform.localScale = scale;
        jj1.transform.localPosition = new Vector3(jj1.transform.localPosition.x, 0.5517f, jj1.transform.localPosition.z);
        b = true;
        cpMove = true;
    }

    /// <summary>
    /// The drip stage ends here: bb enables firing and vecTarget sends the closing lid back to its
    /// stored start.
    /// </summary>
    void fun1()
    {
        b = false;
        delayTime = 0;
        if (isShow)
        {
            base.StartCoroutine(Delay());
        }
        bb = true;
        diguan.SetActive(false);
        dgjiujing.SetActive(false);
        isClose = true;
        vecTarget = gzysd;
    }

    IEnumerator later()
    {
        yield return new WaitForSeconds(1);
        psFire.SetActive(false);
        psBomb.SetActive(false);
    }

    IEnumerator later2()
    {
        yield return new WaitForSeconds(waitForSecond);
        psBomb.SetActive(true);
        // Making the rigidbody non-kinematic hands the lid to physics with the current velocity.
        gaizi.GetComponent<Rigidbody>().isKinematic = false;
        IsGaiZiMove=true;
        IsGaiZiAddSpeed = true;
        gaizi.GetComponent<Rigidbody>().velocity = new Vector3(velocity, velocity, 0);
    }
    public void buttonclick3()
    {
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }

    public void SliderValueChange()
    {
        // At slider 5, timeRecord is 0.5 and waitForSecond is 0.1.
        timeRecord = timeSlider.value/10;

        waitForSecond = (10-timeSlider.value) * 0.02f;

        timeText.text = strLanguage1 + ":" + (timeSlider.value / 10f).ToString("0.0秒");
    }

    public void pointDown()
    {
        Lab3D.isMouseCtrlButton = true;
    }

    /// <summary>
    /// Time.timeScale is global and would otherwise carry into the next loaded scene.
    /// </summary>
    private void OnDestroy()
    {
        UnityEngine.Time.timeScale = 1;
    }
    /// <summary>
    /// The slider label uses the same format as SliderValueChange so both stay consistent.
    /// </summary>
    public void ChangeLanguage()
    {
        Lab3D.LoadLanguages(Lab3D.currentSceneName);     

        strLanguage1 = Lab3D.languagesDic["txtSlider"];
        timeText.text = strLanguage1 + ":" + (timeSlider.value / 10f).ToString("0.0秒");
        textBtnAdd.text = Lab3D.languagesDic["txtBtnAdd"];
        textBtnFire.text = Lab3D.languagesDic["txtBtnFire"];
        textBtnReset.text = Lab3D.languagesDic["txtBtnReset"];
    }

    
    IEnumerator ChangeViewPos()
    {
        yield return new WaitForSeconds(0.1f);
    }
}
