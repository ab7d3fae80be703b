/*
 * A one-shot timed sequence: dijia shows diguan and stamps the real time, then Update spawns
 * xiaoguo after 1.05 s, tints rongye while keeping its alpha, and hides diguan once 3 s have
 * passed.
 */
using UnityEngine;

public class pinghongzaisuizhongkuosan : MonoBehaviour
{
    public GameObject diguan;
    public GameObject rongye;
    public Transform xiaoguo;
    bool b, bb, bbb;
    float tmpt;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // The delays use realtimeSinceStartup, so they ignore Time.timeScale; clearing bb makes
        // the spawn happen once.
        if (bb && Time.realtimeSinceStartup - tmpt > 1.05f)
        {
            bb = false;
            Instantiate(xiaoguo, new Vector3(0.0093f, 0.0612f, 0), Quaternion.identity);
            bbb = true;
        }
        if (bbb)
        {
            float a = rongye.GetComponent<Renderer>().material.color.a;
            iTween.ColorTo(rongye, new Color(0.3f, 0.0f, 0.1f, a), 10f);
            if (Time.realtimeSinceStartup - tmpt > 3)
            {
                diguan.SetActive(false);
            }
        }
    }
    public void dijia()     //剂量按下效果
    {
        // b is never cleared, so only the first call starts the sequence and later calls return at
        // once.
        if (b)
        {
            return;
        }
        tmpt = Time.realtimeSinceStartup;
        diguan.SetActive(true);
        b = true;
        bb = true;
    }
}
