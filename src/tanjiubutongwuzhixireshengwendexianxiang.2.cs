using UnityEngine;

// The start poses and positions that tanjiubutongwuzhixireshengwendexianxiang records once and returns to.
public partial class tanjiubutongwuzhixireshengwendexianxiang : MonoBehaviour
{
	private Vector3 initHuoChai, initHuoChai2;
}
