/*
 * Declares eight private Vector3 fields, all Vector3.zero until first assigned.
 */
using UnityEngine;

public partial class muochaqidian : MonoBehaviour
{
	private Vector3 _vec3MouseScreenSpace, _vec3Offset, _vec3TargetScreenSpace, _vec3TargetWorldSpace, dot1, maxpos, minpos, ysd;
}
