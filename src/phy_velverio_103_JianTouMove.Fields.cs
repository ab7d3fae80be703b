/*
 * Declares two private Vector3 fields, both Vector3.zero until first assigned.
 */
using UnityEngine;

public partial class phy_velverio_103_JianTouMove : MonoBehaviour
{
    private Vector3 resetPos, targetPos;
}
