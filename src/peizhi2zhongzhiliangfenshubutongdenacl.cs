/*
 * Runs two independent copies (1 and 2) of one animated sequence. jia90ml or jia80ml shows the
 * liangtong, daoshui and shuizhu objects, and Update then raises the "_Rotation" float of the shui
 * material each frame. Once shaobeishui carries the "kong" tag, Update hides those objects and
 * sets bb, which unlocks jiayan10g or jiayan20g. Those chain iTween callbacks: rotate yaoshi, then
 * show and move bolibang along a named path while yan shrinks, then stop tweens and hide bolibang.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class peizhi2zhongzhiliangfenshubutongdenacl : MonoBehaviour
{
    public GameObject shui1;
    public GameObject shui2;
    public GameObject yaoshi1;
    public GameObject yaoshi2;
    public GameObject daoyan1;
    public GameObject daoyan2;
    public GameObject bolibang1;
    public GameObject bolibang2;
    public GameObject
        liangtong1,
        liangtong2,
        shuizhu1,
        shuizhu2,
        daoshui1,
        daoshui2,
        shaobeishui1,
        shaobeishui2,
        yan1,
        yan2;
    /// <summary>
    /// b1/b2 mean the shui fill is running and are cleared when it ends. bb1/bb2 are set once that
    /// fill has ended and gate the jiayan methods; nothing here resets them, so those methods can
    /// run again.
    /// </summary>
    bool b1, b2, bb1, bb2;
    void Start()
    {
        // Both sequences start from the same value so that Update's per-frame increase has a known
        // starting point.
        shui1.GetComponent<Renderer>().material.SetFloat("_Rotation", -0.0525f);
        shui2.GetComponent<Renderer>().material.SetFloat("_Rotation", -0.0525f);
    }
    // Update is called once per frame
    void Update()
    {
        float g;
        float h;
        if (b1)
        {
            // This class only ever writes "man", so the fill ends only when the tag is changed to
            // "kong" from outside.
            if (shaobeishui1.CompareTag("kong"))
            {
                liangtong1.SetActive(false);
                daoshui1.SetActive(false);
                shuizhu1.SetActive(false);
                b1 = false;
                bb1 = true;
            }
            else
            {
                shaobeishui1.tag = "man";
                g = shui1.GetComponent<Renderer>().material.GetFloat("_Rotation");
                // The value rises by 0.025 per second from -0.0525 and is clamped at -0.008475, so
                // it reaches the cap after (0.0525-0.008475)/0.025 ≈ 1.76 s.
                g += Time.deltaTime * 0.025f;
                if ((g > -0.008475f))
                {
                    g = -0.008475f;
                }
                shui1.GetComponent<Renderer>().material.SetFloat("_Rotation", g);
            }
        }
        if (b2)
        {
            if (shaobeishui2.CompareTag("kong"))
            {
                liangtong2.SetActive(false);
                daoshui2.SetActive(false);
                shuizhu2.SetActive(false);
                b2 = false;
                bb2 = true;
            }
            else
            {
                shaobeishui2.tag = "man";
                h = shui2.GetComponent<Renderer>().material.GetFloat("_Rotation");
                // With a rate of 0.02 and a cap of -0.01, the second copy reaches its cap after
                // (0.0525-0.01)/0.02 = 2.125 s.
                h += Time.deltaTime * 0.02f;
                if ((h > -0.01f))
                {
                    h = -0.01f;
                }
                shui2.GetComponent<Renderer>().material.SetFloat("_Rotation", h);
            }
        }
    }
    /// <summary>
    /// Calling this again while b1 is set only re-shows objects that are already visible.
    /// </summary>
    public void jia90ml()
    {
        liangtong1.SetActive(true);
        daoshui1.SetActive(true);
        shuizhu1.SetActive(true);
        b1 = true;
    }
    public void jia80ml()
    {
        liangtong2.SetActive(true);
        daoshui2.SetActive(true);
        shuizhu2.SetActive(true);
        b2 = true;
    }
    public void jiayan10g()
    {
        if (bb1)
        {
            yaoshi1.gameObject.SetActive(true);
            // iTween invokes the "oncomplete" method by name on the target, so the "fun1" string
            // must match the method below.
            iTween.RotateTo
                (
                    yaoshi1, iTween.Hash
                             ("rotation", new Vector3(90, 180, 0),
                             "time", 1.2f, //时间   
                               "oncomplete", "fun1",//完成后调用
                               "oncompletetarget", gameObject//完成对象
                             )
                );
            // Grows yan1 from zero to its current scale over 1 s while yaoshi1 rotates for 1.2 s.
            iTween.ScaleFrom(yan1, iTween.Hash("scale", new Vector3(0, 0, 0), "time", 1, "easetype", iTween.EaseType.linear));
            yan1.SetActive(true);
            daoyan1.gameObject.SetActive(true);
        }
    }
    void fun1()
    {
        yaoshi1.gameObject.SetActive(false);
        // This 3 s shrink fires fun1_1, which ends the bolibang1 path move as well.
        iTween.ScaleTo
        (
            yan1, iTween.Hash
                    (
                       "scale", new Vector3(0, 0, 0),
                       "time", 3, //时间   
                       "oncomplete", "fun1_1",//完成后调用
                       "oncompletetarget", gameObject,//完成对象
                       "easetype", iTween.EaseType.linear
                    )
        );
        daoyan1.gameObject.SetActive(false);
        bolibang1.SetActive(true);
        iTween.MoveTo
        (
            bolibang1, iTween.Hash
                      (
                      "path", iTweenPath.GetPath("p"),
                      "time", 5,
                      "looptype", "none",
                      "speed", 0.5f
                       )
        );
    }
    void fun1_1()
    {
        // The argument-free Stop halts every running iTween, not just this copy's, so it can also
        // cut off copy 2's tweens if they overlap.
        iTween.Stop();
        bolibang1.SetActive(false);
    }
    public void jiayan20g()
    {
        if (bb2)
        {
            yaoshi2.gameObject.SetActive(true);
            // Runs for 2 s, longer than copy 1's 1.2 s, and the ScaleFrom below also lasts 2 s to
            // match it.
            iTween.RotateTo(yaoshi2,
            iTween.Hash(
             "rotation", new Vector3(90, 180, 0),
             "time", 2, //时间   
               "oncomplete", "fun2",//完成后调用
               "oncompletetarget", gameObject));//完成对象
            iTween.ScaleFrom(yan2, iTween.Hash("scale", new Vector3(0, 0, 0), "time", 2, "easetype", iTween.EaseType.linear));
            yan2.SetActive(true);
            daoyan2.gameObject.SetActive(true);
        }
    }
    void fun2()
    {
        yaoshi2.gameObject.SetActive(false);
        daoyan2.gameObject.SetActive(false);
        bolibang2.SetActive(true);
        iTween.MoveTo
        (
            bolibang2, iTween.Hash
                      (
                      "path", iTweenPath.GetPath("p1"),
                      "time", 5,
                      "looptype", "none",
                      "speed", 0.5f,
                      "easetype", iTween.EaseType.linear  //线性渐变
                       )
        );
        // As in fun1, this shrink's completion calls fun2_1, which decides when the bolibang2 path
        // move stops.
        iTween.ScaleTo
        (
            yan2, iTween.Hash
                    (
                       "scale", new Vector3(0, 0, 0),
                       "time", 3, //时间   
                       "oncomplete", "fun2_1",//完成后调用
                       "oncompletetarget", gameObject,//完成对象
                       "easetype", iTween.EaseType.linear
                    )
        );
    }
    void fun2_1()
    {
        // Same scene-wide stop as fun1_1.
        iTween.Stop();
        bolibang2.SetActive(false);
    }
}
