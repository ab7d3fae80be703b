/*
 * Declares six private Vector3 fields, kept as copies because Vector3 is a struct.
 */
using UnityEngine;

public partial class ganggandepinghentiaojian_lm : MonoBehaviour
{
	private Vector3 _vec3MouseScreenSpace, _vec3Offset, _vec3TargetScreenSpace, _vec3TargetWorldSpace, maxpos, minpos;
}
