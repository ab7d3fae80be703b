/*
 * Declares two private Vector3 fields, both Vector3.zero until first assigned.
 */
using UnityEngine;

public partial class tanjiubutongwuzhixireshengwendexianxiang : MonoBehaviour
{
	private Vector3 initHuoChai, initHuoChai2;
}
