/*
 * Creates the private list of Vector3 values at construction, so it is empty, not null.
 */
using UnityEngine;
using System.Collections.Generic;

public partial class phy_velverio_VRMove : MonoBehaviour
{
    private List<Vector3> resetPosList = new List<Vector3>();
}
