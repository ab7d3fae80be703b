/*
 * Traces a light beam with repeated Physics raycasts, drawing one segment per pass and bending it
 * at each surface by Snell's law, using the previous index N_Pie and the new index N, or mirroring
 * it when sinθ·N_Pie/N exceeds 1. ZheSheLine is the entry point, and its local functions share
 * class fields such as hit, ray, inDirection, Hit_Point and the counters JiGuangNumber, FZXNumber,
 * YCXNumber, HJPointNum and FSJiGuangNum. Each pass trims the previous segment to the new hit and
 * computes the outgoing direction. It then raycasts again, so hit already holds the next surface,
 * and places the next segment and its markers.
 */
using UnityEngine;
#region Info
//_GuangXian_S
//光线（辐射|反射|折射）
#endregion

public partial class _GuangXian_S : MonoBehaviour
{
    /// <summary>
    /// 沿射线逐段绘制折射、反射光路
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public virtual void ZheSheLine(Vector3 StarPos)
    {
        // nReflections is the loop bound and grows by one in each branch that continues the beam,
        // so the loop keeps running only while those branches fire; a pass that does not increment
        // it ends the loop.
        nReflections = 1;
        for (int d = 0; d < nReflections; d++)
        {
            // The first pass handles the beam arriving from StarPos, so toStar below points from
            // the hit back toward where the light came from and −toStar is the incident direction.
            if (d == 0)
            {
                // A miss on the first pass draws nothing; unlike later passes there is no
                // 1000-unit fallback segment here.
                if (Physics.Raycast(ray, out hit, 1000f, Mask))
                {
                    if (IsZheSheTi())
                    {
                        #region 第一次射入折射体
                        // Colliders whose first three name characters match Str(16844) switch on
                        // the IsBanYuanBoLi override below; Substring(0, 3) needs a name of at
                        // least three characters.
                        if (hit.collider.name.Substring(0, 3) == Str(16844))
                        {
                            IsBanYuanBoLi = true;
                        }
                        else if (IsBanYuanBoLi)
                        {
                            IsBanYuanBoLi = false;
                        }

                        // The current segment starts at JiGuangClone[JiGuangNumber]; setting its z
                        // scale to the distance to the hit cuts the 1000-unit placeholder back to
                        // the surface.
                        length = Vector3.Distance(JiGuangClone[JiGuangNumber].transform.position, hit.point);
                        JiGuangClone[JiGuangNumber].transform.localScale = new Vector3(scale, scale, length);
                        if (ShuaiJian)
                        {
                            // With ShuaiJian on, GuangXianTMD, later used as segment alpha, loses
                            // half the travelled length; for example, 0.8 after a 0.4 segment
                            // becomes 0.6.
                            GuangXianTMD -= length / 2f;
                        }
                        if (JTBool)
                        {
                            // This must run before ray is replaced, since it places the arrow
                            // along the current ray toward the current hit.
                            JianTouToHit();
                        }

                        // This advances HJPointNum and places a probe 0.01 past the hit;
                        // HuanJingZheSheLv then reads that probe's index as N for the medium being
                        // entered.
                        ShowHuanJingPoint(false);
                        N = HuanJingZheSheLv();

                        Vector3 toStar = StarPos - hit.point;
                        float sinIn = Mathf.Sin(Vector3.Angle(toStar, hit.normal) * Mathf.Deg2Rad);
                        // N_Pie is the index the light leaves and N the index it enters: at 30°
                        // incidence with N_Pie 1 and N 1.5 the ratio is 0.333 and outAngle ≈
                        // 19.47°. Above 1 Asin gives NaN, but the mirroring branch then uses
                        // Angle_R instead of outAngle.
                        float outAngle = Mathf.Asin(sinIn * (N_Pie / N)) * Mathf.Rad2Deg;
                        Angle_R = Vector3.Angle(toStar, hit.normal);
                        if (IsBanYuanBoLi)
                        {
                            // For the Str(16844)-prefixed colliders, N is fixed at 1.513 scaled by
                            // Value_ instead of the probe reading, and outAngle is recomputed with
                            // it.
                            N = 1.513f * Value_;
                            outAngle = Mathf.Asin(sinIn * (N_Pie / N)) * Mathf.Rad2Deg;
                        }
                        // A ratio of exactly 1, a 90° refraction, stops the whole trace with
                        // nothing more drawn.
                        if (sinIn * (N_Pie / N) == 1f)
                        {
                            return;
                        }
                        // Above 1 no refracted direction exists, so the beam is mirrored: rotating
                        // −toStar toward the normal by 180° − 2θ leaves it θ from the normal on
                        // the same side, e.g. θ = 50° rotates by 80°.
                        if (sinIn * (N_Pie / N) > 1f)
                        {
                            //全反射
                            IsQuanFanShe = true;
                            inDirection = Vector3.RotateTowards(-toStar, hit.normal, (180f - 2f * Vector3.Angle(toStar, hit.normal)) * Mathf.Deg2Rad, 0f);
                            FSIndirection = inDirection;
                            if (ShuaiJian)
                            {
                                // This undoes the half-length loss taken above, so a mirrored pass
                                // leaves GuangXianTMD unchanged.
                                GuangXianTMD += length / 2f;
                            }
                            CreatFS = false;
                            Angle_Z = Angle_R;
                            // N_Pie stays the index of the medium the beam remains in; HJPointNum
                            // − 1 selects the probe placed before the one just added, because
                            // ShowHuanJingPoint already incremented HJPointNum.
                            N_Pie = HuanJingPoint[HJPointNum - 1].GetComponent<ZSLSphere>().ZSL * Value_;
                        }
                        else
                        {
                            // When going from a higher to a lower index, CreatFS requests a
                            // split-off reflection beam and FSJiGuangNum picks its slot.
                            if (N_Pie > N)
                            {
                                if (ShuaiJian)
                                {
                                    // For example, a ratio of 0.6 and GuangXianTMD 0.8 give (1 −
                                    // 0.6)·0.8·3 = 0.96; the split-off beam later gets 1 minus
                                    // this value.
                                    GuangXianTMD = (1f - sinIn * N_Pie / N) * GuangXianTMD * 3f;
                                }
                                if (ZheShe_FanShe)
                                {
                                    FSJiGuangNum++;
                                }
                                CreatFS = true;
                            }
                            else
                            {
                                CreatFS = false;
                            }
                            IsQuanFanShe = false;
                            // angle is θin − θout; rotating the incident direction toward −normal
                            // by it leaves it θout from −normal. With 30° and 19.47° the step is
                            // 10.53°.
                            angle = Vector3.Angle(toStar, hit.normal) - outAngle;
                            inDirection = Vector3.RotateTowards(-toStar, -hit.normal, angle * Mathf.Deg2Rad, 0f);
                            // FSIndirection is the mirror direction, kept for any split-off
                            // reflection beam even though the main beam refracts.
                            FSIndirection = Vector3.RotateTowards(-toStar, hit.normal, (180f - 2f * Vector3.Angle(toStar, hit.normal)) * Mathf.Deg2Rad, 0f);
                            Angle_Z = outAngle;
                            // The entered medium becomes the leaving index for the next interface.
                            N_Pie = N;
                        }

                        if (IsQuanFanShe)
                        {
                            Ray fanSheRay = new Ray(hit.point, inDirection);
                            // A mirrored ray restarts 0.001 along its new direction, so the next
                            // raycast starts off the surface.
                            Ray_star = fanSheRay.GetPoint(0.001f);
                        }
                        else
                        {
                            // A refracted ray restarts on the current ray just past the hit
                            // distance; the new inDirection is applied when ray is rebuilt.
                            Ray_star = ray.GetPoint(Vector3.Distance(JiGuangClone[JiGuangNumber].transform.position, hit.point) + 1e-07f);
                        }
                        // Hit_Point, OldNomal and Hit_name capture this interface before hit is
                        // overwritten by the next raycast; the marker functions and later passes
                        // read these copies.
                        Hit_Point = hit.point;
                        OldNomal = hit.normal;
                        Hit_name = hit.collider.name;
                        // This records the root object name that FatherChanged compares against on
                        // later passes.
                        SetHitFather();
                        // The new segment takes the next index, which ShowJiGuangClone and
                        // ShowJianTou below use.
                        JiGuangNumber++;
                        // Hits at 1° or less reuse the previous marker and extension indices;
                        // drawing below uses a 2° test, so hits between 1° and 2° advance the
                        // indices without drawing here.
                        if (Angle_R > 1f)
                        {
                            YCXNumber++;
                            FZXNumber++;
                        }
                        // Raycasting along the new ray leaves hit on the next surface, which the
                        // outgoing arc size and arrow placement need; the next loop pass raycasts
                        // the same ray again.
                        ray = new Ray(Ray_star, inDirection);
                        Physics.Raycast(ray, out hit, 1000f, Mask);

                        // Rotating toStar by half its angle to the normal gives the bisector used
                        // for the incidence arc's middle control point.
                        AngleRay_R = Vector3.RotateTowards(toStar, OldNomal, Vector3.Angle(toStar, OldNomal) * Mathf.Deg2Rad / 2f, 0f);
                        if (IsQuanFanShe)
                        {
                            // A mirrored beam's arc lies on the normal side and a refracted one on
                            // the −normal side; Angle_Z/2 gives that arc's bisector.
                            AngleRay_F = Vector3.RotateTowards(inDirection, OldNomal, Angle_Z / 2f * Mathf.Deg2Rad, 0f);
                        }
                        else
                        {
                            AngleRay_F = Vector3.RotateTowards(inDirection, -OldNomal, Angle_Z / 2f * Mathf.Deg2Rad, 0f);
                        }
                        Normal_Ray = new Ray(Hit_Point, OldNomal);
                        R_Half_Ray = new Ray(Hit_Point, AngleRay_R);
                        R_Ray = new Ray(Hit_Point, toStar);
                        F_Half_Ray = new Ray(Hit_Point, AngleRay_F);
                        F_Ray = new Ray(Hit_Point, inDirection);
                        float nextLength = Vector3.Distance(Hit_Point, hit.point);
                        // Arc radii follow segment lengths within 0.02–0.1, with the middle point
                        // at 0.022–0.11 so the arc bulges outward. A 0.3 segment gives 0.06 and
                        // 0.075, and a 1.0 segment clamps to 0.1 and 0.11.
                        Pos0_R = Normal_Ray.GetPoint(Mathf.Clamp(length / 5f, 0.02f, 0.1f));
                        Pos1_R = R_Half_Ray.GetPoint(Mathf.Clamp(length / 4f, 0.022f, 0.11f));
                        Pos2_R = R_Ray.GetPoint(Mathf.Clamp(length / 5f, 0.02f, 0.1f));
                        if (IsQuanFanShe)
                        {
                            // The outgoing arc starts on +normal for a mirrored beam and on
                            // −normal for a refracted one, sized from nextLength, the segment just
                            // found.
                            Pos0_F = Normal_Ray.GetPoint(Mathf.Clamp(nextLength / 3f, 0.02f, 0.1f));
                        }
                        else
                        {
                            Pos0_F = Normal_Ray.GetPoint(-Mathf.Clamp(nextLength / 3f, 0.02f, 0.1f));
                        }
                        Pos1_F = F_Half_Ray.GetPoint(Mathf.Clamp(nextLength / 2.5f, 0.022f, 0.11f));
                        Pos2_F = F_Ray.GetPoint(Mathf.Clamp(nextLength / 3f, 0.02f, 0.1f));

                        //法线
                        if (FZXBool && Angle_R > 2f)
                        {
                            // The normal line, arcs and labels are skipped at 2° incidence or
                            // less.
                            ShowNormalLine();
                        }
                        //角度线与文字
                        if (AngBool && Angle_R > 2f)
                        {
                            ShowAngleLine_R();
                            ShowR_Text();
                            // Str(19846) is the number format and text is appended after it;
                            // R_text is indexed by FZXNumber, so ShowR_Text must run first.
                            R_text[FZXNumber].text = Angle_R.ToString(Str(19846)) + text;
                            ShowAngleLine_F();
                            // Color_F marks a mirrored outgoing arc and Color_Z a refracted one;
                            // the label itself is coloured Color_Z either way.
                            AngleLineRenderer_F[FZXNumber].material.color = IsQuanFanShe ? Color_F : Color_Z;
                            ShowF_Text();
                            F_text[FZXNumber].text = Angle_Z.ToString(Str(19846)) + text;
                            F_text[FZXNumber].GetComponent<MeshRenderer>().material.color = Color_Z;
                        }

                        // This places segment JiGuangNumber at this interface facing along the new
                        // ray, 1000 long until the next pass trims it, with alpha from
                        // GuangXianTMD.
                        ShowJiGuangClone(false, true);
                        if (CreatFS && ZheShe_FanShe)
                        {
                            // This spawns or refreshes a separate beam object for the split-off
                            // reflection.
                            ShowFanSheObj();
                        }
                        if (JTBool)
                        {
                            // The arrow goes a quarter of the way along the next segment.
                            ShowJianTou(4f);
                        }
                        // The back-extension is drawn for the interface whose YCXNumber equals
                        // YCXInt, or for every qualifying interface when YCXSetBool is on.
                        if ((YCXInt == YCXNumber || YCXSetBool) && Angle_R > 2f)
                        {
                            ShowJiGuangFanXiang();
                        }
                        // This requests another pass.
                        nReflections++;
                        #endregion
                    }
                    else if (hit.collider.name == Str(20150) || hit.collider.name == Str(20170))
                    {
                        #region 第一次射入球面
                        // This computes HitPoint, the analytic line–sphere intersection around the
                        // collider's position, with radius divisor 10 for the Str(20274) case;
                        // refraction here uses that point and a centre-based normal.
                        QiuMianJiaoDian(10f);
                        length = Vector3.Distance(JiGuangClone[JiGuangNumber].transform.position, hit.point);
                        JiGuangClone[JiGuangNumber].transform.localScale = new Vector3(scale, scale, length);
                        if (JTBool)
                        {
                            JianTouToHit();
                        }

                        ShowHuanJingPoint(false);
                        N = HuanJingZheSheLv();

                        Vector3 toStar = StarPos - HitPoint;
                        // The normal points toward or away from the sphere centre depending on the
                        // QuMianFather prefix; if neither prefix matches, Normal keeps its
                        // previous value.
                        if (QuMianFather == Str(20266))
                        {
                            Normal = hit.collider.gameObject.transform.position - HitPoint;
                        }
                        else if (QuMianFather == Str(20274))
                        {
                            Normal = HitPoint - hit.collider.gameObject.transform.position;
                        }
                        // Sphere entry divides by N alone, treating the outside index as 1, and
                        // N_Pie is not updated in this branch; for example, 45° and N 1.5 give
                        // asin(0.471) ≈ 28.1°.
                        float outAngle = Mathf.Asin(Mathf.Sin(Vector3.Angle(toStar, Normal) * Mathf.Deg2Rad) / N) * Mathf.Rad2Deg;
                        Angle_R = Vector3.Angle(toStar, Normal);
                        Angle_Z = outAngle;
                        angle = Vector3.Angle(toStar, Normal) - outAngle;
                        inDirection = Vector3.RotateTowards(-toStar, -Normal, angle * Mathf.Deg2Rad, 0f);
                        // The offset past the hit is 0.0001 here, larger than the 1e-07 used for
                        // refractive bodies.
                        Ray_star = ray.GetPoint(Vector3.Distance(JiGuangClone[JiGuangNumber].transform.position, hit.point) + 0.0001f);
                        Hit_Point = hit.point;
                        // OldNomal takes the collider's hit.normal, so the markers follow the
                        // collider surface while the refraction used Normal.
                        OldNomal = hit.normal;
                        Hit_name = hit.collider.name;
                        SetHitFather();
                        // Sphere passes advance the segment, extension and marker indices
                        // unconditionally and draw markers without the 2° limit.
                        JiGuangNumber++;
                        YCXNumber++;
                        FZXNumber++;
                        ray = new Ray(Ray_star, inDirection);
                        Physics.Raycast(ray, out hit, 1000f, Mask);

                        AngleRay_R = Vector3.RotateTowards(toStar, OldNomal, Vector3.Angle(toStar, OldNomal) * Mathf.Deg2Rad / 2f, 0f);
                        AngleRay_F = Vector3.RotateTowards(inDirection, -OldNomal, outAngle / 2f * Mathf.Deg2Rad, 0f);
                        Normal_Ray = new Ray(Hit_Point, OldNomal);
                        R_Half_Ray = new Ray(Hit_Point, AngleRay_R);
                        R_Ray = new Ray(Hit_Point, toStar);
                        F_Half_Ray = new Ray(Hit_Point, AngleRay_F);
                        F_Ray = new Ray(Hit_Point, inDirection);
                        Pos0_R = Normal_Ray.GetPoint(Mathf.Clamp(length / 5f, 0.02f, 0.1f));
                        Pos1_R = R_Half_Ray.GetPoint(Mathf.Clamp(length / 4f, 0.022f, 0.11f));
                        Pos2_R = R_Ray.GetPoint(Mathf.Clamp(length / 5f, 0.02f, 0.1f));
                        // All six arc points here are sized from length, the incoming segment.
                        Pos0_F = Normal_Ray.GetPoint(-Mathf.Clamp(length / 5f, 0.02f, 0.1f));
                        Pos1_F = F_Half_Ray.GetPoint(Mathf.Clamp(length / 4f, 0.022f, 0.11f));
                        Pos2_F = F_Ray.GetPoint(Mathf.Clamp(length / 5f, 0.02f, 0.1f));

                        if (FZXBool)
                        {
                            ShowNormalLine();
                        }
                        if (AngBool)
                        {
                            ShowAngleLine_R();
                            ShowR_Text();
                            R_text[FZXNumber].text = Angle_R.ToString(Str(19846)) + text;
                            ShowAngleLine_F();
                            AngleLineRenderer_F[FZXNumber].material.color = Color_Z;
                            ShowF_Text();
                            F_text[FZXNumber].text = Angle_Z.ToString(Str(19846)) + text;
                            F_text[FZXNumber].GetComponent<MeshRenderer>().material.color = Color_Z;
                        }

                        // yiKai true parks a newly created segment at (1000,1000,1000) before it
                        // is positioned; yongTMD false leaves its alpha untouched.
                        ShowJiGuangClone(true, false);
                        if (JTBool)
                        {
                            // The arrow goes at the middle of the next segment.
                            ShowJianTou(2f);
                        }
                        if (YCXInt == YCXNumber || YCXSetBool)
                        {
                            ShowJiGuangFanXiang();
                        }
                        nReflections++;
                        #endregion
                    }
                    else if (hit.collider.name == Str(20190))
                    {
                        #region 第一次射入半圆面
                        // Half-circle entry uses no Snell step: the outgoing direction comes from
                        // the point returned by Math3D.CrossPointOfLineAndPlane, and neither N,
                        // N_Pie nor the probe counter changes.
                        length = Vector3.Distance(JiGuangClone[JiGuangNumber].transform.position, hit.point);
                        JiGuangClone[JiGuangNumber].transform.localScale = new Vector3(scale, scale, length);
                        if (JTBool)
                        {
                            JianTouToHit();
                        }

                        Vector3 sheXian = hit.point - JiGuangClone[JiGuangNumber].transform.position;
                        // The sign of the incoming direction against the collider's up axis picks
                        // which of two children of the parent becomes JiaoDianSphere; a dot of
                        // exactly 0 ends the trace.
                        float dianJi = Vector3.Dot(hit.collider.gameObject.transform.up, sheXian);
                        GameObject fuWuTi = hit.collider.gameObject.transform.parent.gameObject;
                        if (dianJi == 0f)
                        {
                            return;
                        }
                        if (dianJi < 0f)
                        {
                            JiaoDianSphere = Lab3D.GetChildGameObjectByName(fuWuTi, Str(16040));
                        }
                        else if (dianJi > 0f)
                        {
                            JiaoDianSphere = Lab3D.GetChildGameObjectByName(fuWuTi, Str(16076));
                        }
                        // FaXian, from the parent to the chosen child, is passed with the child
                        // position as the plane, and the parent position with −sheXian as the
                        // line.
                        FaXian = JiaoDianSphere.transform.position - fuWuTi.transform.position;
                        Vector3 jiaoDian = Math3D.CrossPointOfLineAndPlane(fuWuTi.transform.position, -sheXian, JiaoDianSphere.transform.position, FaXian);
                        QuMianFather = Lab3D.GetRootGameObjectFormChild(hit.collider.gameObject, 1).name.Substring(0, 2);
                        if (QuMianFather == Str(20266))
                        {
                            // With the Str(20266) prefix the beam leaves along jiaoDian→hit.point,
                            // with Str(20274) along hit.point→jiaoDian; any other prefix keeps the
                            // previous inDirection.
                            inDirection = hit.point - jiaoDian;
                        }
                        else if (QuMianFather == Str(20274))
                        {
                            inDirection = jiaoDian - hit.point;
                        }
                        Hit_Point = hit.point;
                        // The new ray starts exactly at the hit point with no offset.
                        Ray_star = hit.point;
                        Hit_name = hit.collider.name;
                        SetHitFather();
                        JiGuangNumber++;
                        // FZXNumber is not advanced, and no normal or angle markers are drawn for
                        // this surface.
                        YCXNumber++;
                        ray = new Ray(Ray_star, inDirection);
                        Physics.Raycast(ray, out hit, 1000f, Mask);

                        ShowJiGuangClone(true, false);
                        if (JTBool)
                        {
                            ShowJianTou(2f);
                        }
                        if (YCXInt == YCXNumber || YCXSetBool)
                        {
                            ShowJiGuangFanXiang();
                        }
                        //手柄线段
                        if (LaZhu_Bool)
                        {
                            // With LaZhu_Bool on, the new start, direction and surface name are
                            // stored at JiGuangNumber − 1, the index JiGuangNumber had before this
                            // pass incremented it.
                            LaZhu_HitName[JiGuangNumber - 1] = Hit_name;
                            LaZhu_LinePoint[JiGuangNumber - 1] = Ray_star;
                            LaZhu_LineXiangLiang[JiGuangNumber - 1] = inDirection;
                        }
                        nReflections++;
                        #endregion
                    }
                }
            }
            else if (Physics.Raycast(ray, out hit, 1000f, Mask))
            {
                if (IsZheSheTi())
                {
                    #region 折射体内继续折射
                    // If the hit belongs to a different root object than Hit_father,
                    // FatherChangedRay takes over and this trace stops.
                    if (FatherChanged())
                    {
                        return;
                    }
                    // Length is measured from the stored Hit_Point, the previous interface.
                    length = Vector3.Distance(Hit_Point, hit.point);
                    JiGuangClone[JiGuangNumber].transform.localScale = new Vector3(scale, scale, length);
                    if (ShuaiJian)
                    {
                        GuangXianTMD -= length / 2f;
                    }
                    Ray_star = ray.GetPoint(Vector3.Distance(Hit_Point, hit.point) + 1e-07f);

                    ShowHuanJingPoint(true);
                    // This read applies neither Value_ nor the IsFuSe factor that HuanJingZheSheLv
                    // uses.
                    N = HuanJingPoint[HJPointNum].GetComponent<ZSLSphere>().ZSL;

                    // Angles are measured from −inDirection. inAngle = asin(sinIn) folds angles
                    // above 90° into 0–90°, e.g. 120° becomes 60°.
                    float sinIn = Mathf.Sin(Vector3.Angle(-inDirection, hit.normal) * Mathf.Deg2Rad);
                    float outAngle = Mathf.Asin(sinIn * (N_Pie / N)) * Mathf.Rad2Deg;
                    float inAngle = Mathf.Asin(sinIn) * Mathf.Rad2Deg;
                    // A negative step makes RotateTowards turn away from hit.normal. Example:
                    // going from N_Pie 1.5 to N 1 at 30° gives a ratio of 0.75, outAngle ≈ 48.6°
                    // and angle ≈ 18.6°.
                    angle = outAngle - inAngle;
                    // R_Ray is built from the incoming beam here, before inDirection changes, and
                    // is used later for the incidence arc.
                    R_Ray = new Ray(hit.point, -inDirection);
                    if (sinIn * (N_Pie / N) == 1f)
                    {
                        return;
                    }
                    // For example, going from 1.5 to 1 at 45° gives 0.707·1.5 ≈ 1.06, above 1, so
                    // the beam is mirrored.
                    if (sinIn * (N_Pie / N) > 1f)
                    {
                        //全反射
                        IsQuanFanShe = true;
                        inDirection = Vector3.RotateTowards(inDirection, hit.normal, (180f - 2f * Vector3.Angle(-inDirection, hit.normal)) * Mathf.Deg2Rad, 0f);
                        FSIndirection = inDirection;
                        if (ShuaiJian)
                        {
                            GuangXianTMD += length / 2f;
                        }
                        CreatFS = false;
                        // Arc directions for a mirrored beam are built from the already reflected
                        // inDirection.
                        AngleRay_R = Vector3.RotateTowards(-inDirection, hit.normal, (2f * (90f - inAngle) + inAngle / 2f) * Mathf.Deg2Rad, 0f);
                        AngleRay_F = Vector3.RotateTowards(inDirection, hit.normal, inAngle / 2f * Mathf.Deg2Rad, 0f);
                    }
                    else
                    {
                        if (N_Pie > N)
                        {
                            if (ShuaiJian)
                            {
                                GuangXianTMD = (1f - sinIn * N_Pie / N) * GuangXianTMD * 3f;
                            }
                            // Taking a split-off slot also needs inAngle above 2°, the same test
                            // ShowFanSheObj is guarded by below, so slot index and spawn stay in
                            // step.
                            if (ZheShe_FanShe && inAngle > 2f)
                            {
                                FSJiGuangNum++;
                            }
                            CreatFS = true;
                        }
                        else
                        {
                            CreatFS = false;
                        }
                        IsQuanFanShe = false;
                        // FSIndirection is taken from the incoming direction, so it must be
                        // computed before the next line replaces inDirection.
                        FSIndirection = Vector3.RotateTowards(inDirection, hit.normal, (180f - 2f * Vector3.Angle(-inDirection, hit.normal)) * Mathf.Deg2Rad, 0f);
                        inDirection = Vector3.RotateTowards(inDirection, hit.normal, angle * Mathf.Deg2Rad, 0f);
                        // These arc directions use the refracted inDirection from the line before.
                        AngleRay_R = Vector3.RotateTowards(-inDirection, hit.normal, (inAngle / 2f + angle) * Mathf.Deg2Rad, 0f);
                        AngleRay_F = Vector3.RotateTowards(inDirection, -hit.normal, outAngle / 2f * Mathf.Deg2Rad, 0f);
                        N_Pie = N;
                    }

                    if (IsQuanFanShe)
                    {
                        Ray fanSheRay = new Ray(hit.point, inDirection);
                        Ray_star = fanSheRay.GetPoint(0.001f);
                    }
                    else
                    {
                        Ray_star = ray.GetPoint(Vector3.Distance(Hit_Point, hit.point) + 1e-07f);
                    }
                    Hit_name = hit.collider.name;
                    Hit_Point = hit.point;
                    OldNomal = hit.normal;
                    JiGuangNumber++;
                    // Here only interfaces above 2° advance the marker and extension indices.
                    if (inAngle > 2f)
                    {
                        YCXNumber++;
                        FZXNumber++;
                    }
                    ray = new Ray(Ray_star, inDirection);
                    Physics.Raycast(ray, out hit, 1000f, Mask);

                    Normal_Ray = new Ray(Hit_Point, OldNomal);
                    R_Half_Ray = new Ray(Hit_Point, AngleRay_R);
                    F_Half_Ray = new Ray(Hit_Point, AngleRay_F);
                    F_Ray = new Ray(Hit_Point, inDirection);
                    float nextLength = Vector3.Distance(Hit_Point, hit.point);
                    // A zero-length next segment becomes 0.5, which puts the outgoing arc at its
                    // 0.1 and 0.11 caps.
                    if (nextLength == 0f)
                    {
                        nextLength = 0.5f;
                    }
                    // The incoming arc may shrink to 0.001 here; for example, a 0.015 segment
                    // gives 0.005.
                    Pos0_R = Normal_Ray.GetPoint(Mathf.Clamp(length / 3f, 0.001f, 0.1f));
                    Pos1_R = R_Half_Ray.GetPoint(Mathf.Clamp(length / 2.5f, 0.011f, 0.11f));
                    Pos2_R = R_Ray.GetPoint(Mathf.Clamp(length / 3f, 0.001f, 0.1f));
                    if (IsQuanFanShe)
                    {
                        Pos0_F = Normal_Ray.GetPoint(Mathf.Clamp(nextLength / 5f, 0.02f, 0.1f));
                    }
                    else
                    {
                        Pos0_F = Normal_Ray.GetPoint(-Mathf.Clamp(nextLength / 5f, 0.02f, 0.1f));
                    }
                    Pos1_F = F_Half_Ray.GetPoint(Mathf.Clamp(nextLength / 4f, 0.022f, 0.11f));
                    Pos2_F = F_Ray.GetPoint(Mathf.Clamp(nextLength / 5f, 0.02f, 0.1f));

                    if (FZXBool && inAngle > 2f)
                    {
                        ShowNormalLine();
                    }
                    if (AngBool && inAngle > 2f)
                    {
                        ShowAngleLine_R();
                        ShowR_Text();
                        // Incidence is labelled with inAngle; the outgoing label repeats inAngle
                        // for a mirrored beam and shows outAngle for a refracted one.
                        R_text[FZXNumber].text = inAngle.ToString(Str(19846)) + text;
                        ShowAngleLine_F();
                        AngleLineRenderer_F[FZXNumber].material.color = IsQuanFanShe ? Color_F : Color_Z;
                        ShowF_Text();
                        if (IsQuanFanShe)
                        {
                            F_text[FZXNumber].text = inAngle.ToString(Str(19846)) + text;
                            F_text[FZXNumber].GetComponent<MeshRenderer>().material.color = Color_F;
                        }
                        else
                        {
                            F_text[FZXNumber].text = outAngle.ToString(Str(19846)) + text;
                            F_text[FZXNumber].GetComponent<MeshRenderer>().material.color = Color_Z;
                        }
                    }

                    ShowJiGuangClone(false, true);
                    if (CreatFS && ZheShe_FanShe && inAngle > 2f)
                    {
                        ShowFanSheObj();
                    }
                    if (JTBool)
                    {
                        ShowJianTou(2f);
                    }
                    if ((YCXInt == YCXNumber || YCXSetBool) && inAngle > 2f)
                    {
                        ShowJiGuangFanXiang();
                    }
                    // This clears the flag so it does not carry into the next pass.
                    IsQuanFanShe = false;
                    nReflections++;
                    #endregion
                }
                else if (hit.collider.name == Str(20150) || hit.collider.name == Str(20170))
                {
                    #region 球面内继续折射
                    if (FatherChanged())
                    {
                        return;
                    }
                    // A hit on a surface with the same name as the last one is skipped without
                    // incrementing nReflections, which ends the loop.
                    if (Hit_name != hit.collider.name)
                    {
                        // The radius divisor is 5 here versus 10 on entry, for the Str(20274)
                        // case.
                        QiuMianJiaoDian(5f);
                        length = Vector3.Distance(Hit_Point, hit.point);
                        JiGuangClone[JiGuangNumber].transform.localScale = new Vector3(scale, scale, length);
                        // Normal signs are the reverse of the entry pass for the same prefix.
                        if (QuMianFather == Str(20266))
                        {
                            Normal = HitPoint - hit.collider.gameObject.transform.position;
                        }
                        else if (QuMianFather == Str(20274))
                        {
                            Normal = hit.collider.gameObject.transform.position - HitPoint;
                        }

                        ShowHuanJingPoint(false);
                        N = HuanJingZheSheLv();

                        float sinIn = Mathf.Sin(Vector3.Angle(-inDirection, Normal) * Mathf.Deg2Rad);
                        float outAngle = Mathf.Asin(sinIn * (N_Pie / N)) * Mathf.Rad2Deg;
                        float inAngle = Mathf.Asin(sinIn) * Mathf.Rad2Deg;
                        angle = outAngle - inAngle;
                        R_Ray = new Ray(HitPoint, -inDirection);
                        // This test uses the same ratio sinIn × N_Pie / N as the other branches.
                        if (sinIn * (N_Pie / N) == 1f)
                        {
                            return;
                        }
                        if (sinIn * (N_Pie / N) > 1f)
                        {
                            //全反射
                            IsQuanFanShe = true;
                            inDirection = Vector3.RotateTowards(inDirection, Normal, (180f - 2f * Vector3.Angle(-inDirection, Normal)) * Mathf.Deg2Rad, 0f);
                        }
                        else
                        {
                            IsQuanFanShe = false;
                            inDirection = Vector3.RotateTowards(inDirection, Normal, angle * Mathf.Deg2Rad, 0f);
                        }
                        Ray_star = ray.GetPoint(Vector3.Distance(Hit_Point, hit.point) + 0.0001f);
                        Hit_name = hit.collider.name;
                        Hit_Point = hit.point;
                        OldNomal = hit.normal;
                        JiGuangNumber++;
                        YCXNumber++;
                        FZXNumber++;
                        ray = new Ray(Ray_star, inDirection);
                        Physics.Raycast(ray, out hit, 1000f, Mask);

                        AngleRay_R = Vector3.RotateTowards(-inDirection, OldNomal, (inAngle / 2f + angle) * Mathf.Deg2Rad, 0f);
                        AngleRay_F = Vector3.RotateTowards(inDirection, -OldNomal, outAngle / 2f * Mathf.Deg2Rad, 0f);
                        Normal_Ray = new Ray(Hit_Point, OldNomal);
                        R_Half_Ray = new Ray(Hit_Point, AngleRay_R);
                        F_Half_Ray = new Ray(Hit_Point, AngleRay_F);
                        F_Ray = new Ray(Hit_Point, inDirection);
                        // This branch uses fixed arc radii: 0.05, and 0.06 for the middle point.
                        Pos0_R = Normal_Ray.GetPoint(0.05f);
                        Pos1_R = R_Half_Ray.GetPoint(0.06f);
                        Pos2_R = R_Ray.GetPoint(0.05f);
                        Pos0_F = Normal_Ray.GetPoint(-0.05f);
                        Pos1_F = F_Half_Ray.GetPoint(0.06f);
                        Pos2_F = F_Ray.GetPoint(0.05f);

                        if (FZXBool)
                        {
                            ShowNormalLine();
                        }
                        if (AngBool)
                        {
                            ShowAngleLine_R();
                            ShowR_Text();
                            R_text[FZXNumber].text = inAngle.ToString(Str(19846)) + text;
                            ShowAngleLine_F();
                            AngleLineRenderer_F[FZXNumber].material.color = IsQuanFanShe ? Color_F : Color_Z;
                            ShowF_Text();
                            if (IsQuanFanShe)
                            {
                                F_text[FZXNumber].text = inAngle.ToString(Str(19846)) + text;
                                F_text[FZXNumber].GetComponent<MeshRenderer>().material.color = Color_F;
                            }
                            else
                            {
                                F_text[FZXNumber].text = outAngle.ToString(Str(19846)) + text;
                                F_text[FZXNumber].GetComponent<MeshRenderer>().material.color = Color_Z;
                            }
                        }

                        ShowJiGuangClone(true, false);
                        if (JTBool)
                        {
                            ShowJianTou(2f);
                        }
                        if (YCXInt == YCXNumber || YCXSetBool)
                        {
                            ShowJiGuangFanXiang();
                        }
                        nReflections++;
                    }
                    #endregion
                }
                else if (hit.collider.name == Str(20190))
                {
                    // Later half-circle hits only check for a different root object; otherwise
                    // nothing is drawn and the loop ends.
                    if (hit.collider.gameObject.transform.parent != null
                        && Hit_father != Lab3D.GetRootGameObjectFormChild(hit.collider.gameObject, 1).name)
                    {
                        FatherChangedRay();
                        return;
                    }
                }
                else if (hit.collider.name == Str(19616) || hit.collider.name == Str(19632) || hit.collider.name == Str(15582))
                {
                    // These three names hand the rest of the path to FanSheLine; nReflections is
                    // not incremented here.
                    FanSheLine();
                }
                else
                {
                    // Any other collider ends the beam: the last segment is trimmed to the hit and
                    // its arrow resized.
                    length = Vector3.Distance(JiGuangClone[JiGuangNumber].transform.position, hit.point);
                    JiGuangClone[JiGuangNumber].transform.localScale = new Vector3(scale, scale, length);
                    float jianTouScale = Mathf.Clamp(length / 25f, 0.006f, 0.016f);
                    if (JTBool)
                    {
                        JianTou[JiGuangNumber].transform.localScale = new Vector3(jianTouScale, jianTouScale, jianTouScale);
                    }
                }
            }
            else
            {
                // A miss leaves the last segment at its full 1000-unit length.
                JiGuangClone[JiGuangNumber].transform.localScale = new Vector3(scale, scale, 1000f);
                if (JTBool)
                {
                    JianTou[JiGuangNumber].transform.localScale = new Vector3(0.015f, 0.015f, 0.015f);
                }
            }
            // This caps the trace at 30 passes.
            nReflections = Mathf.Clamp(nReflections, 1, 30);
        }

        // Every name, resource path, shader property and format string in this method comes from
        // this lookup by integer id.
        string Str(int id)
        {
            return vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(id);
        }

        //是否为折射体
        bool IsZheSheTi()
        {
            // There are seven name tests; the last matches by three-character prefix and needs
            // names at least that long.
            string hitName = hit.collider.name;
            return hitName == Str(16990) || hitName == Str(17006) || hitName == Str(17022) || hitName == Str(17038)
                || hitName == Str(17054) || hitName == Str(17070) || hitName.Substring(0, 3) == Str(16844);
        }

        // The root at level 1 above the collider, found through Lab3D, names the body; an
        // unparented collider uses its own name.
        void SetHitFather()
        {
            if (hit.collider.gameObject.transform.parent != null)
            {
                Hit_father = Lab3D.GetRootGameObjectFormChild(hit.collider.gameObject, 1).name;
            }
            else
            {
                Hit_father = hit.collider.gameObject.name;
            }
        }

        //射入新物体时重新绘制
        bool FatherChanged()
        {
            // When the root name matches, the reassignment leaves Hit_father unchanged; a mismatch
            // calls FatherChangedRay and makes the caller return.
            if (hit.collider.gameObject.transform.parent != null)
            {
                string rootName = Lab3D.GetRootGameObjectFormChild(hit.collider.gameObject, 1).name;
                if (Hit_father != rootName)
                {
                    FatherChangedRay();
                    return true;
                }
                Hit_father = rootName;
            }
            else
            {
                if (Hit_father != hit.collider.gameObject.name)
                {
                    FatherChangedRay();
                    return true;
                }
                Hit_father = hit.collider.gameObject.name;
            }
            return false;
        }

        float HuanJingZheSheLv()
        {
            // In IsFuSe mode the probe index is scaled by the fourth root of 589.3/BoChang:
            // BoChang 400 gives ≈1.102, 700 gives ≈0.958 and 589.3 gives 1. BoChang must be
            // positive.
            if (IsFuSe)
            {
                return HuanJingPoint[HJPointNum].GetComponent<ZSLSphere>().ZSL * Mathf.Sqrt(Mathf.Sqrt(589.3f / BoChang));
            }
            return HuanJingPoint[HJPointNum].GetComponent<ZSLSphere>().ZSL * Value_;
        }

        //射线与球面的交点
        void QiuMianJiaoDian(float banJingBi)
        {
            // QuMianFather is the first two characters of the level-1 root name and selects the
            // radius and line direction below; if neither prefix matches, r and EqualLine keep
            // their previous values.
            QuMianFather = Lab3D.GetRootGameObjectFormChild(hit.collider.gameObject, 1).name.Substring(0, 2);
            if (QuMianFather == Str(20266))
            {
                // The radius is the grandparent's x scale divided by 2.5, or by banJingBi in the
                // other case.
                r = hit.collider.gameObject.transform.parent.parent.localScale.x / 2.5f;
                EqualLine = Vector3.Normalize(hit.point - JiGuangClone[JiGuangNumber].transform.position);
            }
            else if (QuMianFather == Str(20274))
            {
                r = hit.collider.gameObject.transform.parent.parent.localScale.x / banJingBi;
                EqualLine = Vector3.Normalize(JiGuangClone[JiGuangNumber].transform.position - hit.point);
            }
            a = hit.collider.gameObject.transform.position.x;
            b = hit.collider.gameObject.transform.position.y;
            c = hit.collider.gameObject.transform.position.z;
            X_0 = hit.point.x;
            Y_0 = hit.point.y;
            Z_0 = hit.point.z;
            m = EqualLine.x;
            n = EqualLine.y;
            p = EqualLine.z;
            // This solves |P0 + t·d − C|² = r²: B_2A is b/(2a) and C_A is c/a of that quadratic,
            // with a = 1 since d is normalized. Example: centre 0, r 1, P0 (2,0,0) and d (−1,0,0)
            // give B_2A −2, C_A 3 and roots 3 and 1.
            B_2A = (2f * X_0 * m - 2f * a * m + 2f * Y_0 * n - 2f * n * b + 2f * Z_0 * p - 2f * p * c) / (2f * (m * m + n * n + p * p));
            C_A = (X_0 * X_0 + Y_0 * Y_0 + Z_0 * Z_0 + a * a + b * b + c * c - 2f * X_0 * a - 2f * Y_0 * b - 2f * Z_0 * c - r * r) / (m * m + n * n + p * p);
            // Abs keeps the root real when the line misses the sphere, so a point is still
            // produced instead of NaN.
            t_1 = -B_2A + Mathf.Sqrt(Mathf.Abs(B_2A * B_2A - C_A));
            t_2 = -B_2A - Mathf.Sqrt(Mathf.Abs(B_2A * B_2A - C_A));
            X1 = X_0 + m * t_1;
            Y1 = Y_0 + n * t_1;
            Z1 = Z_0 + p * t_1;
            X2 = X_0 + m * t_2;
            Y2 = Y_0 + n * t_2;
            Z2 = Z_0 + p * t_2;
            Dis_1 = Vector3.Distance(hit.point, new Vector3(X1, Y1, Z1));
            Dis_2 = Vector3.Distance(hit.point, new Vector3(X2, Y2, Z2));
            // The point nearer hit.point is kept, (1,0,0) in the example above; a tie picks the
            // first root.
            if (Dis_1 <= Dis_2)
            {
                HitPoint = new Vector3(X1, Y1, Z1);
            }
            else if (Dis_1 > Dis_2)
            {
                HitPoint = new Vector3(X2, Y2, Z2);
            }
        }

        //箭头放到射线击中点前
        void JianTouToHit()
        {
            if (!JianTou[JiGuangNumber].activeSelf)
            {
                JianTou[JiGuangNumber].SetActive(true);
            }
            // Segments under 0.1 get the arrow a quarter of the way along; longer ones get it 0.1
            // before the hit. Scale is length/25 held to 0.006–0.016, e.g. 0.25 gives 0.01.
            if (length < 0.1f)
            {
                JianTou[JiGuangNumber].transform.position = ray.GetPoint(length / 4f);
            }
            else
            {
                JianTou[JiGuangNumber].transform.position = ray.GetPoint(length - 0.1f);
            }
            float jianTouScale = Mathf.Clamp(length / 25f, 0.006f, 0.016f);
            JianTou[JiGuangNumber].transform.localScale = new Vector3(jianTouScale, jianTouScale, jianTouScale);
            JianTou[JiGuangNumber].transform.LookAt(hit.point);
            JianTou[JiGuangNumber].GetComponent<MeshRenderer>().material.SetColor(Str(15254), JTColor);
        }

        //环境点（检测所在介质的折射率）
        void ShowHuanJingPoint(bool yiKai)
        {
            // HJPointNum is incremented before use, so each call targets a new slot; an existing
            // object with the composed name is reused.
            HJPointNum++;
            HuanJingPoint[HJPointNum] = GameObject.Find(gmeObjMain.name + Str(22812) + HJPointNum);
            if (HuanJingPoint[HJPointNum] == null)
            {
                HuanJingPoint[HJPointNum] = Instantiate(Resources.Load(Str(22838))) as GameObject;
                if (yiKai)
                {
                    // A fresh probe is parked far away, and its position is overwritten just below
                    // either way.
                    HuanJingPoint[HJPointNum].transform.position = new Vector3(1000f, 1000f, 1000f);
                }
                HuanJingPoint[HJPointNum].name = gmeObjMain.name + Str(22812) + HJPointNum;
                HuanJingPoint[HJPointNum].transform.SetParent(ParentGamobj.transform);
            }
            // The probe goes 0.01 past the hit along the current ray, then HuanJinJianCe runs with
            // the probe's position and right axis.
            HuanJingPoint[HJPointNum].transform.position = ray.GetPoint(Vector3.Distance(JiGuangClone[JiGuangNumber].transform.position, hit.point) + 0.01f);
            HuanJingPoint[HJPointNum].GetComponent<ZSLSphere>().HuanJinJianCe(HuanJingPoint[HJPointNum].transform.position, HuanJingPoint[HJPointNum].transform.right);
        }

        //法线
        void ShowNormalLine()
        {
            // This finds or creates the normal line for FZXNumber, anchored at Hit_Point and aimed
            // at Pos0_R, which lies on the normal.
            NormalLine[FZXNumber] = GameObject.Find(gmeObjMain.name + Str(19648) + FZXNumber);
            if (NormalLine[FZXNumber] == null)
            {
                NormalLine[FZXNumber] = Instantiate(Resources.Load(Str(19674))) as GameObject;
                NormalLine[FZXNumber].name = gmeObjMain.name + Str(19648) + FZXNumber;
                NormalLine[FZXNumber].transform.SetParent(ParentGamobj.transform);
            }
            NormalLine[FZXNumber].transform.position = Hit_Point;
            NormalLine[FZXNumber].transform.LookAt(Pos0_R);
            NormalLine[FZXNumber].transform.localScale = new Vector3(scale, scale, 15f);
        }

        //入射角度线
        void ShowAngleLine_R()
        {
            AngleLine_R[FZXNumber] = GameObject.Find(gmeObjMain.name + Str(19714) + FZXNumber);
            if (AngleLine_R[FZXNumber] == null)
            {
                AngleLine_R[FZXNumber] = Instantiate(Resources.Load(Str(19742))) as GameObject;
                AngleLine_R[FZXNumber].name = gmeObjMain.name + Str(19714) + FZXNumber;
                AngleLine_R[FZXNumber].transform.SetParent(ParentGamobj.transform);
            }
            AngleLineRenderer_R[FZXNumber] = AngleLine_R[FZXNumber].GetComponent<LineRenderer>();
            // The vertex count is set to 21 and the three control points are filled before
            // Subline_R is called.
            AngleLineRenderer_R[FZXNumber].SetVertexCount(21);
            controlPoints_R[0] = Pos0_R;
            controlPoints_R[1] = Pos1_R;
            controlPoints_R[2] = Pos2_R;
            Subline_R();
            AngleLineRenderer_R[FZXNumber].SetWidth(scale / 100f, scale / 100f);
        }

        //入射角度文字
        void ShowR_Text()
        {
            R_Text[FZXNumber] = GameObject.Find(gmeObjMain.name + Str(19784) + FZXNumber);
            if (R_Text[FZXNumber] == null)
            {
                R_Text[FZXNumber] = Instantiate(Resources.Load(Str(19802))) as GameObject;
                R_Text[FZXNumber].name = gmeObjMain.name + Str(19784) + FZXNumber;
                // The TextMesh is looked up only when the label is newly instantiated; a label
                // found by name keeps the R_text entry from an earlier call.
                R_text[FZXNumber] = Lab3D.GetChildGameObjectStartsWith(R_Text[FZXNumber], Str(19834)).GetComponent<TextMesh>();
            }
            // The label sits at the arc's middle control point and turns toward Camera.main.
            R_Text[FZXNumber].transform.position = controlPoints_R[1];
            if (R_Text[FZXNumber].transform.parent == null)
            {
                R_Text[FZXNumber].transform.SetParent(ParentGamobj.transform);
            }
            R_Text[FZXNumber].transform.LookAt(Camera.main.transform);
        }

        //折射（反射）角度线
        void ShowAngleLine_F()
        {
            AngleLine_F[FZXNumber] = GameObject.Find(gmeObjMain.name + Str(19854) + FZXNumber);
            if (AngleLine_F[FZXNumber] == null)
            {
                AngleLine_F[FZXNumber] = Instantiate(Resources.Load(Str(19882))) as GameObject;
                AngleLine_F[FZXNumber].name = gmeObjMain.name + Str(19854) + FZXNumber;
                AngleLine_F[FZXNumber].transform.SetParent(ParentGamobj.transform);
            }
            AngleLineRenderer_F[FZXNumber] = AngleLine_F[FZXNumber].GetComponent<LineRenderer>();
            AngleLineRenderer_F[FZXNumber].SetVertexCount(21);
            controlPoints_F[0] = Pos0_F;
            controlPoints_F[1] = Pos1_F;
            controlPoints_F[2] = Pos2_F;
            Subline_F();
            AngleLineRenderer_F[FZXNumber].SetWidth(scale / 100f, scale / 100f);
        }

        //折射（反射）角度文字
        void ShowF_Text()
        {
            F_Text[FZXNumber] = GameObject.Find(gmeObjMain.name + Str(19924) + FZXNumber);
            if (F_Text[FZXNumber] == null)
            {
                F_Text[FZXNumber] = Instantiate(Resources.Load(Str(19942))) as GameObject;
                F_Text[FZXNumber].name = gmeObjMain.name + Str(19924) + FZXNumber;
                F_text[FZXNumber] = Lab3D.GetChildGameObjectStartsWith(F_Text[FZXNumber], Str(19834)).GetComponent<TextMesh>();
            }
            F_Text[FZXNumber].transform.position = controlPoints_F[1];
            if (F_Text[FZXNumber].transform.parent == null)
            {
                F_Text[FZXNumber].transform.SetParent(ParentGamobj.transform);
            }
            F_Text[FZXNumber].transform.LookAt(Camera.main.transform);
        }

        //激光段
        void ShowJiGuangClone(bool yiKai, bool yongTMD)
        {
            // This reuses the segment named after JiGuangNumber or instantiates one; IsFuSe swaps
            // in the shared FuSeMat instead of colouring.
            JiGuangClone[JiGuangNumber] = GameObject.Find(gmeObjMain.name + Str(19974) + JiGuangNumber);
            if (JiGuangClone[JiGuangNumber] == null)
            {
                JiGuangClone[JiGuangNumber] = Instantiate(Resources.Load(Str(19996))) as GameObject;
                if (yiKai)
                {
                    JiGuangClone[JiGuangNumber].transform.position = new Vector3(1000f, 1000f, 1000f);
                }
                JiGuangClone[JiGuangNumber].name = gmeObjMain.name + Str(19974) + JiGuangNumber;
                JiGuangClone[JiGuangNumber].transform.SetParent(ParentGamobj.transform);
            }
            if (IsFuSe)
            {
                JiGuangClone[JiGuangNumber].GetComponent<MeshRenderer>().material = FuSeMat;
            }
            else
            {
                if (yongTMD)
                {
                    if (ShuaiJian)
                    {
                        // GuangXianTMD goes into the alpha channel, and the Str(15254) colour
                        // property then gets JGColor.
                        JiGuangClone[JiGuangNumber].GetComponent<MeshRenderer>().material.color = new Color(0f, 0f, 0f, GuangXianTMD);
                    }
                    else
                    {
                        JiGuangClone[JiGuangNumber].GetComponent<MeshRenderer>().material.color = new Color(0f, 0f, 0f, 1f);
                    }
                }
                JiGuangClone[JiGuangNumber].GetComponent<MeshRenderer>().material.SetColor(Str(15254), JGColor);
            }
            // This must run after ray is rebuilt: the segment starts at Hit_Point and faces one
            // unit along the new ray.
            JiGuangClone[JiGuangNumber].transform.position = Hit_Point;
            JiGuangClone[JiGuangNumber].transform.LookAt(ray.GetPoint(1f));
            // The segment stays 1000 long until a later pass trims it to its hit.
            JiGuangClone[JiGuangNumber].transform.localScale = new Vector3(scale, scale, 1000f);
        }

        //复制出的反射光线
        void ShowFanSheObj()
        {
            FanSheObj[FSJiGuangNum] = GameObject.Find(gmeObjMain.name + Str(22876) + FSJiGuangNum);
            if (FanSheObj[FSJiGuangNum] == null)
            {
                // An empty holder plus a Resources instance carrying _FanSheGuangXian_S is created
                // once per FSJiGuangNum, and VelverioShiHua receives the holder.
                FanSheObj[FSJiGuangNum] = new GameObject();
                FanSheObj[FSJiGuangNum].name = gmeObjMain.name + Str(22876) + FSJiGuangNum;
                FanSheObj[FSJiGuangNum].transform.SetParent(ParentGamobj.transform);
                NewObj[FSJiGuangNum] = Instantiate(Resources.Load(Str(22902))) as GameObject;
                NewObj[FSJiGuangNum].transform.SetParent(FanSheObj[FSJiGuangNum].transform);
                NewObj[FSJiGuangNum].GetComponent<_FanSheGuangXian_S>().VelverioShiHua(FanSheObj[FSJiGuangNum]);
            }
            NewObj[FSJiGuangNum].transform.position = Hit_Point;
            // The spawned beam starts at the interface along the mirror direction and inherits
            // this beam's display settings.
            NewObj[FSJiGuangNum].transform.forward = FSIndirection;
            _FanSheGuangXian_S fanShe = NewObj[FSJiGuangNum].GetComponent<_FanSheGuangXian_S>();
            fanShe.JGColor = JGColor;
            fanShe.JTColor = JTColor;
            fanShe.scale = scale;
            fanShe.FZXBool = FZXBool;
            fanShe.AngBool = AngBool;
            fanShe.JTBool = JTBool;
            fanShe.YCXInt = YCXInt;
            fanShe.ShuaiJian = ShuaiJian;
            fanShe.YCXSetBool = YCXSetBool;
            NewObj[FSJiGuangNum].transform.localScale = new Vector3(scale, scale, 1000f);
            if (ShuaiJian)
            {
                // Its alpha complements the main beam's; for example, 0.96 leaves 0.04.
                fanShe.GuangXianTMD = 1f - GuangXianTMD;
            }
            else
            {
                fanShe.GuangXianTMD = 1f;
            }
            //刷新绘制
            fanShe.RayDetection();
        }

        //箭头
        void ShowJianTou(float weiZhiBi)
        {
            JianTou[JiGuangNumber] = GameObject.Find(gmeObjMain.name + Str(19594) + JiGuangNumber);
            if (JianTou[JiGuangNumber] == null)
            {
                JianTou[JiGuangNumber] = Instantiate(Resources.Load(Str(19560))) as GameObject;
                JianTou[JiGuangNumber].name = gmeObjMain.name + Str(19594) + JiGuangNumber;
                JianTou[JiGuangNumber].transform.SetParent(ParentGamobj.transform);
            }
            if (IsFuSe)
            {
                JianTou[JiGuangNumber].GetComponent<MeshRenderer>().material = FuSeMat;
            }
            else
            {
                JianTou[JiGuangNumber].GetComponent<MeshRenderer>().material.SetColor(Str(15254), JTColor);
            }
            // duanChang is the next segment because hit already holds the following surface.
            // weiZhiBi 2 puts the arrow at its middle and 4 at a quarter; zero length falls back
            // to 0.1 along the ray.
            float duanChang = Vector3.Distance(Hit_Point, hit.point);
            if (duanChang != 0f)
            {
                JianTou[JiGuangNumber].transform.position = ray.GetPoint(duanChang / weiZhiBi);
            }
            else
            {
                JianTou[JiGuangNumber].transform.position = ray.GetPoint(0.1f);
            }
            float jianTouScale = Mathf.Clamp(duanChang / 25f, 0.006f, 0.016f);
            JianTou[JiGuangNumber].transform.localScale = new Vector3(jianTouScale, jianTouScale, jianTouScale);
            JianTou[JiGuangNumber].transform.LookAt(ray.GetPoint(10f));
        }

        //折射线（反向延长线）
        void ShowJiGuangFanXiang()
        {
            JiGuangFanXiang[YCXNumber] = GameObject.Find(gmeObjMain.name + Str(20032) + YCXNumber);
            if (JiGuangFanXiang[YCXNumber] == null)
            {
                // IsFuSe picks the prefab only when creating; a reused object keeps its prefab but
                // gets the material below.
                if (IsFuSe)
                {
                    JiGuangFanXiang[YCXNumber] = Instantiate(Resources.Load(Str(22750))) as GameObject;
                }
                else
                {
                    JiGuangFanXiang[YCXNumber] = Instantiate(Resources.Load(Str(20072))) as GameObject;
                }
                JiGuangFanXiang[YCXNumber].name = gmeObjMain.name + Str(20032) + YCXNumber;
                JiGuangFanXiang[YCXNumber].transform.SetParent(ParentGamobj.transform);
            }
            // The extension starts at Ray_star and runs back against inDirection, FanXiangLength
            // long and three times the beam width.
            FanXiangRay = new Ray(Ray_star, -inDirection);
            foreach (Transform child in JiGuangFanXiang[YCXNumber].transform)
            {
                if (IsFuSe)
                {
                    child.GetComponent<MeshRenderer>().material = FuSeMat;
                }
                else
                {
                    child.GetComponent<MeshRenderer>().material.color = new Color(JGColor.r, JGColor.g, JGColor.b, 1f);
                }
            }
            JiGuangFanXiang[YCXNumber].transform.position = Ray_star;
            JiGuangFanXiang[YCXNumber].transform.LookAt(FanXiangRay.GetPoint(1f));
            JiGuangFanXiang[YCXNumber].transform.localScale = new Vector3(scale * 3f, scale * 3f, FanXiangLength);
        }
    }
}
