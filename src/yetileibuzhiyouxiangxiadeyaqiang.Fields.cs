using UnityEngine;

// Where the camera goes (start) and looks (end) when the top face (1) or the bottom face (2) is shown.
public partial class yetileibuzhiyouxiangxiadeyaqiang : MonoBehaviour
{
	public Vector3 start1, end1, start2, end2;
	private Vector3 targetPos;
}
