/*
 * Declares nine private Vector3 fields, all Vector3.zero until first assigned.
 */
using UnityEngine;

public partial class phy_velverio_046 : MonoBehaviour
{
    private Vector3 Vec_C, ys, ys1, ys2, ys3, ys4, ys5, ys6, ys7;
}
