/*
 * Runs a fixed sequence of animated steps. Each public method starts one step and returns early
 * unless the previous step's iTween oncomplete callback has set its flag. The order is zhuangyao,
 * then saijingsaizi, fangjiqiping, jiare and jieshu. The callbacks are found by name on this
 * GameObject, so renaming zy1, ssz1, jqp1, jr1 to jr3 or js1 to js3 breaks the chain without any
 * compile error.
 */
using UnityEngine;

public class jiarelvsuanjiahemno2zhiquo : MonoBehaviour
{
    public Transform jiaosai, shiguanzhu, yaoshao, jiujingden, jiqiping, yeti, sg_hunhewu, mutou, bolipian, denggai;
    public ParticleSystem qipao, daoyan, huomiao;
    /// <summary>
    /// Stage flags: b1 through b5 are each set by a completion callback and checked by the next
    /// public step. b4 also drives the per-frame level rise in Update.
    /// </summary>
    bool b1, b2, b3, b4, b5;
    // Start is called before the first frame update
    void Start()
    {
        // Lifts denggai 0.08 above its scene position; js1 moves it back down by the same amount.
        denggai.position = new Vector3(denggai.position.x,denggai.position.y + 0.08f,denggai.position.z);
    }
    // Update is called once per frame
    void Update()
    {
        if (b4 == true)
        {
            float led = yeti.GetComponent<Renderer>().material.GetFloat("_Level");
            // Rises by 0.01 per second, so going from 0.07 to the 0.17 cap takes about 10 seconds.
            led += Time.deltaTime * 0.01f;
            // Reaching the cap clamps the level, moves jiqiping back along jiqipingdao1, and
            // clears b4 so this block runs only once; jr3 then sets b5.
            if (led >= 0.17f)
            {
                led = 0.17f;
                b1 = false;
                iTween.MoveTo(jiqiping.gameObject, iTween.Hash("path", iTweenPath.GetPath("jiqipingdao1"), "time", 2, "oncomplete", "jr3", "oncompletetarget", this.gameObject));
                iTween.RotateTo(jiqiping.gameObject, new Vector3(0, 0, 0), 1.5f);
                bolipian.gameObject.SetActive(true);
                qipao.gameObject.SetActive(false);
                b4 = false;
            }
            // This still runs on the capping frame, and the clamped level is written after it.
            qipao.startLifetime -= Time.deltaTime * 0.06f;
            yeti.GetComponent<Renderer>().material.SetFloat("_Level", led);
        }
    }
    public void zhuangyao()
    {
        // While b1 is false this step can be repeated; zy1 sets b1 once the rotation ends.
        if (b1 == false)
        {
            yaoshao.gameObject.SetActive(true);
            iTween.RotateTo(yaoshao.gameObject, iTween.Hash("rotation",new Vector3(0,180,-45),"time", 0.6f, "oncomplete", "zy1", "oncompletetarget", this.gameObject));
            daoyan.gameObject.SetActive(true);
            // Stopping before playing restarts the particles from the beginning on every call.
            daoyan.Stop();
            daoyan.Play();
        }
    }
    void zy1()
    {
        yaoshao.gameObject.SetActive(false);
        sg_hunhewu.gameObject.SetActive(true);
        daoyan.gameObject.SetActive(false);
        b1 = true;
    }
    public void saijingsaizi()
    {
        if (b1 == false)
        {
            return;
        }
        iTween.RotateTo(shiguanzhu.gameObject, iTween.Hash("rotation", new Vector3(0, 270, 0), "time", 0.5f, "oncomplete","ssz1", "oncompletetarget", this.gameObject));
    }
    void ssz1()
    {
        iTween.MoveTo(jiaosai.gameObject, iTween.Hash("position", new Vector3(0.05f, 0.2559f, 0.0005f), "time", 1f, "oncomplete", "ssz1", "oncompletetarget", this.gameObject));
        b2 = true;
    }
    public void fangjiqiping()
    {
        if (b2 == false)
        {
            return;
        }
        // Rotates jiqiping to (180,0,0) while it follows jiqipingdao2; jqp1 then sets b3.
        iTween.MoveTo(jiqiping.gameObject, iTween.Hash("path", iTweenPath.GetPath("jiqipingdao2"), "time", 2, "oncomplete", "jqp1", "oncompletetarget", this.gameObject));
        iTween.RotateTo(jiqiping.gameObject, new Vector3(180, 0, 0),1);
    }
    void jqp1()
    {
        b3 = true;
        bolipian.gameObject.SetActive(false);
    }
    public void jiare()
    {
        if (b3 == false)
        {
            return;
        }
        huomiao.gameObject.SetActive(true);
        // Runs jiare1 in 2 seconds, then jr1 runs jiare2 linearly in 4 seconds; only after both
        // does jr2 set b4.
        iTween.MoveTo(jiujingden.gameObject, iTween.Hash("path", iTweenPath.GetPath("jiare1"), "time", 2, "oncomplete", "jr1", "oncompletetarget", this.gameObject));
    }
    void jr1()
    {
        iTween.MoveTo(jiujingden.gameObject, iTween.Hash("path", iTweenPath.GetPath("jiare2"), "time", 4, "oncomplete", "jr2", "oncompletetarget", this.gameObject, "easetype",iTween.EaseType.linear));
    }
    void jr2()
    {
        iTween.MoveTo(mutou.gameObject, new Vector3(-0.2f, 0.06f, 0), 0.5f);
        b4 = true;
        qipao.gameObject.SetActive(true);
    }
    void jr3()
    {
        b5 = true;
    }
    public void jieshu()
    {
        if (b5 == false)
        {
            return;
        }
        iTween.MoveTo(jiujingden.gameObject, iTween.Hash("position", new Vector3(-0.3f, 0.066f, 0.09f), "time", 1, "oncomplete", "js1", "oncompletetarget", this.gameObject));
    }
    void js1()
    {
        denggai.gameObject.SetActive(true);
        // The target is read from denggai's current position, so each of js1, js2 and js3 moves it
        // 0.08 relative to where the previous move ended.
        iTween.MoveTo(denggai.gameObject, iTween.Hash("position", new Vector3(denggai.position.x, denggai.position.y - 0.08f, denggai.position.z), "time", 0.75f, "oncomplete", "js2", "oncompletetarget", this.gameObject));
    }
    void js2()
    {
        huomiao.gameObject.SetActive(false);
        iTween.MoveTo(denggai.gameObject, iTween.Hash("position", new Vector3(denggai.position.x, denggai.position.y + 0.08f, denggai.position.z), "time", 1, "oncomplete", "js3", "oncompletetarget", this.gameObject));
    }
    void js3()
    {
        iTween.MoveTo(denggai.gameObject, iTween.Hash("position", new Vector3(denggai.position.x, denggai.position.y - 0.08f, denggai.position.z), "time", 1));
    }
}
