/*
 * Runs a staged demonstration driven by four public entry points, djft, csAry, qlas and zzABsb,
 * each of which does nothing until the stage before it has finished. Each stage moves an object
 * along a named iTweenPath, and the tween's oncomplete callback calls a private method on this
 * object by name. That method sets the bool which gates the next entry point. Update gradually
 * changes the "_run01" shader value on sgyt and sbByt while b2 or b4 is set, and it launches the
 * next tween once a limit is reached.
 */
using UnityEngine;

public class duifenziyundongxianxiangdeyanjiu : MonoBehaviour
{
    public GameObject ftdg;
    public GameObject ftd;
    public GameObject Arydg;
    public GameObject Aryd;
    public GameObject asdg;
    public GameObject asd1;
    public GameObject asd2;
    public GameObject dsb;
    public Transform sgyt;
    public Transform sbByt;
    public Transform sbAyt;

    /// <summary>
    /// Progress flags. b1, b3 and b5 gate the public entry points, and b2, b4 and b6 switch work on
    /// in Update.
    /// </summary>
    bool b1;
    bool b2;
    bool b3;
    bool b4;
    bool b5;
    bool b6;

    // Start is called before the first frame update
    void Start()
    {
        // Sets starting values so Update's ramps begin from known points: 0 here and -0.05 for
        // sbByt.
        sgyt.GetComponent<Renderer>().material.SetFloat("_run01", 0);
        sbByt.GetComponent<Renderer>().material.SetFloat("_run01", -0.05f);
    }

    // Update is called once per frame
    void Update()
    {
        if (b2)
        {
            float t01 = sgyt.GetComponent<Renderer>().material.GetFloat("_run01");
            // Rising at 0.02 per second, the value goes from 0 to the 0.05 limit in about 2.5
            // seconds.
            t01 += Time.deltaTime * 0.02f;
            if (t01 >= 0.05f)
            {
                t01 = 0.05f;
                b2 = false;
                Arydg.SetActive(false);
                // The oncomplete string must match a method name on this object, so renaming
                // csAry2 would silently break the chain.
                iTween.MoveTo(asdg, iTween.Hash("path", iTweenPath.GetPath("csAry2"), "time", 1
                   , "oncomplete", "csAry2", "oncompletetarget", gameObject));
            }
            sgyt.GetComponent<Renderer>().material.SetFloat("_run01", t01);
        }

        if (b4)
        {
            float t02 = sbByt.GetComponent<Renderer>().material.GetFloat("_run01");
            t02 += Time.deltaTime * 0.02f;
            // Rising from -0.05 to -0.02 at 0.02 per second takes about 1.5 seconds.
            if (t02 >= -0.02f)
            {
                t02 = -0.02f;
                b4 = false;
                asd2.SetActive(false);
                iTween.MoveTo(asdg, iTween.Hash("path", iTweenPath.GetPath("qlas2"), "time", 1
                   , "oncomplete", "qlas2", "oncompletetarget", gameObject));
            }
            sbByt.GetComponent<Renderer>().material.SetFloat("_run01", t02);
        }

        if (b6)
        {
            // Nothing clears b6, so this call is issued again on every frame after zzABsb1 runs.
            iTween.ColorTo(sbAyt.gameObject, new Color(0.3f, 0, 0, 0.45f), 6);
        }

    }

    public void djft()
    {
        iTween.MoveTo(ftdg, iTween.Hash("path", iTweenPath.GetPath("djft"), "time", 1
           , "oncomplete", "djft1", "oncompletetarget", gameObject));
    }
    void djft1()
    {
        ftd.SetActive(true);
        // Moving to its own current position changes nothing on screen, so this works only as a
        // 1.5 second pause before djft2.
        iTween.MoveTo(ftdg, iTween.Hash("position", ftdg.transform.position, "time", 1.5f
           , "oncomplete", "djft2", "oncompletetarget", gameObject));

    }
    void djft2()
    {
        b1 = true;
        ftd.SetActive(false);
        iTween.MoveTo(ftdg, iTween.Hash("path", iTweenPath.GetPath("djft2"), "time", 1));
    }

    public void csAry()
    {
        if (b1)
        {
            Arydg.SetActive(true);
            iTween.MoveTo(Arydg, iTween.Hash("path", iTweenPath.GetPath("csAry1"), "time", 3
               , "oncomplete", "csAry1", "oncompletetarget", gameObject, "easetype", iTween.EaseType.linear)
               );
        }
    }

    void csAry1()
    {
        b2 = true;
        Aryd.SetActive(true);
    }

    void csAry2()
    {
        asd1.SetActive(true);
        Aryd.SetActive(false);

        // A 1-second pause done as a move to the current position, then csAry3 runs.
        iTween.MoveTo(asdg, iTween.Hash("position", asdg.transform.position, "time", 1
                 , "oncomplete", "csAry3", "oncompletetarget", gameObject));
    }

    void csAry3()
    {
        iTween.MoveTo(asdg, iTween.Hash("path", iTweenPath.GetPath("csAry3"), "time", 1));

        // Fades sgyt's colour over 3 seconds while asdg follows the csAry3 path.
        iTween.ColorTo(sgyt.gameObject, new Color(0.3f, 0, 0, 0.45f), 3);

        b3 = true;
    }

    public void qlas()
    {
        if (b3)
        {

            iTween.MoveTo(asdg, iTween.Hash("path", iTweenPath.GetPath("csAry4"), "time", 1
              , "oncomplete", "qlas1", "oncompletetarget", gameObject));
        }
    }

    void qlas1()
    {
        asd2.SetActive(true);
        b4 = true;
    }

    void qlas2()
    {
        b5 = true;
    }

    public void zzABsb()
    {
        if (b5)
        {
            iTween.MoveTo(dsb, iTween.Hash("path", iTweenPath.GetPath("zzABsb"), "time", 1
              , "oncomplete", "zzABsb1", "oncompletetarget", gameObject)

                );
        }
    }

    void zzABsb1()
    {
        b6 = true;
    }
}
