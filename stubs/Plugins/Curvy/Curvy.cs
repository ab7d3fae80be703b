// Stand-in for the Curvy spline asset: a spline through control-point children, the builders that lay clones and a mesh along it, and the walker that moves along it.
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

	/// <summary>
	/// The curve in world space, 10 points a segment: Catmull-Rom through the control points (Curvy's default, the ends doubled),
	/// or the Bezier of the handles where a segment's ends carry them.
	/// </summary>
	public List<Vector3> Points()
	{
		List<Vector3> pts = new List<Vector3>();
		int n = ControlPoints.Count;
		for (int i = 0; i + 1 < n; i++)
		{
			CurvySplineSegment a = ControlPoints[i], b = ControlPoints[i + 1];
			Vector3 p0 = ControlPoints[System.Math.Max(i - 1, 0)].Position, p1 = a.Position, p2 = b.Position, p3 = ControlPoints[System.Math.Min(i + 2, n - 1)].Position;
			bool bezier = a.HandleOut != Vector3.zero || b.HandleIn != Vector3.zero;
			for (int k = 0; k < 10; k++)
			{
				float t = k / 10f, u = 1f - t;
				pts.Add(bezier ? p1 * (u * u * u) + (p1 + a.HandleOut) * (3f * t * u * u) + (p2 + b.HandleIn) * (3f * t * t * u) + p2 * (t * t * t)
					: 0.5f * (2f * p1 + (p2 - p0) * t + (2f * p0 - 5f * p1 + 4f * p2 - p3) * (t * t) + (3f * p1 - p0 - 3f * p2 + p3) * (t * t * t)));
			}
		}
		if (n > 0) pts.Add(ControlPoints[n - 1].Position);
		return pts;
	}

	public float Length
	{
		get
		{
			List<Vector3> pts = Points();
			float len = 0f;
			for (int i = 0; i + 1 < pts.Count; i++) len += Vector3.Distance(pts[i], pts[i + 1]);
			return len;
		}
	}

	/// <summary>The world point at that distance along the curve from the first control point, clamped to the spline.</summary>
	public Vector3 InterpolateByDistance(float distance)
	{
		List<Vector3> pts = Points();
		if (pts.Count == 0) return transform.position;
		for (int i = 0; i + 1 < pts.Count; i++)
		{
			Vector3 a = pts[i], b = pts[i + 1];
			float len = Vector3.Distance(a, b);
			if (distance <= len) return len > 0f ? a + (b - a) * (System.Math.Max(0f, distance) / len) : a;
			distance -= len;
		}
		return pts[pts.Count - 1];
	}
}

public class CurvySplineSegment : MonoBehaviour
{
	public Vector3 HandleIn;
	public Vector3 HandleOut;

	public Vector3 Position { get { return transform.position; } set { transform.position = value; } }
}

/// <summary>Keeps a clone every 0.05 along the spline, rebuilt when the spline moves; the clone sources of the scene are not here, so each clone is an empty object.</summary>
public class SplinePathCloneBuilder : MonoBehaviour
{
	public CurvySpline Spline;
	List<Vector3> built = new List<Vector3>();

	void Update() { Refresh(false); }

	/// <summary>Rebuilds the clones when the spline has moved, or always when force is set.</summary>
	public void Refresh(bool force)
	{
		if (Spline == null) return;
		List<Vector3> pts = Spline.Points();
		bool same = !force && pts.Count == built.Count;
		for (int i = 0; same && i < pts.Count; i++) same = pts[i] == built[i];
		if (same) return;
		built = pts;
		for (int i = transform.childCount - 1; i >= 0; i--) DestroyImmediate(transform.GetChild(i).gameObject);
		float len = pts.Count > 1 ? Spline.Length : -1f;
		for (int n = 0; n * 0.05f <= len; n++)
		{
			GameObject clone = new GameObject(n.ToString("D4") + "_Clone");
			clone.transform.SetParent(transform);
			clone.transform.position = Spline.InterpolateByDistance(n * 0.05f);
		}
	}
}

/// <summary>Moves its object along the spline at Speed units a second, forward or back, from InitialDistance, starting over at the ends (Curvy's default Loop clamping).</summary>
public class SplineWalkerDistance : MonoBehaviour
{
	public CurvySpline Spline;
	public float InitialDistance;
	public float Speed;
	public bool Forward = true;
	public float Distance;

	protected virtual void Start()
	{
		Distance = InitialDistance;
	}

	protected virtual void Update()
	{
		if (Spline == null) return;
		float len = Spline.Length;
		Distance += (Forward ? Speed : -Speed) * Time.deltaTime;
		Distance = len > 0f ? ((Distance % len) + len) % len : 0f;
		transform.position = Spline.InterpolateByDistance(Distance);
	}
}

/// <summary>Builds a flat strip CapWidth wide along the spline into its object's mesh.</summary>
public class SplinePathMeshBuilder : MonoBehaviour
{
	public CurvySpline Spline;
	public float CapWidth = 0.01f;

	public void Refresh()
	{
		MeshFilter mf = GetComponent<MeshFilter>();
		if (Spline == null || mf == null) return;
		List<Vector3> pts = Spline.Points();
		int n = pts.Count;
		Vector3[] v = new Vector3[n * 2];
		int[] tris = new int[System.Math.Max(0, n - 1) * 6];
		for (int i = 0; i < n; i++)
		{
			Vector3 p = pts[i], d = pts[System.Math.Min(i + 1, n - 1)] - pts[System.Math.Max(i - 1, 0)];
			Vector3 side = Vector3.Cross(d, Vector3.up).normalized * (CapWidth / 2f);
			v[i * 2] = transform.InverseTransformPoint(p - side);
			v[i * 2 + 1] = transform.InverseTransformPoint(p + side);
			if (i + 1 < n)
			{
				int k = i * 6, a = i * 2;
				tris[k] = a; tris[k + 1] = a + 2; tris[k + 2] = a + 1; tris[k + 3] = a + 1; tris[k + 4] = a + 2; tris[k + 5] = a + 3;
			}
		}
		if (mf.mesh == null) mf.mesh = new Mesh();
		mf.mesh.Clear();
		mf.mesh.vertices = v;
		mf.mesh.triangles = tris;
	}
}
