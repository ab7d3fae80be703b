using UnityEngine;

// The start poses and positions that xiaocizheng records once and returns to.
public partial class xiaocizheng : MonoBehaviour
{
    private Vector3 ys1, ys2, ys3;
}
