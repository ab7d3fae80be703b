/*
 * Declares two Vector3 fields, private because they carry no access modifier.
 */
using UnityEngine;

public partial class na2co3hclfanying : MonoBehaviour {
	Vector3 ysyaoshi, ysshiguan;
}
