/*
 * Static geometry helpers: converting an x,y direction to a polar angle, dropping perpendiculars
 * onto a plane or a line, and intersecting a line with a plane. Each method is a pure computation
 * on its arguments with no shared state, and none of them reads intVar1.
 */
using System;
using System.Runtime.CompilerServices;
using UnityEngine;

public static class Math3D {

	public static int intVar1;
	

    [MethodImpl(MethodImplOptions.NoInlining)]
	public static float XYToRad(float x, float y){
		float a; //角度

		// Near-zero x is handled separately so y / x is never divided by a tiny value; the zero
		// vector maps to 0.
		if(Mathf.Abs(x) < 1e-06){ //一定値以下
			if(Mathf.Abs(y) < 1e-06){ //一定値以下
				a = 0; // 0度
			}else if(y > 0){
				a = (float)Math.PI *0.5f; // 90度
			}else{
				a = (float)Math.PI *1.5f; //  270°
			}

		}else{
			// Atan only covers -90..90 degrees, so x<0 adds π and negatives wrap by 2π, giving [0,
			// 2π): x=-1,y=-1 gives π/4+π=5π/4; x=1,y=-1 gives -π/4+2π=7π/4.
			a = Mathf.Atan(y / x);
			if(x < 0){
				a += (float)Math.PI; // 180度
			}
		}

		if(a < 0)
		{
			a += (float)Math.PI * 2; 
		}
		 
		return a;

	}

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static Vector3 GetFootOfPlane3D(Vector3 point, Vector3 vp, Vector3 pp)
    {
        // 法線ベクトルの各要素を求める
        var a = vp.x;
        var b = vp.y;
        var c = vp.z;

        // 変数dを求める
        var d = -1.0f * a * pp.x - b * pp.y - c * pp.z;

        // 垂線の足を求める
        var t = (a * point.x + b * point.y + c * point.z + d) / (a * a + b * b + c * c);

        return new Vector3(
            point.x - a * t,
            point.y - b * t,
            point.z - c * t);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static Vector3 CrossPointOfLineAndPlane(Vector3 m, Vector3 vl, Vector3 n, Vector3 vp)
    {
        // MaxValue in every component is returned when direction vl is perpendicular to normal vp,
        // i.e. the line is parallel to the plane through n.
        var s = new Vector3(float.MaxValue, float.MaxValue, float.MaxValue);
        var divisor = vp.x * vl.x + vp.y * vl.y + vp.z * vl.z;

        if (Mathf.Abs(divisor) < 1e-10) {
            return s;
        }

        var t = ((n.x - m.x) * vp.x + (n.y - m.y) * vp.y + (n.z - m.z) * vp.z) / (divisor);

        s.x = m.x + vl.x * t;
        s.y = m.y + vl.y * t;
        s.z = m.z + vl.z * t;

        return s;
    }

    // 点Ｐから直線ＡＢに下ろした垂線の足を求める
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static Vector3 GetFootOfLine3D(Vector3 point, Vector3 begin, Vector3 end, bool IsIn)
    {
        Vector3 h;
        float c1, c2, c3, k, dis, disA, disB;

        c1 = (point.x - begin.x) * (begin.x - end.x) + (point.y - begin.y) * (begin.y - end.y) + (point.z - begin.z) * (begin.z - end.z);
        c2 = begin.x - end.x;
        c3 = begin.y - end.y;
        var c4 = begin.z - end.z;

        // ゼロ除算の防止
        if (Mathf.Abs(c2) < 1e-06 && Mathf.Abs(c3) < 1e-06 && Mathf.Abs(c4) < 1e-06) {
            // A zero-length segment yields the origin, not begin.
            h = Vector3.zero;
        } else {
            // k projects point-begin onto begin-end, so h = begin + k*(begin-end); e.g. begin
            // (0,0,0), end (2,0,0), point (3,1,0) gives k=-1.5, h=(3,0,0).
            k = c1 / (c2 * c2 + c3 * c3 + c4 * c4);
            h.x = begin.x + k * c2;
            h.y = begin.y + k * c3;
            h.z = begin.z + k * c4;
        }

        // 線分ABからはみ出る場合の処理
        if (IsIn) {
            dis = Vector3.Distance(begin, end);

            // 垂線の足と直線の始点の距離
            disA = Vector3.Distance(h, begin);

            // 垂線の足と直線の終点の距離
            disB = Vector3.Distance(h, end);

            // A foot outside the segment makes disA+disB exceed its length, so it snaps to the
            // nearer end; in the example disA=3, disB=1, so h becomes end.
            if (disA + disB - dis > dis * 1e-06) {
                if (disA < disB) {
                    h = begin;
                } else {
                    h = end;
                }
            }
        }

        return h;
    }

}
