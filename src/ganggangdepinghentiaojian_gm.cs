/*
 * Links this piece to a trigger tagged "cs", or stacks it with another piece tagged "Player". The
 * linked piece then copies its anchor's position every frame. A link sets b and linkpos on the
 * follower and records the ends in the ganggandepinghentiaojian_gz components: linkobj on the
 * holder, and for "cs" also parentobj on the follower. Exit clears those same fields. Linking to a
 * "cs" trigger is refused with a prompt until thc.b is true. Update also drops the link when
 * mouseState is 1 on layer 8, and levels the piece above a set height.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class ganggangdepinghentiaojian_gm : MonoBehaviour
{
    private Transform _trans;
    private Transform linkpos;
    private Transform tft;
    public Text txt;
    public ganggandepinghetiaojian_thc thc;
    public bool restartb;
    public bool b;
    private void Awake()
    {
        this._trans = base.transform;
        this.minpos = new Vector3(-0.5f, 0.0149f, base.transform.position.z);
        this.maxpos = new Vector3(0f, 1f, base.transform.position.z);
        // tft is the point that a piece stacked under this one follows.
        this.tft = base.transform.Find("tft");
        this.ys = base.transform.position;
    }

    private void Update()
    {
        if (Lab3D.mouseState == 0 && base.gameObject.layer == 8)
        {
            base.gameObject.layer = 0;
        }
        // mouseState 1 on layer 8 breaks the link. b and linkpos are cleared together, so the
        // follow step below is skipped.
        if (Lab3D.mouseState == 1 && base.gameObject.layer == 8)
        {
            b = false;
            linkpos = null;
        }

        if (base.transform.position.y > 0.0450324f)
        {
            // MoveTowards treats the three angles as one vector and moves it at most 5 units per
            // frame toward zero.
            base.transform.localEulerAngles = Vector3.MoveTowards(base.transform.localEulerAngles, Vector3.zero, 5f);
        }

        if (b)
        {
            base.transform.position = linkpos.transform.position;
        }
    }

    private void OnTriggerEnter(Collider other)
    {
        // A piece that already follows something, or is tilted about x, takes no new link. Only a
        // piece lying flat can attach.
        if (linkpos)
        {
            return;
        }
        if (base.transform.localEulerAngles.x != 0f)
        {
            return;
        }
        if (other.tag == "cs")
        {
            if (!thc.b)
            {
                TiShiCtrl.instance.TiShiMessageSet(ganggangdepinghetiaojian.strWord1);
                return;
            }
            // A "cs" trigger holds one piece. Another piece is ignored while linkobj is set.
            if (other.transform.GetComponent<ganggandepinghentiaojian_gz>().linkobj)
            {
                return;
            }
            other.transform.GetComponent<ganggandepinghentiaojian_gz>().linkobj = base.transform;
            base.transform.GetComponent<ganggandepinghentiaojian_gz>().parentobj = other.transform.Find("cs2");
            linkpos = other.transform.Find("cs2");
            ShowLine.UseObj = null;
            base.gameObject.layer = 0;
            b = true;
        }
        else if (other.tag == "Player")
        {
            // Whichever branch runs, the lower piece ends up following the upper piece's tft. Both
            // pieces receive this event, so the second call either returns because linkpos is
            // already set or writes the same links again.
            if (base.transform.position.y < other.transform.position.y)
            {
                ShowLine.UseObj = null;
                base.gameObject.layer = 0;
                b = true;
                linkpos = other.GetComponent<ganggangdepinghentiaojian_gm>().tft;
                other.transform.GetComponent<ganggandepinghentiaojian_gz>().linkobj = base.transform;
            }
            else
            {
                ShowLine.UseObj = null;
                // The other object needs ganggangdepinghentiaojian_gm and
                // ganggandepinghentiaojian_gz components. GetComponent returns null otherwise, and
                // this throws.
                other.gameObject.layer = 0;
                other.transform.GetComponent<ganggangdepinghentiaojian_gm>().b = true;
                other.transform.GetComponent<ganggangdepinghentiaojian_gm>().linkpos = tft;
                base.transform.GetComponent<ganggandepinghentiaojian_gz>().linkobj = other.transform;
            }
        }
    }

    private void OnTriggerExit(Collider other)
    {
        if (other.tag == "cs")
        {
            if (other.transform.GetComponent<ganggandepinghentiaojian_gz>().linkobj == base.transform)
            {
                other.transform.GetComponent<ganggandepinghentiaojian_gz>().linkobj = null;
            }
            linkpos = null;
            base.transform.GetComponent<ganggandepinghentiaojian_gz>().parentobj = null;
            b = false;
        }
        if (other.tag == "Player")
        {
            if (other.transform.GetComponent<ganggandepinghentiaojian_gz>().linkobj == base.transform)
            {
                other.transform.GetComponent<ganggandepinghentiaojian_gz>().linkobj = null;
            }
            // Without an anchor of its own, this piece only clears the holder's linkobj.
            if (!linkpos)
            {
                return;
            }
            if (linkpos.parent == other.transform)
            {
                linkpos = null;
            }
            other.GetComponent<ganggandepinghentiaojian_gz>().parentobj = null;
            // Releases the other piece if it was following this piece's tft.
            if (other.GetComponent<ganggangdepinghentiaojian_gm>().linkpos == tft) other.GetComponent<ganggangdepinghentiaojian_gm>().b = false;
            linkpos = null;
            b = false;
        }
    }

    public void restart()
    {
        restartb = true;
    }
}
