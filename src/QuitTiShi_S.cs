/*
 * Removes its own game object two seconds of game time after Start records the time.
 */
using UnityEngine;

public class QuitTiShi_S : MonoBehaviour
{
    private float startTime;

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    void Start ()
    {
        this.startTime = Time.time;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    void Update ()
    {
        // Time.time is scaled game time, so a zero timeScale keeps the object alive.
        if ((Time.time - this.startTime) >= 2.0f)
        {
            Destroy(this.gameObject);
        }
    }
}
