/*
 * Loads the scene named "BeforeStart" when StarOptic is called, replacing the current scene.
 */
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.SceneManagement;

public class StartWiondows : MonoBehaviour
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void StarOptic()
    {
        SceneManager.LoadScene("BeforeStart");
    }
}
