using UnityEngine;

// The start poses and positions that phy_velverio_026 records once and returns to.
public partial class phy_velverio_026 : MonoBehaviour
{
    private Vector3 vectPingMu;
}
