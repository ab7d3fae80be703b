/*
 * Drives a Unity heating scene. The start button sends gmeHuoChai to a fixed point with iTween.
 * Update notices its arrival, sets b and starts huomiao and qipao. From then on, Update grows
 * kedu's y scale and derives fWenDu from it. It plots fWenDu on the LineRenderer, shrinks the ices
 * and raises the shui material value while fWenDu is between 45 and 52. LateUpdate reads the
 * fWenDu and feiTeng values that Update stores and tunes the qipao and hotGas particles by how
 * close fWenDu is to feiTeng.
 */
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public partial class tanjiulazhuderonghuatedian : MonoBehaviour
{
    public Transform[] ices;
    public Transform shui;
    public ParticleSystem qipao;
    public ParticleSystem huomiao;
    public ParticleSystem hotGas;
    public float speed1;
    public float speed2;
    public Transform ShuiWei;
    ParticleSystem.MainModule mainmodule_QiPao;
    ParticleSystem.MainModule mainmodule_HotGas;
    ParticleSystem.EmissionModule emissionModule_QiPao;
    ParticleSystem.EmissionModule emissionModule_HotGas;
    float f2;
    float speed;
    bool isstart;
    float KeDuP;
    float LineP;
    int icount;
    public float maxscaley;
    /// <summary>
    /// Public, but once b is set, Update overwrites it every frame from kedu's y scale.
    /// </summary>
    public float fWenDu;
    /// <summary>
    /// Computed from maxscaley with the same scale-to-temperature mapping as fWenDu, so it is the
    /// temperature kedu reaches at maxscaley.
    /// </summary>
    float feiTeng;
    public float speedHight;
    float height;
    public Transform kedu;
    public Transform yuandian;
    public LineRenderer lr;
    public GameObject gmeHuoChai;
    /// <summary>
    /// Stays false until gmeHuoChai reaches its target point; all heating logic in Update is gated
    /// on it.
    /// </summary>
    private bool b;
    private float ysheight;
    private float lastd;
    private float delt;
    private bool isFirstUpdate;
    private float Lerp_Height;
    public float Max_Height;
    public GameObject gmeCanvasRawImage;
    public GameObject gmeRawImageFollow;
    private GameObject gmeImage;
    public Text txtBtnStart;
    public Text txtBtnReset;
    private string strWords;
    public Text text_X;
    public Text text_Y;
    private string textXKey, textYKey;
    public GameObject Tishi;

    [MethodImpl(MethodImplOptions.NoInlining)]
    void Start ()
    {
        int a;

        huomiao.Stop ();
        // The public lr reference is replaced here with the LineRenderer on yuandian.
        lr =yuandian.GetComponent<LineRenderer> ();
        lr.SetWidth (0.002f,0.002f);
        yskedu =kedu.localScale ;
        // The starting shader float of the shui material, read by the same property name that
        // Update later sets.
        ysheight =shui.GetComponent<Renderer> ().material.GetFloat("Vector1_d851d1fd0e7942c4a49b1d6ab994c2c1");
        ysscale =ices [0].localScale;
        mainmodule_QiPao =qipao.main ;
        emissionModule_QiPao =qipao.emission ;
        mainmodule_HotGas =hotGas.main ;
        emissionModule_HotGas =hotGas.emission ;
        speed =speed1;
        yspos =new Vector3[ices.Length];
        // Records each ice's starting world position, one entry per element of ices.
        for (a =0; a <ices.Length; a++) {
            yspos [a] =ices [a].position;
        }
        initHuoChaiPosition =gmeHuoChai.transform.position ;
        gmeHuoChai.SetActive (false);
        Lab3D.labScene.initCameraPosition1 =new Vector3 (0f,0.44f,-0.81f);
        Lab3D.labScene.initLookAtPosition1 =new Vector3 (0f,0.35f,0f);
        Lab3D.labScene.initfieldOfView1 =Lab3D.labScene.initFieldOfView1Value ;
        Lab3D.currentSceneName ="Vector_Addition_Verification" ;
        Lab3D.currentSceneTitleName ="Unit3_1_title" ;
        Lab3D.currentSceneNotesName ="Unit3_1_notes" ;
        Lab3D.titleNamePY ="logTitle_Y" ;
        // Uses the camera values set just above, so those assignments must come first.
        Lab3D.labScene.iniTCamrea( GameObject.Find ("Camera").GetComponent<Camera> (),1);
        gmeImage =gmeCanvasRawImage.transform.GetChild (0).gameObject;
        gmeImage.transform.localPosition =new Vector3 (30f,0f,0f);
        gmeImage.transform.localScale =Vector3.one;
        // Must run after gmeImage is set up; it fills strWords, which the plot messages in Update
        // append.
        this.ChangeLanguage ();

    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    void LateUpdate ()
    {
        ParticleSystem.Particle[] ps;
        int aliveCount;
        float sa;
        float sd;

        // Sized to the current particle count, so GetParticles fills every live particle;
        // SetParticles writes them back after startSize changes.
        ps =new ParticleSystem.Particle[qipao.particleCount];
        aliveCount =qipao.GetParticles (ps);
        // Band near feiTeng: within 2 degrees bubbles get a small random start size between 0.0015
        // and 0.0024.
        if (fWenDu >=feiTeng  - 2f) {
            mainmodule_QiPao.startSize =(ParticleSystem.MinMaxCurve)(0.0015f + UnityEngine.Random.Range (0,10) / 10000f);
            qipao.SetParticles(ps,aliveCount);
            if (fWenDu >=feiTeng  - 10f) {
                // Rate rises 20 per degree above feiTeng-10, so it reaches 200 at feiTeng.
                emissionModule_QiPao.rateOverTime =(ParticleSystem.MinMaxCurve)((fWenDu  - (feiTeng  - 10f)) * 20f);
            }
            if (fWenDu >=feiTeng  - 16f) {
                // At fWenDu equal to feiTeng, sa = 0.02 + 16/250 = 0.084 and lifetime = 0.04/0.084
                // ≈ 0.48, so faster gas lives shorter.
                sa =0.02f + (fWenDu  - (feiTeng  - 16f)) / 250f;
                mainmodule_HotGas.startSpeed =(ParticleSystem.MinMaxCurve)sa;
                mainmodule_HotGas.startLifetime =(ParticleSystem.MinMaxCurve)(0.04f / sa);
                emissionModule_HotGas.rateOverTime =(ParticleSystem.MinMaxCurve)((fWenDu  - (feiTeng  - 16f)) * 2f);
            }
        } else if (fWenDu >=40f) {
            mainmodule_QiPao.startSize =(ParticleSystem.MinMaxCurve)((fWenDu  - (feiTeng  - 10f)) / 5000f);
            qipao.SetParticles(ps,aliveCount);
            if (fWenDu >=feiTeng  - 10f) {
                emissionModule_QiPao.rateOverTime =(ParticleSystem.MinMaxCurve)((fWenDu  - (feiTeng  - 10f)) * 10f);
            }
            if (fWenDu >=feiTeng  - 16f) {
                sd =0.02f + (fWenDu  - (feiTeng  - 16f)) / 250f;
                mainmodule_HotGas.startSpeed =(ParticleSystem.MinMaxCurve)sd;
                mainmodule_HotGas.startLifetime =(ParticleSystem.MinMaxCurve)(0.04f / sd);
                emissionModule_HotGas.rateOverTime =(ParticleSystem.MinMaxCurve)(fWenDu  - (feiTeng  - 16f));
            }
        }

    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    void Update ()
    {
        float dt;
        int g;
        Transform[] trs;
        Transform tr;

        if (!b) {
            // Same target point as the iTween move in buttonclick, so heating only starts after
            // that button has been pressed and the move has finished.
            if (Vector3.Distance(gmeHuoChai.transform.position, new Vector3(-0.2023f, 0.136f, 0f)) < 0.001f)
            {
                b = true;
                huomiao.Play();
                qipao.Play();
                gmeHuoChai.SetActive(false);
            }
        }
        if (b) {
            dt =0f;
            KeDuP +=Time.deltaTime;
            LineP +=Time.deltaTime;
            // kedu is stepped about every 0.2 s, scaled by the accumulated time KeDuP, which then
            // resets.
            if (KeDuP >0.2f) {
                if (fWenDu >45f && fWenDu <=52f) {
                    if (fWenDu <48f) {
                        // Below 48 the scale eases toward 7.12. From 48 to 52 it grows by its own
                        // distance above 6.65, so it speeds up.
                        dt =kedu.localScale.y + speed * (7.12f - kedu.localScale.y) * KeDuP * 0.5f;
                    } else {
                        dt =kedu.localScale.y + speed * (kedu.localScale.y - 6.65f) * KeDuP * 0.7f;
                    }
                } else if (fWenDu >45f && fWenDu <=99f) {
                    if (kedu.localScale.y <10.2) {
                        dt =kedu.localScale.y + speed * 0.6f * KeDuP;
                    }
                } else if (fWenDu <=45f) {
                    dt =kedu.localScale.y + speed * (7.2f - kedu.localScale.y) * KeDuP * 0.5f;
                }
                // Near the top the scale creeps by deltaTime and is clamped to between 10.2 and
                // 10.28.
                if (kedu.localScale.y >=10.2 && dt <10.28) {
                    dt =kedu.localScale.y + Time.deltaTime;
                    dt =Mathf.Clamp (dt,10.2f,10.28f);
                }
                kedu.localScale =new Vector3 (kedu.localScale.x,dt,kedu.localScale.z);
                KeDuP =0f;
            }

            // A point is added every half second until fWenDu reaches 67. icount stays below 320,
            // so at most 319 vertices are drawn.
            if (LineP >0.5f && fWenDu <67f) {
                LineP =0f;
                icount++;
                if (icount <320) {
                    lr.SetVertexCount (icount);
                    // x steps 0.00118 per point; y = 0.0072·fWenDu − 0.073, e.g. 20 degrees gives
                    // 0.071.
                    lr.SetPosition (icount - 1,new Vector3 (0.00118f * (icount - 1),0.0072f * fWenDu - 0.073f,0f));
                    // Every 30 points a message posts the multiple of 30 followed by strWords.
                    if (icount % 30 ==0) {
                        TiShiCtrl.instance.TiShiMessageSet((icount / 30).ToString() + strWords);
                    }
                }
            }

            if (fWenDu >45f && fWenDu <52f) {
                trs =ices;
                for (g =0; g <trs.Length; g++) {
                    tr =trs [g];
                    if (tr.localScale.x <0.0055f) {
                        // Checks last frame's scale. Once a cube drops below 0.0055, it becomes
                        // physics-driven.
                        tr.GetComponent<Rigidbody> ().isKinematic =false;
                    }
                    // Scale = (52 − fWenDu)/777.8, e.g. 46 gives ≈0.0077. It passes 0.0055 near
                    // 47.7 and reaches 0 at 52.
                    tr.localScale =new Vector3 ((52f - fWenDu) / 777.8f,(52f - fWenDu) / 777.8f,(52f - fWenDu) / 777.8f);
                }
                Lerp_Height =shui.GetComponent<Renderer> ().material.GetFloat("Vector1_d851d1fd0e7942c4a49b1d6ab994c2c1");
                height += speedHight;
                // speedHight shrinks by 3e-8 each frame, so height rises more slowly over time and
                // is kept within 0 to 2.
                speedHight -= 0.00000003f;
                height =Mathf.Clamp (height,0f,2f);
                shui.GetComponent<Renderer> ().material.SetFloat("Vector1_d851d1fd0e7942c4a49b1d6ab994c2c1",height);
                // The target z is −3.25·Max_Height·(45/fWenDu − 1) + 0.09, which is 0.09 at 45
                // degrees. Each frame moves 10% of the way there from the shader value read above.
                ShuiWei.localPosition =new Vector3 (0f,0f,Mathf.Lerp(Lerp_Height,-3.25f * Max_Height * (45f / fWenDu - 1f) + 0.09f,0.1f));
            }

            // This holds when the y scale is above 6.965, where the emission rate 300·(y −
            // 6.965)/5.24 starts from zero.
            if ((kedu.localScale.y - 5f) / 0.0655f >30f) {
                qipao.emissionRate =300f * (kedu.localScale.y - 6.965f) / 5.24f;
            }
            // Maps a y scale of 5 to 20 degrees and 10.27 to 100, e.g. 7.635 gives 60.
            fWenDu =20f + (kedu.localScale.y - 5f) / 5.2700005f * 80f;
            feiTeng =20f + (maxscaley - 5f) / 5.2700005f * 80f;
        }
        // Runs every frame, before and after heating starts, keeping the canvas at
        // gmeRawImageFollow's height.
        gmeCanvasRawImage.transform.position =new Vector3 (gmeCanvasRawImage.transform.position.x,gmeRawImageFollow.transform.position.y,gmeCanvasRawImage.transform.position.z);

    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void buttonclick ()
    {
        // Ignored once heating has started.
        if (!b) {
            gmeHuoChai.SetActive (true);
            iTween.MoveTo(gmeHuoChai, new Vector3(-0.2023f, 0.136f, 0f), 1f);
            TiShiCtrl.instance.TiShiMessageSet(this.txtBtnStart.text + ":");
        }

    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void buttonclick2 ()
    {
        // Reloading the active scene resets all fields and particles to their start values.
        SceneManager.LoadScene (SceneManager.GetActiveScene ().name);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void ChangeLanguage()
    {
        // Fills Lab3D.languagesDic for the scene name set in Start, which every lookup below
        // reads.
        Lab3D.LoadLanguages(Lab3D.currentSceneName);

        txtBtnStart.text = Lab3D.languagesDic["txtBtnStart"];
        txtBtnReset.text = Lab3D.languagesDic["txtBtnReset"];
        strWords = Lab3D.languagesDic["logTitle_Y"];

        // These labels hold their lookup key in the text itself; it is captured on the first call.
        if (textXKey == null)
        {
            textXKey = text_X.text;
            textYKey = text_Y.text;
        }
        text_X.text = Lab3D.languagesDic[textXKey];
        text_Y.text = Lab3D.languagesDic[textYKey];
    }
}
