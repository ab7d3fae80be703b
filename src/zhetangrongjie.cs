/*
 * Plays a chained sequence: jiatang tips yaoshao over one second while daoyan shows, fun1 then
 * swaps in tang and bolibang, and fun2 ends everything.
 */
using UnityEngine;

public class zhetangrongjie : MonoBehaviour
{
    public Transform yaoshao;
    public ParticleSystem daoyan;
    public GameObject tang;
    public GameObject bolibang;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void jiatang()
    {
        yaoshao.gameObject.SetActive(true);

        iTween.RotateTo(yaoshao.gameObject, iTween.Hash("rotation", new Vector3(90, 180, 0), "time", 1f, "oncomplete", "fun1", "oncompletetarget", gameObject));
        daoyan.gameObject.SetActive(true);
    }

    void fun1()
    {
        yaoshao.gameObject.SetActive(false);
        daoyan.gameObject.SetActive(false);
        tang.SetActive(true);

        bolibang.SetActive(true);
        iTween.MoveTo(bolibang, iTween.Hash("path", iTweenPath.GetPath("jiuqiubianhua2"), "time", 5f, "looptype", "pingpong", "looptimes", 0.5f));

        // tang shrinks to zero over 7.5 seconds, longer than the 5-second path, and its completion
        // calls fun2.
        iTween.ScaleTo(tang, iTween.Hash("scale", new Vector3(0, 0, 0), "time", 7.5f,
  "oncomplete", "fun2", "oncompletetarget", gameObject, "islocal",
  iTween.EaseType.linear));

    }
    void fun2()
    {
        // With no arguments this stops every iTween in the scene, including bolibang's movement.
        iTween.Stop();
    }
}
