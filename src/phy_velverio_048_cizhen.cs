/*
 * Steers the cizheng transform's yaw from a circle through three points in the x-z plane: dot1,
 * dot2 and this object. qiuyuanxing finds the circle's centre and a yaw from the centre-to-object
 * direction, storing it in anglePH, and both Start and FixedUpdate call it before rotating
 * cizheng.
 */
using System.Runtime.CompilerServices;
using UnityEngine;

public class phy_velverio_048_cizhen : MonoBehaviour
{
	private bool IsDa;

	public Transform cizheng;

	public Transform dot1;

	public Transform dot2;

	public bool ischanged = false;

	public GameObject gmeCiTie;

	private float anglePH;

	private float angleF;

	private float angleV;

	private float angleS;

	private float x1;

	private float y1;

	private float x3;

	private float y3;

	private float a;

	private float b;

	private float c;

	private float d;

	private float e;

	private float f;

	private float k1;

	private float k2;

	private float x;

	private float y;

	private float x2;

	private float y2;

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void Start()
	{
		qiuyuanxing();
		// Start snaps cizheng straight to the first yaw, with no easing.
		cizheng.transform.localEulerAngles = new Vector3(0f, anglePH, 0f);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void FixedUpdate()
	{
		qiuyuanxing();
		if (!Mathf.Approximately(cizheng.transform.localEulerAngles.y, anglePH))
		{
			// Each physics step closes 10% of the remaining rotation, so the turn slows as it
			// nears the target.
			cizheng.transform.rotation = Quaternion.Lerp(cizheng.transform.rotation, Quaternion.Euler(0f, anglePH, 0f), 0.1f);
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void qiuyuanxing()
	{
		Vector2 dir = default(Vector2);
		ischanged = true;
		x1 = dot1.position.x;
		y1 = dot1.position.z;
		x2 = dot2.position.x;
		y2 = dot2.position.z;
		x3 = base.transform.position.x;
		y3 = base.transform.position.z;
		k1 = 0f;
		k2 = 0f;
		if (y1 == y2 && y2 == y3)
		{
			if (!ischanged)
			{
				anglePH = 0f;
			}
			else
			{
				anglePH = 180f;
			}
			return;
		}
		if (y1 != y2)
		{
			k1 = (x2 - x1) / (y2 - y1);
		}
		if (y2 != y3)
		{
			k2 = (x3 - x2) / (y3 - y2);
		}
		// When the two slopes match, the method returns early and anglePH keeps its previous
		// value.
		if (k1 == k2)
		{
			return;
		}
		a = 2f * (x2 - x1);
		b = 2f * (y2 - y1);
		c = x2 * x2 + y2 * y2 - x1 * x1 - y1 * y1;
		d = 2f * (x3 - x2);
		e = 2f * (y3 - y2);
		f = x3 * x3 + y3 * y3 - x2 * x2 - y2 * y2;
		// Cramer's rule solves the two perpendicular-bisector equations, ax+by=c and dx+ey=f. For
		// example, points (0,0), (2,2) and (4,0) give a=4, b=4, c=8, d=4, e=-4, f=8, so the centre
		// is (64/32, 0/32) = (2,0).
		x = (b * f - e * c) / (b * d - e * a);
		y = (d * c - a * f) / (b * d - e * a);
		dir = new Vector2(x3, y3) - new Vector2(x, y);
		if (ischanged)
		{
			if (y3 > dot1.position.z)
			{
				// Atan2(x, z) gives the yaw from +z toward +x in radians, and Mathf.Rad2Deg converts it
				// to degrees.
				anglePH = Mathf.Rad2Deg * Mathf.Atan2(dir.x, dir.y) + 180f;
			}
			else
			{
				anglePH = Mathf.Rad2Deg * Mathf.Atan2(dir.x, Mathf.Abs(dir.y));
			}
		}
		else if (y3 > dot1.position.z)
		{
			anglePH = Mathf.Rad2Deg * Mathf.Atan2(dir.x, Mathf.Abs(dir.y));
		}
		else
		{
			anglePH = Mathf.Rad2Deg * Mathf.Atan2(dir.x, dir.y) + 180f;
		}
		// Wraps anglePH back into the 0 to 360 degree range.
		if (anglePH < 0f)
		{
			anglePH += 360f;
		}
		if (anglePH > 360f)
		{
			anglePH -= 360f;
		}
	}
}
