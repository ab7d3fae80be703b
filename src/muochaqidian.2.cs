using UnityEngine;

// The drag state of muochaqidian (mouse and target points, the limits minpos..maxpos) and the positions it returns to.
public partial class muochaqidian : MonoBehaviour
{
	private Vector3 _vec3MouseScreenSpace, _vec3Offset, _vec3TargetScreenSpace, _vec3TargetWorldSpace, dot1, maxpos, minpos, ysd;
}
