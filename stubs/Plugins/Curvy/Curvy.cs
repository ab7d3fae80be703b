// Stand-in for the Curvy spline asset: a spline of control-point children (straight between them), the builders that lay clones and a mesh along it, and the walker that moves along it.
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

	public float Length
	{
		get
		{
			float len = 0f;
			for (int i = 0; i + 1 < ControlPoints.Count; i++) len += Vector3.Distance(ControlPoints[i].Position, ControlPoints[i + 1].Position);
			return len;
		}
	}

	/// <summary>The world point at that distance from the first control point, clamped to the spline.</summary>
	public Vector3 InterpolateByDistance(float distance)
	{
		if (ControlPoints.Count == 0) return transform.position;
		for (int i = 0; i + 1 < ControlPoints.Count; i++)
		{
			Vector3 a = ControlPoints[i].Position, b = ControlPoints[i + 1].Position;
			float len = Vector3.Distance(a, b);
			if (distance <= len) return len > 0f ? a + (b - a) * (System.Math.Max(0f, distance) / len) : a;
			distance -= len;
		}
		return ControlPoints[ControlPoints.Count - 1].Position;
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

	void Update() { Refresh(false); }

	/// <summary>Rebuilds the clones when the spline has moved, or always when force is set.</summary>
	public void Refresh(bool force)
	{
		if (Spline == null) return;
		List<Vector3> pts = Spline.ControlPoints.ConvertAll(c => c.Position);
		bool same = !force && pts.Count == built.Count;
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

/// <summary>Moves its object along the spline at Speed units a second, forward or back, from InitialDistance; Clamping says what happens at the ends.</summary>
public class SplineWalkerDistance : MonoBehaviour
{
	public CurvySpline Spline;
	public float InitialDistance;
	public float Speed;
	public bool Forward = true;
	public CurvyClamping Clamping = CurvyClamping.Loop;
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
		if (Clamping == CurvyClamping.Clamp || len <= 0f) Distance = System.Math.Max(0f, System.Math.Min(len, Distance));
		else if (Clamping == CurvyClamping.Loop) Distance = ((Distance % len) + len) % len;
		else if (Distance > len || Distance < 0f) { Forward = !Forward; Distance = Distance > len ? 2f * len - Distance : -Distance; }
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
		int n = Spline.ControlPointCount;
		Vector3[] v = new Vector3[n * 2];
		int[] tris = new int[System.Math.Max(0, n - 1) * 6];
		for (int i = 0; i < n; i++)
		{
			Vector3 p = Spline.ControlPoints[i].Position, d = Spline.ControlPoints[System.Math.Min(i + 1, n - 1)].Position - Spline.ControlPoints[System.Math.Max(i - 1, 0)].Position;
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
