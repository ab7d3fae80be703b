/*
 * Turns the child xiaocizheng toward a target yaw each physics step while the shared manager's
 * IsYouDian flag is set, and returns it toward yaw 0 when the flag is clear. The target is taken
 * from the circle through two fixed scene points, dot1 and dot2, and this object's own position on
 * the XZ plane. It is then flipped by 180 degrees depending on the side of dot1, the static
 * ischanged flag and the manager's DianLiuDir. Two button handlers reload the active scene or swap
 * which of bu and ct is shown.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class xiaocizheng049 : MonoBehaviour
{
    private bool IsDa;
    public Transform cizheng;
    public Transform dot1;
    public Transform dot2;
    /// <summary>
    /// Static, so one value is shared by every instance of this component.
    /// </summary>
    public static bool ischanged;
    public GameObject bu;
    public GameObject ct;
    public Transform kg;
    tanjiutongdianluoxianguancichang script;
    public float anglePH;
    public float angleF;
    public float angleV;
    public float angleS;
    float x1, y1, x3, y3;
    float a, b, c, d, e, f, k1, k2;
    float x, y;
    float x2, y2;

    void Start()
    {
        // Replaces any inspector values for dot1 and dot2 with objects found by scene path.
        dot1 = GameObject.Find("neidian/具体/具体/第1步/p1").transform;

        dot2 = GameObject.Find("neidian/具体/具体/第1步/p2").transform;
        if (true)
        {
            cizheng = transform.Find("xiaocizheng");
        }
        script = GameObject.Find("全场管理点").GetComponent<tanjiutongdianluoxianguancichang>();
    }

    private void FixedUpdate()
    {
        if (script.IsYouDian)
        {
            qiuyuanxing();
        }
        else
        {
            anglePH = 0;
        }
        // Skips the easing once the local yaw already matches the target.
        if (!Mathf.Approximately(cizheng.transform.localEulerAngles.y, anglePH))
        {
            // Closes 10% of the remaining angle each physics step, so a 90-degree gap shrinks to
            // 81, then to 72.9.
            cizheng.transform.rotation = Quaternion.Lerp(cizheng.transform.rotation, Quaternion.Euler(0, anglePH, 0), 0.1f);
        }
    }

    void qiuyuanxing()
    {
        x1 = dot1.position.x;
        y1 = dot1.position.z;
        x2 = dot2.position.x;
        y2 = dot2.position.z;
        x3 = transform.position.x;
        y3 = transform.position.z;
        k1 = 0;
        k2 = 0;

        // All three points share one z, so no circle can pass through them; the yaw is set
        // directly to 0 or 180, and ischanged inverts the choice.
        if (y1 == y2 && y2 == y3)
        {
            if (ischanged)
            {
                if (script.DianLiuDir)
                {
                    anglePH = 180;
                }
                else
                {
                    anglePH = 0;
                }
            }
            else
            {
                if (script.DianLiuDir)
                {
                    anglePH = 0;
                }
                else
                {
                    anglePH = 180;
                }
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
        // Equal slopes make the bisector system below unsolvable, so anglePH keeps its previous
        // value.
        if (k1 == k2)
        { return; }

        // The perpendicular bisectors of p1-p2 and p2-p3 give the equations a·x+b·y=c and
        // d·x+e·y=f, and Cramer's rule solves them for the circle centre (x, y).
        a = 2 * (x2 - x1);
        b = 2 * (y2 - y1);
        c = x2 * x2 + y2 * y2 - x1 * x1 - y1 * y1;
        d = 2 * (x3 - x2);
        e = 2 * (y3 - y2);
        f = x3 * x3 + y3 * y3 - x2 * x2 - y2 * y2;
        x = (b * f - e * c) / (b * d - e * a);
        y = (d * c - a * f) / (b * d - e * a);
        // dir runs from the centre to this object, a radius of the circle.
        Vector2 dir = new Vector2(x3, y3) - new Vector2(x, y);

        if (ischanged)
        {
            if (y3 > dot1.position.z)
            {
                // Mathf.Rad2Deg converts radians to degrees; Atan2(x, z) measures yaw from +Z toward
                // +X, matching Unity's Y rotation.
                anglePH = Mathf.Rad2Deg * Mathf.Atan2(dir.x, dir.y);
            }
            else
            {
                anglePH = (Mathf.Rad2Deg * Mathf.Atan2(dir.x, dir.y)) + 180;
            }
        }
        else
        {
            if (y3 > dot1.position.z)
            {
                anglePH = (Mathf.Rad2Deg * Mathf.Atan2(dir.x, dir.y)) + 180;
            }
            else
            {
                anglePH = Mathf.Rad2Deg * Mathf.Atan2(dir.x, dir.y);
            }
        }
        // A reversed current direction turns the needle by a further half turn.
        if (!script.DianLiuDir)
        {
            anglePH += 180;
        }
        // Brings the result back into range: Atan2 yields -180 to 180, and the two +180 steps can
        // lift it to 540. For example, -90 becomes 270, and 450 becomes 90.
        if (anglePH < 0) { anglePH = anglePH + 360; }
        if (anglePH > 360) { anglePH = anglePH - 360; }
    }

    public void buttonclick()
    {
        // Lab3D.labObjs is cleared before the reload, so entries left from the current run are
        // dropped before the scene loads again.
        Lab3D.labObjs.Clear();
        UnityEngine.SceneManagement.Scene scene = UnityEngine.SceneManagement.SceneManager.GetActiveScene();
        UnityEngine.SceneManagement.SceneManager.LoadScene(scene.name);
    }

    public void buttonclick2()
    {
        // IsDa tracks which of ct and bu is active, and each click swaps them.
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
