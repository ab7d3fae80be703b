/*
 * Declares three private Vector3 fields, all Vector3.zero until first assigned.
 */
using UnityEngine;

public partial class phy_velverio_038 : MonoBehaviour
{
    private Vector3 dot1, dot2, ysd;
}
