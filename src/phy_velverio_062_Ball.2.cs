using UnityEngine;

// The start poses and positions that phy_velverio_062_Ball records once and returns to.
public partial class phy_velverio_062_Ball : MonoBehaviour
{
    private Vector3 targetPos;
}
