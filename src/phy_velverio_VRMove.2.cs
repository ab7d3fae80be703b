using UnityEngine;
using System.Collections.Generic;

// The start poses and positions that phy_velverio_VRMove records once and returns to.
public partial class phy_velverio_VRMove : MonoBehaviour
{
    private List<Vector3> resetPosList = new List<Vector3>();
}
