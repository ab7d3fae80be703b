/*
 * Keeps the object from dropping below a floor height. While it is above the floor, the left mouse
 * button is up and ShowLine.UseObj is null, it lowers the object either through a Rigidbody
 * (tempNum 0) or by a fixed manual descent (tempNum 1).
 */
using UnityEngine;

public class PosCtrol : MonoBehaviour
{
	public int tempNum;

	private float MinGroundPlane;

	private float h;

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	private void Start()
	{
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	private void Update()
	{
		// The floor is -0.94 beyond 0.5 units from the world origin and 0 within that radius, so
		// an object near the origin rests higher.
		if (Vector3.Distance(base.transform.position, Vector3.zero) > 0.5f)
		{
			MinGroundPlane = -0.94f;
		}
		else
		{
			MinGroundPlane = 0f;
		}
		if (base.transform.position.y <= MinGroundPlane)
		{
			base.transform.position = new Vector3(base.transform.position.x, MinGroundPlane, base.transform.position.z);
		}
		if (base.transform.position.y > MinGroundPlane && !Input.GetMouseButton(0) && ShowLine.UseObj == null)
		{
			if (tempNum == 0)
			{
				if (base.GetComponent<Rigidbody>() == null)
				{
					base.gameObject.AddComponent<Rigidbody>();
				}
				// Rotation is frozen so the falling body keeps the 0/90/0 orientation set on the
				// next line.
				base.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeRotation;
				base.transform.localEulerAngles = new Vector3(0f, 90f, 0f);
				return;
			}
			if (tempNum == 1)
			{
				// Manual descent runs at 1.96 units per second, about 0.033 per frame at 60 fps,
				// and is clamped so the object lands exactly on the floor.
				h = 1.96f * Time.deltaTime;
				if (base.gameObject.transform.position.y - h > MinGroundPlane)
				{
					base.gameObject.transform.position = new Vector3(base.gameObject.transform.position.x, base.gameObject.transform.position.y - h, base.gameObject.transform.position.z);
				}
				else
				{
					base.gameObject.transform.position = new Vector3(base.gameObject.transform.position.x, MinGroundPlane, base.gameObject.transform.position.z);
				}
			}
			return;
		}
		// Once a tempNum 0 object reaches the floor its Rigidbody is removed at once, so physics
		// stops moving it until it is above the floor again.
		if (base.transform.position.y <= MinGroundPlane && tempNum == 0 && base.GetComponent<Rigidbody>() != null)
		{
			Object.DestroyImmediate(base.GetComponent<Rigidbody>());
		}
	}
}
