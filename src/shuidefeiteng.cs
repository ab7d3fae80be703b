/*
 * Animates the y scale of kedu as a level that rises toward a target and falls back, derives
 * fWenDu from that scale, and uses it to drive the bubble and gas particle systems and to plot a
 * LineRenderer curve. Two button-driven sequences, tracked by iDianRaning and iXiMieing, tween
 * gmeHuoChai and gmeDengGai between marker transforms, and Update advances each one when its tween
 * arrives; the first sets isstart and the second clears it. Update writes fWenDu and feiTeng every
 * frame, and LateUpdate reads them afterwards. The slider sd shifts both the target scale and the
 * ceiling maxWenDu.
 */
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public partial class shuidefeiteng : MonoBehaviour
{
    public Transform Pos_DianHuo;
    public Transform Pos_HuoWai;
    public Transform Pos_HuoChai;
    public Transform Pos_GaiDian;
    public Transform shuizhu;
    public Transform kedu;
    public Transform biao;
    public ParticleSystem qipao;
    public ParticleSystem huomiao;
    public ParticleSystem hotGas;
    public ParticleSystem hotGas2;

    /// <summary>
    /// Cached in Start. These module structs write straight through to their particle systems, so
    /// setting a property on a cached copy changes the live system.
    /// </summary>
    private ParticleSystem.MainModule mainmodule_QiPao;
    private ParticleSystem.MainModule mainmodule_HotGas;
    private ParticleSystem.MainModule mainmodule_HotGas2;
    private ParticleSystem.EmissionModule emissionModule_QiPao;
    private ParticleSystem.EmissionModule emissionModule_HotGas;
    private ParticleSystem.EmissionModule emissionModule_HotGas2;
    public Transform yuandian;
    public GameObject gmeHuoChai;
    public GameObject gmeDengGai;
    public LineRenderer lr;
    public Slider sd;
    public Image FillBack;
    /// <summary>
    /// Set at the end of each Update, so the scale step earlier in the same frame uses the previous
    /// frame's value (0 on the first frame).
    /// </summary>
    private float speed;
    private bool isstart;
    /// <summary>
    /// Real time of the last plotted point, used to space graph points at least 0.1 s apart.
    /// </summary>
    private float tmpt;
    /// <summary>
    /// Counts plot ticks. Points are added only while it is below 220, so at most 219 points are
    /// drawn.
    /// </summary>
    private int icount;
    /// <summary>
    /// Target y scale, recomputed from sd every frame. At sd 0.5 it is 7.9.
    /// </summary>
    private float maxscaley;
    public float fWenDu;
    private float feiTeng;
    /// <summary>
    /// Ignition sequence: 0 idle, 1 gmeHuoChai moving to Pos_DianHuo, 2 moving back to Pos_HuoChai.
    /// </summary>
    private int iDianRaning;
    /// <summary>
    /// Extinguish sequence: 0 idle, 1 gmeDengGai moving to Pos_HuoWai, 2 moving to Pos_GaiDian.
    /// </summary>
    private int iXiMieing;
    private bool isDianRan;
    public Text textBtnDianRan;
    private float Cr_Speed;
    /// <summary>
    /// Largest maxWenDu seen so far. It only grows, and it sets the plateau level of the graph.
    /// </summary>
    public float wendu;
    public float maxWenDu;
    public GameObject gmeFollow;
    public GameObject gmeCanvasShow;
    private GameObject gmeImage;
    public Text textHuanJingQiYa;
    public Text textLow;
    public Text textHigh;
    public Text textBiaoZhun;
    public Text textBtnReset;
    public Text text_T;
    public Text text_t;

    private string strLanguage1;
    private string strLanguage2;

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void Start()
    {
        C_Pos = gmeDengGai.transform.position;
        startPos_HuoChai = gmeHuoChai.transform.position;
        huomiao.Stop();
        // Replaces any inspector-assigned renderer with the one on yuandian and clears its points
        // so the graph starts empty.
        lr = yuandian.GetComponent<LineRenderer>();
        lr.positionCount = 0;
        gmeHuoChai.SetActive(false);
        mainmodule_QiPao = qipao.main;
        mainmodule_HotGas = hotGas.main;
        mainmodule_HotGas2 = hotGas2.main;
        emissionModule_HotGas = hotGas.emission;
        emissionModule_HotGas2 = hotGas2.emission;
        emissionModule_QiPao = qipao.emission;
        Lab3D.labScene.initCameraPosition1 = new Vector3(-0.0f, 0.45f, -0.8f);
        Lab3D.labScene.initLookAtPosition1 = new Vector3(-0.0f, 0.35f, 0.0f);
        Lab3D.labScene.initfieldOfView1 = Lab3D.labScene.initFieldOfView1Value;
        Lab3D.labScene.backGroundColor1 = new Color(0.23529412f, 0.23529412f, 0.23529412f, 1f);
        Lab3D.currentSceneName = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(19350);
        Lab3D.currentSceneTitleName = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(40272);
        Lab3D.currentSceneNotesName = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(40284);
        Lab3D.titleNamePY = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(40370);
        Lab3D.labScene.iniTCamrea((GameObject.Find(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(570))).GetComponent<Camera>(), 1);
        gmeImage = gmeCanvasShow.transform.GetChild(0).gameObject;
        // Called last because it loads texts for the Lab3D.currentSceneName set above.
        ChangeLanguage();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void LateUpdate()
    {
        // Reads the current bubbles so they can be written back after startSize changes. Only
        // particles emitted later take the new size.
        ParticleSystem.Particle[] particles = new ParticleSystem.Particle[(qipao.particleCount)];
        int count = (qipao.GetParticles((particles)));
        if (fWenDu >= feiTeng + 4f)
        {
            // Random size from 0.0015 to 0.0024, because Range(0, 10) on ints returns 0 through 9.
            mainmodule_QiPao.startSize = ((ParticleSystem.MinMaxCurve)((0.0015f + UnityEngine.Random.Range(0, 10) / 10000f)));
            qipao.SetParticles(particles, count);
            if (fWenDu >= feiTeng - 16f)
            {
                // Example with feiTeng 96 and fWenDu 100: speed 0.02 + 20/250 = 0.1, lifetime 0.4,
                // rate 40.
                float gasSpeed = 0.02f + (fWenDu - (feiTeng - 16f)) / 250f;
                mainmodule_HotGas.startSpeed = ((ParticleSystem.MinMaxCurve)(gasSpeed));
                mainmodule_HotGas.startLifetime = ((ParticleSystem.MinMaxCurve)(0.04f / gasSpeed));
                emissionModule_HotGas.rateOverTime = ((ParticleSystem.MinMaxCurve)((fWenDu - (feiTeng - 16f)) * 2f));
            }

            if (fWenDu >= feiTeng - 12f)
            {
                // Example with feiTeng 96 and fWenDu 100: speed 0.01 + 20*0.0015 = 0.04, lifetime
                // 1.0.
                float gasSpeed2 = 0.01f + (fWenDu - (feiTeng - 16f)) * 0.0015f;
                mainmodule_HotGas2.startSpeed = ((ParticleSystem.MinMaxCurve)(gasSpeed2));
                mainmodule_HotGas2.startLifetime = ((ParticleSystem.MinMaxCurve)(0.04f / gasSpeed2));
                emissionModule_HotGas2.rateOverTime = ((ParticleSystem.MinMaxCurve)((fWenDu - (feiTeng - 16f)) * 0.2f));
            }

            if (fWenDu >= feiTeng - 6f)
            {
                // Example: (100 - 90) * 20 = 200 bubbles per second.
                emissionModule_QiPao.rateOverTime = ((ParticleSystem.MinMaxCurve)((fWenDu - (feiTeng - 6f)) * 20f));
            }
        }
        else if (fWenDu >= 40f)
        {
            if (isDianRan)
            {
                // With feiTeng 96 and fWenDu 95 the size is 5/5000 = 0.001.
                mainmodule_QiPao.startSize = ((ParticleSystem.MinMaxCurve)((fWenDu - (feiTeng - 6f)) / 5000f));
            }
            else
            {
                mainmodule_QiPao.startSize = ((ParticleSystem.MinMaxCurve)((fWenDu - (feiTeng + 2f)) / 10000f));
            }

            qipao.SetParticles(particles, count);
            if (fWenDu >= feiTeng - 16f)
            {
                float gasSpeed = 0.02f + (fWenDu - (feiTeng - 16f)) / 250f;
                mainmodule_HotGas.startSpeed = ((ParticleSystem.MinMaxCurve)(gasSpeed));
                mainmodule_HotGas.startLifetime = ((ParticleSystem.MinMaxCurve)(0.04f / gasSpeed));
                // The same gas settings as the upper branch, but with half the emission rate.
                emissionModule_HotGas.rateOverTime = ((ParticleSystem.MinMaxCurve)(fWenDu - (feiTeng - 16f)));
            }

            if (fWenDu >= feiTeng - 12f)
            {
                float gasSpeed2 = 0.01f + (fWenDu - (feiTeng - 16f)) * 0.0015f;
                mainmodule_HotGas2.startSpeed = ((ParticleSystem.MinMaxCurve)(gasSpeed2));
                mainmodule_HotGas2.startLifetime = ((ParticleSystem.MinMaxCurve)(0.04f / gasSpeed2));
                emissionModule_HotGas2.rateOverTime = ((ParticleSystem.MinMaxCurve)((fWenDu - (feiTeng - 16f)) * 0.2f));
            }

            if (isDianRan)
            {
                if (fWenDu >= feiTeng - 6f)
                {
                    emissionModule_QiPao.rateOverTime = ((ParticleSystem.MinMaxCurve)((fWenDu - (feiTeng - 6f)) * 10f));
                }
            }
            else if (fWenDu >= feiTeng + 3f)
            {
                emissionModule_QiPao.rateOverTime = ((ParticleSystem.MinMaxCurve)((fWenDu - (feiTeng + 3f)) * 10f));
            }
        }

        UnityEngine.MonoBehaviour.print(feiTeng);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void Update()
    {
        if (iDianRaning == 1)
        {
            // The 0.001 tolerance assumes the iTween move ends exactly on the target. If it stops
            // short, the sequence never advances.
            if (Vector3.Distance(Pos_DianHuo.position, gmeHuoChai.transform.position) < 0.001f)
            {
                // Arrival starts the flame and bubbles, sets isstart so the level begins rising,
                // and sends gmeHuoChai back.
                iDianRaning = 2;
                huomiao.Play();
                qipao.Play();
                isstart = true;
                iTween.MoveTo(gmeHuoChai, Pos_HuoChai.position, 1f);
            }
        }
        else if (iDianRaning == 2)
        {
            if (Vector3.Distance(Pos_HuoChai.position, gmeHuoChai.transform.position) < 0.001f)
            {
                gmeHuoChai.SetActive(false);
                // Restores the Start position so the next ignition begins from the same place.
                gmeHuoChai.transform.position = startPos_HuoChai;
                iDianRaning = 0;
            }
        }

        if (iXiMieing == 1)
        {
            if (Vector3.Distance(Pos_HuoWai.position, gmeDengGai.transform.position) < 0.0001f)
            {
                iXiMieing = 2;
                // Clear removes the live flame particles at once. Stop alone would let them play
                // out.
                huomiao.Clear();
                huomiao.Stop();
                iTween.MoveTo(gmeDengGai, Pos_GaiDian.position, 0.5f);
            }
        }
        else if (iXiMieing == 2)
        {
            if (Vector3.Distance(Pos_GaiDian.position, gmeDengGai.transform.position) < 0.0001f)
            {
                iXiMieing = 0;
                // Clearing isstart lets the level fall back toward 5.
                isstart = false;
            }
        }

        // Below the slider midpoint the target moves 0.5 per unit of sd, above it 0.46. So sd 0
        // gives 7.65 and sd 1 gives 8.13.
        if (sd.value - 0.5f <= 0f)
        {
            maxscaley = 7.9f + (sd.value - 0.5f) / 2;
        }
        else
        {
            maxscaley = 7.9f + 0.46f * (sd.value - 0.5f);
        }

        float scaley = kedu.localScale.y;
        // While started, the scale climbs at five times its fall rate when below maxscaley and
        // falls when above, so it settles by oscillating around maxscaley.
        if (isstart)
        {
            if (kedu.localScale.y > maxscaley)
            {
                scaley = (kedu.localScale.y - 1f * speed * UnityEngine.Time.deltaTime);
            }
            else
            {
                scaley = ((kedu.localScale.y + 5 * speed * UnityEngine.Time.deltaTime));
            }
        }
        else if (kedu.localScale.y > 5f)
        {
            scaley = (kedu.localScale.y - 1f * speed * UnityEngine.Time.deltaTime);
        }

        kedu.localScale = new Vector3(kedu.localScale.x, scaley, kedu.localScale.z);
        float x = shuizhu.position.x;
        float y = shuizhu.position.y;
        Bounds bounds = (shuizhu.GetComponent<UnityEngine.Renderer>().bounds);
        // Places biao at the top of shuizhu's renderer bounds. This assumes shuizhu's pivot is at
        // its vertical centre.
        biao.position = new Vector3(x, y + bounds.size.y * 0.5f, shuizhu.position.z);
        // Linear map: scale 4.1 gives 20 and 7.9 gives 100.
        fWenDu = 20 + ((kedu.localScale.y - 4.1f) / 3.8000002f) * 80;
        // Uses a slightly larger divisor, so at maxscaley 7.9 feiTeng is 20 + 0.95*80 = 96, just
        // under the fWenDu reached at that scale.
        feiTeng = 20f + (((maxscaley) - 4.1f) / 4.0000005f) * 80;
        maxWenDu = 100f;
        // sd 0 gives 95, sd 0.5 gives 100, sd 1 gives 105.
        maxWenDu += (sd.value - 0.5f) * 10f;
        // Slows the level's movement once it is within 2 of maxWenDu.
        if (fWenDu <= maxWenDu - 2)
        {
            speed = 0.015f;
        }
        else
        {
            speed = 0.01f;
        }

        // The clock is realtimeSinceStartup, so point spacing ignores Time.timeScale.
        if (fWenDu >= 90f && UnityEngine.Time.realtimeSinceStartup - tmpt > 0.1)
        {
            tmpt = UnityEngine.Time.realtimeSinceStartup;
            icount++;
            if ((icount < 220))
            {
                lr.positionCount = (icount);
                if (maxWenDu >= wendu)
                {
                    wendu = maxWenDu;
                }

                if (fWenDu <= wendu - 2f)
                {
                    // x advances 0.002 per point. y is 0 at 90 and rises 0.02491 per unit above
                    // it.
                    lr.SetPosition((icount - 1), new Vector3((0.002f * icount), (fWenDu - 90f) * 0.02491f, 0));
                }
                else
                {
                    // Near the plateau the curve is held at wendu - 2 plus a sine wobble of at
                    // most 2 units. With wendu 100 and fWenDu 99: (8 + 2*sin 45°) * 0.02491 ≈
                    // 0.2345.
                    lr.SetPosition((icount - 1), new Vector3((0.002f * icount), (wendu - 2f - 90f) * 0.02491f + 2f * Mathf.Sin((fWenDu - (wendu - 2f)) * 45f * Mathf.Deg2Rad) * 0.02491f, 0));
                }
            }
        }

        // Keeps the canvas's x and z and tracks only gmeFollow's height.
        gmeCanvasShow.transform.position = new Vector3(gmeCanvasShow.transform.position.x, gmeFollow.transform.position.y, gmeCanvasShow.transform.position.z);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void buttonclick1()
    {
        // Clicks are ignored while either tween sequence is still running, so the two sequences
        // never overlap.
        if ((iDianRaning != 0))
        {
            return;
        }

        if ((iXiMieing != 0))
        {
            return;
        }

        // Toggles the state. Turning it off starts the extinguish sequence instead of an ignition.
        isDianRan = (isDianRan == false);
        textBtnDianRan.text = (isDianRan ? strLanguage2 : strLanguage1);
        if ((isDianRan == false))
        {
            buttonclick3();
            return;
        }

        iDianRaning = 1;
        // Returns gmeDengGai to its Start position so it is out of the way before ignition.
        gmeDengGai.transform.position = C_Pos;
        gmeHuoChai.SetActive(true);
        iTween.MoveTo((gmeHuoChai), Pos_DianHuo.position, 1f);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void buttonclick3()
    {
        // Also cancels a pending ignition state, though buttonclick1 only calls this when
        // iDianRaning is already 0.
        iDianRaning = 0;
        iXiMieing = 1;
        iTween.MoveTo((gmeDengGai), Pos_HuoWai.position, 0.5f);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void buttonclick2()
    {
        // Reloads the active scene, which resets every field, particle system and the graph.
        SceneManager.LoadScene((SceneManager.GetActiveScene().name));
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void ChangeLanguage()
    {
        Lab3D.LoadLanguages(Lab3D.currentSceneName);
        // The dictionary indexer throws KeyNotFoundException if a key is missing from the loaded
        // table.
        strLanguage1 = (Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(40382)]);
        strLanguage2 = (Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(33732)]);
        // Resets the button label to strLanguage1 whatever the current value of isDianRan is.
        textBtnDianRan.text = strLanguage1;
        textHuanJingQiYa.text = (Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(40396)]);
        textLow.text = (Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(40408)]);
        textHigh.text = (Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(40414)]);
        textBiaoZhun.text = (Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(40420)]);
        textBtnReset.text = (Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(33746)]);
        text_T.text = (Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(40428)]);
        text_t.text = (Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(40436)]);
    }
}
