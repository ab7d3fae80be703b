/*
 * Points cizheng along a radius of the circle through dot1, dot2 and this object's position,
 * measured in the world XZ plane. Start saves the c1–c3 positions, drops this object at a random
 * spot away from gmeCiTie and randomly flips gmeCiTie about Y. Each frame, Update recomputes the
 * heading unless kg is tilted past 20 degrees on Z. In that case cizheng is tweened back to zero
 * rotation once and then left alone. The static ischanged flag flips which way cizheng points, and
 * the two button handlers reload the scene or swap gmeCiTie with bu.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.SceneManagement;

public partial class xiaocizheng : MonoBehaviour
{
    private bool IsDa = false;
    public Transform cizheng;
    public Transform dot1, dot2;
    public Transform c1, c2, c3;

    /// <summary>
    /// Shared by every instance; when true, each heading qiuyuanxing picks is turned 180 degrees
    /// from what it would be when false.
    /// </summary>
    public static bool ischanged;
    public GameObject bu;

    public GameObject gmeCiTie;

    public Transform kg;
    /// <summary>
    /// Set on every frame the heading is updated, so the reset tween in Update starts once per tilt
    /// of kg rather than every frame.
    /// </summary>
    bool bb = false;

    public Text textOpen;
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
        if(c3)
        {
            ys3 = c3.position;
        }
        transform.position = RandomVec();
        if (Random.Range(0, 2) != 0)
        {
            gmeCiTie.transform.localEulerAngles = new Vector3(0,180, 0);
        }
        else
        {
            gmeCiTie.transform.localEulerAngles = Vector3.zero;
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (kg)
        {
            // Euler z is read in the 0–360 range, so a small negative tilt shows up as nearly 360
            // and also counts as over 20.
            if (kg.rotation.eulerAngles.z > 20)
            {
                if (bb)
                {
                    bb = false;
                    iTween.RotateTo(cizheng.gameObject, Vector3.zero, 1f);
                }
                return;
            }
        }
        qiuyuanxing();
        bb = true;
    }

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
    void qiuyuanxing()
    {
        x1 = dot1.position.x;
        y1 = dot1.position.z;

        x2 = dot2.position.x;
        y2 = dot2.position.z;

        x3 = transform.position.x;
        y3 = transform.position.z;

        if (y1 == y2)
        {
            k1 = 0;
        }
        else
        {
            k1 = (x2 - x1) / (y2 - y1);
        }
        if (y2 == y3)
        {
            k2 = 0;
        }
        else
        {
            k2 = (x3 - x2) / (y3 - y2);
        }
        // When all three points share one Z, both ratios are zero and the heading is fixed at 0 or
        // 180 by ischanged.
        if (y1 == y2 && y2 == y3)
        {
            if (ischanged)
            {
                cizheng.rotation = Quaternion.Euler(new Vector3(0, 180, 0));
            }
            else
            {
                cizheng.rotation = Quaternion.Euler(new Vector3(0, 0, 0));
            }
            return;
        }
        // Equal dx/dz ratios are treated as points on one line with no circle through them, so the
        // previous heading is kept.
        if (k1 == k2)
        {
            return;
        }

        // Solves the perpendicular-bisector equations a*x+b*y=c and d*x+e*y=f for the centre.
        // Example: dot1 (0,0), dot2 (2,0) and this object at (1,1) give centre (1,0), dir (0,1)
        // and yaw 0, plus 180 unless ischanged.
        a = 2 * (x2 - x1);
        b = 2 * (y2 - y1);
        c = x2 * x2 + y2 * y2 - x1 * x1 - y1 * y1;
        d = 2 * (x3 - x2);
        e = 2 * (y3 - y2);
        f = x3 * x3 + y3 * y3 - x2 * x2 - y2 * y2;
        x = (b * f - e * c) / (b * d - e * a);
        y = (d * c - a * f) / (b * d - e * a);


        Vector2 dir = new Vector2(x3, y3) - new Vector2(x, y);

        // Which side of dot1 this object lies on along Z decides whether 180 is added, so cizheng
        // flips when it crosses dot1's Z.
        if (ischanged)
        {
            if (y3 > dot1.position.z)
            {
                cizheng.rotation = Quaternion.Euler(new Vector3(0, ((Mathf.Atan2(dir.x, dir.y)) * Mathf.Rad2Deg), 0));
            }
            else
            {
                cizheng.rotation = Quaternion.Euler(new Vector3(0, ((Mathf.Atan2(dir.x, dir.y)) * Mathf.Rad2Deg) + 180, 0));
            }
        }
        else
        {
            if (y3 > dot1.position.z)
            {
                cizheng.rotation = Quaternion.Euler(new Vector3(0, ((Mathf.Atan2(dir.x, dir.y)) * Mathf.Rad2Deg) + 180, 0));
            }
            else
            {
                cizheng.rotation = Quaternion.Euler(new Vector3(0, ((Mathf.Atan2(dir.x, dir.y)) * Mathf.Rad2Deg), 0));
            }
        }
    }


    public Vector3 RandomVec()
    {
        Vector3 NewRan = new Vector3(Random.Range(-0.4f, 0.4f), 0, Random.Range(-0.2f, 0.2f));
        // Retries recursively until the point is more than 0.25 from gmeCiTie.
        if (Vector3.Distance(gmeCiTie.transform.position, NewRan) <= 0.25f)
        {
            NewRan = RandomVec();
        }
        return NewRan;
    }
    public void buttonclick()
    {
        Scene scene = SceneManager.GetActiveScene();
        Lab3D.labObjs.Clear();
        SceneManager.LoadScene(scene.name);
    }

    public void buttonclick2()
    {
        // IsDa holds the open state, and bu and gmeCiTie are given opposite visibility, with the
        // label text switched to match.
        IsDa = !IsDa;
        textOpen.text = IsDa ? phy_velverio_045_S.strLanguage2 : phy_velverio_045_S.strLanguage1;
        bu.SetActive(!IsDa);
        gmeCiTie.SetActive(IsDa);

    }
}
