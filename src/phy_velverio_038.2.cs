using UnityEngine;

// The start poses and positions that phy_velverio_038 records once and returns to.
public partial class phy_velverio_038 : MonoBehaviour
{
    private Vector3 dot1, dot2, ysd;
}
