/*
 * Declares two private Vector3 fields, both Vector3.zero until first assigned.
 */
using UnityEngine;

public partial class phy_velverio_001_shiyanxiaoguo : MonoBehaviour
{
    private Vector3 yssb1, yssp1;
}
