/*
 * Keeps a candle flame's particle size in step with the object's x scale, using the first child
 * whose name starts with the given prefix.
 */
using UnityEngine;

/// <summary>
///蜡烛火焰大小变化
/// </summary>
public class LaZhuXu_S : MonoBehaviour {
    private GameObject Fire;
    private float Scal;
    void Awake()
    {
        Fire = Lab3D.GetChildGameObjectStartsWith(this.gameObject, "000000000000GreenParticle1763");
      
        Scal = this.gameObject.transform.localScale.x;

    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    void LateUpdate()
    {
        if (Scal != this.gameObject.transform.localScale.x) {
            // Start size is the x scale divided by 10, so a scale of 2 gives 0.2; Scal, set in
            // Awake, means nothing changes until the scale does.
            Fire.GetComponent<ParticleSystem>().startSize = this.gameObject.transform.localScale.x / 10;
            Scal = this.gameObject.transform.localScale.x;

        }
    }
}
