/*
 * Sequences a liquid level, several particle effects and tweens, keeping its progress in bool
 * flags and a counter. dijiah2o2 moves diguan along a path and increments count. djshs1 then has
 * Update fill yeti's material value toward 0.05 times count. djshs2 and djft set b_h2o2 and
 * b_mno2, and qipao is shown while both hold. Once jy1 sets b3, huomiao also follows both flags.
 * Until then, Update pins mutiao to its start position.
 */
using System.Runtime.CompilerServices;
using UnityEngine;

public partial class yanzhengmno2decuihuazuoyong : MonoBehaviour
{
    public Transform mutiao;

    public Transform diguan;

    public Transform yaoshao;

    public ParticleSystem qipao;

    public ParticleSystem daoyan;

    public ParticleSystem diye;

    public ParticleSystem huomiao;

    public Transform yeti;

    private bool b_mno2;

    private bool b_h2o2;

    private bool b1;

    private bool b2;

    private bool b3;

    /// <summary>
    /// Number of accepted dijiah2o2 calls, capped at 4 by its count &lt;= 3 check. It also sets the
    /// fill target in Update.
    /// </summary>
    private int count;

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void Start()
    {
        // Saved so Update can put mutiao back here every frame while b3 is false.
        this.ysmutiao = this.mutiao.position;
        this.yeti.GetComponent<Renderer>().material.SetFloat(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(30002), 0f);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void Update()
    {
        if (this.b1)
        {
            float level = this.yeti.GetComponent<Renderer>().material.GetFloat(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(30002));
            level += Time.deltaTime * 0.02f;
            // The target grows with count: 0.05 after one dijiah2o2 and 0.20 after four. At 0.02
            // per second, each 0.05 step takes about 2.5 seconds.
            if (level >= 0.05f * (float)this.count)
            {
                level = 0.05f * (float)this.count;
                this.b1 = false;
                iTween.MoveTo(this.diguan.gameObject, iTween.Hash(new object[]
                {
                    vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(29816),
                    iTweenPath.GetPath(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(30606)),
                    vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(29666),
                    2,
                    vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(29678),
                    vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(30532),
                    vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(29848),
                    base.gameObject
                }));
                // The drip effect is hidden once the level reaches its target, at the same moment
                // diguan is sent along the other path.
                this.diye.gameObject.SetActive(false);
            }
            this.yeti.GetComponent<Renderer>().material.SetFloat(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(30002), level);
        }
        // b2 stays set until both flags hold. Then this tween starts once and b2 is cleared below.
        // djshs2 and djft set it again.
        if (this.b_h2o2 && this.b_mno2 && this.b2)
        {
            iTween.MoveTo(base.gameObject, iTween.Hash(new object[]
            {
                vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(29646),
                base.transform.position,
                vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(29666),
                15,
                vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(29678),
                vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(30734)
            }));
            this.b2 = false;
        }
        // The non-short-circuit & on bools gives the same result as &&. qipao is set every frame
        // to match both flags.
        this.qipao.gameObject.SetActive(this.b_h2o2 & this.b_mno2);
        if (this.b3)
        {
            this.huomiao.gameObject.SetActive(this.b_h2o2 && this.b_mno2);
            return;
        }
        // Reached only while b3 is false. Any tween on mutiao, such as the one jianyan starts, has
        // its position reset here each frame until jy1 sets b3.
        this.mutiao.position = this.ysmutiao;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void fun()
    {
        // Clears only b_h2o2, which hides qipao on the next Update, and huomiao too if b3 is set.
        // b_mno2 stays set.
        this.b_h2o2 = false;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void dijiah2o2()
    {
        // Clearing b3 stops Update from driving huomiao and makes it pin mutiao again.
        this.b3 = false;
        // Calls after the fourth do nothing. Counts 0 to 3 pass, and count then stands at 4.
        if (this.count <= 3)
        {
            // The decrease is cumulative: 0, 0.055, 0.11 and 0.165 across the four calls, 0.33 in
            // total below the starting value.
            this.diye.startLifetime -= (float)this.count * 0.055f;
            // This value is set outright, not added: 0.5, 1.0, 1.5 and 2.0 for counts 0 to 3.
            this.qipao.startLifetime = ((float)this.count + 1f) * 0.5f;
            iTween.MoveTo(this.diguan.gameObject, iTween.Hash(new object[]
            {
                vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(29816),
                iTweenPath.GetPath(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(30700)),
                vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(29666),
                2,
                vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(29678),
                vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(30576),
                vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(29848),
                base.gameObject
            }));
            // Incremented after the tween starts, so a following djshs1 fills toward the new
            // count.
            this.count++;
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void djshs1()
    {
        this.diye.gameObject.SetActive(true);
        this.diye.Stop();
        // Stop before Play restarts emission even if the effect was still playing.
        this.diye.Play();
        this.b1 = true;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void djshs2()
    {
        this.b_h2o2 = true;
        this.b2 = true;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void jiarumno2()
    {
        this.b3 = false;
        this.yaoshao.gameObject.SetActive(true);
        iTween.RotateTo(this.yaoshao.gameObject, new Vector3(0f, 180f, -60f), 0.5f);
        this.daoyan.gameObject.SetActive(true);
        // Tints yeti toward a dark translucent gray over one time unit.
        iTween.ColorTo(this.yeti.gameObject, iTween.Hash(new object[]
        {
            vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(30548),
            new Color(0.2f, 0.2f, 0.2f, 0.7f),
            vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(29666),
            1,
            vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(29678),
            vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(30744),
            vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(29848),
            base.gameObject
        }));
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void djft()
    {
        this.b_mno2 = true;
        this.b2 = true;
        this.yaoshao.gameObject.SetActive(false);
        // Resets the rotation to (0, 180, 0), so the next jiarumno2 tweens to its tilt from the
        // same pose.
        this.yaoshao.rotation = Quaternion.Euler(0f, 180f, 0f);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void jianyan()
    {
        this.mutiao.gameObject.SetActive(true);
        // Linear easing keeps mutiao's speed even along the path.
        iTween.MoveTo(this.mutiao.gameObject, iTween.Hash(new object[]
        {
            vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(29816),
            iTweenPath.GetPath(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(30756)),
            vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(29666),
            1,
            vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(29678),
            vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(30764),
            vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(29848),
            base.gameObject,
            vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(30088),
            iTween.EaseType.linear
        }));
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void jy1()
    {
        // Lets Update drive huomiao from the two flags and stop resetting mutiao, so mutiao can
        // stay where the jianyan tween leaves it.
        this.b3 = true;
    }
}
