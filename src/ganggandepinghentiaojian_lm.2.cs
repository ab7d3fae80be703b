using UnityEngine;

// The drag state of ganggandepinghentiaojian_lm (mouse and target points, the limits minpos..maxpos) and the positions it returns to.
public partial class ganggandepinghentiaojian_lm : MonoBehaviour
{
	private Vector3 _vec3MouseScreenSpace, _vec3Offset, _vec3TargetScreenSpace, _vec3TargetWorldSpace, maxpos, minpos;
}
