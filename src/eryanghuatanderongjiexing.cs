/*
 * Runs a timed sequence. kaishi fills shui by raising its material's _Amount in Update. When the
 * fill is done, a chain of iTween callbacks moves pinggai and shakes pingzi. The chain ends by
 * starting a MegaBubble shrink, which Update also drives.
 */
using UnityEngine;

public class eryanghuatanderongjiexing : MonoBehaviour {
    public GameObject shaobei;
    public GameObject shuizhu;
    public GameObject pinggai;
    public GameObject shui;
    public GameObject pingzi;
    public GameObject shaobeidan;
    public MegaBubble mb;

    private bool b;
    private bool bb;
    void Start () {
        // Sets the starting level for the fill. At 0.01 per second, rising from -0.07 to the -0.02
        // cap takes 5 seconds.
        shui.GetComponent<Renderer>().material.SetFloat("_Amount", -0.07f);
    }
  
	
	void Update () {
        if (bb)
        {
            // The shrink runs at 0.05 per second until the radius reaches -0.19 or less.
            mb.radius -= Time.deltaTime*0.05f;
       
            if(mb.radius <= -0.19f)
            {
                bb = false;
            }

            // This drift still runs on the frame that clears bb, because the radius check comes
            // first.
            pinggai.transform.position = new Vector3(pinggai.transform.position.x - Time.deltaTime * 0.001f, pinggai.transform.position.y - Time.deltaTime * 0.001f, pinggai.transform.position.z);
        }
        if (b)
        {
            float a = shui.GetComponent<Renderer>().material.GetFloat("_Amount");
            shaobeidan.transform.tag = "1";
            a += Time.deltaTime * 0.01f;
            // The level is clamped at -0.02 before it is written back, so it never passes the cap.
            if (a > -0.02f)
            {
                a = -0.02f;
                b = false;
                // fun1 waits for this 1-second path tween, so the lid moves before the bottle
                // rises.
                iTween.MoveTo(pinggai, iTween.Hash("path", iTweenPath.GetPath("pinggai"), "time", 1f, "oncomplete", "fun1", "oncompletetarget", this.gameObject));
                shaobei.SetActive(false);
                shuizhu.SetActive(false);
            }
            shui.GetComponent<Renderer>().material.SetFloat("_Amount",a); 
        }
    }
   public void kaishi()
    {
        shaobei.SetActive(true);
        b = true;
        shuizhu.SetActive(true);
        shaobeidan.transform.tag = "1";
    }
    void fun1()
    {
        Vector3 pos = pingzi.transform.position;
        // The bottle rises 0.1 units from wherever it is when the lid's path ends.
        pos = pos + new Vector3(0, 0.1f, 0);
        iTween.MoveTo(pingzi, iTween.Hash("position", pos, "time", 1, "oncomplete", "fun2", "oncompletetarget", this.gameObject));
    }
    void fun2()
    {
        iTween.ShakeRotation( pingzi , iTween.Hash("amount", new Vector3(0, 0,30),"time",1.5f, "oncomplete", "fun3", "oncompletetarget", this.gameObject));
    }
    void fun3()
    {
        // bb is set last, so the gizmo values are already in place on the first shrinking frame.
        mb.gizmoScale = new Vector3(1, 2, 1);
        mb.gizmoPos = new Vector3(0, 0.15f, 0);
        bb = true;
    }
}
