// Stand-in for the Curvy spline asset: a spline of control-point children, and a builder that lays clones along it.
using System.Collections.Generic;
using UnityEngine;

public class CurvySpline : MonoBehaviour
{
	public List<CurvySplineSegment> ControlPoints = new List<CurvySplineSegment>();

	public int ControlPointCount { get { return ControlPoints.Count; } }

	/// <summary>Appends a control point at each world position, as children of the spline.</summary>
	public CurvySplineSegment[] Add(params Vector3[] controlPoints)
	{
		CurvySplineSegment[] added = new CurvySplineSegment[controlPoints.Length];
		for (int i = 0; i < controlPoints.Length; i++)
		{
			GameObject cp = new GameObject("CP" + ControlPoints.Count.ToString("D4"));
			cp.transform.SetParent(transform);
			added[i] = cp.AddComponent<CurvySplineSegment>();
			added[i].Position = controlPoints[i];
			ControlPoints.Add(added[i]);
		}
		return added;
	}

	public void Delete(CurvySplineSegment controlPoint)
	{
		ControlPoints.Remove(controlPoint);
		Destroy(controlPoint.gameObject);
	}
}

public class CurvySplineSegment : MonoBehaviour
{
	public Vector3 HandleIn;
	public Vector3 HandleOut;

	public Vector3 Position { get { return transform.position; } set { transform.position = value; } }
}

/// <summary>Keeps one clone of the sources (cycling; an empty object when there is none) every Gap along the spline, rebuilt when the spline moves.</summary>
public class SplinePathCloneBuilder : MonoBehaviour
{
	public CurvySpline Spline;
	public GameObject[] Source = new GameObject[0];
	public float Gap = 0.05f;
	readonly List<Vector3> built = new List<Vector3>();

	void Update()
	{
		if (Spline == null) return;
		List<Vector3> pts = Spline.ControlPoints.ConvertAll(c => c.Position);
		bool same = pts.Count == built.Count;
		for (int i = 0; same && i < pts.Count; i++) same = pts[i] == built[i];
		if (same) return;
		built.Clear();
		built.AddRange(pts);
		for (int i = transform.childCount - 1; i >= 0; i--) DestroyImmediate(transform.GetChild(i).gameObject);
		int n = 0;
		float step = Gap > 0f ? Gap : 0.05f, carry = 0f;
		for (int s = 0; s + 1 < pts.Count; s++)
		{
			float len = Vector3.Distance(pts[s], pts[s + 1]), t = carry;
			for (; t <= len; t += step, n++)
			{
				GameObject clone = Source.Length > 0 ? Instantiate(Source[n % Source.Length]) : new GameObject();
				clone.name = n.ToString("D4") + "_Clone";
				clone.transform.SetParent(transform);
				clone.transform.position = len > 0f ? pts[s] + (pts[s + 1] - pts[s]) * (t / len) : pts[s];
			}
			carry = t - len;
		}
	}
}
