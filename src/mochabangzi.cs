/*
 * Shakes the object back and forth along its local z axis for lifetime seconds of real time, then
 * deactivates it.
 */
using UnityEngine;

public class mochabangzi : MonoBehaviour
{
    private float flg = 1;
    private float tmp = 0;
    public float lifetime = 3;
    public float timetmp = 0;
    public Transform bangbang;

    void Start()
    {
        timetmp = Time.realtimeSinceStartup;
    }

    // Update is called once per frame
    void Update()
    {

        if (Time.realtimeSinceStartup - timetmp < lifetime)
        {

            if (Mathf.Abs(tmp) > 0.03f)
            {

                // tmp tracks the offset in steps of 0.003; once its magnitude passes 0.03 the
                // direction reverses.
                flg = -1 * flg;
            }
            tmp += 0.003f * flg;

            transform.Translate(0, 0, 0.001f * flg);
        }
        else
        {
            gameObject.SetActive(false);
        }
    }
}
