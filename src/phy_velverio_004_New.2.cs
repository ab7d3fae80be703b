using UnityEngine;

// The start poses and positions that phy_velverio_004_New records once and returns to.
public partial class phy_velverio_004_New : MonoBehaviour
{
    private Vector3 yanDaiDownPos, yanDaiUpPos, yanResetPos;
}
