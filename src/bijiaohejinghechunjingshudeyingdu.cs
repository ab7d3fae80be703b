/*
 * Runs four short animations, each started by one public method. Each method puts one of four dot
 * objects at a fixed start point, shows it, hides one metal object and tweens the dot 0.05 units
 * along x. The tween's onstart callback (fun1 to fun4) hides the dot and shows the metal again,
 * and iTween calls it as the motion begins. Two of the methods also reveal a scratch mark, and
 * Update keeps two transforms glued to the second and third dots.
 */
using UnityEngine;

public class bijiaohejinghechunjingshudeyingdu : MonoBehaviour
{
    public Transform cvydot1, cuydot2;
    public GameObject dot1, dot2, dot3, dot4;
    public GameObject huahen1, huahen2;
    public GameObject jinshu1, jinshu2, jinshu3,jinshu4;

    void Start()
    {

    }

    void Update()
    {
        cvydot1.position = dot2.transform.position;
        cuydot2.position = dot3.transform.position;
    }

    public void tongkehuangtong()
    {
        // Resetting the start point lets the animation be replayed; the tween covers 0.05 units in
        // 2 s at a constant 0.025 units/s.
        dot1.transform.position = new Vector3(-0.3542132f, 0.006f, 0);
        dot1.SetActive(true);
        jinshu2.SetActive(false);
        iTween.MoveTo(dot1, iTween.Hash("position", new Vector3(-0.3042132f, 0.006f, 0), "time", 2f, "onstart", "fun1", "onstarttarget", this.gameObject, "easetype", iTween.EaseType.linear));
    }

    void fun1()
    {
        dot1.SetActive(false);
        jinshu2.SetActive(true);
    }

    public void huangtongketong()
    {
        dot2.transform.position = new Vector3(-0.173f, 0.006f, 0);
        dot2.SetActive(true);

        jinshu1.SetActive(false);
        // The scratch mark is turned on here and nothing in this class turns it off again.
        huahen1.SetActive(true);

        iTween.MoveTo(dot2, iTween.Hash("position", new Vector3(-0.122999996f, 0.006f, 0), "time", 2f, "onstart", "fun2", "onstarttarget", this.gameObject, "easetype", iTween.EaseType.linear));
    }
    void fun2()
    {
        dot2.SetActive(false);
        jinshu1.SetActive(true);
    }

    public void yinlvhualv()
    {
        dot3.transform.position = new Vector3(0.1226f, 0.006f, 0);
        dot3.SetActive(true);

        jinshu4.SetActive(false);

        huahen2.SetActive(true);

        iTween.MoveTo(dot3, iTween.Hash("position", new Vector3(0.1726f, 0.006f, 0), "time", 2f, "onstart", "fun3", "onstarttarget", this.gameObject, "easetype", iTween.EaseType.linear));
    }

    void fun3()
    {
        dot3.SetActive(false);
        jinshu4.SetActive(true);
    }

    public void lvhuayinlv()
    {
        dot4.transform.position = new Vector3(0.3094f, 0.006f, 0);
        dot4.SetActive(true);

        jinshu3.SetActive(false);
        iTween.MoveTo(dot4, iTween.Hash("position", new Vector3(0.3594f, 0.006f, 0), "time", 2f, "onstart", "fun4", "onstarttarget", this.gameObject, "easetype", iTween.EaseType.linear));
    }

    void fun4()
    {
        dot4.SetActive(false);
        jinshu3.SetActive(true);
    }


}
