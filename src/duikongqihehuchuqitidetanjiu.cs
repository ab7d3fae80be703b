/*
 * Animates a gas collection and testing experiment by chaining iTween moves and rotations of glass
 * plates, jars, sticks and arrows. Public methods start each stage. Completion callbacks named in
 * the "OnComplete" entries then run the following steps on this object. Some callbacks set bool
 * flags, and Update then advances shader fill rates, colour alphas and particle lifetime each
 * frame until a limit is reached, clears the flag and fires the next action. The jar 1 collection
 * chain ends by starting the jar 2 chain, so the two jars fill one after the other.
 */
using UnityEngine;

public partial class duikongqihehuchuqitidetanjiu : MonoBehaviour
{
    public GameObject bolip1;
    public GameObject bolip2;
    public GameObject bolip3;
    public GameObject bolip4;

    public GameObject ylg;


    public GameObject mutiao;

    public GameObject dgkq;

    public GameObject dghcqt;
    public GameObject gzbolip;

    public GameObject mutiao2;

    //调控气装置1
    public Transform jiqiping1;
    public Transform jiqiping2;
    public Transform jiqiping3;
    public Transform jiqiping4;
    public Transform jiantou;

    public Transform shui1;
    public Transform shui2;
    public Transform shskq;
    public Transform shshcqt;
    public Transform jiantou2;

    public ParticleSystem qipao;

    /// <summary>
    /// Direction sign, either 1 or -1, multiplied into both the deltz step and the arrow steps so
    /// they reverse together.
    /// </summary>
    private int flg = 1;

    /// <summary>
    /// Accumulated arrow offset, used only to decide when flg flips.
    /// </summary>
    float deltz;

    /// <summary>
    /// Set by hcqt6 and hcqt2_4 and cleared by Update once the matching water fill reaches 0.17.
    /// </summary>
    bool bljiqiping1;
    bool bljiqiping2;

    /// <summary>
    /// blshsykq and blshsyhcqt are set by the shsy methods and cleared by Update at their fill
    /// limits; blshsyhcqt2 then drives the alpha fade-in.
    /// </summary>
    bool blshsykq;
    bool blshsykq2;

    bool blshsyhcqt;
    bool blshsyhcqt2;
    bool blgzbolip;
    // Use this for initialization

    void Start()
    {
        // Water starts empty so the collection stage can raise it from zero.
        shui1.GetComponent<Renderer>().material.SetFloat("_FillRate", 0);
        shui2.GetComponent<Renderer>().material.SetFloat("_FillRate", 0);
        // Saved start positions, which hcqt7 and hcqt2_5 use to put the jars back.
        ysjiqiping1 = jiqiping1.position;
        ysjiqiping2 = jiqiping2.position;

    }


    // Update is called once per frame
    void Update()
    {
        float a;
        float b;
        float c;
        float d;

        if (bljiqiping1)
        {
            a = shui1.GetComponent<Renderer>().material.GetFloat("_FillRate");
            // At 0.01 per second the cap of 0.17 is reached after about 17 seconds.
            a += Time.deltaTime * 0.01f;
            if (a > 0.17f)
            {
                a = 0.17f;
                bljiqiping1 = false;
                ylg.SetActive(false);
                bolip1.SetActive(true);
                // hcqt7 returns jar 1 and then starts the jar 2 sequence.
                iTween.MoveTo(jiqiping1.gameObject, iTween.Hash(
                "position", new Vector3(jiqiping1.position.x, 0.35f, jiqiping1.position.z), "OnComplete", "hcqt7", "time", 2f,
                "oncompletetarget", this.gameObject));
            }
            shui1.GetComponent<Renderer>().material.SetFloat("_FillRate", a);
            // a is reused for the bubble lifetime, which hcqt6 resets to 1; at 0.09 per second it
            // hits the zero clamp after about 11.1 seconds, before the fill finishes.
            a = qipao.startLifetime;
            a -= Time.deltaTime * 0.09f;
            if (a <= 0)
            {
                a = 0;
            }
            qipao.startLifetime = a;
        }
        if (bljiqiping2)
        {
            b = shui2.GetComponent<Renderer>().material.GetFloat("_FillRate");
            b += Time.deltaTime * 0.01f;
            if (b > 0.17f)
            {
                b = 0.17f;
                bljiqiping2 = false;
                ylg.SetActive(false);
                bolip2.SetActive(true);
                // hcqt2_5 only returns jar 2, so this is the last step of the collection chain.
                iTween.MoveTo(jiqiping2.gameObject, iTween.Hash(
                "position", new Vector3(jiqiping2.position.x, 0.35f, jiqiping2.position.z), "OnComplete", "hcqt2_5", "time", 2f,
                "oncompletetarget", this.gameObject));
            }
            shui2.GetComponent<Renderer>().material.SetFloat("_FillRate", b);
            b = qipao.startLifetime;
            b -= Time.deltaTime * 0.09f;
            if (b <= 0)
            {
                b = 0;
            }
            qipao.startLifetime = b;
        }

        // flg starts at 1, so the arrows move from the first frame; deltz is clamped to ±0.05 and
        // flips flg at each end, so the arrows bob between the two limits.
        deltz += Time.deltaTime * flg * 0.25f;
        if (deltz >= 0.05f)
        {
            deltz = 0.05f;
            flg = -1;
        }
        if (deltz <= -0.05f)
        {
            deltz = -0.05f;
            flg = 1;
        }
        // jiantou moves by the same per-frame step as deltz, so it swings about 0.05 either side
        // of its start; each half swing takes 0.4 seconds.
        jiantou.localPosition = new Vector3(jiantou.localPosition.x, jiantou.localPosition.y + Time.deltaTime * flg * 0.25f, jiantou.localPosition.z);
        // Same timing as jiantou but with a step 200 times larger, giving a swing of about 10
        // units.
        jiantou2.localPosition = new Vector3(jiantou2.localPosition.x, jiantou2.localPosition.y + Time.deltaTime * flg * 50, jiantou2.localPosition.z);

        //实时沙漏
        if (blshsykq)
        {
            c = shskq.GetComponent<Renderer>().material.GetFloat("_FillRate");
            // At 0.004 per second the cap of 0.01 takes 2.5 seconds; jar 4 is then shaken 30
            // degrees about z for 2 seconds.
            c += Time.deltaTime * 0.004f;
            if (c >= 0.01f)
            {
                c = 0.01f;
                blshsykq = false;
                dgkq.SetActive(false);
                iTween.ShakeRotation(jiqiping4.gameObject, iTween.Hash(
                    "amount", new Vector3(0, 0, 30),
                    "time", 2f,
                    "easetype", iTween.EaseType.linear
                ));
                blshsykq2 = true;
            }
            shskq.GetComponent<Renderer>().material.SetFloat("_FillRate", c);
        }

        if (blshsyhcqt)
        {
            d = shshcqt.GetComponent<Renderer>().material.GetFloat("_FillRate");
            // At 0.005 per second the cap of 0.02 takes 4 seconds, after which blshsyhcqt2 starts
            // the alpha fade.
            d += Time.deltaTime * 0.005f;
            if (d >= 0.02f)
            {
                d = 0.02f;
                blshsyhcqt = false;
                dghcqt.SetActive(false);
                iTween.ShakeRotation(jiqiping1.gameObject, iTween.Hash(
                    "amount", new Vector3(0, 0, 30),
                    "time", 2f,
                    "easetype", iTween.EaseType.linear
                ));
                blshsyhcqt2 = true;
            }
            shshcqt.GetComponent<Renderer>().material.SetFloat("_FillRate", d);
        }

        if (blshsyhcqt2)
        {
            Color hcqtColor = shshcqt.GetComponent<Renderer>().material.GetColor("_Color");
            float alpha = hcqtColor.a;
            // At 0.12 per second, a fade starting from alpha 0 reaches the 0.75 cap in about 6.25
            // seconds.
            alpha += Time.deltaTime * 0.12f;
            if (alpha >= 0.75f)
            {
                alpha = 0.75f;
                blshsyhcqt2 = false;
            }
            hcqtColor.a = alpha;
            shshcqt.GetComponent<Renderer>().material.SetColor("_Color", hcqtColor);
        }

        if (blgzbolip)
        {
            // Material.color reads the same "_Color" property that is written back below.
            Color gzColor = gzbolip.transform.GetComponent<Renderer>().material.color;
            float gzAlpha = gzColor.a;
            gzAlpha += Time.deltaTime * 0.12f;
            if (gzAlpha >= 0.75f)
            {
                gzAlpha = 0.75f;
                blgzbolip = false;
            }
            gzColor.a = gzAlpha;
            gzbolip.transform.GetComponent<Renderer>().material.SetColor("_Color", gzColor);
        }
    }
    //抽气部分
    public  void qukongqi(){
        // Both plates drop to a fixed y and z while keeping their x. Only bolip4's tween has a
        // completion callback, which is kq1.
        iTween.MoveTo(this.bolip4, iTween.Hash(
            "position", new Vector3(this.bolip4.transform.position.x, 0.1641f, 0.1675f), "OnComplete", "kq1", "time", 0.5f, "oncompletetarget", this.gameObject));

        iTween.MoveTo(this.bolip3, iTween.Hash(
            "position", new Vector3(this.bolip3.transform.position.x, 0.1641f, 0.1675f), "time", 0.5f));

    }
    void kq1()
    {
        // Slides the plates apart to fixed x positions.
        iTween.MoveTo(this.bolip3, new Vector3(-0.228f, 0.1641f, 0.1675f), 0.5f);

        iTween.MoveTo(this.bolip4, new Vector3(-0.3875f, 0.1641f, 0.1675f), 0.5f);
    }
    public  void quhuchuqiti(){
        // Same pattern for bolip1 and bolip2. Only bolip1's completion continues the chain, and
        // bolip2 runs alongside with matching timing.
        iTween.MoveTo(this.bolip1, iTween.Hash(
            "position", new Vector3(this.bolip1.transform.position.x, 0.1641f, 0.1675f), "OnComplete", "hcqt1", "time", 0.5f, "oncompletetarget", this.gameObject));

        iTween.MoveTo(this.bolip2, iTween.Hash(
            "position", new Vector3(this.bolip2.transform.position.x, 0.1641f, 0.1675f), "time", 0.5f));

    }
    void hcqt1()
    {
        // The x positions step from here (0.467 and 0.14) to hcqt2's (0.392 and 0.218).
        iTween.MoveTo(this.bolip1, iTween.Hash(
        "position", new Vector3(0.467f, 0.1641f, 0.1675f), "OnComplete", "hcqt2", "time", 0.5f,
        "oncompletetarget", gameObject
        ));

        iTween.MoveTo(this.bolip2, iTween.Hash(
        "position", new Vector3(0.14f, 0.1641f, 0.1675f), "time", 0.5f));

    }
    void hcqt2()
    {
        iTween.MoveTo(this.bolip1, iTween.Hash(
        "position", new Vector3(0.392f, 0.1641f, 0.1675f), "OnComplete", "hcqt3", "time", 1f,
        "oncompletetarget", gameObject
        ));

        iTween.MoveTo(this.bolip2, iTween.Hash(
            "position", new Vector3(0.218f, 0.1641f, 0.1675f), "time", 1f));

    }

    void hcqt3(){
        // Parenting makes each plate follow its jar through the later lift and flip.
        bolip1.transform.parent = jiqiping1;
        this.bolip2.transform.parent = jiqiping2;
        iTween.MoveTo(jiqiping1.gameObject, iTween.Hash(
        "position", new Vector3(0.37f, 0.35f, 0.168f), "OnComplete", "hcqt4", "time", 1f,
        "oncompletetarget", this.gameObject));

    }
    void hcqt4(){
        // The 1.5 second flip runs inside the 2 second move, so the jar is inverted before it
        // arrives.
        iTween.MoveTo(this.jiqiping1.gameObject, iTween.Hash(
            "position", new Vector3(-0.02f, 0.089f, -0.07f), "OnComplete", "hcqt5", "time", 2f,
            "oncompletetarget", this.gameObject
            ));
        iTween.RotateTo(this. jiqiping1.gameObject, new Vector3(180, 0, 0), 1.5f);
    }
    void hcqt5(){
        // Hides the plate so the inverted jar is open for filling.
        this.bolip1.SetActive(false);
        iTween.RotateTo(this.jiqiping1.gameObject, iTween.Hash(
            "rotation", new Vector3(-6, 180, 180), "time", 0.5f, "OnComplete", "hcqt6",
            "oncompletetarget", this.gameObject
            ));
    }
    void hcqt6()
    {
        this.ylg.SetActive(true);
        this.bljiqiping1 = true;
        // Restarts the bubble lifetime that Update decays during the fill.
        this.qipao.startLifetime = 1;
    }
    void hcqt7()
    {
        iTween.RotateTo(this. jiqiping1.gameObject, new Vector3(0, 0, 0), 1.5f);
        // Completing here starts jar 2's sequence through hcqt2_1.
        iTween.MoveTo(this.jiqiping1.gameObject, iTween.Hash(
        "position", ysjiqiping1, "OnComplete", "hcqt2_1", "time", 2f,
        "oncompletetarget", this.gameObject
        ));
    }




	void hcqt2_1() {
		// Repeats hcqt3 through hcqt6 for jar 2. No reparenting is needed because hcqt3 already
		// parented bolip2.
		iTween.MoveTo(this.jiqiping2.gameObject, iTween.Hash(
			"position", new Vector3(this.jiqiping2.position.x, 0.35f, this.jiqiping2.position.z), "OnComplete", "hcqt2_2", "time", 2f,
			"oncompletetarget", this.gameObject
		));
	}
	void hcqt2_2() {
		iTween.MoveTo(this.jiqiping2.gameObject, iTween.Hash(
			"position", new Vector3(-0.02f, 0.089f, -0.07f), "OnComplete", "hcqt2_3", "time", 2f,
			"oncompletetarget", this.gameObject
		));
		iTween.RotateTo(this.jiqiping2.gameObject, new Vector3(180, 0, 0), 1.5f);
	}
	void hcqt2_3() {
		this.bolip2.SetActive(false);
		iTween.RotateTo(this.jiqiping2.gameObject, iTween.Hash(
			"rotation", new Vector3(-6, 180, 180), "time", 0.5f, "OnComplete", "hcqt2_4",
			"oncompletetarget", this.gameObject
		));
	}
	void hcqt2_4()
	{
		this.ylg.SetActive(true);
		this.bljiqiping2 = true;
		this.qipao.startLifetime = 1;
	}
	void hcqt2_5()
	{
		// This tween has no completion callback, so the collection sequence ends here.
		iTween.RotateTo(this.jiqiping2.gameObject, new Vector3(0, 0, 0), 1.5f);
		iTween.MoveTo(this.jiqiping2.gameObject, iTween.Hash(
			"position", ysjiqiping2, "time", 2f
		));
	}



	public  void yankongqi(){
		// The stick is placed at y 0.235 and lowered to 0.069 over 2 seconds, while plate 3 slides
		// 0.06 in -x to uncover the jar.
		this.mutiao2.transform.position = new Vector3(-0.228f, 0.235f, 0.17f);
		this.mutiao2.SetActive(true);
		iTween.MoveTo(this.bolip3, new Vector3(this.bolip3.transform.position.x - 0.06f, this.bolip3.transform.position.y, this.bolip3.transform.position.z), 0.5f);
		iTween.MoveTo(this.mutiao2, iTween.Hash(
			"position", new Vector3(-0.228f, 0.069f, 0.17f), "OnComplete", "ykq1", "time", 2f, "oncompletetarget", this.gameObject
		));
	}
	void ykq1()
	{

	}

	public  void yanhuchuqiti(){
		// Mirrors yankongqi for the jar covered by bolip2, using mutiao.
		this.mutiao.transform.position = new Vector3(0.218f, 0.235f, 0.17f);
		this.mutiao.SetActive(true);
		iTween.MoveTo(this.bolip2, new Vector3(this.bolip2.transform.position.x - 0.06f, this.bolip2.transform.position.y, this.bolip2.transform.position.z), 0.5f);
		iTween.MoveTo(this.mutiao, iTween.Hash(
			"position", new Vector3(0.218f, 0.069f, 0.17f), "OnComplete", "yhcqt1", "time", 2f, "oncompletetarget", this.gameObject
		));
	}
	void yhcqt1()
	{

	}

	public void shsyankongqi() {
		// Hides bolip4 and raises jar 4 by 0.03, and the flag lets Update fill shskq and then
		// shake the jar.
		this.dgkq.SetActive(true);
		this.blshsykq = true;
		this.bolip4.SetActive(false);
		iTween.MoveTo(this.jiqiping4.gameObject, new Vector3(this.jiqiping4.position.x, this.jiqiping4.position.y + 0.03f, this.jiqiping4.position.z), 0.5f);
	}
	public void shsyanhuchuqiti() {
		// Same as shsyankongqi but for jar 1: it removes bolip1, and Update fills shshcqt and then
		// fades its colour in.
		this.dghcqt.SetActive(true);
		this.blshsyhcqt = true;
		this.bolip1.SetActive(false);
		iTween.MoveTo(this.jiqiping1.gameObject, new Vector3(this.jiqiping1.position.x, this.jiqiping1.position.y + 0.03f, this.jiqiping1.position.z), 0.5f);
	}
		public void yanganzaobolip() {

		// Shows the plate, and the flag makes Update fade its alpha up to 0.75.
		this.gzbolip.SetActive(true);
		this.blgzbolip = true;


	}

}
