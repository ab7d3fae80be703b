using UnityEngine;

// The start poses and positions that xiaocizheng046 records once and returns to.
public partial class xiaocizheng046 : MonoBehaviour
{
    private Vector3 ys1, ys2, ys3;
}
