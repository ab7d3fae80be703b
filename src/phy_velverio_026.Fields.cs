/*
 * Declares one private Vector3 field, vectPingMu, starting at Vector3.zero.
 */
using UnityEngine;

public partial class phy_velverio_026 : MonoBehaviour
{
    private Vector3 vectPingMu;
}
