using UnityEngine;

// The start poses and positions that phy_velverio_062 records once and returns to.
public partial class phy_velverio_062 : MonoBehaviour
{
    public Vector3 endPos;
}
