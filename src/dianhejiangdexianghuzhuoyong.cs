/*
 * Keeps two static flags that turn on when an object named "28" enters the trigger of the
 * transform referenced by boli or by xiangjiao. Update turns them off again after about 20 and 15
 * seconds. The xiangjiao case also swaps the entering object's material, and it is restored on
 * exit. fun1, fun2 and fun3 chain through iTween oncomplete messages: shake, move back to ysd,
 * then stop the rigidbody.
 */
using UnityEngine;

public partial class dianhejiangdexianghuzhuoyong : MonoBehaviour
{
    /// <summary>
    /// Static, so every instance reads and clears the same flags, while each instance keeps its own
    /// timer.
    /// </summary>
    public static bool mcblb;
    public static bool mcxjb;
    float BTime;
    float XTime;
    public Transform boli;
    public Transform xiangjiao;
    public Material mat1;
    public Material mat2;
    void Start()
    {
        ysd = transform.position;
        dot1 = new Vector3(-0.4f, 0.05f, -0.187f);
        dot2 = new Vector3(-0.3884f, 0.05f, -0.2041f);
    }
    void Update()
    {
        if(mcblb==true)
        {
            BTime += Time.deltaTime;
            // A timer only grows while its flag is true, and it drops back to 0 on the first frame
            // after the flag clears.
            if(BTime>20)
            {
                mcblb = false;
            }
        }
        else
        {
            BTime = 0;
        }
        if(mcxjb==true)
        {
            XTime += Time.deltaTime;
            if(XTime>15)
            {
                mcxjb= false;
            }
        }
        else
        {
            XTime = 0;
        }
    }
    private void OnTriggerEnter(Collider other)
    {
        if (other.name=="28")
        {
            if(transform== boli)
            {
                mcblb = true;
            }
            if(transform==xiangjiao)
            {
                mcxjb = true;
                other.gameObject.GetComponent<Renderer>().material = mat1;
            }
        }
    }
    private void OnTriggerExit(Collider other)
    {
        if (other.name == "28")
        {
            // Restores mat2 whenever "28" leaves, whichever of the two transforms this is.
            other.gameObject.GetComponent<Renderer>().material = mat2;
        }
    }
    private void fun1()
    {
        // Shakes for 3 seconds, then iTween sends fun2, which moves back to ysd over 1 second and
        // then sends fun3.
        iTween.ShakePosition(gameObject, iTween.Hash("amount", new Vector3(0.01f, 0f, 0.05f), "time", 3, "oncomplete", "fun2"));
    }
    private void fun2()
    {
        iTween.MoveTo(gameObject, iTween.Hash("position", ysd, "time", 1f, "oncomplete", "fun3"));
    }
    private void fun3()
    {
        transform.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 0);
    }
}
