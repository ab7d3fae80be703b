/*
 * Freezes this object's rigidbody while it is on one named layer and Lab3D.mouseState is 1; at all
 * other times it lets the body fall with labObj's gravity setting.
 */
using UnityEngine;
public class UseO : MonoBehaviour
{
	public  LabObject labObj;
	void Start()
	{
		labObj = new LabObject();
		labObj.gmeObj = gameObject;
		labObj.name   = gameObject.name;
	}
	void Update()
	{
		Rigidbody rd;
		if (gameObject.layer == LayerMask.NameToLayer(EncodedStrings.Get(886)))
		{
			if (Lab3D.mouseState == 1)
			{
				if (null != labObj.gmeObj.GetComponent<Rigidbody>())
				{
					labObj.gmeObj.GetComponent<Rigidbody>().useGravity = false;
					labObj.gmeObj.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 0);
					labObj.gmeObj.GetComponent<Rigidbody>().isKinematic = true;
				}
				// Returning here skips the block below, which would otherwise undo the freeze in
				// the same frame.
				return;
			}
		}
		if (null != labObj.gmeObj)
		{
			rd                                                 = labObj.gmeObj.GetComponent<Rigidbody>();
			if (null != rd)
			{
				rd.isKinematic = false;
				rd.useGravity = labObj.isUseGravity;
				// Horizontal velocity is cleared every frame, so the body only moves vertically.
				rd.velocity = new Vector3(0, rd.velocity.y, 0);
			}
		}
	}
}
