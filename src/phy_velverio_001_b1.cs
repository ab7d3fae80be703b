/*
 * Drives a staged Unity scene from per-frame checks on shared static flags and Lab3D.mouseState.
 * The bubble particle system's emission climbs while ishot is true and falls otherwise, and ishot
 * follows contact with one named collider. When emission has reached zero, pingsai1 is touching
 * this object and raised above y 0.1, and mouseState is 0, pingsai1 is swapped for pingsai2 and
 * the TCControler x range is narrowed. Moving this object past x 0.15 and above y 0.1 with
 * pingsai2 shown then hides it and shows shaoping1.
 */
using UnityEngine;
using UnityEngine.UI;
using vJiGl01UUJfXfNWas3;

public partial class phy_velverio_001_b1 : MonoBehaviour
{
    public static bool ishot = false;
    public static bool IsFire = false;

    public Transform pingsai1;
    public Transform pingsai2;
    public Transform shaoping1;
    public ParticleSystem qipao;

    public GameObject shuiqi;

    public Text txt;
    bool iscollide = false;
    float rt;

    private TCControler tc;
    bool isFirstFrameDown;
    static phy_velverio_001_b1()
    {
        IsFire = true;
        ishot = true;
    }
    void Start()
    {
        ishot = true;
        IsFire = true;
        this.tc = base.GetComponent<TCControler>();
        // Ramp speed per second is a fifth of the starting rate: a starting rate of 30 gives 6 per
        // second, so climbing from 30 to the 150 cap takes 20 seconds.
        rt = qipao.emissionRate / 5f;
        // Copies of the controller's bounds let click restore them after Update overwrites
        // tc.min.x and tc.max.x.
        this.min = new Vector3(this.tc.min.x, this.tc.min.y, this.tc.min.z);
        this.max = new Vector3(this.tc.max.x, this.tc.max.y, this.tc.max.z);
        this.ys = base.transform.position;
        this.ysps1 = pingsai1.position;
    }


    void Update()
    {
        // isFirstFrameDown is re-armed whenever mouseState is 0, so the message is hidden once per
        // press rather than every frame.
        if (Lab3D.mouseState == 1 && isFirstFrameDown)
        {
            TiShiCtrl.instance.SetGmeMessageFalse();
            isFirstFrameDown = false;
        }
        if (Lab3D.mouseState == 0)
        {
            isFirstFrameDown = true;
        }
        if (ishot)
        {
            qipao.emissionRate += Time.deltaTime * rt;
            if (qipao.emissionRate > 150f)
            {
                qipao.emissionRate = 150;
            }
        }
        else
        {
            qipao.emissionRate -= Time.deltaTime * rt;
            if (qipao.emissionRate <= 0)
            {
                qipao.emissionRate = 0;
            }
        }
        // The exact zero comparison holds because the falling branch clamps emission to 0.
        if (iscollide && qipao.emissionRate == 0 && pingsai1.position.y > 0.1f)
        {
            if (Lab3D.mouseState == 0)
            {
                pingsai1.gameObject.SetActive(false);
                pingsai1.position = ysps1;
                pingsai2.gameObject.SetActive(true);
                tc.min.x = base.transform.position.x;
                tc.max.x = 0.3f;
                tc.Refresh();
                shuiqi.SetActive(false);
            }
        }
        else if (Vector3.Distance(this.ysps1, pingsai1.position) > 0.02f && Lab3D.mouseState == 0 && qipao.emissionRate > 0)
        {
            pingsai1.position = this.ysps1 + new Vector3(0f, 0.01f, 0f);
            TiShiCtrl.instance.TiShiMessageSet(Lab3D.languagesDic[DyyVDbaRvM1YfIq9il.KX0HrYNeb(33526)]);
        }
        if (pingsai2.gameObject.activeSelf && base.transform.position.x > 0.15f && base.transform.position.y > 0.1f && Lab3D.mouseState == 0)
        {
            base.gameObject.SetActive(false);
            base.transform.position = ys;
            shaoping1.gameObject.SetActive(true);
        }
        if (Lab3D.mouseState == 1)
        {
            txt.text = "";
        }
    }

    private void OnCollisionEnter(Collision collision)
    {
        if (collision.collider.transform == pingsai1)
        {
            iscollide = true;
        }
        if (collision.collider.name == DyyVDbaRvM1YfIq9il.KX0HrYNeb(33542))
        {
            // Contact sets ishot only when IsFire is set, but leaving the collider always clears
            // it.
            if (IsFire)
                ishot = true;
        }
    }

    private void OnCollisionExit(Collision collision)
    {
        if (collision.collider.transform == pingsai1)
        {
            iscollide = false;
        }
        if (collision.collider.name == DyyVDbaRvM1YfIq9il.KX0HrYNeb(33542))
        {
            ishot = false;
        }
    }
    /// <summary>
    /// Restores the x range saved in Start and brings back shuiqi, without changing which of
    /// pingsai1 and pingsai2 is active.
    /// </summary>
    public void click()
    {
        tc.min.x = min.x;
        this.tc.max.x = this.max.x;
        tc.Refresh();
        iscollide = false;
        shuiqi.SetActive(true);
    }
}
