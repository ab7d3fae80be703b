/*
 * Keeps three private Vector3 values, all starting at Vector3.zero.
 */
using UnityEngine;

public partial class fenzijianyouyingli : MonoBehaviour
{
    private Vector3 v1, v2, v3;
}
