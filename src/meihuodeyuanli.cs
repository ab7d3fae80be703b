/*
 * Plays a staged reaction. kaishi moves the beaker and two objects along named iTween paths and
 * tips the beaker. The beaker tween's onstart callback starts the stages. In Update, flags b1, b2
 * and b3 pass control on in turn: the liquid rises to one height, NaCo3 gives way to HCl, it rises
 * further, HCl gives way to bubbles, and one flame shrinks out. Flag b shrinks a second flame at
 * the same time.
 */
using UnityEngine;

public class meihuodeyuanli : MonoBehaviour
{
    public GameObject shaobei1;
    public GameObject nazhu1, nazhu2, nazhu3, qipao;
    public ParticleSystem huomiao1, huomiao3;
    public GameObject HCl, NaCo3;
    public Transform rongye;
    bool b = false, b1 = false, b2 = false, b3 = false;
    public float h = 0;
    void Start()
    {
        rongye.GetComponent<Renderer>().material.SetFloat("_Position", -0.051f);
    }

    void Update()
    {
        float gaodu1, gaodu2;
        // From -0.051 at 0.01/s this stage takes about 1.35 s to reach -0.0375.
        if (b1)
        {
            gaodu1 = rongye.GetComponent<Renderer>().material.GetFloat("_Position");
            gaodu1 += Time.deltaTime * 0.01f;
            if (gaodu1 >= -0.0375f)
            {
                gaodu1 = -0.0375f;
                b1 = false;
                NaCo3.SetActive(false);
                HCl.SetActive(true);
                // Because the b2 block comes after this one, it runs in the same frame and reads
                // the height just written.
                b2 = true;
            }
            rongye.GetComponent<Renderer>().material.SetFloat("_Position", gaodu1);
        }
        if (b2)
        {
            gaodu2 = rongye.GetComponent<Renderer>().material.GetFloat("_Position");
            gaodu2 += Time.deltaTime * 0.01f;
            // The second rise from -0.0375 to -0.025 takes about 1.25 s.
            if (gaodu2 >= -0.025f)
            {
                gaodu2 = -0.025f;
                b2 = false;
                HCl.SetActive(false);
                qipao.SetActive(true);
                b3 = true;
            }
            rongye.GetComponent<Renderer>().material.SetFloat("_Position", gaodu2);
        }
        if (b3)
        {
            huomiao3.startSize -= Time.deltaTime * 0.01f;
            // From 0.08 at 0.01/s the flame takes 3.5 s to reach 0.045.
            if (huomiao3.startSize <= 0.045f)
            {
                huomiao3.gameObject.SetActive(false);
                // Restoring 0.08 means the flame starts at that size the next time it is shown.
                huomiao3.startSize = 0.08f;
                b3 = false;
            }
        }
        if (b)
        {
            huomiao1.startSize -= Time.deltaTime * 0.01f;
            if (huomiao1.startSize <= 0.045f)
            {
                huomiao1.gameObject.SetActive(false);
                huomiao1.startSize = 0.08f;
                b = false;
            }
        }
    }
    public void kaishi()
    {
        // The string names pick iTweenPath paths defined in the scene.
        iTween.MoveTo(shaobei1, iTween.Hash("path", iTweenPath.GetPath("4"), "time", 1, "onstart", "fun1", "onstarttarget", this.gameObject));

        iTween.MoveTo(nazhu2, iTween.Hash("path", iTweenPath.GetPath("3"), "time", 1));


        iTween.MoveTo(nazhu3, iTween.Hash("path", iTweenPath.GetPath("2"), "time", 1));

        iTween.RotateTo(shaobei1, new Vector3(0, 0, 180), 1);
    }
    void fun1()
    {
        NaCo3.SetActive(true);
        b1 = true;
        b = true;
    }
}
