using UnityEngine;

// The start poses and positions that phy_velverio_046 records once and returns to.
public partial class phy_velverio_046 : MonoBehaviour
{
    private Vector3 Vec_C, ys, ys1, ys2, ys3, ys4, ys5, ys6, ys7;
}
