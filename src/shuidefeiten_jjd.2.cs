using UnityEngine;

// The start poses and positions that shuidefeiten_jjd records once and returns to.
public partial class shuidefeiten_jjd : MonoBehaviour
{
	private Vector3 v0, v1, v2;
}
