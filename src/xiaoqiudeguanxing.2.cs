using UnityEngine;

// The start poses and positions that xiaoqiudeguanxing records once and returns to.
public partial class xiaoqiudeguanxing : MonoBehaviour
{
	private Vector3 dirOffset, gpInitPosition, xqInitPosition;
}
