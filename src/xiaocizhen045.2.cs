using UnityEngine;

// The start poses and positions that xiaocizhen045 records once and returns to.
public partial class xiaocizhen045 : MonoBehaviour
{
    private Vector3 ys1, ys2, ys3;
}
