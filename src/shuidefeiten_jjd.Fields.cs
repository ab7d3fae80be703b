/*
 * Declares three private Vector3 fields, all Vector3.zero until first assigned.
 */
using UnityEngine;

public partial class shuidefeiten_jjd : MonoBehaviour
{
	private Vector3 v0, v1, v2;
}
