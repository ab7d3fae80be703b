using UnityEngine;

/// <summary>
/// The hand that pushes the coil in the spinning-coil scene (rangxianquanzuanqilai): it steps along
/// z from vecAwake toward targetZ and, once there, starts again at vecAwake. ChangeDir sets it up
/// on either side of the coil; z is the axis both set-ups share. ChangeDir also sets direction,
/// which the step does not read.
/// </summary>
public class Hand_053 : MonoBehaviour
{
    public Vector3 vecAwake;
    public float targetZ;
    public Vector3 direction;

    void Update()
    {
        Vector3 p = transform.position;
        transform.position = new Vector3(p.x, p.y, Mathf.MoveTowards(p.z, targetZ, 0.05f * Time.deltaTime));
        if (transform.position.z == targetZ)
        {
            transform.position = vecAwake;
        }
    }
}
