using UnityEngine;

// The start poses and positions that fenzijianyouyingli records once and returns to.
public partial class fenzijianyouyingli : MonoBehaviour
{
    private Vector3 v1, v2, v3;
}
