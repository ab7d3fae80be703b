using UnityEngine;

/// <summary>
/// The current-direction arrow of the spinning-coil scene (rangxianquanzuanqilai): it slides along
/// direction (in its own axes) from vecAwake and, once it has come as far in z as targetZ lies
/// from vecAwake, starts again at vecAwake.
/// </summary>
public class Hand_053 : MonoBehaviour
{
    public Vector3 vecAwake;
    public float targetZ;
    public Vector3 direction;

    void Update()
    {
        transform.Translate(direction * 0.05f * Time.deltaTime);
        if (Mathf.Abs(transform.position.z - vecAwake.z) >= Mathf.Abs(targetZ - vecAwake.z))
        {
            transform.position = vecAwake;
        }
    }
}
