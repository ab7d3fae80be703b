using UnityEngine;

// The start poses and positions that tanjiuerlipinghendetiaojian_gm records once and returns to.
public partial class tanjiuerlipinghendetiaojian_gm : MonoBehaviour
{
	private Vector3 ys;
}
