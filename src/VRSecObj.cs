/*
 * Switches the object's Rigidbody between a held and a free state each frame. Start records the
 * body's original isKinematic. While the object sits on the IgnoreCheck layer and Lab3D.mouseState
 * is 1, the body is frozen without gravity; otherwise gravity and the recorded kinematic setting
 * are restored.
 */
using UnityEngine;

public class VRSecObj : MonoBehaviour
{
    bool isKinematic;
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    void Start()
    {
        // Without a Rigidbody at start, the recorded value stays false, and later restores apply
        // that value.
        if (this.gameObject.GetComponent<Rigidbody>() != null)
            isKinematic = this.gameObject.GetComponent<Rigidbody>().isKinematic;
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    void Update()
    {
        if (this.gameObject.layer == LayerMask.NameToLayer("IgnoreCheck"))
        {
            if (Lab3D.mouseState == 1)
            {
                if (this.gameObject.GetComponent<Rigidbody>() != null)
                {
                    this.gameObject.GetComponent<Rigidbody>().useGravity = false;
                    // Velocity is zeroed every frame so the held body does not drift.
                    this.gameObject.GetComponent<Rigidbody>().isKinematic = false;
                    this.gameObject.GetComponent<Rigidbody>().Sleep();
                    this.gameObject.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 0);
                }

            }
            else
            {
                if (this.gameObject.GetComponent<Rigidbody>() != null)
                {
                    this.gameObject.GetComponent<Rigidbody>().useGravity = true;
                    this.gameObject.GetComponent<Rigidbody>().isKinematic = isKinematic;
                    this.gameObject.GetComponent<Rigidbody>().WakeUp();
                    // Keeps only vertical velocity, so a released object falls but loses any
                    // sideways motion.
                    this.gameObject.GetComponent<Rigidbody>().velocity = new Vector3(0, this.gameObject.GetComponent<Rigidbody>().velocity.y, 0);
                }
            }
        }
        else
        {
            if (this.gameObject.GetComponent<Rigidbody>() != null)
            {
                this.gameObject.GetComponent<Rigidbody>().useGravity = true;
                this.gameObject.GetComponent<Rigidbody>().isKinematic = isKinematic;
            }

            if (this.gameObject.GetComponent<Rigidbody>() != null)
            {
                // Outside the layer the same release runs every frame, clearing horizontal
                // velocity continuously.
                this.gameObject.GetComponent<Rigidbody>().WakeUp();
                this.gameObject.GetComponent<Rigidbody>().velocity = new Vector3(0, this.gameObject.GetComponent<Rigidbody>().velocity.y, 0);
            }
        }
    }
}
