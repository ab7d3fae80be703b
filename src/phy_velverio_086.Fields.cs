/*
 * Declares one private Vector3 field, Pos0, starting at Vector3.zero.
 */
using UnityEngine;

public partial class phy_velverio_086 : MonoBehaviour
{
    private Vector3 Pos0;
}
