using UnityEngine;

// The start poses and positions that zhengkongzhaozhongdelaozhong records once and returns to.
public partial class zhengkongzhaozhongdelaozhong : MonoBehaviour
{
	private Vector3 yslz, yszz;
}
