/*
 * Declares one private Vector3 field, initPosition, starting at Vector3.zero.
 */
using UnityEngine;

public partial class phy_velverio_007_tanjiuyingdiaohepinglvdeguanxi : MonoBehaviour
{
	private Vector3 initPosition;
}
