/*
 * Declares one private Vector3 field, targetPos, starting at Vector3.zero.
 */
using UnityEngine;

public partial class phy_velverio_062_Ball : MonoBehaviour
{
    private Vector3 targetPos;
}
