/*
 * Attaches this object to a trigger tagged "faguang" and keeps it there. It sets a factor xs from
 * the trigger's name and drives a child's height from that factor. On entry it refuses the link
 * while mlm is more than 0.02 from zero, and shows a prompt instead. Update follows the linked
 * transform, applies a pending restart and places the child. Once the object rises above a set
 * height, Update straightens its rotation until it reaches zero, and after that the rotation logic
 * stops running.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class ganggandepinghetiaojian_thc : MonoBehaviour
{
    public static ganggandepinghetiaojian_thc instance;
    private Transform _trans;
    private Transform linkpos;
    private Transform zz;
    public bool b;
    public float m;
    public float xs;
    public float mlm;
    public GameObject gg;
    public bool restartb;
    private bool isChangeAngle;
    private bool isMove;
    public GameObject gmeLuoMa1;
    public GameObject gmeLuoMa2;
    private void Awake()
    {
        instance = this;
        this._trans = base.transform;
        this.minpos = new Vector3(base.transform.position.x - 0.14f, base.transform.position.y, base.transform.position.z);
        this.maxpos = new Vector3(base.transform.position.x + 0.05f, 2f, base.transform.position.z);
        // ys is the position that a restart puts back on the next Update.
        this.ys = base.transform.position;
        // Child "3" under child "2". Find returns null if either one is missing, and Update then
        // throws on zz.
        this.zz = base.transform.Find("2").Find("3");
    }

    private void Update()
    {
        if (this.b && this.linkpos != null)
        {
            base.transform.position = this.linkpos.position;
        }

        if (this.restartb)
        {
            this.restartb = false;
            base.transform.position = this.ys;
        }

        // Child height is 0.02276 × m × xs. For example, m = 2 with xs = 0.5 gives 0.02276. This
        // runs every frame, even after straightening is done.
        this.zz.localPosition = new Vector3(this.zz.localPosition.x, 0.02276f * this.m * this.xs, this.zz.localPosition.z);

        if (isChangeAngle)
        {
            return;
        }

        // Above this height the TCControler lower bound is replaced and refreshed every frame
        // until straightening finishes. Once isMove is set, it stays true.
        if (base.gameObject.transform.position.y > 0.2076392f)
        {
            isMove = true;
            base.transform.GetComponent<TCControler>().min = new Vector3(0.027f, 0.285f, -0.023f);
            base.transform.GetComponent<TCControler>().Refresh();
        }

        if (isMove)
        {
            Vector3 e = base.transform.localEulerAngles;
            // Each frame moves every angle 10% of the way to zero along the shorter arc.
            base.transform.localEulerAngles = new Vector3(Mathf.LerpAngle(e.x, 0f, 0.1f), Mathf.LerpAngle(e.y, 0f, 0.1f), Mathf.LerpAngle(e.z, 0f, 0.1f));
        }

        // Unity's Vector3 equality is approximate, so this ends once the angles come close enough
        // to zero.
        if (base.transform.localEulerAngles == Vector3.zero)
        {
            isChangeAngle = true;
        }
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.tag != "faguang")
        {
            return;
        }
        // For example, mlm = -0.03 fails the check and only shows the prompt, while 0.02 passes.
        if (Mathf.Abs(this.mlm) > 0.02f)
        {
            TiShiCtrl.instance.TiShiMessageSet(ganggangdepinghetiaojian.strWord2);
            return;
        }
        TiShiCtrl.instance.SetGmeMessageFalse();
        gmeLuoMa1.tag = "Untagged";
        gmeLuoMa2.tag = "Untagged";
        Lab3D.mouseState = 0;
        ShowLine.UseObj = null;
        base.gameObject.layer = 0;
        this.linkpos = other.transform;
        this.b = true;
        Lab3D.UpdatePlayerAndPlayerControl();
        // Trigger names other than these four leave xs at its previous value.
        if (other.name == "6")
        {
            this.xs = 1f;
        }
        if (other.name == "0")
        {
            this.xs = 0.5f;
        }
        if (other.name == "1")
        {
            this.xs = 0.33333f;
        }
        if (other.name == "5")
        {
            this.xs = 0.25f;
        }
        iTween.RotateTo(gg, new Vector3(0f, 0f, 0f), 1f);
    }

    private void OnTriggerExit(Collider other)
    {
        if (other.tag == "faguang")
        {
            this.linkpos = null;
            this.b = false;
            // Zeroing m drops the child to local y 0 on the next Update.
            this.m = 0f;
        }
    }

    public void restart()
    {
        restartb = true;
    }
}
