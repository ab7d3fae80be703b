/*
 * Rotates cizheng about Y. Inside the dotmin/dotmax box in X and Z it is fixed at -90 degrees.
 * Elsewhere it is aimed along the radius of the circle through dot1, dot2 and this object,
 * measured in the XZ plane.
 */
using UnityEngine;
using UnityEngine.UI;
public class tixingcitidecichangfenbu : MonoBehaviour
{
	public Transform cizheng;
	public Transform dot1;
	public Transform dot2;
	public Transform dotmin;
	public Transform dotmax;
	private float    x1;
	private float    y1;
	private float    x3;
	private float    y3;
	private float    a;
	private float    b;
	private float    c;
	private float    d;
	private float    e;
	private float    f;
	private float    k1;
	private float    k2;
	private float    x;
	private float    y;
	private float    x2;
	private float    y2;
	
	void Start()
	{
	}
	
	void Update()
	{
		if (iszhongxing())
		{
			cizheng.rotation  = Quaternion.Euler(new Vector3(0,-90,0));
			return;
		}
		qiuyuanxing();
	}
	
	
	private bool iszhongxing()
	{
		// dotmin must be the low X, high Z corner and dotmax the opposite one for this box test.
		float minX = dotmin.position.x;
		float maxX = dotmax.position.x;
		float lowZ = dotmax.position.z;
		float highZ = dotmin.position.z;
		if (transform.position.x >= minX)
		{
			if (transform.position.x <= maxX)
			{
				if (transform.position.z >= lowZ)
				{
					if (transform.position.z <= highZ)
					{
						return true;
					}
				}
			}
		}
		
		return false;
	}
	private void qiuyuanxing()
	{
		Vector2 v = new Vector2(0,0);
		x1 = dot1.position.x;
		y1 = dot1.position.z;
		x2 = dot2.position.x;
		y2 = dot2.position.z;
		x3 = transform.position.x;
		y3 = transform.position.z;
		k1 = 0;
		k2 = 0;
		// With all three points at one Z there is no circle to fit, and cizheng keeps its last
		// rotation.
		if (y1 == y2 && y2 == y3)
		{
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
		
		// k1 and k2 are the dX/dZ ratios of the two segments, left at 0 where a segment has no Z
		// change; the fit only runs when they differ.
		if (k1 != k2)
		{
			a = 2 * (x2 - x1);
			b = 2 * (y2 - y1);
			c = x2 * x2 + y2 * y2 - x1 * x1 - y1 * y1;
			d = 2 * (x3 - x2);
			e = 2 * (y3 - y2);
			f = x3 * x3 + y3 * y3 - x2 * x2 - y2 * y2;
			// Cramer's rule on the two equal-distance equations; e.g. dot1 (0,0), dot2 (2,0) and
			// this object at (1,1) give denominator -8 and centre (1,0).
			x = (b * f - e * c) / (b * d - e * a);
			y = (d * c - a * f) / (b * d - e * a);
			// The needle lies along the radius from the centre to this point; Mathf.Rad2Deg converts
			// radians to degrees. On the side at or beyond dot1 in X it is flipped 180 degrees so
			// it keeps pointing the same way around the circle.
			v = new Vector2(x3, y3) - new Vector2(x, y);
			if (x3 >= dot1.position.x)
			{
				cizheng.rotation = Quaternion.Euler(new Vector3(0, Mathf.Rad2Deg * Mathf.Atan2(v.x, v.y) + 180, 0));
			}
			else
			{
				cizheng.rotation = Quaternion.Euler(new Vector3(0, Mathf.Rad2Deg * Mathf.Atan2(v.x, v.y), 0));
			}
		}
	}
}
