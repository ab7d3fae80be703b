/*
 * Turns a child needle to match a circle drawn through two points on the main scene's object c and
 * this object's own position, all taken on the XZ plane. While ischanged is set, FixedUpdate calls
 * qiuyuanxing to compute the target angle anglePH and eases the needle toward it; otherwise it
 * eases back to 0. buttonclick2 switches between the bu and ct objects.
 */
using UnityEngine;
using vJiGl01UUJfXfNWas3;

public partial class xiaocizheng046 : MonoBehaviour
{
    bool IsDa;
    public Transform cizheng;
    public Transform dot1;
    public Transform dot2;
    public Transform c1;
    public Transform c2;
    public Transform c3;
    public bool ischanged;
    public GameObject bu, ct;
    public Transform kg;
    bool bb;
    public float anglePH, angleF, angleV, angleS;

    phy_velverio_046 _phy_velverio_046;
    // Use this for initialization
    void Start()
    {
        if (c1)
        {
            ys1 = c1.position;
        }
        if (c2)
        {
            ys2 = c2.position;
        }
        if (c3)
        {
            ys3 = c3.position;
        }
        // dot1 and dot2 are replaced by children of the controller's c, so c must have children
        // with those names.
        _phy_velverio_046 = GameObject.Find(DyyVDbaRvM1YfIq9il.KX0HrYNeb(42636)).GetComponent<phy_velverio_046>();
        dot1 = _phy_velverio_046.c.transform.Find(DyyVDbaRvM1YfIq9il.KX0HrYNeb(42652)).transform;
        dot2 = _phy_velverio_046.c.transform.Find(DyyVDbaRvM1YfIq9il.KX0HrYNeb(42664)).transform;
        cizheng = transform.Find("xiaocizheng");
    }

    void FixedUpdate()
    {
        if (ischanged)
        {
            qiuyuanxing();
            // Quaternion.Lerp with 0.1 covers a tenth of the remaining turn each physics step, so
            // the needle closes in gradually.
            if(!Mathf.Approximately(cizheng.transform.localEulerAngles.y, anglePH))
            {
                cizheng.transform.rotation = Quaternion.Lerp(cizheng.transform.rotation, Quaternion.Euler(0f, anglePH, 0f), 0.1f);
            }
        }
        else
        {
            // With the magnet out, the target is 0 and the needle eases back.
            anglePH = 0;
            if(!Mathf.Approximately(cizheng.transform.localEulerAngles.y, anglePH))
            {
                cizheng.transform.rotation = Quaternion.Lerp(cizheng.transform.rotation, Quaternion.Euler(0f, anglePH, 0f), 0.1f);
            }
        }
    }
    /// <summary>
    /// Scratch values that every qiuyuanxing call overwrites.
    /// </summary>
    float x1, y1, x3, y3;
    float a, b, c, d, e, f;
    float k1, k2;
    float x, y,x2,y2;
    void qiuyuanxing()
    {
        x1 = dot1.position.x;
        y1 = dot1.position.z;
        x2 = dot2.position.x;
        y2 = dot2.position.z;
        x3 = transform.position.x;
        y3 = transform.position.z;
        k1 = 0f;
        k2 = 0f;
        // All three points have the same z, so no circle is built and the angle is set directly.
        if (y1 == y2 && y2 == y3)
        {
            anglePH = ischanged ? 180f : 0f;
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
        // Equal dx/dz slopes leave anglePH at its previous value, and this includes a default 0
        // matching a real 0.
        if (k1 == k2)
        {
            return;
        }
        a = 2 * (x2 - x1);
        b = 2 * (y2 - y1);
        c = (x2 * x2 + y2 * y2) - (x1 * x1 + y1 * y1);
        d = 2 * (x3 - x2);
        e = 2 * (y3 - y2);
        f = (x3 * x3 + y3 * y3) - (x2 * x2 + y2 * y2);
        // Solves a·x + b·y = c and d·x + e·y = f, the perpendicular bisectors, for the circle
        // centre. Example: dot1 (-1,0), dot2 (1,0) and self (0,1) give a=4, b=0, c=0, d=-2, e=2,
        // f=0, so the centre is (0,0).
        x = (b * f - e * c) / (b * d - e * a);
        y = (d * c - a * f) / (b * d - e * a);
        Vector2 vec = new Vector2(x3, y3) - new Vector2(x, y);//球心向量

        // Which side of dot1 the object lies on in z decides whether the needle is flipped 180°.
        bool above = y3 > dot1.position.z;
        if (ischanged == above)
        {
            // Atan2(x, z) measures from +Z toward +X, the same as a Y Euler angle. In the example,
            // vec=(0,1) and the object is above, so anglePH = 0 + 180 = 180.
            anglePH = (Mathf.Rad2Deg * Mathf.Atan2(vec.x, vec.y) + 180);
        }
        else
        {
            anglePH = (Mathf.Rad2Deg * Mathf.Atan2(vec.x, vec.y));
        }
        // Keeps the result in 0–360, the range localEulerAngles.y is compared against.
        if (anglePH < 0)
        {
            anglePH += 360f;
        }
        if (anglePH > 360f)
        {
            anglePH -= 360f;
        }
    }

    /// <summary>
    /// IsDa starts false, so the first click shows ct and hides bu.
    /// </summary>
    public void buttonclick2()
    {
        if (IsDa)
        {
            ct.SetActive(false);
            bu.SetActive(true);
            IsDa = false;

        }
        else
        {
            ct.SetActive(true);
            bu.SetActive(false);
            IsDa = true;
        }
    }
}
