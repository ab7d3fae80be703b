/*
 * Turns a compass needle along an arc through two fixed points. Start places this object at a
 * random spot away from the magnet. qiuyuanxing then finds the circle through dot1, dot2 and this
 * position and turns the centre-to-object direction into the yaw anglePH. FixedUpdate repeats that
 * each step and eases cizheng toward it.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public partial class xiaocizhen045 : MonoBehaviour
{
    bool IsDa;

    public Transform cizheng;

    public Transform dot1;
    public Transform dot2;
    public Transform c1;
    public Transform c2;

    public Transform c3;

    public bool ischanged = false;

    public GameObject bu;
    public GameObject gmeCiTie;//小磁铁
    public Transform kg;

    bool bb;

    public Text textOpen;

    float anglePH;
    float angleF;
    float angleV;
    float angleS;

    float x1;
    float y1;
    float x3;
    float y3;
    float a;
    float b;
    float c;
    float d;
    float e;
    float f;
    float k1;
    float k2;
    float x;
    float y;
    float x2;
    float y2;


    void Start()
    {
        this.transform.position = RandomVec();
        if (c1 != null)
        {
            ys1 = c1.position;
        }

        if (c2 != null)
        {
            ys2 = c2.position;
        }

        if (c3 != null)
        {
            ys3 = c3.position;
        }


        qiuyuanxing();

        cizheng.transform.localEulerAngles = new Vector3(0, anglePH, 0);
    }

    private void FixedUpdate()
    {
        //优化磁针旋转
        qiuyuanxing();

        // Once the needle's y angle matches, the rotation is skipped; otherwise each step closes
        // 10% of the remaining gap.
        if (UnityEngine.Mathf.Approximately(cizheng.transform.localEulerAngles.y, anglePH))
        {
            return;
        }
        cizheng.transform.rotation = Quaternion.Lerp(cizheng.transform.rotation, Quaternion.Euler(0, anglePH, 0), 0.1f);
    }
    public Vector3 RandomVec()
    {

        Vector3 a = new Vector3(Random.Range(-0.4f, 0.4f), 0f, Random.Range(-0.2f, 0.2f));
        // Keeps picking points until one is more than 0.25 from the magnet, within x ±0.4 and z
        // ±0.2 at height 0.
        while ((Vector3.Distance(gmeCiTie.transform.position, a) <= 0.25f))
        {
            a = new Vector3(Random.Range(-0.4f, 0.4f), 0f, Random.Range(-0.2f, 0.2f));
        }
        return a;
    }
    void qiuyuanxing() //求圆心
    {
        Vector2 jj;

        ischanged = true;

        x1 = dot1.position.x;

        y1 = dot1.position.z;

        x2 = dot2.position.x;

        y2 = dot2.position.z;

        x3 = this.transform.position.x;

        y3 = this.transform.position.z;


        k1 = 0;

        k2 = 0;

        // When all three points lie on one z line no circle is found, and the needle gets a fixed
        // 180 degrees.
        if (y1 == y2 && y2 == y3)
        {
            if (ischanged)
            {
                anglePH = 180;
            }
            else
            {
                anglePH = 0;
            }
            return;
        }

        if (y1 != y2)
        {
            k1 = (x2 - x1) / (y2 - y1);
        }

        if (y2 != y3)
        {
            k2 = (x3 - x2) / (y3 - y2);
        }

        // Slopes are x change per z change, with 0 used when the z values match. Equal slopes
        // return early, and anglePH keeps its last value.
        if (k1 == k2)
        {
            return;
        }


        a = 2 * (x2 - x1);

        b = 2 * (y2 - y1);

        c = x2 * x2 + y2 * y2 - x1 * x1 - y1 * y1;

        d = 2 * (x3 - x2);

        //然后求磁针与原点的夹角，并转动磁针
        e = 2 * (y3 - y2);

        f = x3 * x3 + y3 * y3 - x2 * x2 - y2 * y2;

        // Cramer's rule on a·x + b·y = c and d·x + e·y = f, the two perpendicular bisectors.
        // Example: dot1 (-1,0), dot2 (1,0) and an object at (0,1) give the centre (0,0).
        x = (b * f - e * c) / (b * d - e * a);//圆心

        y = (d * c - a * f) / (b * d - e * a);

        jj = new Vector2(x3, y3) - new Vector2(x, y);

        //磁针的方向和南北极的夹角
        if (ischanged)
        {
            // Continuing the example, jj = (0,1) and the object lies above dot1, so anglePH = 180.
            // At (0,-1) the other branch gives 0, which flips the needle.
            if (y3 > dot1.position.z)
            {
                anglePH = Mathf.Rad2Deg * Mathf.Atan2(jj.x, jj.y) + 180f;
            }
            else
            {
                anglePH = Mathf.Rad2Deg * Mathf.Atan2(jj.x, Mathf.Abs(jj.y));
            }
        }
        else
        {
            if (y3 > dot1.position.z)
            {
                anglePH = Mathf.Rad2Deg * Mathf.Atan2(jj.x, Mathf.Abs(jj.y));
            }
            else
            {
                anglePH = Mathf.Rad2Deg * Mathf.Atan2(jj.x, jj.y) + 180f;
            }
        }
        // Atan2 alone can be negative, so one wrap brings anglePH into 0 to 360.
        if (anglePH < 0)
        {
            anglePH += 360;
        }
        if (anglePH > 360)
        {
            anglePH -= 360;
        }
    }

    public void buttonclick()
    {
        Scene sc = SceneManager.GetActiveScene();
        Lab3D.labObjs.Clear();
        SceneManager.LoadScene(sc.name);
    }

    public void buttonclick2()
    {
        // IsDa starts false, so the first click shows the magnet, hides bu and sets the label to
        // the close text.
        IsDa = !IsDa;
        textOpen.text =IsDa?Lab3D.languagesDic["關"]:Lab3D.languagesDic["開"];
        bu.SetActive(!IsDa);
        gmeCiTie.SetActive(IsDa);

    }
}
