/*
 * Holds one float, N, which ChangeZheSheLv overwrites with its argument.
 */
using UnityEngine;

public class ZheSheLv_S : MonoBehaviour
{
    public float N;

    public void ChangeZheSheLv(float n)
    {
        N = n;
    }
}
