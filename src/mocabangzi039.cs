/*
 * Moves this object back and forth along its local z axis for lifetime seconds of real time after
 * Start. After that it detaches gmeBoLiBang, places it at gmeObjStay with zero rotation and
 * deactivates itself. FixedUpdate also forces the physics step to 0.01 seconds.
 */
using UnityEngine;

public class mocabangzi039 : MonoBehaviour
{
    public Transform bangbang;
    public GameObject gmeBoLiBang;
    public GameObject gmeObjStay;
    public float lifetime = .5f;
    public float timetmp = 0;
    private float flg = 1;
    private float tmp = 0;
    // Use this for initialization
    void Start()
    {
        timetmp = Time.realtimeSinceStartup;
    }

    void FixedUpdate()
    {
        Time.fixedDeltaTime = 0.01f;
        if (Time.realtimeSinceStartup - timetmp < lifetime)
        {
            // tmp changes three times as fast as the object moves, so the direction flips once tmp
            // passes ±0.03, after about 0.01 units of travel.
            if (Mathf.Abs(this.tmp) > 0.03f)
            {
                this.flg = -1 * this.flg;
            }
            this.transform.Translate(0, 0, 0.001f * this.flg);
            this.tmp += 0.003f * this.flg;
        }
        else
        {
            gmeBoLiBang.transform.SetParent(null);
            gmeBoLiBang.transform.position = gmeObjStay.transform.position;
            gmeBoLiBang.transform.localEulerAngles = Vector3.zero;
            this.gameObject.SetActive(false);
        }
    }
}
