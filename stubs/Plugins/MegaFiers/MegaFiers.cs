// Stand-in for the MegaFiers mesh-deformation asset: the modifier stack that deforms a mesh each frame, and the modifiers, morph channels and shapes src/ uses.
using System;
using System.Collections.Generic;
using UnityEngine;

[Flags]
public enum MegaModChannel { Verts = 1, Normals = 2 }

public class MegaModContext
{
	public MegaModifiers mod;
}

/// <summary>Runs the enabled modifiers of its object in order each LateUpdate, each reading the last one's vertices, and writes the result to the mesh.</summary>
public class MegaModifiers : MonoBehaviour
{
	public Mesh mesh;
	public Vector3[] verts;

	void LateUpdate()
	{
		if (mesh == null)
		{
			MeshFilter mf = GetComponent<MeshFilter>();
			if (mf == null || mf.mesh == null) return;
			mesh = mf.mesh;
			verts = mesh.vertices;
		}
		MegaModContext ctx = new MegaModContext { mod = this };
		Vector3[] current = verts;
		foreach (MegaModifier m in GetComponents<MegaModifier>())
		{
			if (!m.enabled) continue;
			m.verts = current;
			if (m.sverts == null || m.sverts.Length != current.Length) m.sverts = new Vector3[current.Length];
			if (!m.ModLateUpdate(ctx)) continue;
			m.SetTM();
			m.Modify(this);
			current = m.sverts;
		}
		if (current != verts) mesh.vertices = current;
	}

	/// <summary>The stack always starts from the mesh's own vertices, so there is nothing to switch.</summary>
	public void ChangeSourceVerts() { }
}

public class MegaModifyObject : MegaModifiers
{
	public Mesh cachedMesh { get { return mesh; } }
}

/// <summary>One deformation of the stack. Map takes a vertex into gizmo space through tm and back through invtm.</summary>
public class MegaModifier : MonoBehaviour
{
	public Vector3 Offset = Vector3.zero;
	public Vector3 gizmoPos = Vector3.zero;
	public Vector3 gizmoScale = Vector3.one;
	[HideInInspector] public Vector3[] verts;
	[HideInInspector] public Vector3[] sverts;
	[HideInInspector] public Vector3[] normals;
	[HideInInspector] public Matrix4x4 tm = Matrix4x4.identity;
	[HideInInspector] public Matrix4x4 invtm = Matrix4x4.identity;
	protected Vector3 bmin, bmax;

	public virtual string ModName() { return "Modifier"; }
	public virtual string GetHelpURL() { return ""; }
	public virtual MegaModChannel ChannelsReq() { return MegaModChannel.Verts; }
	public virtual MegaModChannel ChannelsChanged() { return MegaModChannel.Verts; }
	public virtual void MeshChanged() { }
	public virtual Vector3 Map(int i, Vector3 p) { return p; }
	public virtual bool ModLateUpdate(MegaModContext mc) { return Prepare(mc); }
	public virtual bool Prepare(MegaModContext mc) { return true; }
	public virtual void PrepareMT(MegaModifiers mc, int cores) { }
	public virtual void DoWork(MegaModifiers mc, int index, int start, int end, int cores) { }

	public virtual void Modify(MegaModifiers mc)
	{
		for (int i = 0; i < verts.Length; i++) sverts[i] = Map(i, verts[i]);
	}

	/// <summary>Gizmo space: moved by gizmoPos and Offset, scaled by gizmoScale; also the bounds of the source vertices there.</summary>
	public void SetTM()
	{
		invtm = Matrix4x4.TRS(gizmoPos + Offset, Quaternion.identity, gizmoScale);
		tm = invtm.inverse;
		bmin = new Vector3(float.MaxValue, float.MaxValue, float.MaxValue);
		bmax = -bmin;
		foreach (Vector3 v in verts)
		{
			Vector3 p = tm.MultiplyPoint3x4(v);
			bmin = new Vector3(Math.Min(bmin.x, p.x), Math.Min(bmin.y, p.y), Math.Min(bmin.z, p.z));
			bmax = new Vector3(Math.Max(bmax.x, p.x), Math.Max(bmax.y, p.y), Math.Max(bmax.z, p.z));
		}
	}

	protected static float Get(Vector3 v, int axis) { return axis == 0 ? v.x : axis == 1 ? v.y : v.z; }
	protected static Vector3 Set(Vector3 v, int axis, float value) { if (axis == 0) v.x = value; else if (axis == 1) v.y = value; else v.z = value; return v; }
}

/// <summary>Bends the mesh along axis by angle degrees over its length on that axis.</summary>
public class MegaBend : MegaModifier
{
	public float angle;
	public MegaAxis axis = MegaAxis.Z;

	public override Vector3 Map(int i, Vector3 p)
	{
		int a = (int)axis, b = a == 0 ? 1 : 0;
		float len = Get(bmax, a) - Get(bmin, a), rad = angle * (float)Math.PI / 180f;
		if (rad == 0f || len <= 0f) return p;
		p = tm.MultiplyPoint3x4(p);
		float r = len / rad, t = Get(p, a) / r, x = r - Get(p, b);
		p = Set(Set(p, b, r - x * (float)Math.Cos(t)), a, x * (float)Math.Sin(t));
		return invtm.MultiplyPoint3x4(p);
	}
}

/// <summary>Pushes every vertex out from the gizmo centre by radius (in when negative).</summary>
public class MegaBubble : MegaModifier
{
	public float radius;

	public override Vector3 Map(int i, Vector3 p)
	{
		p = tm.MultiplyPoint3x4(p);
		float d = p.magnitude;
		if (d > 0f) p += p * (radius / d);
		return invtm.MultiplyPoint3x4(p);
	}
}

/// <summary>Free-form deformation by a 2x2x2 lattice: pt holds the corners in units of the mesh's bounds, (0,0,0) to (1,1,1) when undeformed.</summary>
public class MegaFFD2x2x2 : MegaModifier
{
	public Vector3[] pt = new Vector3[8];

	public int GridIndex(int i, int j, int k) { return i * 4 + j * 2 + k; }

	public override Vector3 Map(int i, Vector3 p)
	{
		p = tm.MultiplyPoint3x4(p);
		Vector3 size = bmax - bmin, q = Vector3.zero;
		Vector3 u = new Vector3(size.x > 0f ? (p.x - bmin.x) / size.x : 0f, size.y > 0f ? (p.y - bmin.y) / size.y : 0f, size.z > 0f ? (p.z - bmin.z) / size.z : 0f);
		for (int x = 0; x < 2; x++)
			for (int y = 0; y < 2; y++)
				for (int z = 0; z < 2; z++)
					q += pt[GridIndex(x, y, z)] * ((x == 1 ? u.x : 1f - u.x) * (y == 1 ? u.y : 1f - u.y) * (z == 1 ? u.z : 1f - u.z));
		return invtm.MultiplyPoint3x4(bmin + new Vector3(q.x * size.x, q.y * size.y, q.z * size.z));
	}
}

public class MegaMorphTarget
{
	public float percent;
	public Vector3[] points;
}

/// <summary>One morph channel: its targets with the percent at which each is reached; mDeltas is the single target's offset per percent.</summary>
public class MegaMorphChan
{
	public float Percent;
	public float fChannelPercent;
	public float fProgression;
	public int segment;
	public bool mActiveOverride = true;
	public bool mUseLimit;
	public float mSpinmin;
	public float mSpinmax = 100f;
	public float mCurvature = 0.5f;
	public Vector3[] mDeltas;
	public List<MegaMorphTarget> mTargetCache = new List<MegaMorphTarget>();
	public Vector3[] p1, p2, p3, p4;
	public AnimationCurve control;

	/// <summary>A channel with an animation curve follows it through SetAnim; otherwise Percent is set directly.</summary>
	public void UpdatePercent() { }

	/// <summary>Target i's percent; -1 is the base shape at 0, and each step below goes 100 further down.</summary>
	public float GetTargetPercent(int i)
	{
		return i < 0 ? (i + 1) * 100f : mTargetCache[i].percent;
	}
}

public class MegaMorphBase : MegaModifier
{
	public List<MegaMorphChan> chanBank = new List<MegaMorphChan>();
	[HideInInspector] public Vector3[] oPoints;
	[HideInInspector] public Vector3[] dif;
	protected Vector3[] p1, p2, p3, p4;

	/// <summary>Sets every channel that has an animation curve to the curve's value at time t.</summary>
	public void SetAnim(float t)
	{
		foreach (MegaMorphChan chan in chanBank)
			if (chan.control != null) chan.Percent = chan.control.Evaluate(t);
	}
}

public static class MegaUtils
{
	/// <summary>The cubic Bezier point of the four control points at u.</summary>
	public static void Bez3D(out Vector3 b, ref Vector3[] p, float u)
	{
		float v = 1f - u;
		b = p[0] * (v * v * v) + p[1] * (3f * u * v * v) + p[2] * (3f * u * u * v) + p[3] * (u * u * u);
	}
}

public class MegaKnot
{
	public Vector3 p, invec, outvec;
}

/// <summary>A Bezier spline through its knots, each knot with in and out handles.</summary>
public class MegaSpline
{
	public List<MegaKnot> knots = new List<MegaKnot>();

	/// <summary>The point at alpha (0 to 1) along the open spline, segments taken as equal; k is the knot where that segment starts.</summary>
	public Vector3 InterpCurve3D(float alpha, bool type, ref int k)
	{
		int segs = knots.Count - 1;
		if (segs <= 0) { k = 0; return knots.Count > 0 ? knots[0].p : Vector3.zero; }
		float s = Math.Max(0f, Math.Min(1f, alpha)) * segs;
		k = Math.Min((int)s, segs - 1);
		MegaKnot a = knots[k], b = knots[k + 1];
		Vector3[] p = { a.p, a.outvec, b.invec, b.p };
		MegaUtils.Bez3D(out Vector3 r, ref p, s - k);
		return r;
	}
}

public class MegaShape : MonoBehaviour
{
	public List<MegaSpline> splines = new List<MegaSpline>();

	/// <summary>The world point of the first spline nearest to p, refined iterations times around the best sample; alpha is where it lies.</summary>
	public Vector3 FindNearestPointWorld(Vector3 p, int iterations, ref int kn, ref Vector3 tangent, ref float alpha)
	{
		MegaSpline s = splines[0];
		Vector3 lp = transform.InverseTransformPoint(p);
		float best = 0f, width = 1f, bestDist = float.MaxValue;
		for (int it = 0; it <= iterations; it++)
		{
			float start = best - width / 2f;
			for (int i = 0; i <= 20; i++)
			{
				float a = it == 0 ? i / 20f : start + width * i / 20f;
				float d = (s.InterpCurve3D(a, true, ref kn) - lp).sqrMagnitude;
				if (d < bestDist) { bestDist = d; best = a; }
			}
			width /= 10f;
		}
		alpha = best;
		Vector3 at = s.InterpCurve3D(best, true, ref kn);
		tangent = s.InterpCurve3D(best + 0.001f, true, ref kn) - at;
		s.InterpCurve3D(best, true, ref kn);
		return transform.TransformPoint(at);
	}
}

public partial class MegaCharacterFollow
{
	public Vector3 rotate = Vector3.zero;
}
