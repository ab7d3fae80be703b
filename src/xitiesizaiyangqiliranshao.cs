/*
 * Runs a two-stage shader animation. While b1 is set, Update raises a float material property on
 * huocai. While b2 is set, it does the same on tiesi. As each value grows, Update moves xiaoguo or
 * ranshao along a line tilted 15 degrees. dianhuo shows xiaoguo and fades huocaitou, fun1 starts
 * the first stage, and fun2 swaps the objects and starts the second. Each frame reads the value
 * back from the material, so the material itself holds the progress.
 */
using System.Runtime.CompilerServices;
using UnityEngine;

public partial class xitiesizaiyangqiliranshao : MonoBehaviour
{
    public GameObject go;

    public GameObject xiaoguo;

    public GameObject ranshao;

    public Transform huocai;

    public Transform tiesi;

    public Transform huocaitou;

    /// <summary>
    /// b1 and b2 gate the two stages in Update. Each is cleared when its stage hits its cap, and b3
    /// is set when the second stage ends.
    /// </summary>
    private bool b1;

    private bool b2;

    private bool b3;

    private Color yscolor;

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void Start()
    {
        // Starts tiesi's property at zero so the second stage counts up from empty.
        this.tiesi.GetComponent<Renderer>().material.SetFloat(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(30002), 0f);
        this.ysxiaoguo = this.xiaoguo.transform.position;
        this.yscolor = this.huocaitou.GetComponent<Renderer>().material.color;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void Update()
    {
        if (this.b1)
        {
            float huocaiProgress = this.huocai.GetComponent<Renderer>().material.GetFloat(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(30002));
            // At 0.01 per second the 0.02 cap is reached after about 2 seconds.
            huocaiProgress += Time.deltaTime * 0.01f;
            if (huocaiProgress >= 0.02f)
            {
                huocaiProgress = 0.02f;
                this.b1 = false;
                iTween.MoveTo(this.go, iTween.Hash(new object[]
                {
                    vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(29646),
                    new Vector3(this.go.transform.position.x, 0f, this.go.transform.position.z),
                    vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(29666),
                    0.5f,
                    vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(29678),
                    vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(30710),
                    vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(29848),
                    base.gameObject
                }));
            }
            this.huocai.GetComponent<Renderer>().material.SetFloat(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(30002), huocaiProgress);
            // 0.2617994 rad is 15 degrees, whose tangent is about 0.268. At the cap, 0.02 gives x
            // = 0.015 - 0.0054, about 0.0096, and y = 0.28, with z kept from Start.
            this.xiaoguo.transform.position = new Vector3(0.015f - huocaiProgress * Mathf.Tan(0.2617994f), 0.26f + huocaiProgress, this.ysxiaoguo.z);
        }
        if (this.b2)
        {
            float tiesiProgress = this.tiesi.GetComponent<Renderer>().material.GetFloat(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(30002));
            tiesiProgress += Time.deltaTime * 0.01f;
            // Reaches 0.05 after about 5 seconds. The clamped value is still written below, so the
            // last frame lands exactly on the cap.
            if (tiesiProgress >= 0.05f)
            {
                this.b2 = false;
                tiesiProgress = 0.05f;
                this.b3 = true;
            }
            this.tiesi.GetComponent<Renderer>().material.SetFloat(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(30002), tiesiProgress);
            // At the cap ranshao ends near x = -0.0134, y = 0.10, z = 0.
            this.ranshao.transform.position = new Vector3(-tiesiProgress * Mathf.Tan(0.2617994f), 0.05f + tiesiProgress, 0f);
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void dianhuo()
    {
        this.xiaoguo.SetActive(true);
        // Sets an opaque black start so the ColorTo tween below always fades to zero alpha from
        // the same color, whatever the material held before.
        this.huocaitou.GetComponent<Renderer>().material.color = new Color(0f, 0f, 0f, 1f);
        iTween.ColorTo(this.huocaitou.gameObject, iTween.Hash(new object[]
        {
            vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(30548),
            new Color(0f, 0f, 0f, 0f),
            vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(29666),
            1,
            vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(29678),
            vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(30722),
            vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(29848),
            base.gameObject
        }));
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void fun1()
    {
        this.b1 = true;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void fun2()
    {
        this.ranshao.SetActive(true);
        this.xiaoguo.SetActive(false);
        this.huocai.gameObject.SetActive(false);
        // Resets huocai's property to zero while it is hidden, so a later first stage starts from
        // empty again.
        this.huocai.GetComponent<Renderer>().material.SetFloat(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(30002), 0f);
        this.b2 = true;
    }
}
