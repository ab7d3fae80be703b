/*
 * Declares callback delegate types, a native-layout rectangle struct, and a coroutine that waits a
 * number of seconds and then runs a parameterless callback.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.Runtime.InteropServices;

public partial class CameraMain_S : MonoBehaviour
{
    public delegate void ChangeFrame(float fps);
    public delegate void ChangeQuality(int i);
    private delegate void Fun();

    /// <summary>
    /// Sequential layout keeps the fields in declared order for native interop.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    struct RECT
    {
        public int left, top, right, bottom;
    }

    private IEnumerator _ChangeFrame(float time, Fun function)
    {
        yield return new WaitForSeconds(time);
        // A null callback just ends the coroutine after the delay.
        function?.Invoke();
    }
}
