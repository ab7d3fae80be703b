/*
 * Traces a light beam through the scene with repeated raycasts: it bends the beam at lens surfaces
 * and sphere colliders by Snell's law, turns it back on total internal reflection, and steers it
 * through a prism toward a focus marker. Each handled hit advances JiGuangNumber, YCXNumber and
 * FZXNumber, which index pools of beam segments, arrows, reverse lines, normals, angle arcs and
 * labels; each pool entry is found by name under ParentGamobj or instantiated. N holds the index
 * found just past the current hit and N_Pie the index of the medium the beam travels in. With
 * ShuaiJian set, GuangXianTMD, the segment alpha, is reduced by distance travelled and by a factor
 * at refractions. The first pass handles the hit of the starting ray, and each later pass branches
 * on the collider of the last raycast, which every handled step refreshes.
 */
using UnityEngine;

public partial class _FanSheGuangXian_S : _GuangXian_S
{
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public override void ZheSheLine(Vector3 StarPos)
	{
		// nReflections is both the loop bound and the count of handled hits; starting at 1 gives
		// one pass, and each branch that handles a surface adds one, so the loop runs another pass
		// on the new ray.
		nReflections = 1;
		for (int reflection = 0; reflection < nReflections; reflection++)
		{
			// On the first pass, segment length is measured from the current segment object's
			// position; later passes measure from Hit_Point, the previous hit.
			if (reflection == 0)
			{
				// If this first raycast hits nothing, nReflections stays 1 and the loop ends with
				// nothing drawn.
				if (UnityEngine.Physics.Raycast(ray, out hit, 1000f, Mask))
				{
					if (IsLensSurface(hit.collider.name))
					{
						// Setting the segment's z scale to the hit distance trims the beam so it
						// ends on the surface; a hit 0.4 units away gives localScale (scale,
						// scale, 0.4).
						length = Vector3.Distance(JiGuangClone[JiGuangNumber].transform.position, hit.point);
						JiGuangClone[JiGuangNumber].transform.localScale = new Vector3(scale, scale, length);
						if (ShuaiJian)
						{
							// Alpha falls by the distance travelled, so an alpha of 1 becomes 0.6
							// after a 0.4-unit segment.
							GuangXianTMD -= length;
						}
						if (JTBool)
						{
							ShowEndArrow();
						}
						// PlaceHuanJingPoint sets N to the index just beyond the surface, so it
						// must run before the ratio N_Pie / N is used below.
						PlaceHuanJingPoint();
						Vector3 toStart = StarPos - hit.point;
						// Degrees times Mathf.Deg2Rad gives radians. An incidence of 30 degrees
						// gives a sine of 0.5.
						float incidentSin = Mathf.Sin(Vector3.Angle(toStart, hit.normal) * Mathf.Deg2Rad);
						// Snell's law gives sin r = sin i · N_Pie / N; entering N = 1.5 from N_Pie
						// = 1 at 30 degrees gives 0.5 / 1.5 ≈ 0.333 and r ≈ 19.47 degrees.
						float refractAngle = Mathf.Asin(incidentSin * (N_Pie / N)) * Mathf.Rad2Deg;
						Angle_R = Vector3.Angle(toStart, hit.normal);
						// A ratio of exactly 1 means a 90-degree grazing refraction, and the
						// method returns without drawing a further segment.
						if (incidentSin * (N_Pie / N) == 1f)
						{
							return;
						}
						// A ratio above 1 is total internal reflection, where Asin has no real
						// result; going from 1.5 into 1 at 45 degrees gives 0.707 · 1.5 ≈ 1.06.
						if (incidentSin * (N_Pie / N) > 1f)
						{
							IsQuanFanShe = true;
							// The incoming direction makes 180 − i degrees with the normal, and
							// rotating it toward the normal by 180 − 2i leaves i degrees on the
							// same side; at i = 30 the 150-degree angle turns by 120 down to 30,
							// which mirrors the beam.
							inDirection = Vector3.RotateTowards(-toStart, hit.normal, (180f - 2f * Vector3.Angle(toStart, hit.normal)) * Mathf.Deg2Rad, 0f);
							FSIndirection = inDirection;
							if (ShuaiJian)
							{
								// Undoes the distance reduction made above, so a reflected segment
								// does not lose alpha for its length.
								GuangXianTMD += length;
							}
							Angle_Z = Angle_R;
							// The beam stays in its medium, so N_Pie is reread from the last
							// object in the CollidObj list of the newest probe point; that list
							// must be non-empty.
							CollidNum = HuanJingPoint[HJPointNum - 1].GetComponent<ZSLSphere>().CollidObj.Count;
							N_Pie = HuanJingPoint[HJPointNum - 1].GetComponent<ZSLSphere>().CollidObj[CollidNum - 1].GetComponent<ZSLSphere>().ZSL * Value_;
						}
						else
						{
							// Only when passing into a lower index is alpha scaled by one minus
							// the ratio; a ratio of 0.6 keeps 40% of the alpha.
							if (N_Pie > N && ShuaiJian)
							{
								GuangXianTMD = (1f - incidentSin * N_Pie / N) * GuangXianTMD;
							}
							IsQuanFanShe = false;
							// angle = i − r is the bend; with i = 30 and r ≈ 19.47, the beam turns
							// about 10.53 degrees toward −normal.
							angle = Vector3.Angle(toStart, hit.normal) - refractAngle;
							inDirection = Vector3.RotateTowards(-toStart, -hit.normal, angle * Mathf.Deg2Rad, 0f);
							// FSIndirection gets the mirrored direction even when the beam
							// refracts.
							FSIndirection = Vector3.RotateTowards(-toStart, hit.normal, (180f - 2f * Vector3.Angle(toStart, hit.normal)) * Mathf.Deg2Rad, 0f);
							Angle_Z = refractAngle;
							// After refracting, the beam is in the new medium, so N becomes its
							// index for the next surface.
							N_Pie = N;
						}
						if (IsQuanFanShe)
						{
							// A reflected beam restarts 0.001 along its new direction, so the next
							// ray starts off the surface instead of on it.
							Ray exitRay = new Ray(hit.point, inDirection);
							Ray_star = exitRay.GetPoint(0.001f);
						}
						else
						{
							// A refracted beam continues along the old ray, just 1e-7 past the
							// hit.
							Ray_star = ray.GetPoint(Vector3.Distance(JiGuangClone[JiGuangNumber].transform.position, hit.point) + 1E-07f);
						}
						Hit_Point = hit.point;
						OldNomal = hit.normal;
						Hit_name = hit.collider.name;
						// The recorded root name is compared by FatherChanged on later passes.
						RememberHitFather();
						// Advancing the counters here makes every Show call below write into the
						// next slot of its pool.
						JiGuangNumber++;
						YCXNumber++;
						FZXNumber++;
						ray = new Ray(Ray_star, inDirection);
						// This raycast refreshes hit for the next pass; hitDistance and ShowArrow
						// below also measure to it.
						UnityEngine.Physics.Raycast(ray, out hit, 1000f, Mask);
						// AngleRay_R is halfway between the direction back to the start and the
						// normal, the middle control point of the incidence arc.
						AngleRay_R = Vector3.RotateTowards(toStart, OldNomal, Vector3.Angle(toStart, OldNomal) * Mathf.Deg2Rad / 2f, 0f);
						if (IsQuanFanShe)
						{
							// The outgoing arc's middle direction turns halfway back toward the
							// normal, toward +normal for a reflection and toward −normal for a
							// refraction below.
							AngleRay_F = Vector3.RotateTowards(inDirection, OldNomal, Angle_Z / 2f * Mathf.Deg2Rad, 0f);
						}
						else
						{
							AngleRay_F = Vector3.RotateTowards(inDirection, -OldNomal, Angle_Z / 2f * Mathf.Deg2Rad, 0f);
						}
						Normal_Ray = new Ray(Hit_Point, OldNomal);
						R_Half_Ray = new Ray(Hit_Point, AngleRay_R);
						R_Ray = new Ray(Hit_Point, toStart);
						F_Half_Ray = new Ray(Hit_Point, AngleRay_F);
						F_Ray = new Ray(Hit_Point, inDirection);
						// hitDistance is the length of the outgoing segment and sizes the outgoing
						// arc.
						float hitDistance = Vector3.Distance(Hit_Point, hit.point);
						// Clamps keep the arc small but visible: length 0.2 gives 0.04 units, and
						// length 2 gives the 0.1 cap.
						Pos0_R = Normal_Ray.GetPoint(Mathf.Clamp(length / 5f, 0.02f, 0.1f));
						Pos1_R = R_Half_Ray.GetPoint(Mathf.Clamp(length / 4f, 0.022f, 0.11f));
						Pos2_R = R_Ray.GetPoint(Mathf.Clamp(length / 5f, 0.02f, 0.1f));
						if (IsQuanFanShe)
						{
							// For a reflection, the outgoing arc is drawn on the incoming side of
							// the surface.
							Pos0_F = Normal_Ray.GetPoint(Mathf.Clamp(hitDistance / 3f, 0.02f, 0.1f));
						}
						else
						{
							// The negative distance puts the refraction arc's start on the far
							// side of the surface.
							Pos0_F = Normal_Ray.GetPoint(-Mathf.Clamp(hitDistance / 3f, 0.02f, 0.1f));
						}
						Pos1_F = F_Half_Ray.GetPoint(Mathf.Clamp(hitDistance / 2.5f, 0.022f, 0.11f));
						Pos2_F = F_Ray.GetPoint(Mathf.Clamp(hitDistance / 3f, 0.02f, 0.1f));
						if (FZXBool)
						{
							ShowNormalLine();
						}
						if (AngBool)
						{
							ShowAngleLineR();
							ShowRText(Angle_R);
							// The outgoing arc is Color_F for a reflection and Color_Z otherwise,
							// while this label always uses Color_Z.
							ShowAngleLineF(IsQuanFanShe ? Color_F : Color_Z);
							ShowFText(Angle_Z, Color_Z);
						}
						// The new segment starts at Hit_Point, aims one unit along the new ray and
						// has length 1000 until the next pass trims it.
						ShowLightLine(false, ray.GetPoint(1f));
						if (JTBool)
						{
							ShowArrow(4f);
						}
						ShowReverseLine();
						nReflections++;
					}
					else if (hit.collider.name == "unreadable_20150" || hit.collider.name == "unreadable_20170")
					{
						// For the two named sphere colliders, FindSphereHitPoint computes HitPoint
						// on an ideal sphere, and the normal below is built from it instead of
						// hit.normal.
						FindSphereHitPoint();
						length = Vector3.Distance(JiGuangClone[JiGuangNumber].transform.position, hit.point);
						JiGuangClone[JiGuangNumber].transform.localScale = new Vector3(scale, scale, length);
						if (ShuaiJian)
						{
							GuangXianTMD -= length;
						}
						if (JTBool)
						{
							ShowEndArrow();
						}
						Vector3 toStart = StarPos - HitPoint;
						// QuMianFather picks the normal's orientation (toward or away from the
						// collider's centre); later passes use the opposite pairing.
						if (QuMianFather == "unreadable_20266")
						{
							Normal = hit.collider.gameObject.transform.position - HitPoint;
						}
						else if (QuMianFather == "unreadable_20274")
						{
							Normal = HitPoint - hit.collider.gameObject.transform.position;
						}
						// This entry assumes the beam comes from index 1, so sin r = sin i / N; N
						// = 1.5 at 30 degrees gives r ≈ 19.47.
						float refractAngle = Mathf.Asin(Mathf.Sin(Vector3.Angle(toStart, Normal) * Mathf.Deg2Rad) / N) * Mathf.Rad2Deg;
						Angle_R = Vector3.Angle(toStart, Normal);
						Angle_Z = refractAngle;
						angle = Vector3.Angle(toStart, Normal) - refractAngle;
						inDirection = Vector3.RotateTowards(-toStart, -Normal, angle * Mathf.Deg2Rad, 0f);
						// This branch steps 1e-4 past the hit rather than 1e-7.
						Ray_star = ray.GetPoint(Vector3.Distance(JiGuangClone[JiGuangNumber].transform.position, hit.point) + 0.0001f);
						Hit_Point = hit.point;
						OldNomal = hit.normal;
						Hit_name = hit.collider.name;
						RememberHitFather();
						JiGuangNumber++;
						YCXNumber++;
						FZXNumber++;
						ray = new Ray(Ray_star, inDirection);
						UnityEngine.Physics.Raycast(ray, out hit, 1000f, Mask);
						AngleRay_R = Vector3.RotateTowards(toStart, OldNomal, Vector3.Angle(toStart, OldNomal) * Mathf.Deg2Rad / 2f, 0f);
						AngleRay_F = Vector3.RotateTowards(inDirection, -OldNomal, refractAngle / 2f * Mathf.Deg2Rad, 0f);
						Normal_Ray = new Ray(Hit_Point, OldNomal);
						R_Half_Ray = new Ray(Hit_Point, AngleRay_R);
						R_Ray = new Ray(Hit_Point, toStart);
						F_Half_Ray = new Ray(Hit_Point, AngleRay_F);
						F_Ray = new Ray(Hit_Point, inDirection);
						Pos0_R = Normal_Ray.GetPoint(Mathf.Clamp(length / 5f, 0.02f, 0.1f));
						Pos1_R = R_Half_Ray.GetPoint(Mathf.Clamp(length / 4f, 0.022f, 0.11f));
						Pos2_R = R_Ray.GetPoint(Mathf.Clamp(length / 5f, 0.02f, 0.1f));
						Pos0_F = Normal_Ray.GetPoint(-Mathf.Clamp(length / 5f, 0.02f, 0.1f));
						Pos1_F = F_Half_Ray.GetPoint(Mathf.Clamp(length / 4f, 0.022f, 0.11f));
						Pos2_F = F_Ray.GetPoint(Mathf.Clamp(length / 5f, 0.02f, 0.1f));
						if (FZXBool)
						{
							ShowNormalLine();
						}
						if (AngBool)
						{
							ShowAngleLineR();
							ShowRText(Angle_R);
							ShowAngleLineF(Color_Z);
							ShowFText(Angle_Z, Color_Z);
						}
						// Passing true parks a newly created segment at (1000, 1000, 1000) before
						// it is positioned.
						ShowLightLine(true, ray.GetPoint(1f));
						if (JTBool)
						{
							ShowArrow(2f);
						}
						ShowReverseLine();
						nReflections++;
					}
					else if (hit.collider.name == "unreadable_20190")
					{
						// For the prism collider, the beam is redirected toward a marker point
						// instead of using Snell's law.
						length = Vector3.Distance(JiGuangClone[JiGuangNumber].transform.position, hit.point);
						JiGuangClone[JiGuangNumber].transform.localScale = new Vector3(scale, scale, length);
						if (ShuaiJian)
						{
							GuangXianTMD -= length;
						}
						if (JTBool)
						{
							ShowEndArrow();
						}
						// The prism branch bends the beam toward the crossing of its line with the
						// plane at the focus marker of the side it enters from, which is given by
						// the sign along the face's up axis.
						Vector3 toPlane = hit.point - JiGuangClone[JiGuangNumber].transform.position;
						float side = Vector3.Dot(hit.collider.gameObject.transform.up, toPlane);
						GameObject prism = hit.collider.gameObject.transform.parent.gameObject;
						// A zero dot product means the beam lies in the plane of the face, and the
						// method returns.
						if (side == 0f)
						{
							return;
						}
						// A negative side picks the child named TheIncidentBallCube, and a
						// positive side picks the other named child.
						if (side < 0f)
						{
							JiaoDianSphere = Lab3D.GetChildGameObjectByName(prism, "TheIncidentBallCube");
						}
						else if (side > 0f)
						{
							JiaoDianSphere = Lab3D.GetChildGameObjectByName(prism, "unreadable_16076");
						}
						// FaXian, the plane normal, points from the prism's centre to the chosen
						// marker.
						FaXian = JiaoDianSphere.transform.position - prism.transform.position;
						// By its arguments, this is the crossing of the line through the prism
						// centre along toPlane with the plane through the marker whose normal is
						// FaXian.
						Vector3 crossPoint = Math3D.CrossPointOfLineAndPlane(prism.transform.position, toPlane, JiaoDianSphere.transform.position, FaXian);
						// The new direction runs from the hit point to that crossing.
						inDirection = crossPoint - hit.point;
						Hit_Point = hit.point;
						// Ray_star is the hit point itself with no offset, and ShowLightLine aims
						// straight at the crossing.
						Ray_star = hit.point;
						Hit_name = hit.collider.name;
						RememberHitFather();
						// FZXNumber is not advanced because no normal, arc or label is drawn for
						// the prism.
						JiGuangNumber++;
						YCXNumber++;
						ray = new Ray(Ray_star, inDirection);
						UnityEngine.Physics.Raycast(ray, out hit, 1000f, Mask);
						ShowLightLine(true, crossPoint);
						if (JTBool)
						{
							ShowArrow(2f);
						}
						ShowReverseLine();
						// The LaZhu arrays are written at JiGuangNumber − 1, the slot number
						// before the increment above.
						if (LaZhu_Bool)
						{
							LaZhu_HitName[JiGuangNumber - 1] = Hit_name;
							LaZhu_LinePoint[JiGuangNumber - 1] = Ray_star;
							LaZhu_LineXiangLiang[JiGuangNumber - 1] = inDirection;
						}
						nReflections++;
					}
				}
			}
			else if (!UnityEngine.Physics.Raycast(ray, out hit, 1000f, Mask))
			{
				// On a miss the segment keeps length 1000 and the arrow gets a fixed 0.015 scale;
				// nReflections is not raised, so the loop ends.
				JiGuangClone[JiGuangNumber].transform.localScale = new Vector3(scale, scale, 1000f);
				if (JTBool)
				{
					JianTou[JiGuangNumber].transform.localScale = new Vector3(0.015f, 0.015f, 0.015f);
				}
			}
			else if (IsLensSurface(hit.collider.name))
			{
				// If the surface belongs to a root object other than the last one hit,
				// FatherChangedRay takes over and this method returns.
				if (FatherChanged())
				{
					return;
				}
				// Later passes measure the segment from the previous hit point.
				length = Vector3.Distance(Hit_Point, hit.point);
				JiGuangClone[JiGuangNumber].transform.localScale = new Vector3(scale, scale, length);
				if (ShuaiJian)
				{
					GuangXianTMD -= length;
				}
				Ray_star = ray.GetPoint(Vector3.Distance(Hit_Point, hit.point) + 1E-07f);
				PlaceHuanJingPoint();
				// The reversed travel direction serves as the incident vector against hit.normal.
				float incidentSin = Mathf.Sin(Vector3.Angle(-inDirection, hit.normal) * Mathf.Deg2Rad);
				float refractAngle = Mathf.Asin(incidentSin * (N_Pie / N)) * Mathf.Rad2Deg;
				// angle = r − i is signed; from 1.5 into 1 at 30 degrees, r ≈ 48.59 and angle ≈
				// 18.59. A negative value makes Vector3.RotateTowards turn away from the normal.
				angle = refractAngle - Mathf.Asin(incidentSin) * Mathf.Rad2Deg;
				R_Ray = new Ray(hit.point, -inDirection);
				if (incidentSin * (N_Pie / N) == 1f)
				{
					return;
				}
				if (incidentSin * (N_Pie / N) > 1f)
				{
					IsQuanFanShe = true;
					// The same 180 − 2i rotation as on the first pass mirrors the travel direction
					// across the surface.
					inDirection = Vector3.RotateTowards(inDirection, hit.normal, (180f - 2f * Vector3.Angle(-inDirection, hit.normal)) * Mathf.Deg2Rad, 0f);
					if (ShuaiJian)
					{
						GuangXianTMD += length;
					}
					AngleRay_R = Vector3.RotateTowards(-inDirection, hit.normal, (2f * (90f - Mathf.Asin(incidentSin) * Mathf.Rad2Deg) + Mathf.Asin(incidentSin) * Mathf.Rad2Deg / 2f) * Mathf.Deg2Rad, 0f);
					AngleRay_F = Vector3.RotateTowards(inDirection, hit.normal, Mathf.Asin(incidentSin) * Mathf.Rad2Deg / 2f * Mathf.Deg2Rad, 0f);
				}
				else
				{
					if (N_Pie > N && ShuaiJian)
					{
						GuangXianTMD = (1f - incidentSin * N_Pie / N) * GuangXianTMD;
					}
					IsQuanFanShe = false;
					inDirection = Vector3.RotateTowards(inDirection, hit.normal, angle * Mathf.Deg2Rad, 0f);
					AngleRay_R = Vector3.RotateTowards(-inDirection, hit.normal, (Mathf.Asin(incidentSin) * Mathf.Rad2Deg / 2f + angle) * Mathf.Deg2Rad, 0f);
					AngleRay_F = Vector3.RotateTowards(inDirection, -hit.normal, refractAngle / 2f * Mathf.Deg2Rad, 0f);
					N_Pie = N;
				}
				if (IsQuanFanShe)
				{
					Ray exitRay = new Ray(hit.point, inDirection);
					Ray_star = exitRay.GetPoint(0.001f);
				}
				else
				{
					Ray_star = ray.GetPoint(Vector3.Distance(Hit_Point, hit.point) + 1E-07f);
				}
				Hit_name = hit.collider.name;
				Hit_Point = hit.point;
				OldNomal = hit.normal;
				JiGuangNumber++;
				YCXNumber++;
				FZXNumber++;
				ray = new Ray(Ray_star, inDirection);
				UnityEngine.Physics.Raycast(ray, out hit, 1000f, Mask);
				Normal_Ray = new Ray(Hit_Point, OldNomal);
				R_Half_Ray = new Ray(Hit_Point, AngleRay_R);
				F_Half_Ray = new Ray(Hit_Point, AngleRay_F);
				F_Ray = new Ray(Hit_Point, inDirection);
				float hitDistance = Vector3.Distance(Hit_Point, hit.point);
				// A zero distance is replaced by 0.5 before the clamps below, so hitDistance / 5
				// gives the 0.1 cap.
				if (hitDistance == 0f)
				{
					hitDistance = 0.5f;
				}
				// The incidence arc here allows a minimum of 0.001, much smaller than the 0.02
				// used on the first pass.
				Pos0_R = Normal_Ray.GetPoint(Mathf.Clamp(length / 3f, 0.001f, 0.1f));
				Pos1_R = R_Half_Ray.GetPoint(Mathf.Clamp(length / 2.5f, 0.011f, 0.11f));
				Pos2_R = R_Ray.GetPoint(Mathf.Clamp(length / 3f, 0.001f, 0.1f));
				if (IsQuanFanShe)
				{
					Pos0_F = Normal_Ray.GetPoint(Mathf.Clamp(hitDistance / 5f, 0.02f, 0.1f));
				}
				else
				{
					Pos0_F = Normal_Ray.GetPoint(-Mathf.Clamp(hitDistance / 5f, 0.02f, 0.1f));
				}
				Pos1_F = F_Half_Ray.GetPoint(Mathf.Clamp(hitDistance / 4f, 0.022f, 0.11f));
				Pos2_F = F_Ray.GetPoint(Mathf.Clamp(hitDistance / 5f, 0.02f, 0.1f));
				if (FZXBool)
				{
					ShowNormalLine();
				}
				if (AngBool)
				{
					ShowAngleLineR();
					// Asin of the sine gives back the incidence angle for angles up to 90 degrees.
					ShowRText(Mathf.Asin(incidentSin) * Mathf.Rad2Deg);
					ShowAngleLineF(IsQuanFanShe ? Color_F : Color_Z);
					if (IsQuanFanShe)
					{
						// For a reflection, the label shows the reflected angle, which equals the
						// incidence angle.
						ShowFText(Mathf.Asin(incidentSin) * Mathf.Rad2Deg, Color_F);
					}
					else
					{
						ShowFText(refractAngle, Color_Z);
					}
				}
				ShowLightLine(false, ray.GetPoint(1f));
				if (JTBool)
				{
					ShowArrow(2f);
				}
				ShowReverseLine();
				// IsQuanFanShe is cleared here, so a reflection flag never carries into the next
				// pass.
				IsQuanFanShe = false;
				nReflections++;
			}
			else if (hit.collider.name == "unreadable_20150" || hit.collider.name == "unreadable_20170")
			{
				if (FatherChanged())
				{
					return;
				}
				// Only a sphere collider with a name different from the last hit is handled; a
				// repeat does nothing, nReflections stays the same, and the loop ends.
				if (Hit_name != hit.collider.name)
				{
					FindSphereHitPoint();
					length = Vector3.Distance(Hit_Point, hit.point);
					JiGuangClone[JiGuangNumber].transform.localScale = new Vector3(scale, scale, length);
					if (ShuaiJian)
					{
						GuangXianTMD -= length;
					}
					if (QuMianFather == "unreadable_20266")
					{
						Normal = HitPoint - hit.collider.gameObject.transform.position;
					}
					else if (QuMianFather == "unreadable_20274")
					{
						Normal = hit.collider.gameObject.transform.position - HitPoint;
					}
					// Here the incident vector is measured against the computed sphere Normal, not
					// hit.normal.
					float incidentSin = Mathf.Sin(Vector3.Angle(-inDirection, Normal) * Mathf.Deg2Rad);
					float refractAngle = Mathf.Asin(incidentSin * (N_Pie / N)) * Mathf.Rad2Deg;
					angle = refractAngle - Mathf.Asin(incidentSin) * Mathf.Rad2Deg;
					R_Ray = new Ray(HitPoint, -inDirection);
					if (incidentSin * N_Pie == 1f)
					{
						return;
					}
					if (incidentSin * N_Pie > 1f)
					{
						IsQuanFanShe = true;
						inDirection = Vector3.RotateTowards(inDirection, Normal, (180f - 2f * Vector3.Angle(-inDirection, Normal)) * Mathf.Deg2Rad, 0f);
					}
					else
					{
						IsQuanFanShe = false;
						inDirection = Vector3.RotateTowards(inDirection, Normal, angle * Mathf.Deg2Rad, 0f);
					}
					// Ray_star steps 1e-4 past the hit along the old ray, whether the beam
					// refracts or reflects.
					Ray_star = ray.GetPoint(Vector3.Distance(Hit_Point, hit.point) + 0.0001f);
					Hit_name = hit.collider.name;
					Hit_Point = hit.point;
					OldNomal = hit.normal;
					JiGuangNumber++;
					YCXNumber++;
					FZXNumber++;
					ray = new Ray(Ray_star, inDirection);
					UnityEngine.Physics.Raycast(ray, out hit, 1000f, Mask);
					AngleRay_R = Vector3.RotateTowards(-inDirection, OldNomal, (Mathf.Asin(incidentSin) * Mathf.Rad2Deg / 2f + angle) * Mathf.Deg2Rad, 0f);
					AngleRay_F = Vector3.RotateTowards(inDirection, -OldNomal, refractAngle / 2f * Mathf.Deg2Rad, 0f);
					Normal_Ray = new Ray(Hit_Point, OldNomal);
					R_Half_Ray = new Ray(Hit_Point, AngleRay_R);
					F_Half_Ray = new Ray(Hit_Point, AngleRay_F);
					F_Ray = new Ray(Hit_Point, inDirection);
					// Sphere arcs use fixed distances of 0.05 and 0.06 instead of lengths scaled
					// by the segment.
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
						ShowAngleLineR();
						ShowRText(Mathf.Asin(incidentSin) * Mathf.Rad2Deg);
						ShowAngleLineF(IsQuanFanShe ? Color_F : Color_Z);
						if (IsQuanFanShe)
						{
							ShowFText(Mathf.Asin(incidentSin) * Mathf.Rad2Deg, Color_F);
						}
						else
						{
							ShowFText(refractAngle, Color_Z);
						}
					}
					ShowLightLine(true, ray.GetPoint(1f));
					if (JTBool)
					{
						ShowArrow(2f);
					}
					ShowReverseLine();
					nReflections++;
				}
			}
			else if (hit.collider.name == "unreadable_20190")
			{
				// A prism on a later pass is acted on only when its root differs from Hit_father,
				// which hands control to FatherChangedRay.
				if (hit.collider.gameObject.transform.parent != null && Hit_father != Lab3D.GetRootGameObjectFormChild(hit.collider.gameObject, 1).name)
				{
					FatherChangedRay();
					return;
				}
			}
			else if (hit.collider.name == "unreadable_19616" || hit.collider.name == "unreadable_19632" || hit.collider.name == "unreadable_15582")
			{
				// These named colliders are handed to FanSheLine.
				FanSheLine();
			}
			else
			{
				// Any other collider ends the beam there: the segment is trimmed and the arrow
				// sized to length / 25, so 0.25 gives 0.01, within 0.006 to 0.016.
				length = Vector3.Distance(JiGuangClone[JiGuangNumber].transform.position, hit.point);
				JiGuangClone[JiGuangNumber].transform.localScale = new Vector3(scale, scale, length);
				float arrowSize = Mathf.Clamp(length / 25f, 0.006f, 0.016f);
				if (JTBool)
				{
					JianTou[JiGuangNumber].transform.localScale = new Vector3(arrowSize, arrowSize, arrowSize);
				}
			}
			// Capping nReflections at 30 limits the loop to at most 30 passes.
			nReflections = Mathf.Clamp(nReflections, 1, 30);
		}

		// Decides which collider names count as refracting lens surfaces; the last test takes the
		// first three characters of the name, so it needs a name at least three characters long.
		bool IsLensSurface(string colliderName)
		{
			return colliderName == "unreadable_16990"
				|| colliderName == "unreadable_17006"
				|| colliderName == "unreadable_17022"
				|| colliderName == "unreadable_17038"
				|| colliderName == "unreadable_17054"
				|| colliderName == "unreadable_17070"
				|| colliderName.Substring(0, 3) == "unreadable_16844";
		}

		// Stores the name of the hit object's root (found through Lab3D) or, for an object without
		// a parent, its own name.
		void RememberHitFather()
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

		// Returns true after calling FatherChangedRay when the hit's root name differs from
		// Hit_father; on a match, it stores the same name again and returns false.
		bool FatherChanged()
		{
			if (hit.collider.gameObject.transform.parent != null)
			{
				if (Hit_father != Lab3D.GetRootGameObjectFormChild(hit.collider.gameObject, 1).name)
				{
					FatherChangedRay();
					return true;
				}
				Hit_father = Lab3D.GetRootGameObjectFormChild(hit.collider.gameObject, 1).name;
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

		// Finds where the line through hit.point along EqualLine meets a sphere with centre (a, b,
		// c) and radius r. It solves |P0 + tD − C|² = r² as t² + 2·B_2A·t + C_A = 0 and keeps the
		// root nearer hit.point.
		void FindSphereHitPoint()
		{
			// Only the first two characters of the root name are kept as the sphere's kind.
			QuMianFather = Lab3D.GetRootGameObjectFormChild(hit.collider.gameObject, 1).name.Substring(0, 2);
			if (QuMianFather == "unreadable_20266")
			{
				// The radius is the grandparent's x scale divided by 2.5 for one kind and by 5 for
				// the other, and EqualLine's direction is reversed between the kinds.
				r = hit.collider.gameObject.transform.parent.parent.localScale.x / 2.5f;
				EqualLine = Vector3.Normalize(hit.point - JiGuangClone[JiGuangNumber].transform.position);
			}
			else if (QuMianFather == "unreadable_20274")
			{
				r = hit.collider.gameObject.transform.parent.parent.localScale.x / 5f;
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
			// Because EqualLine is normalised, the divisor m² + n² + p² is 1.
			B_2A = (2f * X_0 * m - 2f * a * m + 2f * Y_0 * n - 2f * n * b + 2f * Z_0 * p - 2f * p * c) / (2f * (m * m + n * n + p * p));
			C_A = (X_0 * X_0 + Y_0 * Y_0 + Z_0 * Z_0 + a * a + b * b + c * c - 2f * X_0 * a - 2f * Y_0 * b - 2f * Z_0 * c - r * r) / (m * m + n * n + p * p);
			// With the centre at the origin, r = 1, P0 = (0, 0, −2) and D = (0, 0, 1), B_2A = −2
			// and C_A = 3, so t = 3 or 1 and the points are z = 1 and z = −1.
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
			// Continuing that example, the distances are 3 and 1, so (0, 0, −1), the nearer point,
			// becomes HitPoint.
			if (Dis_1 <= Dis_2)
			{
				HitPoint = new Vector3(X1, Y1, Z1);
			}
			else if (Dis_1 > Dis_2)
			{
				HitPoint = new Vector3(X2, Y2, Z2);
			}
		}

		// Shows the arrow of the segment that ends at this hit and aims it at the hit point.
		void ShowEndArrow()
		{
			if (!JianTou[JiGuangNumber].activeSelf)
			{
				JianTou[JiGuangNumber].SetActive(true);
			}
			// A segment shorter than 0.1 gets its arrow a quarter of the way along (0.08 gives
			// 0.02); longer ones place it 0.1 before the end.
			if (length < 0.1f)
			{
				JianTou[JiGuangNumber].transform.position = ray.GetPoint(length / 4f);
			}
			else
			{
				JianTou[JiGuangNumber].transform.position = ray.GetPoint(length - 0.1f);
			}
			float endArrowSize = Mathf.Clamp(length / 25f, 0.006f, 0.016f);
			JianTou[JiGuangNumber].transform.localScale = new Vector3(endArrowSize, endArrowSize, endArrowSize);
			JianTou[JiGuangNumber].transform.LookAt(hit.point);
			JianTou[JiGuangNumber].GetComponent<MeshRenderer>().material.SetColor("_Color", JTColor);
		}

		// Takes the next probe slot, creating a probe from Resources if none is found by name, and
		// places it 0.01 past the hit.
		void PlaceHuanJingPoint()
		{
			// The increment comes first, so each call fills the slot after the previous one.
			HJPointNum++;
			HuanJingPoint[HJPointNum] = GameObject.Find(gmeObjMain.name + "HuanJingPoint" + HJPointNum);
			if (HuanJingPoint[HJPointNum] == null)
			{
				HuanJingPoint[HJPointNum] = UnityEngine.Object.Instantiate(Resources.Load("unreadable_20230")) as GameObject;
				HuanJingPoint[HJPointNum].name = gmeObjMain.name + "HuanJingPoint" + HJPointNum;
				HuanJingPoint[HJPointNum].transform.SetParent(ParentGamobj.transform);
			}
			// The 0.01 step puts the probe just beyond the surface, on the side the beam enters.
			HuanJingPoint[HJPointNum].transform.position = ray.GetPoint(Vector3.Distance(JiGuangClone[JiGuangNumber].transform.position, hit.point) + 0.01f);
			EndPoint = HuanJingPoint[HJPointNum];
			HuanJingPoint[HJPointNum].GetComponent<ZSLSphere>().HuanJinJianCe(HuanJingPoint[HJPointNum].transform.position, HuanJingPoint[HJPointNum].transform.right);
			// N is the ZSL value sampled by HuanJinJianCe, scaled by Value_.
			N = EndPoint.GetComponent<ZSLSphere>().ZSL * Value_;
		}

		// Draws the normal at Hit_Point, aimed at Pos0_R, which lies along the normal.
		void ShowNormalLine()
		{
			NormalLine[FZXNumber] = GameObject.Find(gmeObjMain.name + "Normal" + FZXNumber);
			if (NormalLine[FZXNumber] == null)
			{
				NormalLine[FZXNumber] = UnityEngine.Object.Instantiate(Resources.Load("TheLine/Normal")) as GameObject;
				NormalLine[FZXNumber].name = gmeObjMain.name + "Normal" + FZXNumber;
				NormalLine[FZXNumber].transform.SetParent(ParentGamobj.transform);
			}
			NormalLine[FZXNumber].transform.position = Hit_Point;
			NormalLine[FZXNumber].transform.LookAt(Pos0_R);
			// The normal line always gets z scale 15, regardless of segment length.
			NormalLine[FZXNumber].transform.localScale = new Vector3(scale, scale, 15f);
		}

		// Draws the incidence arc from the three control points Pos0_R, Pos1_R and Pos2_R.
		void ShowAngleLineR()
		{
			AngleLine_R[FZXNumber] = GameObject.Find(gmeObjMain.name + "AngleRay_R" + FZXNumber);
			if (AngleLine_R[FZXNumber] == null)
			{
				AngleLine_R[FZXNumber] = UnityEngine.Object.Instantiate(Resources.Load("TheLine/AngleLine_R")) as GameObject;
				AngleLine_R[FZXNumber].name = gmeObjMain.name + "AngleRay_R" + FZXNumber;
				AngleLine_R[FZXNumber].transform.SetParent(ParentGamobj.transform);
			}
			// The LineRenderer gets 21 vertices, and the control points must be set before
			// Subline_R runs.
			AngleLineRenderer_R[FZXNumber] = AngleLine_R[FZXNumber].GetComponent<LineRenderer>();
			AngleLineRenderer_R[FZXNumber].SetVertexCount(21);
			controlPoints_R[0] = Pos0_R;
			controlPoints_R[1] = Pos1_R;
			controlPoints_R[2] = Pos2_R;
			Subline_R();
			AngleLineRenderer_R[FZXNumber].SetWidth(scale / 100f, scale / 100f);
		}

		// Places the incidence label at the arc's middle control point and turns it toward the
		// main camera.
		void ShowRText(float value)
		{
			R_Text[FZXNumber] = GameObject.Find(gmeObjMain.name + "R_Text" + FZXNumber);
			if (R_Text[FZXNumber] == null)
			{
				R_Text[FZXNumber] = UnityEngine.Object.Instantiate(Resources.Load("TheLine/R_Text")) as GameObject;
				R_Text[FZXNumber].name = gmeObjMain.name + "R_Text" + FZXNumber;
				// The TextMesh is cached only when the label is created, so a label found by name
				// reuses the slot filled at creation.
				R_text[FZXNumber] = Lab3D.GetChildGameObjectStartsWith(R_Text[FZXNumber], "Text").GetComponent<TextMesh>();
			}
			R_Text[FZXNumber].transform.position = controlPoints_R[1];
			if (R_Text[FZXNumber].transform.parent == null)
			{
				R_Text[FZXNumber].transform.SetParent(ParentGamobj.transform);
			}
			R_Text[FZXNumber].transform.LookAt(Camera.main.transform);
			// The angle is shown with four decimals followed by text; 30 gives "30.0000" plus that
			// suffix.
			R_text[FZXNumber].text = value.ToString("f4") + text;
		}

		// Draws the outgoing arc from the Pos*_F control points and tints it lineColor.
		void ShowAngleLineF(Color lineColor)
		{
			AngleLine_F[FZXNumber] = GameObject.Find(gmeObjMain.name + "AngleRay_F" + FZXNumber);
			if (AngleLine_F[FZXNumber] == null)
			{
				AngleLine_F[FZXNumber] = UnityEngine.Object.Instantiate(Resources.Load("unreadable_19882")) as GameObject;
				AngleLine_F[FZXNumber].name = gmeObjMain.name + "AngleRay_F" + FZXNumber;
				AngleLine_F[FZXNumber].transform.SetParent(ParentGamobj.transform);
			}
			AngleLineRenderer_F[FZXNumber] = AngleLine_F[FZXNumber].GetComponent<LineRenderer>();
			AngleLineRenderer_F[FZXNumber].SetVertexCount(21);
			controlPoints_F[0] = Pos0_F;
			controlPoints_F[1] = Pos1_F;
			controlPoints_F[2] = Pos2_F;
			Subline_F();
			AngleLineRenderer_F[FZXNumber].SetWidth(scale / 100f, scale / 100f);
			AngleLineRenderer_F[FZXNumber].material.color = lineColor;
		}

		void ShowFText(float value, Color textColor)
		{
			F_Text[FZXNumber] = GameObject.Find(gmeObjMain.name + "_F_Text" + FZXNumber);
			if (F_Text[FZXNumber] == null)
			{
				F_Text[FZXNumber] = UnityEngine.Object.Instantiate(Resources.Load("TheLine/F_Text")) as GameObject;
				F_Text[FZXNumber].name = gmeObjMain.name + "_F_Text" + FZXNumber;
				F_text[FZXNumber] = Lab3D.GetChildGameObjectStartsWith(F_Text[FZXNumber], "Text").GetComponent<TextMesh>();
			}
			F_Text[FZXNumber].transform.position = controlPoints_F[1];
			if (F_Text[FZXNumber].transform.parent == null)
			{
				F_Text[FZXNumber].transform.SetParent(ParentGamobj.transform);
			}
			F_Text[FZXNumber].transform.LookAt(Camera.main.transform);
			F_text[FZXNumber].text = value.ToString("f4") + text;
			F_text[FZXNumber].GetComponent<MeshRenderer>().material.color = textColor;
		}

		// Finds or creates the pooled segment for JiGuangNumber, sets its colour, starts it at
		// Hit_Point and aims it at lookTarget.
		void ShowLightLine(bool parkWhenCreated, Vector3 lookTarget)
		{
			JiGuangClone[JiGuangNumber] = GameObject.Find(gmeObjMain.name + "Line" + JiGuangNumber);
			if (JiGuangClone[JiGuangNumber] == null)
			{
				JiGuangClone[JiGuangNumber] = UnityEngine.Object.Instantiate(Resources.Load("TheGuangLightFrame/TheGuangLight")) as GameObject;
				// Parking a new segment far away applies only on creation, and the position is set
				// again below.
				if (parkWhenCreated)
				{
					JiGuangClone[JiGuangNumber].transform.position = new Vector3(1000f, 1000f, 1000f);
				}
				JiGuangClone[JiGuangNumber].name = gmeObjMain.name + "Line" + JiGuangNumber;
				JiGuangClone[JiGuangNumber].transform.SetParent(ParentGamobj.transform);
			}
			if (ShuaiJian)
			{
				JiGuangClone[JiGuangNumber].GetComponent<MeshRenderer>().material.color = new Color(0f, 0f, 0f, GuangXianTMD);
			}
			else
			{
				JiGuangClone[JiGuangNumber].GetComponent<MeshRenderer>().material.color = new Color(0f, 0f, 0f, 1f);
			}
			JiGuangClone[JiGuangNumber].GetComponent<MeshRenderer>().material.SetColor("_Color", JGColor);
			JiGuangClone[JiGuangNumber].transform.position = Hit_Point;
			JiGuangClone[JiGuangNumber].transform.LookAt(lookTarget);
			// Every segment starts 1000 long, and the next pass trims it to the distance it
			// reaches.
			JiGuangClone[JiGuangNumber].transform.localScale = new Vector3(scale, scale, 1000f);
		}

		// Places the arrow on the new segment at 1/divisor of the distance to the next hit;
		// divisor 4 with a distance of 0.8 gives 0.2.
		void ShowArrow(float divisor)
		{
			JianTou[JiGuangNumber] = GameObject.Find(gmeObjMain.name + "Arrow" + JiGuangNumber);
			if (JianTou[JiGuangNumber] == null)
			{
				JianTou[JiGuangNumber] = UnityEngine.Object.Instantiate(Resources.Load("TheGuangLightFrame/the_Arrow")) as GameObject;
				JianTou[JiGuangNumber].name = gmeObjMain.name + "Arrow" + JiGuangNumber;
				JianTou[JiGuangNumber].transform.SetParent(ParentGamobj.transform);
			}
			JianTou[JiGuangNumber].GetComponent<MeshRenderer>().material.SetColor("_Color", JTColor);
			float arrowDistance = Vector3.Distance(Hit_Point, hit.point);
			// With zero distance the arrow sits 0.1 along the ray, and its scale falls to the
			// 0.006 minimum.
			if (arrowDistance != 0f)
			{
				JianTou[JiGuangNumber].transform.position = ray.GetPoint(arrowDistance / divisor);
			}
			else
			{
				JianTou[JiGuangNumber].transform.position = ray.GetPoint(0.1f);
			}
			float arrowScale = Mathf.Clamp(arrowDistance / 25f, 0.006f, 0.016f);
			JianTou[JiGuangNumber].transform.localScale = new Vector3(arrowScale, arrowScale, arrowScale);
			JianTou[JiGuangNumber].transform.LookAt(ray.GetPoint(10f));
		}

		// Draws a backward guide line from Ray_star along −inDirection, FanXiangLength long and
		// three times the beam's width.
		void ShowReverseLine()
		{
			// Runs only when YCXInt selects this segment number or YCXSetBool is set.
			if (YCXInt == YCXNumber || YCXSetBool)
			{
				JiGuangFanXiang[YCXNumber] = GameObject.Find(gmeObjMain.name + "FanSheLine" + YCXNumber);
				if (JiGuangFanXiang[YCXNumber] == null)
				{
					JiGuangFanXiang[YCXNumber] = UnityEngine.Object.Instantiate(Resources.Load("TheLine/FanShe_Line")) as GameObject;
					JiGuangFanXiang[YCXNumber].name = gmeObjMain.name + "FanSheLine" + YCXNumber;
					JiGuangFanXiang[YCXNumber].transform.SetParent(ParentGamobj.transform);
				}
				// FanXiangRay points against the travel direction, so the line looks back toward
				// where the beam came from.
				FanXiangRay = new Ray(Ray_star, -inDirection);
				foreach (Transform child in JiGuangFanXiang[YCXNumber].transform)
				{
					child.GetComponent<MeshRenderer>().material.color = new Color(JGColor.r, JGColor.g, JGColor.b, 1f);
				}
				JiGuangFanXiang[YCXNumber].transform.position = Ray_star;
				JiGuangFanXiang[YCXNumber].transform.LookAt(FanXiangRay.GetPoint(1f));
				JiGuangFanXiang[YCXNumber].transform.localScale = new Vector3(scale * 3f, scale * 3f, FanXiangLength);
			}
		}
	}
}
