/*
 * Treats this object's position as a water surface and applies drag and upward impulses to
 * registered lab objects by mass and depth. Objects entering its trigger are added once per name
 * to the shared Lab3D.labObjs list, which Start empties. FixedUpdate walks that list each physics
 * step, then isUnderWater may drop one entry.
 */
using UnityEngine;

public class phy_velverio_084_fuli : MonoBehaviour
{
	private void Start()
	{
		Lab3D.labObjs.Clear();
	}

	private void FixedUpdate()
	{
		foreach (LabObject labObj in Lab3D.labObjs)
		{
			float objectMass = labObj.mass;
			float waterHeight = GetWaterPostion().y;
			// Depth is height above the water, negative below it; an object at y 2 with water at y
			// 5 gives -3.
			float depth = labObj.gmeObj.transform.position.y - waterHeight;
			Rigidbody body = labObj.gmeObj.GetComponent<Rigidbody>();
			if (body != null)
			{
				// Mass below 1 floats: with mass 0.5 and depth -3, the upward impulse is 3 + 0.01
				// = 3.01.
				if (1f > objectMass)
				{
					if (objectMass / 1000f > depth)
					{
						body.drag = 10f;
						body.AddForceAtPosition(new Vector3(0f, -depth + labObj.mass / 50f, 0f), labObj.gmeObj.transform.position, ForceMode.Impulse);
					}
				}
				else if (1f != objectMass)
				{
					body.drag = 30f;
				}
				else
				{
					// Mass exactly 1 gets a small upward impulse only once deeper than its
					// collider's height.
					Bounds bounds = labObj.gmeObj.GetComponent<Collider>().bounds;
					if (-bounds.size.y > depth)
					{
						body.drag = 10f;
						body.AddForceAtPosition(new Vector3(0f, 0.1f, 0f), labObj.gmeObj.transform.position, ForceMode.Impulse);
					}
					else
					{
						body.drag = 30f;
					}
				}
			}
			// The rename keeps this block from running again for the same object, which then hangs
			// without gravity or rotation.
			if (labObj.gmeObj.name != "Water_Plane" && waterHeight > labObj.gmeObj.transform.position.y + labObj.gmeObj.transform.localScale.x)
			{
				labObj.gmeObj.GetComponent<Rigidbody>().useGravity = false;
				labObj.gmeObj.GetComponent<Rigidbody>().freezeRotation = true;
				labObj.gmeObj.name = "Water_Plane";
			}
		}
		isUnderWater();
	}

	private void OnTriggerEnter(Collider otherObject)
	{
		foreach (LabObject existing in Lab3D.labObjs)
		{
			// Matching is by name, so objects sharing a name register once.
			if (existing.name == otherObject.gameObject.name)
			{
				return;
			}
		}
		LabObject labObject = new LabObject();
		labObject.gmeObj = otherObject.gameObject;
		labObject.name = otherObject.gameObject.name;
		labObject.parentName = "";
		labObject.mass = otherObject.GetComponent<Rigidbody>().mass;
		Lab3D.labObjs.Add(labObject);
	}

	private bool isUnderWater()
	{
		bool result = false;
		foreach (LabObject labObject in Lab3D.labObjs)
		{
			// Drops at most the first entry with positive x and returns false, or returns true
			// when none has one.
			if (labObject.gmeObj.transform.position.x > 0f)
			{
				Lab3D.labObjs.Remove(labObject);
				result = false;
				return result;
			}
		}
		return true;
	}

	public Vector3 GetWaterPostion()
	{
		return gameObject.transform.position;
	}
}
