/*
 * Declares three private Vector3 fields, all Vector3.zero until first assigned.
 */
using UnityEngine;

public partial class xiaoqiudeguanxing : MonoBehaviour
{
	private Vector3 dirOffset, gpInitPosition, xqInitPosition;
}
