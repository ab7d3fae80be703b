/*
 * Each physics step, while the switch is open, finds the circle through dot1, dot2 and this
 * object's position on the x–z plane and aims the child needle along the radius out to this
 * object, rotated a further 180 degrees when the main script's isChange is false. When the switch
 * is closed the target yaw is zero. Either way, the needle eases toward the target yaw.
 */
using UnityEngine;

public class xiaocizhen104 : MonoBehaviour
{
	public Transform cizheng;

	public Transform dot1;

	public Transform dot2;

	private float anglePH;

	private float angleF;

	private float angleV;

	private float angleS;

	public static bool ischanged;

	public OpenOffCtrl scriptOpenOff;

	public tanjiutongdianluocianguandewaibucichang scriptMain;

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

	private void Start()
	{
		cizheng = base.transform.Find("xiaocizheng");
		dot1 = GameObject.Find("dot1").transform;
		dot2 = GameObject.Find("dot2").transform;
	}

	private void FixedUpdate()
	{
		if (scriptOpenOff.IsOpen)
		{
			qiuyuanxing();
		}
		else
		{
			anglePH = 0f;
		}
		// Each step moves a tenth of the remaining rotation, so the needle approaches the target
		// gradually rather than snapping.
		if (!Mathf.Approximately(cizheng.transform.localEulerAngles.y, anglePH))
		{
			cizheng.transform.rotation = Quaternion.Lerp(cizheng.transform.rotation, Quaternion.Euler(0f, anglePH, 0f), 0.1f);
		}
	}

	private void qiuyuanxing()
	{
		ischanged = true;
		x1 = dot1.position.x;
		y1 = dot1.position.z;
		x2 = dot2.position.x;
		y2 = dot2.position.z;
		x3 = base.transform.position.x;
		y3 = base.transform.position.z;
		k1 = 0f;
		k2 = 0f;
		// Points sharing one z are collinear, so no circle exists and the needle is set to a
		// straight 0 or 180.
		if (y1 == y2 && y2 == y3)
		{
			if (ischanged)
			{
				anglePH = scriptMain.isChange ? 180f : 0f;
			}
			else
			{
				anglePH = scriptMain.isChange ? 0f : 180f;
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
		// Equal slopes also mean collinear points, so anglePH keeps its previous value.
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
		// Solves a·x+b·y=c and d·x+e·y=f, the two perpendicular bisectors, by Cramer's rule. For
		// dot1 (0,1), dot2 (1,0) and self (0,-1), the centre is (0,0), so dir is (0,-1).
		x = (b * f - e * c) / (b * d - e * a);
		y = (d * c - a * f) / (b * d - e * a);
		Vector2 dir = new Vector2(x3, y3) - new Vector2(x, y);
		if (ischanged)
		{
			if (y3 > dot1.position.z)
			{
				// Atan2(dir.x, dir.y) measures from +z toward +x, matching Unity's yaw;
				// Mathf.Rad2Deg converts radians to degrees.
				anglePH = Mathf.Rad2Deg * Mathf.Atan2(dir.x, dir.y);
			}
			else
			{
				anglePH = Mathf.Rad2Deg * Mathf.Atan2(dir.x, dir.y) + 180f;
			}
		}
		else if (y3 > dot1.position.z)
		{
			anglePH = Mathf.Rad2Deg * Mathf.Atan2(dir.x, Mathf.Abs(dir.y)) + 180f;
		}
		else
		{
			anglePH = Mathf.Rad2Deg * Mathf.Atan2(dir.x, dir.y);
		}
		if (!scriptMain.isChange)
		{
			anglePH += 180f;
		}
		// Wraps into 0–360. Results range from -180 to 540, so one correction is enough. In the
		// example, 180+180+180=540 becomes 180.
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
