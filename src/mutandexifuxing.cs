/*
 * Runs two iTween callback chains. djhms shows diguan for 1 second, then fades ry to m2's color
 * and sets b1. jrmt does nothing until b1 is set. After that it sends mutan1, mutan2 and mutan3
 * one by one along the "mutan" path. It then lifts, shakes and lowers zxp, and fades ry to m1's
 * color over 3 seconds.
 */
using UnityEngine;

public class mutandexifuxing : MonoBehaviour 
{
    public GameObject mutan1;
    public GameObject mutan2;
    public GameObject mutan3;
    public GameObject zxp;
    public GameObject diguan;

    public Transform ry;
    public Material m1;
    public Material m2;

    private bool b1;   
    private bool b2;
        
    void Start()
    {
        ry.GetComponent<Renderer>().material.SetFloat("_Amount",-0.02f); 
    }
     
    void Update()
    {

    }
   public void djhms()
    {
        diguan.SetActive(true);
        // Tweening to its own position makes this a 1-second pause, with diguan visible, before
        // djhms1 runs.
        iTween.MoveTo(diguan, iTween.Hash("position", diguan.transform.position,"time",1, "oncomplete", "djhms1", "oncompletetarget", this.gameObject));
    }
    void djhms1()
    {
        diguan.SetActive(false);
        iTween.ColorTo(ry.gameObject, iTween.Hash("color", m2.color, "time", 1, "oncomplete", "djhms2", "oncompletetarget", this.gameObject));
    }
    void djhms2()
    {
        b1 = true;
    }
    public void jrmt()
    {
        // b1 is set only at the end of the djhms chain and is never cleared, so jrmt works only
        // after that chain has finished once.
        if (!b1)
        {
            return;
        }
        iTween.MoveTo(mutan1, iTween.Hash("path", iTweenPath.GetPath("mutan"),"time",1, "oncomplete", "jrmt1", "oncompletetarget", this.gameObject));
    }
    void jrmt1()
    {
        // Each piece starts only when the previous 1-second path tween completes, so the three
        // pieces take 3 seconds in total.
        iTween.MoveTo(mutan2, iTween.Hash("path", iTweenPath.GetPath("mutan"), "time", 1, "oncomplete", "jrmt2", "oncompletetarget", this.gameObject)); 
    }
    void jrmt2()
    {
        iTween.MoveTo(mutan3, iTween.Hash("path", iTweenPath.GetPath("mutan"), "time", 1, "oncomplete", "jrmt3", "oncompletetarget", this.gameObject));
    }
    void jrmt3()
    {
        iTween.MoveTo(zxp, iTween.Hash("position", zxp.transform.position+new Vector3(0,0.1f,0), "time", 0.5f, "oncomplete", "jrmt4", "oncompletetarget", this.gameObject));
    }
    void jrmt4()
    {
        iTween.ShakeRotation(zxp, iTween.Hash("amount",new Vector3(0,0,20),"time",1, "oncomplete", "jrmt5", "oncompletetarget", this.gameObject));    
    }
    void jrmt5()
    {
        // The shake only changes rotation, so this lowers zxp by the same 0.1 units it was lifted
        // in jrmt3.
        iTween.MoveTo(zxp, iTween.Hash("position", zxp.transform.position + new Vector3(0, -0.1f, 0), "time", 0.5f, "oncomplete", "jrmt6", "oncompletetarget", this.gameObject));
    }
    void jrmt6()
    {
        // No callback follows, so this 3-second fade to m1's color ends the sequence.
        iTween.ColorTo(ry.gameObject, iTween.Hash("color", m1.color, "time", 3));
    }
}
