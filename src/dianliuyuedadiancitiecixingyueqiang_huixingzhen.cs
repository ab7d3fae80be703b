using UnityEngine;

/// <summary>
/// A paper clip under the electromagnet. f is the magnet's pull now (set each frame by the
/// rheostat slider, dianliuyuedadiancitiecixingyueqiang_huakuai); a clip whose maxf (1.0 for the
/// first of the ten down to 0.1) is not above it is drawn up to the nail, the others fall back.
/// </summary>
public class dianliuyuedadiancitiecixingyueqiang_huixingzhen : MonoBehaviour
{
    public static float f;
    public float maxf;

    void FixedUpdate()
    {
        Rigidbody rb = GetComponent<Rigidbody>();
        if (rb == null)
        {
            return;
        }
        rb.useGravity = f < maxf;
        if (f >= maxf)
        {
            rb.AddForce(-Physics.gravity, ForceMode.Acceleration);
        }
    }
}
