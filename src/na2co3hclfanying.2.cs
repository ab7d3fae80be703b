using UnityEngine;

// The start positions that na2co3hclfanying records once and returns to.
public partial class na2co3hclfanying : MonoBehaviour {
	Vector3 ysyaoshi, ysshiguan;
}
