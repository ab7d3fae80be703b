/*
 * Runs two scripted animation sequences and the per-frame effects they trigger. mutanjianyan
 * starts a chain of iTween tweens in which each oncomplete callback starts the next step. Its last
 * step, mtjy7, re-shows daoshui's parent and sets b5 and b4, and Update then reacts to daoshui's
 * tag. tiesijianyan starts the second chain: fun1 sets b1, Update raises huocai's _Fade until it
 * starts a tween on go, and that tween's callback fun2 sets b2 so Update raises tiesi's _Fade.
 * iTween finds callbacks by name on this gameObject, so renaming one breaks its chain.
 */
using UnityEngine;
using UnityEngine.UI;
using Valve.VR.InteractionSystem;

public partial class yangqidexingzhi : MonoBehaviour
{
    public Transform shui1;
    public Transform shui2;
    public Transform daoshui;
    public GameObject ganguoqian;
    public GameObject mutan;
    public GameObject bolipian1;
    public GameObject bolipian2;

    public GameObject jiqiping1;
    public GameObject shuizhu;
    public GameObject mutanhuo;
    public GameObject go;

    public GameObject xiaoguo;
    public GameObject ranshao;
    public Transform huocai;
    public Transform tiesi;
    public Transform huocaitou;

    bool b;
    bool b1;
    bool b2;
    bool b3;
    bool b4;
    bool b5;
    bool b6;
    Color yscolor;
    
    void Start()
    {
        shui2.GetComponent<Renderer>().material.SetFloat("_Fade", 0.025f);
        tiesi.GetComponent<Renderer>().material.SetFloat("_Fade", 0);
        // Only the z of this saved position is reused, when Update moves xiaoguo.
        ysxiaoguo = xiaoguo.transform.position;
        yscolor = huocaitou.GetComponent<Renderer>().material.color ;
    }
    void Update()
    {
        // b5 comes from mtjy7, so the tag changes one frame after the chain ends.
        if (b5)
        {
            daoshui.tag = "shui";
            b5 = false;
        }
        if (daoshui.CompareTag("shuitongdian"))
        {
            shuizhu.SetActive(false);
            // b4 makes this block run once per mutanjianyan chain, even if the tag stays set.
            if (b4)
            {
                b4 = false;
                daoshui.parent.gameObject.SetActive(false);
                jiqiping1.transform.Translate(new Vector3(0, 0.08f, 0));
                iTween.ShakeRotation(jiqiping1, new Vector3(0, 0, 20), 3);
                b6 = true;
            }
        }
        if (b6)
        {
            // The alpha is read back from the material, so the ramp resumes from its current
            // value; starting from 0 at 0.2 per second, it reaches the 0.7 cap in 3.5 seconds.
            float hl = shui1.GetComponent<Renderer>().material.GetColor("_Color").a;
            Debug.Log(hl);
            hl += Time.deltaTime * 0.2f;
            if (hl >= 0.7f)
            {
                hl = 0.7f;
                b6 = false;
            }
            shui1.GetComponent<Renderer>().material.SetColor("_Color", new Color(0.9f, 0.9f, 0.9f, hl));
        }
        if (daoshui.CompareTag("shui"))
        {
            if (!shuizhu.activeSelf)
            {
                shuizhu.SetActive(true);
            }
            // This fade has no cap and keeps growing by 0.03 per second while the tag is "shui".
            float shuifafang = shui1.GetComponent<Renderer>().material.GetFloat("_Fade");
            shui1.GetComponent<Renderer>().material.SetFloat("_Fade", shuifafang+Time.deltaTime*0.03f);
        }
        if (b1)
        {
            float huocaisetfloat = huocai.GetComponent<Renderer>().material.GetFloat("_Fade");
            huocaisetfloat += Time.deltaTime * 0.01f;
            // Starting from 0 at 0.01 per second, the cap is reached after 2 seconds; clearing b1
            // here makes the MoveTo start only once.
            if (huocaisetfloat >= 0.02f)
            {
                huocaisetfloat = 0.02f;
                b1 = false;
                iTween.MoveTo(go, iTween.Hash("position", new Vector3(go.transform.position.x, -0.033f, go.transform.position.z), "time", 0.5f, "oncomplete", "fun2", "oncompletetarget", this.gameObject));
            }
            huocai.GetComponent<Renderer>().material.SetFloat("_Fade", huocaisetfloat);
            // xiaoguo rises by the fade value and shifts left by fade times tan 15°; at 0.02 that
            // gives x ≈ 0.415 - 0.0054 = 0.4096 and y = 0.295.
            xiaoguo.transform.position = new Vector3(0.415f - huocaisetfloat * Mathf.Tan(15 * Mathf.Deg2Rad), 0.275f + huocaisetfloat, ysxiaoguo.z);
        }
        if (b2)
        {
            float tiesifafang = tiesi.GetComponent<Renderer>().material.GetFloat("_Fade");
            tiesifafang += Time.deltaTime * 0.01f;
            // The 0.05 cap takes 5 seconds at this rate, leaving ranshao at about x 0.3916, y 0.1.
            if (tiesifafang >= 0.05f)
            {
                b2 = false;
                tiesifafang = 0.05f;
                b3 = true;
            }
            tiesi.GetComponent<Renderer>().material.SetFloat("_Fade", tiesifafang);
            ranshao.transform.position = new Vector3(0.405f - tiesifafang * Mathf.Tan(15 * Mathf.Deg2Rad), 0.05f + tiesifafang, 0);
        }
    }
    public void mutanjianyan()
    {
        iTween.MoveTo(ganguoqian, iTween.Hash("position", new Vector3(-0.222f, 0.263f, 0), "time", 1f, "oncomplete", "mtjy1", "oncompletetarget", this.gameObject));
    }
    void mtjy1()
    {
        iTween.ColorTo(mutan, iTween.Hash("color", new Color(0.9f, 0.1f, 0.1f, 1), "time", 1f, "oncomplete", "mtjy2", "oncompletetarget", this.gameObject));
    }
    void mtjy2()
    {
        iTween.MoveTo(ganguoqian, iTween.Hash("position", new Vector3(0.023f, 0.337f, 0), "time", 0.5f, "oncomplete", "mtjy3", "oncompletetarget", this.gameObject));
    }
    void mtjy3()
    {
        iTween.MoveTo(bolipian1, iTween.Hash("position", new Vector3(bolipian1.transform.position.x + 0.08f, bolipian1.transform.position.y, bolipian1.transform.position.z), "time", 0.5f, "oncomplete", "mtjy4", "oncompletetarget", this.gameObject));
    }
    void mtjy4()
    {
        bolipian1.SetActive(false);
        // This move has no callback, so the chain goes on when the 0.2-second color tween ends,
        // and the 2-second move overlaps mtjy5.
        iTween.MoveTo(ganguoqian, iTween.Hash("position", new Vector3(0.023f, 0.169f, 0), "time", 2f));
        iTween.ColorTo(mutan, iTween.Hash("color", new Color(0.9f, 0.1f, 0.1f, 0.5f), "time", 0.2f, "oncomplete", "mtjy5", "oncompletetarget", this.gameObject));
    }
    void mtjy5()
    {
        mutanhuo.SetActive(true);
        // The chain waits the full 5 seconds of shrinking before mtjy6 runs.
        iTween.ScaleTo(mutan, iTween.Hash("scale", new Vector3(0, 0, 0), "time", 5, "oncomplete", "mtjy6", "oncompletetarget", this.gameObject));
    }
    void mtjy6()
    {
        iTween.MoveTo(ganguoqian, iTween.Hash("position", new Vector3(0.023f, 0.337f, 0), "time", 1f, "oncomplete", "mtjy7", "oncompletetarget", this.gameObject));
    }
    void mtjy7()
    {
        ganguoqian.SetActive(false);
        daoshui.parent.gameObject.SetActive(true);
        b5 = true;
        b4 = true;
        mutanhuo.SetActive(false);
    }

    public void tiesijianyan()
    {
        xiaoguo.SetActive(true);
        // Forcing opaque black first means the fade to alpha 0 always starts from the same value.
        huocaitou.GetComponent<Renderer>().material.color = new Color(0, 0, 0, 1);
        iTween.ColorTo(huocaitou.gameObject, iTween.Hash("color", new Color(0, 0, 0, 0), "time", 1, "oncomplete", "fun1", "oncompletetarget", this.gameObject));
    }
    void fun1()
    {
        b1 = true;
        iTween.MoveTo(bolipian2, iTween.Hash("position", new Vector3(bolipian2.transform.position.x + 0.08f, bolipian2.transform.position.y, bolipian2.transform.position.z), "time", 0.5f));
    }
    void fun2()
    {
        ranshao.SetActive(true);
        xiaoguo.SetActive(false);
        huocai.gameObject.SetActive(false);
        // Update reads _Fade back from the material, so resetting it lets a later run start again
        // from 0.
        huocai.GetComponent<Renderer>().material.SetFloat("_Fade", 0);
        b2 = true;
    }
}
