/*
 * Plays a demonstration with particle effects. The public jiarufeisi moves fs1, fs2 and then ps
 * along named iTweenPaths in turn, each step started by the previous tween's oncomplete callback,
 * and the last step sets b. jiare only acts once b is set: it shows the flame and bubble effects
 * and starts the ramps in Update. Those ramps raise the bubble emission, then the bubble size and
 * the "_run01" value on sgshui.
 */
using UnityEngine;

public class yongjianyizuangzizhiquzhengliusui : MonoBehaviour
{
    public Transform sgshui;
    public Transform shaopingshui;
    public Transform shaobeisui;
    public GameObject fs1;
    public GameObject fs2;
    public GameObject ps;
    bool b;
    bool b1;
    bool b2;
    bool b3;
    public GameObject huomiao;
    public ParticleSystem psqipao;
    public ParticleSystem psshuidi;
    private float tmpt;

    // Start is called before the first frame update
    void Start()
    {
        shaobeisui.GetComponent<Renderer>().material.SetFloat("_run01", 0.02f);
    }

    // Update is called once per frame
    void Update()
    {

        if (b1)
        {
            // Emission climbs by 10 per second up to a cap of 100.
            float t01 = psqipao.emissionRate;
            t01 += Time.deltaTime * 10;
            if (t01 > 100)
            {
                t01 = 100;

                // After the cap is reached, t01 goes over 100 again on every frame, so size grows
                // by 0.001 per second on each frame until it stops at 0.015.
                float t02 = psqipao.startSize;
                t02 += Time.deltaTime * 0.001f;
                if (t02 > 0.015f)
                {
                    t02 = 0.015f;
                }
                psqipao.startSize = t02;

                // Stays set once emission first reaches the cap, and starts the water-drop effect
                // below.
                b2 = true;
            }
            psqipao.emissionRate = t01;
        }

        if (b2)
        {
            psshuidi.gameObject.SetActive(true);

            float tm01 = sgshui.GetComponent<Renderer>().material.GetFloat("_run01");
            // Rising at 0.001 per second, the value moves from 0 to its 0.05 cap in 50 seconds.
            tm01 += Time.deltaTime * 0.001f;
            if (tm01 > 0.05f)
            {
                tm01 = 0.05f;
            }
            sgshui.GetComponent<Renderer>().material.SetFloat("_run01", tm01);
        }



    }

    //播放
    public void jiarufeisi()
    {
        iTween.MoveTo(fs1, iTween.Hash("path", iTweenPath.GetPath("jiarufeisi"), "time", 2
      , "oncomplete", "jarufeisi1", "oncompletetarget", gameObject));


    }
    void jarufeisi1()
    {
        iTween.MoveTo(fs2, iTween.Hash("path", iTweenPath.GetPath("jarufeisi1"), "time", 2
     , "oncomplete", "jarufeisi2", "oncompletetarget", gameObject));

    }

    void jarufeisi2()
    {

        iTween.MoveTo(ps, iTween.Hash("path", iTweenPath.GetPath("jarufeisi2"), "time", 2
     , "oncomplete", "jarufeisi3", "oncompletetarget", gameObject));

    }

    void jarufeisi3()
    {
        b = true;
    }


    public void jiare()
    {

        if (b)
        {
            huomiao.SetActive(true);
            b1 = true;
            tmpt = Time.realtimeSinceStartup;
            psqipao.gameObject.SetActive(true);
        }



    }
}
