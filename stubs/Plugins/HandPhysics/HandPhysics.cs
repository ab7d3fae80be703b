// Stand-in for the Hand Physics Controller asset: fingers that bend on request and remember what they touch.
using System.Collections.Generic;
using UnityEngine;

public class HandPhysicsController : MonoBehaviour
{
	/// <summary>Curls every part of that finger under this hand.</summary>
	public void BendFinger(FingersType finger)
	{
		foreach (HandPart part in GetComponentsInChildren<HandPart>())
			if (part.Finger == finger) part.IsBending = true;
	}
}

/// <summary>One bone of a finger; the first bone of a finger is its root.</summary>
public class HandPart : MonoBehaviour
{
	public FingersType Finger;
	public HandPart PrevFingerBone;
	public bool IsRoot;
	public bool IsBending;
	public bool IsTouchedObject;
	public List<GameObject> CollidedObjects = new List<GameObject>();

	/// <summary>A finger that touches something stops curling there.</summary>
	public void TouchObject(GameObject obj)
	{
		IsTouchedObject = true;
		IsBending = false;
	}
}
