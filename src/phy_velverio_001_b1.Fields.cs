/*
 * Declares four private Vector3 fields, all Vector3.zero until first assigned.
 */
using UnityEngine;

public partial class phy_velverio_001_b1 : MonoBehaviour
{
    private Vector3 max, min, ys, ysps1;
}
