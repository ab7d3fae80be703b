using UnityEngine;

// The start poses and positions that phy_velverio_007_tanjiuyingdiaohepinglvdeguanxi records once and returns to.
public partial class phy_velverio_007_tanjiuyingdiaohepinglvdeguanxi : MonoBehaviour
{
	private Vector3 initPosition;
}
