using UnityEngine;

// The start poses and positions that phy_velverio_001_shiyanxiaoguo records once and returns to.
public partial class phy_velverio_001_shiyanxiaoguo : MonoBehaviour
{
    private Vector3 yssb1, yssp1;
}
