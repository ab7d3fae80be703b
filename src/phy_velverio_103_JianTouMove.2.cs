using UnityEngine;

// The start poses and positions that phy_velverio_103_JianTouMove records once and returns to.
public partial class phy_velverio_103_JianTouMove : MonoBehaviour
{
    private Vector3 resetPos, targetPos;
}
