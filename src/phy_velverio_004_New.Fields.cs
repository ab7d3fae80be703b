/*
 * Declares three private Vector3 fields, all Vector3.zero until first assigned.
 */
using UnityEngine;

public partial class phy_velverio_004_New : MonoBehaviour
{
    private Vector3 yanDaiDownPos, yanDaiUpPos, yanResetPos;
}
