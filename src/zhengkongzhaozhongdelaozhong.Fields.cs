/*
 * Declares two private Vector3 fields, both Vector3.zero until first assigned.
 */
using UnityEngine;

public partial class zhengkongzhaozhongdelaozhong : MonoBehaviour
{
	private Vector3 yslz, yszz;
}
