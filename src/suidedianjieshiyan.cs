/*
 * Sets the experiment's particle effects each frame from the poses of three transforms. kaiguan's
 * Z angle switches the lower bubbles and the slow fade of the two liquids, and the X angles of
 * Oshuifa and Hshuifa switch the top bubbles. Each flame also needs a flag that is set only when
 * an iTween slide of MuTiao completes. A zhengji slide must finish before Mhuomiao can show, and a
 * finished fuji slide arms Hhuomiao.
 */
using UnityEngine;

public class suidedianjieshiyan : MonoBehaviour
{
    public Transform Oshui, Hshui, kaiguan, Oshuifa, Hshuifa, MuTiao;
    public ParticleSystem Oqipao, Hqipao, Hhuomiao, Mhuomiao, topqipaoH, topqipaoO;

    private bool b1, b2, b3, b4, b5;

    // Use this for initialization
    void Start()
    {
        Oshui.GetComponent<Renderer>().material.SetFloat("_Glossiness", 0.11f);
        Hshui.GetComponent<Renderer>().material.SetFloat("_Glossiness", 0.11f);
    }

    // Update is called once per frame
    void Update()
    {
        // Hysteresis: above 24 degrees turns bubbling off, below 1 turns it on, and angles in
        // between keep the last state.
        if (kaiguan.rotation.eulerAngles.z > 24f)
        {
            b1 = false;
        }
        else if (kaiguan.rotation.eulerAngles.z < 1)
        {
            b1 = true;
        }
        Oqipao.gameObject.SetActive(b1);
        Hqipao.gameObject.SetActive(b1);
        if (b1)
        {
            float a = Hshui.GetComponent<Renderer>().material.GetFloat("_Glossiness");
            float c = Oshui.GetComponent<Renderer>().material.GetFloat("_Glossiness");
            c -= Time.deltaTime * 0.0025f;
            a -= Time.deltaTime * 0.005f;
            // Starting at 0.11, Hshui reaches -0.11 after 44 s; by then Oshui has lost 0.11 and is
            // set to 0, and the lifetimes have shrunk by about 10 s and 5 s.
            if (a <= -0.11f)
            {
                a = -0.11f;
                c = 0;
            }
            else
            {
                Hqipao.startLifetime -= Time.deltaTime * 0.22727f;
                Oqipao.startLifetime -= Time.deltaTime * 0.113636f;
            }
            Hshui.GetComponent<Renderer>().material.SetFloat("_Glossiness", a);
            Oshui.GetComponent<Renderer>().material.SetFloat("_Glossiness", c);
        }
        if (Oshuifa.rotation.eulerAngles.x > 89)
        {
            b2 = false;
        }
        else
        {
            b2 = true;
        }
        if (b2)
        {
            topqipaoO.gameObject.SetActive(true);
        }
        else
        {
            topqipaoO.gameObject.SetActive(false);
        }
        if (Hshuifa.rotation.eulerAngles.x > 89)
        {
            b3 = false;
        }
        else
        {
            b3 = true;
        }
        if (b3)
        {
            topqipaoH.gameObject.SetActive(true);
        }
        else
        {
            topqipaoH.gameObject.SetActive(false);
            // Closing the H valve disarms Hhuomiao, so it reappears only after another fuji slide
            // completes.
            b5 = false;
        }
        if (b4 && b2)
        {
            Mhuomiao.gameObject.SetActive(true);
        }
        else
        {
            Mhuomiao.gameObject.SetActive(false);
        }
        if (b5 && b3)
        {
            Hhuomiao.gameObject.SetActive(true);
        }
        else
        {
            Hhuomiao.gameObject.SetActive(false);
        }
    }

    public void zhengji()   //整机滑动打开====讲解
    {
        iTween.MoveTo(MuTiao.gameObject, iTween.Hash("position", new Vector3(-0.008f, 0.323f, 0.009f), "time", 0.5f, "onComplete", "fun1", "oncompletetarget", gameObject));

    }
    void fun1()
    {
        b4 = true;
    }
    public void fuji()   //整机滑动关闭
    {
        iTween.MoveTo(MuTiao.gameObject, iTween.Hash("position", new Vector3(-0.1f, 0.323f, 0.009f), "time", 1f, "onComplete", "fun2", "oncompletetarget", gameObject));
        // Cleared at once rather than on completion, so Mhuomiao goes out as soon as the slide
        // starts.
        b4 = false;
    }
    void fun2()
    {
        b5 = true;
    }
}
