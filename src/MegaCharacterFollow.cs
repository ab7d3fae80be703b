/*
 * Keeps an object on a spline path: at start its rigidbody moves to the nearest path point, and
 * each late update snaps the transform there, optionally turning it along the path.
 */
using UnityEngine;

[ExecuteInEditMode]
public partial class MegaCharacterFollow : MonoBehaviour
{
	public MegaShape path;
	public bool rot = false;

	void Start()
	{
		if ( path )
		{
			int knot = 0;
			float percent = 0.0f;
			Vector3 tan = Vector3.zero;

			Vector3 pos = transform.position;
			Vector3 npos = path.FindNearestPointWorld(pos, 5, ref knot, ref tan, ref percent);
			GetComponent<Rigidbody>().MovePosition(npos);
		}
	}

	void LateUpdate()
	{
		if ( path )
		{
			Vector3 pos = transform.position;
			int knot = 0;
			float percent = 0.0f;
			Vector3 tan = Vector3.zero;
			Vector3 npos = path.FindNearestPointWorld(pos, 5, ref knot, ref tan, ref percent);

			if ( rot )
			{
				// Sampling the first spline slightly ahead of the nearest point gives a forward
				// direction; the subtraction below happens in path-local space.
				Vector3 nnpos = path.splines[0].InterpCurve3D(percent + 0.001f, true, ref knot);
				Quaternion look = Quaternion.Euler(rotate);
				Quaternion look1 = Quaternion.LookRotation(nnpos - path.transform.InverseTransformPoint(npos));
				transform.rotation = path.transform.rotation * look1 * look;
			}

			// Keeps the object's own height, so only horizontal position follows the path.
			npos.y = pos.y;
			transform.position = npos;
		}
	}
}
