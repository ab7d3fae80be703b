using UnityEngine;

// The drag limits of phy_velverio_001_b1 and the positions it records once and returns to.
public partial class phy_velverio_001_b1 : MonoBehaviour
{
    private Vector3 max, min, ys, ysps1;
}
