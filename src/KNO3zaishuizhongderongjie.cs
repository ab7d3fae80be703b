/*
 * Drives the uniform scale of tang from two values: yan, raised by 0.05 per jiayan call, and ml,
 * which Update changes while heating is toggled. jiare and stopjiare flip the flags that make
 * Update raise ml by 0.1 every tenth of a second until it passes 40, or lower it back to 20, and
 * set tang's scale each frame. jiayan tilts yaoshao for 1 s, then jiayan1 shrinks tang over 3 s
 * while bolibang follows the "bo" path six times.
 */
using UnityEngine;

public class KNO3zaishuizhongderongjie : MonoBehaviour
{
    public Transform yaoshao;
    public GameObject daoyan, huomiao, tang, bolibang;
    public Transform yeti;

    /// <summary>
    /// Last computed size of tang; jiayan refuses new portions once it reaches 0.07.
    /// </summary>
    private float rongjie = -0.0f;
    private float ml = 0;
    private float yan = 0.0f;
    /// <summary>
    /// Real time of the last ml step, used to pace steps at 0.1 s.
    /// </summary>
    private float tmpt = 0;

    /// <summary>
    /// b is set while ml rises and bb while it falls; bjiayan blocks jiayan until the stirring
    /// passes end.
    /// </summary>
    private bool b = false, bb = false, bjiayan = false;
    private int count = 0;

    void Start()
    {
        yeti.GetComponent<Renderer>().material.SetFloat("_JiBianKongCC", -0.022f);
    }

    void Update()
    {
        if (b)
        {
            // Real time ignores Time.timeScale; at 0.1 per step, ml climbs from 0 past 40 in about
            // 40 s.
            if (Time.realtimeSinceStartup - tmpt > 0.1f)
            {
                ml += 0.1f;
                tmpt = Time.realtimeSinceStartup;
                if (ml > 40)
                    b = false;
            }
            Vector3 k = Vector3.zero;
            // With yan 0.05, ml 10 gives 0.05 - 0.036 = 0.014; ml 20 gives -0.022, so the scale is
            // held at zero.
            rongjie = yan - ml / 5.0f * 0.018f;
            if (rongjie >= 0)
                k = new Vector3(rongjie, rongjie, rongjie);
            tang.transform.localScale = k;
        }
        if (bb)
        {
            if (Time.realtimeSinceStartup - tmpt > 0.1f)
            {
                ml -= 0.1f;
                tmpt = Time.realtimeSinceStartup;
                if (ml <= 20)
                    bb = false;
            }
            Vector3 k = Vector3.zero;
            rongjie = yan - ml / 5.0f * 0.018f;
            if (rongjie >= 0)
                k = new Vector3(rongjie, rongjie, rongjie);
            tang.transform.localScale = k;
        }
    }

    public void jiayan()
    {
        if (bjiayan)
            return;
        // Gate on the size from the most recent computation, not on yan.
        if (rongjie >= 0.07f)
            return;
        bjiayan = true;
        yaoshao.gameObject.SetActive(true);
        tang.SetActive(true);
        iTween.RotateTo(yaoshao.gameObject, iTween.Hash("rotation", new Vector3(90, 180, 0), "time", 1.0f, "oncomplete", "jiayan1", "oncompletetarget", gameObject));
        Vector3 b = Vector3.zero;
        yan += 0.05f;
        if (rongjie > 0)
        {
            b = new Vector3(rongjie, rongjie, rongjie);
            // The scale first jumps to rongjie + 0.05, then ScaleFrom animates from b (current
            // size, or zero) up to it after a 0.2 s delay.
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
        // jiayan1 resets count to 0 and starts pass one, so six passes run before bjiayan clears.
        if (count >= 6)
        {
            bjiayan = false;
            return;
        }
        iTween.MoveTo(bolibang, iTween.Hash("path", iTweenPath.GetPath("bo"), "time", 0.5f, "easetype", iTween.EaseType.linear, "oncomplete", "fun", "oncompletetarget", gameObject));
    }
    private void jiayan1()
    {
        yaoshao.gameObject.SetActive(false);
        daoyan.gameObject.SetActive(false);

        yaoshao.rotation = Quaternion.Euler(0, 180, 0);
        Vector3 b = Vector3.zero;

        // This target uses 0.0168 per 5 ml, while Update uses 0.018.
        rongjie = yan - ml / 5.0f * 0.0168f;
        if (rongjie >= 0)
            b = new Vector3(rongjie, rongjie, rongjie);
        count = 0;
        iTween.ScaleTo(tang, iTween.Hash("scale", b, "time", 3f, "easetype", iTween.EaseType.linear, "oncomplete", "jiayan2", "oncompletetarget", gameObject));
        iTween.MoveTo(bolibang, iTween.Hash("path", iTweenPath.GetPath("bo"), "time", 0.5f, "oncomplete", "fun", "oncompletetarget", gameObject, "easetype", iTween.EaseType.linear));
    }
    public void jiare()
    {
        b = true;
        bb = false;
        // Resetting tmpt makes the first ml step wait a full 0.1 s.
        tmpt = Time.realtimeSinceStartup;
        huomiao.SetActive(true);
    }
    public void stopjiare()
    {
        bb = true;
        b = false;
        tmpt = Time.realtimeSinceStartup;
        huomiao.SetActive(false);
    }
}
