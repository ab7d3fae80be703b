using UnityEngine;

/// <summary>
/// The ammeter needle: it swings towards anglePH (degrees about its local z, 22.5 at rest) as a
/// damped spring, in the steps _TuoPanTianPing_S uses for its beam, so a new reading settles
/// after a short swing.
/// </summary>
public class DianLiuBiaoZhiZhenCtrl : MonoBehaviour
{
    public float anglePH = 22.5f;
    private float angleS = 22.5f;
    private float angleV;

    void FixedUpdate()
    {
        float angleF = (anglePH - angleS) / 2 - angleV / 6;
        angleV += angleF / 5 * Time.fixedDeltaTime * 100;
        angleS += angleV / 5 * Time.fixedDeltaTime * 100;
        transform.localEulerAngles = new Vector3(transform.localEulerAngles.x, transform.localEulerAngles.y, angleS);
    }
}
