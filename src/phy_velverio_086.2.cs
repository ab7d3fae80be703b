using UnityEngine;

// The start poses and positions that phy_velverio_086 records once and returns to.
public partial class phy_velverio_086 : MonoBehaviour
{
    private Vector3 Pos0;
}
