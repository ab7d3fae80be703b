/*
 * Runs a staged liquid animation and two drop-in props. Public triggers set flags that Update
 * reads each frame: jashui ramps shui2's _Cutoff and both liquids' _HeightFactor to 0.08, then
 * jiayou raises shui2 to 0.11 and starts color fades. jiayou is ignored until the first ramp
 * reaches 0.08, so the calls must come in that order.
 */
using UnityEngine;

public class tedeshengxiutiaojiandetanjiu : MonoBehaviour
{
    public Transform shui1;
    public Transform shui2;
    public GameObject mianhua, saizi;
    public Transform ding1, ding2, ding3;
    public Material mat;
    bool b1, bb1;
    bool b2, bb2;
    bool b3;
    public float h1;
    public float h2;
    private void Start()
    {
        Debug.Log(shui1.GetComponent<Renderer>().material.GetFloat("_Cutoff"));
        Debug.Log(shui1.GetComponent<Renderer>().material.GetFloat("_HeightFactor"));

        // Zeroing these after the log calls makes both ramps start from empty, so the timings in
        // Update hold.
        shui1.GetComponent<Renderer>().material.SetFloat("_HeightFactor", 0);
        shui2.GetComponent<Renderer>().material.SetFloat("_Cutoff", 0);
        shui2.GetComponent<Renderer>().material.SetFloat("_HeightFactor", 0);
    }
    private void Update()
    {
        float t;
        float t2;
        if (b1)
        {
            t = shui2.GetComponent<Renderer>().material.GetFloat("_Cutoff");
            // At 0.03 per second the ramp from 0 hits the 0.08 cap in about 2.7 seconds, and the
            // clamp clears b1 so it stops.
            t += Time.deltaTime * 0.03f;
            if (t > 0.08f)
            {
                t = 0.08f;
                b1 = false;
            }
            shui2.GetComponent<Renderer>().material.SetFloat("_Cutoff", t);
            shui2.GetComponent<Renderer>().material.SetFloat("_HeightFactor", t);
            shui1.GetComponent<Renderer>().material.SetFloat("_HeightFactor", t);
        }
        if (b2)
        {
            t2 = shui2.GetComponent<Renderer>().material.GetFloat("_HeightFactor");
            // From 0.08, rising at 0.04 per second reaches 0.11 in about 0.75 seconds.
            t2 += Time.deltaTime * 0.04f;
            if (t2 > 0.11f)
            {
                t2 = 0.11f;
                b2 = false;
                bb2 = true;
                bb1 = true;
            }
            shui2.GetComponent<Renderer>().material.SetFloat("_HeightFactor", t2);
        }

        if (bb1)
        {
            bb1 = false;
            // bb1 is cleared first, so these 20-second fades start only once.
            iTween.ColorTo(ding1.gameObject, new Color(0, 0, 0, 1f), 20);
            iTween.ColorTo(shui1.gameObject, mat.color, 20);
        }
    }
    public void jashui()
    {
        b1 = true;
    }
    public void jiayou()
    {
        if(shui2.GetComponent<Renderer>().material.GetFloat("_HeightFactor") < 0.08f)
        {
            return;
        }
        b2 = true;
    }
    public void jiaganzhaoji()
    {
        Vector3 position = new Vector3(mianhua.transform.position.x, mianhua.transform.position.y + 0.1f, mianhua.transform.position.z);

        mianhua.SetActive(true);
        // MoveFrom starts mianhua 0.1 higher and brings it down to its place over one second, then
        // calls fun1 on this object to drop saizi the same way.
        iTween.MoveFrom(mianhua, iTween.Hash("position", position, "time", 1, "oncomplete", "fun1", "oncompletetarget", gameObject));
    }
    void fun1()
    {
        Vector3 position = new Vector3(saizi.transform.position.x, saizi.transform.position.y + 0.05f, saizi.transform.position.z);
        saizi.SetActive(true);
        iTween.MoveFrom(saizi, position, 1);

    }
}
