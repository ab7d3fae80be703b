using UnityEngine;

// The start poses and positions that phy_velverio_003_jiantou records once and returns to.
public partial class phy_velverio_003_jiantou : MonoBehaviour
{
	private Vector3 ys;
}
