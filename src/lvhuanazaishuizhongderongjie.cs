/*
 * Runs a pour step and then an add step on tang, bolibang and the material on yeti. jiashui runs
 * once: it shows shaobei and daoshui, adds 15 to ml and starts Update. Each frame Update raises
 * the material's _JiBianKongCC and untags shaobeishui until that object reads the "water" tag,
 * then it hides the pour, runs jiayan1 and stops. jiayan adds 0.05 to yan and grows tang, and
 * after a 1 s tilt jiayan1 shrinks tang over 3 s while bolibang follows "bo" six times.
 */
using UnityEngine;

public class lvhuanazaishuizhongderongjie : MonoBehaviour
{
    public Transform yaoshao;
    public GameObject daoyan, daoshui, shaobei, shaobeishui, tang, bolibang;
    public Transform yeti;

    private float rongjie = -0.0f;
    private float ml = 0;
    private float yan = 0.0f;

    
    private bool b = false, bb = false;
    private int count = 0;

    void Start()
    {
        yeti.GetComponent<Renderer>().material.SetFloat("_JiBianKongCC", -0.022f);
    }

    void Update()
    {
        if (!b)
            return;
        // The tag check comes before the untagging below, so it only passes if the tag was set to
        // "water" since the previous frame.
        if (shaobeishui.CompareTag("water"))
        {
            shaobei.SetActive(false);
            daoshui.SetActive(false);
            jiayan1();
            print(b);
            b = false;
            return;
        }
        shaobeishui.tag = "Untagged";
        float tmp = yeti.GetComponent<Renderer>().material.GetFloat("_JiBianKongCC");


        // Rises 0.01 per second; from -0.022 it reaches the -0.007 cap after about 1.5 s.
        tmp += Time.deltaTime * 0.01f;
        
        if (tmp > -0.007f)
            tmp = -0.007f;
        yeti.GetComponent<Renderer>().material.SetFloat("_JiBianKongCC", tmp);
    }

    public void jiayan()
    {
        // There is no in-progress flag here, so calls during the tilt or stirring are accepted
        // while rongjie stays below 0.07.
        if (rongjie >= 0.07f)
            return;
        yaoshao.gameObject.SetActive(true);
        tang.SetActive(true);
        iTween.RotateTo(yaoshao.gameObject, iTween.Hash("rotation", new Vector3(90, 180, 0), "time", 1.0f, "oncomplete", "jiayan1", "oncompletetarget", gameObject));
        Vector3 b = Vector3.zero;
        yan += 0.05f;
        if (rongjie > 0)
        {
            b = new Vector3(rongjie, rongjie, rongjie);
            tang.transform.localScale = new Vector3(rongjie + 0.05f, rongjie + 0.05f, rongjie + 0.05f);
        }
        else
            tang.transform.localScale = new Vector3(0.05f, 0.05f, 0.05f);
        iTween.ScaleFrom(tang, iTween.Hash("scale", b, "time", 0.2f, "easetype", iTween.EaseType.linear, "delay", 0.2f));
        daoyan.SetActive(true);
    }
    void fun()
    {
        count++;
        // jiayan1 sets count to 0 and starts the first pass, so bolibang makes six passes in all.
        if (count >= 6)
            return;
        iTween.MoveTo(bolibang, iTween.Hash("path", iTweenPath.GetPath("bo"), "time", 0.5f, "easetype", iTween.EaseType.linear, "oncomplete", "fun", "oncompletetarget", gameObject));
    }
    private void jiayan1()
    {
        yaoshao.gameObject.SetActive(false);
        daoyan.gameObject.SetActive(false);

        yaoshao.rotation = Quaternion.Euler(0, 180, 0);
        Vector3 b = Vector3.zero;
        
        // After jiashui (ml 15) and one jiayan (yan 0.05): 0.05 - 3 × 0.018 = -0.004, so tang
        // scales to zero; with ml 0 it stays at 0.05.
        rongjie = yan - ml / 5.0f * 0.018f;
        if (rongjie >= 0)
            b = new Vector3(rongjie, rongjie, rongjie);
        count = 0;
        iTween.ScaleTo(tang, iTween.Hash("scale", b, "time", 3f, "easetype", iTween.EaseType.linear, "oncomplete", "jiayan2", "oncompletetarget", gameObject));
        iTween.MoveTo(bolibang, iTween.Hash("path", iTweenPath.GetPath("bo"), "time", 0.5f, "oncomplete", "fun", "oncompletetarget", gameObject, "easetype", iTween.EaseType.linear));
    }
    public void jiashui()
    {
        // bb is never cleared, so only the first call pours and adds to ml.
        if (bb)
            return;
        shaobei.SetActive(true);
        daoshui.SetActive(true);
        b = true;
        bb = true;
        ml += 15;
    }
}
