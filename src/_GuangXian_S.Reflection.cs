/*
 * Traces a beam through the scene one segment at a time. FanSheLine casts the shared `ray` and
 * handles the collider it hits. For colliders matched by one of two names, it reflects off the hit
 * normal. For sphere-surface colliders, it reflects off a normal built from the exact sphere
 * point. In both cases it stretches the current beam clone to the hit, draws normal and angle
 * markers, and starts a new clone along the outgoing ray. The steps share class fields (ray, hit,
 * inDirection, Ray_star, Hit_Point and the indices JiGuangNumber, YCXNumber and FZXNumber), and
 * each reflection advances the indices before the helper functions use them. Scene objects are
 * looked up by a composed name or instantiated from Resources, so repeated calls reuse them.
 */
using UnityEngine;
using Strings = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il;

public partial class _GuangXian_S : MonoBehaviour
{
	/// <summary>
	/// Each handled reflection adds one to nReflections, which extends the loop. Tracing stops on a
	/// miss, on an unlisted collider, after the branch that calls ZheSheLine, or after 30 steps.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public void FanSheLine()
	{
		// Starting at 1 runs only step 0 unless a branch below adds another step for the outgoing
		// ray.
		nReflections = 1;
		for (int d = 0; d < nReflections; d++)
		{
			// Step 0 measures from the current clone's position, because no earlier reflection
			// point exists yet.
			if (d == 0)
			{
				// On a miss at step 0 nothing is changed, and the loop ends because nReflections
				// stays 1.
				if (Physics.Raycast(ray, out hit, 1000f, (int)Mask))
				{
					if (hit.collider.name == Strings.KX0HrYNeb(19616) || hit.collider.name == Strings.KX0HrYNeb(19632))
					{
						// The beam mesh is stretched along its local z axis, so the z scale equals
						// the world distance to the hit.
						length = Vector3.Distance(JiGuangClone[JiGuangNumber].transform.position, hit.point);
						JiGuangClone[JiGuangNumber].transform.localScale = new Vector3(scale, scale, length);
						if (ShuaiJian)
						{
							// Each segment removes half its length from GuangXianTMD. For example,
							// a 0.4 segment lowers it by 0.2, and PrepareClone later uses that
							// value as the alpha of the next clone.
							GuangXianTMD -= length / 2f;
						}
						PlaceFirstArrow();
						Vector3 toMirror = hit.point - JiGuangClone[JiGuangNumber].transform.position;
						// The incoming vector points against the normal, so the raw angle exceeds
						// 90. For example, 30 degrees of incidence gives 150 - 90 = 60.
						angle = Vector3.Angle(toMirror, hit.normal) - 90f;
						// Rotating 2 × 60 = 120 degrees toward the normal moves the vector from
						// 150 to 30 degrees off the normal, which is the mirror direction. A
						// magnitude delta of 0 keeps the vector's length, and Ray normalises it
						// anyway.
						inDirection = Vector3.RotateTowards(toMirror, hit.normal, 2f * angle * Mathf.Deg2Rad, 0f);
						Ray_star = hit.point;
						Hit_Point = hit.point;
						OldNomal = hit.normal;
						Hit_name = hit.collider.name;
						// The three indices must advance before PrepareClone and DrawAngleLines,
						// so the outgoing segment and its markers get fresh slots instead of
						// overwriting the incoming ones.
						JiGuangNumber++;
						YCXNumber++;
						FZXNumber++;
						ray = new Ray(Ray_star, inDirection);
						// Re-casting along the reflected ray refreshes hit, which FinishFirstBeam
						// needs to size the arrow from the distance to the next hit.
						Physics.Raycast(ray, out hit, 1000f, (int)Mask);
						// These are bisector directions for the arcs. With 30 degrees of
						// incidence, the reversed incoming ray turns 15 degrees toward the normal,
						// and the incoming ray turns 120 + 15 = 135 degrees, landing 15 degrees
						// off the normal on the reflected side.
						AngleRay_R = Vector3.RotateTowards(-toMirror, OldNomal, (90f - angle) * Mathf.Deg2Rad / 2f, 0f);
						AngleRay_F = Vector3.RotateTowards(toMirror, OldNomal, 2f * angle * Mathf.Deg2Rad + (90f - angle) * Mathf.Deg2Rad / 2f, 0f);
						Normal_Ray = new Ray(Hit_Point, OldNomal);
						R_Half_Ray = new Ray(Hit_Point, AngleRay_R);
						R_Ray = new Ray(Hit_Point, -toMirror);
						F_Half_Ray = new Ray(Hit_Point, AngleRay_F);
						F_Ray = new Ray(Hit_Point, inDirection);
						// The arc control points sit at distances scaled by segment length and
						// clamped. For example, a length of 0.3 gives 0.06 on the normal and outer
						// rays and 0.075 on the bisector. The middle point is pushed out so the
						// curve bows.
						Pos0_R = Normal_Ray.GetPoint(Mathf.Clamp(length / 5f, 0.02f, 0.1f));
						Pos1_R = R_Half_Ray.GetPoint(Mathf.Clamp(length / 4f, 0.022f, 0.11f));
						Pos2_R = R_Ray.GetPoint(Mathf.Clamp(length / 5f, 0.02f, 0.1f));
						Pos0_F = Normal_Ray.GetPoint(Mathf.Clamp(length / 5f, 0.02f, 0.1f));
						Pos1_F = F_Half_Ray.GetPoint(Mathf.Clamp(length / 4f, 0.022f, 0.11f));
						Pos2_F = F_Ray.GetPoint(Mathf.Clamp(length / 5f, 0.02f, 0.1f));
						DrawAngleLines(Hit_Point);
						PrepareClone();
						FinishFirstBeam();
					}
					else if (hit.collider.name == Strings.KX0HrYNeb(15582))
					{
						// The sphere-surface case finds the exact point where the line through the
						// collider hit meets the sphere, rather than trusting the collider hit
						// point.
						ReadLensSurface();
						// This is the constant term of t² + 2·B_2A·t + C_A = 0, which comes from
						// |P0 + t·d − C|² = r² divided by d·d.
						C_A = (X_0 * X_0 + Y_0 * Y_0 + Z_0 * Z_0 - 2f * X_0 * a - 2f * Y_0 * b - 2f * Z_0 * c + a * a + b * b + c * c - r * r) / (m * m + n * n + p * p);
						// These are the quadratic roots t = −B_2A ± √(B_2A² − C_A). Each gives a
						// point on the line through hit.point along EqualLine.
						t_1 = -B_2A + Mathf.Sqrt(B_2A * B_2A - C_A);
						t_2 = -B_2A - Mathf.Sqrt(B_2A * B_2A - C_A);
						PickLensExit();
						length = Vector3.Distance(JiGuangClone[JiGuangNumber].transform.position, hit.point);
						JiGuangClone[JiGuangNumber].transform.localScale = new Vector3(scale, scale, length);
						if (ShuaiJian)
						{
							GuangXianTMD -= length / 2f;
						}
						PlaceFirstArrow();
						// This direction runs from the current clone to the exact sphere point,
						// not to the collider hit.
						Vector3 toExit = HitPoint - JiGuangClone[JiGuangNumber].transform.position;
						// SetLensNormal reads HitPoint, so it must run after PickLensExit.
						SetLensNormal();
						angle = Vector3.Angle(toExit, Normal) - 90f;
						inDirection = Vector3.RotateTowards(toExit, Normal, 2f * angle * Mathf.Deg2Rad, 0f);
						JiGuangNumber++;
						YCXNumber++;
						FZXNumber++;
						// The next ray starts at the collider hit, while the markers and the
						// bookkeeping point Hit_Point use the sphere point HitPoint.
						Ray_star = hit.point;
						Hit_Point = HitPoint;
						ray = new Ray(Ray_star, inDirection);
						Physics.Raycast(ray, out hit, 1000f, (int)Mask);
						AngleRay_R = Vector3.RotateTowards(-toExit, Normal, (90f - angle) * Mathf.Deg2Rad / 2f, 0f);
						AngleRay_F = Vector3.RotateTowards(toExit, Normal, 2f * angle * Mathf.Deg2Rad + (90f - angle) * Mathf.Deg2Rad / 2f, 0f);
						Normal_Ray = new Ray(HitPoint, Normal);
						R_Half_Ray = new Ray(HitPoint, AngleRay_R);
						R_Ray = new Ray(HitPoint, -toExit);
						F_Half_Ray = new Ray(HitPoint, AngleRay_F);
						F_Ray = new Ray(HitPoint, inDirection);
						Pos0_R = Normal_Ray.GetPoint(Mathf.Clamp(length / 5f, 0.02f, 0.1f));
						Pos1_R = R_Half_Ray.GetPoint(Mathf.Clamp(length / 4f, 0.022f, 0.11f));
						Pos2_R = R_Ray.GetPoint(Mathf.Clamp(length / 5f, 0.02f, 0.1f));
						Pos0_F = Normal_Ray.GetPoint(Mathf.Clamp(length / 5f, 0.02f, 0.1f));
						Pos1_F = F_Half_Ray.GetPoint(Mathf.Clamp(length / 4f, 0.022f, 0.11f));
						Pos2_F = F_Ray.GetPoint(Mathf.Clamp(length / 5f, 0.02f, 0.1f));
						DrawAngleLines(HitPoint);
						PrepareClone();
						FinishFirstBeam();
					}
				}
			}
			else if (!Physics.Raycast(ray, out hit, 1000f, (int)Mask))
			{
				JiGuangClone[JiGuangNumber].transform.localScale = new Vector3(scale, scale, 1000f);
				if (JTBool)
				{
					// The arrow gets a fixed size here, because there is no next hit to measure
					// from.
					JianTou[JiGuangNumber].transform.localScale = new Vector3(0.015f, 0.015f, 0.015f);
				}
			}
			else if (hit.collider.name == Strings.KX0HrYNeb(19616) || hit.collider.name == Strings.KX0HrYNeb(19632))
			{
				// Later segments start at the previous reflection point Ray_star, not at the clone
				// position.
				length = Vector3.Distance(Ray_star, hit.point);
				JiGuangClone[JiGuangNumber].transform.localScale = new Vector3(scale, scale, length);
				if (ShuaiJian)
				{
					GuangXianTMD -= length / 2f;
				}
				angle = Vector3.Angle(inDirection, hit.normal) - 90f;
				// The bisectors and R_Ray must be built from the incoming inDirection before the
				// next line overwrites it with the reflected direction.
				AngleRay_R = Vector3.RotateTowards(-inDirection, hit.normal, (90f - angle) * Mathf.Deg2Rad / 2f, 0f);
				AngleRay_F = Vector3.RotateTowards(inDirection, hit.normal, 2f * angle * Mathf.Deg2Rad + (90f - angle) * Mathf.Deg2Rad / 2f, 0f);
				R_Ray = new Ray(hit.point, -inDirection);
				inDirection = Vector3.RotateTowards(inDirection, hit.normal, 2f * angle * Mathf.Deg2Rad, 0f);
				JiGuangNumber++;
				YCXNumber++;
				FZXNumber++;
				Ray_star = hit.point;
				Hit_Point = hit.point;
				OldNomal = hit.normal;
				Hit_name = hit.collider.name;
				ray = new Ray(Ray_star, inDirection);
				Physics.Raycast(ray, out hit, 1000f, (int)Mask);
				Normal_Ray = new Ray(Hit_Point, OldNomal);
				R_Half_Ray = new Ray(Hit_Point, AngleRay_R);
				F_Half_Ray = new Ray(Hit_Point, AngleRay_F);
				F_Ray = new Ray(Hit_Point, inDirection);
				Pos0_R = Normal_Ray.GetPoint(Mathf.Clamp(length / 5f, 0.02f, 0.1f));
				Pos1_R = R_Half_Ray.GetPoint(Mathf.Clamp(length / 4f, 0.022f, 0.11f));
				Pos2_R = R_Ray.GetPoint(Mathf.Clamp(length / 5f, 0.02f, 0.1f));
				Pos0_F = Normal_Ray.GetPoint(Mathf.Clamp(length / 5f, 0.02f, 0.1f));
				Pos1_F = F_Half_Ray.GetPoint(Mathf.Clamp(length / 4f, 0.022f, 0.11f));
				Pos2_F = F_Ray.GetPoint(Mathf.Clamp(length / 5f, 0.02f, 0.1f));
				DrawAngleLines(Hit_Point);
				PrepareClone();
				// This is the new segment's clone. It starts at the reflection point, faces the
				// outgoing ray, and stays at 1000 units until the next step trims it.
				JiGuangClone[JiGuangNumber].transform.position = Ray_star;
				JiGuangClone[JiGuangNumber].transform.LookAt(ray.GetPoint(1f));
				JiGuangClone[JiGuangNumber].transform.localScale = new Vector3(scale, scale, 1000f);
				PlaceArrow();
				ShowReverseLine();
				if (LaZhu_Bool)
				{
					// After the increment, JiGuangNumber − 1 is the slot of the segment that just
					// ended. Each slot stores the hit name, the reflection point and the reversed
					// outgoing direction.
					LaZhu_HitName[JiGuangNumber - 1] = Hit_name;
					LaZhu_LinePoint[JiGuangNumber - 1] = Ray_star;
					LaZhu_LineXiangLiang[JiGuangNumber - 1] = -inDirection;
				}
				// Adding one more step makes the loop trace the outgoing ray.
				nReflections++;
			}
			else if (hit.collider.name == Strings.KX0HrYNeb(15582))
			{
				ReadLensSurface();
				// Same C_A and roots as step 0, so both branches give the same roots for the same
				// geometry.
				C_A = (X_0 * X_0 + Y_0 * Y_0 + Z_0 * Z_0 - 2f * X_0 * a - 2f * Y_0 * b - 2f * Z_0 * c + a * a + b * b + c * c - r * r) / (m * m + n * n + p * p);
				// Unlike step 0, later sphere steps take the line from Ray_star to HitPoint as the
				// incoming direction.
				t_1 = Mathf.Sqrt(B_2A * B_2A - C_A) - B_2A;
				t_2 = -B_2A - Mathf.Sqrt(B_2A * B_2A - C_A);
				PickLensExit();
				length = Vector3.Distance(JiGuangClone[JiGuangNumber].transform.position, hit.point);
				JiGuangClone[JiGuangNumber].transform.localScale = new Vector3(scale, scale, length);
				if (ShuaiJian)
				{
					GuangXianTMD -= length / 2f;
				}
				Vector3 throughLens = HitPoint - Ray_star;
				SetLensNormal();
				angle = Vector3.Angle(throughLens, Normal) - 90f;
				inDirection = Vector3.RotateTowards(throughLens, Normal, 2f * angle * Mathf.Deg2Rad, 0f);
				JiGuangNumber++;
				YCXNumber++;
				FZXNumber++;
				AngleRay_R = Vector3.RotateTowards(-throughLens, Normal, (90f - angle) * Mathf.Deg2Rad / 2f, 0f);
				AngleRay_F = Vector3.RotateTowards(throughLens, Normal, 2f * angle * Mathf.Deg2Rad + (90f - angle) * Mathf.Deg2Rad / 2f, 0f);
				Normal_Ray = new Ray(HitPoint, Normal);
				R_Half_Ray = new Ray(HitPoint, AngleRay_R);
				R_Ray = new Ray(HitPoint, -throughLens);
				F_Half_Ray = new Ray(HitPoint, AngleRay_F);
				F_Ray = new Ray(HitPoint, inDirection);
				Pos0_R = Normal_Ray.GetPoint(Mathf.Clamp(length / 5f, 0.02f, 0.1f));
				Pos1_R = R_Half_Ray.GetPoint(Mathf.Clamp(length / 4f, 0.022f, 0.11f));
				Pos2_R = R_Ray.GetPoint(Mathf.Clamp(length / 5f, 0.02f, 0.1f));
				Pos0_F = Normal_Ray.GetPoint(Mathf.Clamp(length / 5f, 0.02f, 0.1f));
				Pos1_F = F_Half_Ray.GetPoint(Mathf.Clamp(length / 4f, 0.022f, 0.11f));
				Pos2_F = F_Ray.GetPoint(Mathf.Clamp(length / 5f, 0.02f, 0.1f));
				DrawAngleLines(HitPoint);
				// Ray_star moves to the sphere point only after the markers are drawn. Hit_Point
				// takes the collider hit, which positions the new clone and later gives PlaceArrow
				// its measuring origin.
				Ray_star = HitPoint;
				Hit_Point = hit.point;
				ray = new Ray(Ray_star, inDirection);
				Physics.Raycast(ray, out hit, 1000f, (int)Mask);
				PrepareClone();
				JiGuangClone[JiGuangNumber].transform.position = Hit_Point;
				JiGuangClone[JiGuangNumber].transform.LookAt(ray.GetPoint(1f));
				JiGuangClone[JiGuangNumber].transform.localScale = new Vector3(scale, scale, 1000f);
				PlaceArrow();
				ShowReverseLine();
				nReflections++;
			}
			else if (hit.collider.name == Strings.KX0HrYNeb(16990)
				|| hit.collider.name == Strings.KX0HrYNeb(17006)
				|| hit.collider.name == Strings.KX0HrYNeb(17022)
				|| hit.collider.name == Strings.KX0HrYNeb(17038)
				|| hit.collider.name == Strings.KX0HrYNeb(17054)
				|| hit.collider.name == Strings.KX0HrYNeb(17070)
				|| hit.collider.name == Strings.KX0HrYNeb(20150)
				|| hit.collider.name == Strings.KX0HrYNeb(20170)
				|| hit.collider.name == Strings.KX0HrYNeb(20190)
				|| hit.collider.name.Substring(0, 3) == Strings.KX0HrYNeb(16844))
			{
				// For these colliders the surrounding index is sampled at the current environment
				// point, and the beam is handed to ZheSheLine.
				HuanJingPoint[HJPointNum].GetComponent<ZSLSphere>().HuanJinJianCe(HuanJingPoint[HJPointNum].transform.position, HuanJingPoint[HJPointNum].transform.right);
				N_Pie = HuanJingPoint[HJPointNum].GetComponent<ZSLSphere>().ZSL;
				if (IsAnHe)
				{
					gameObject.GetComponent<MeshRenderer>().material.color = new Color(0f, 0f, 0f, 1f);
				}
				// This branch does not raise nReflections itself, so tracing in this loop
				// continues only if ZheSheLine changes it.
				ZheSheLine(Ray_star);
			}
			else
			{
				// Any other collider just trims the current segment to the hit, and the loop ends.
				length = Vector3.Distance(JiGuangClone[JiGuangNumber].transform.position, hit.point);
				JiGuangClone[JiGuangNumber].transform.localScale = new Vector3(scale, scale, length);
			}
			// Clamping caps the loop at 30 steps however many reflections occur.
			nReflections = Mathf.Clamp(nReflections, 1, 30);
		}

		// Places the arrow on the incoming segment while `ray` and `hit` still describe that
		// segment.
		void PlaceFirstArrow()
		{
			if (!JTBool)
			{
				return;
			}
			if (!JianTou[JiGuangNumber].activeSelf)
			{
				JianTou[JiGuangNumber].SetActive(true);
			}
			// Short segments put the arrow a quarter of the way in, for example 0.0125 for a
			// length of 0.05. Longer ones put it 0.1 before the hit, for example at 0.4 for a
			// length of 0.5.
			if (length < 0.1f)
			{
				JianTou[JiGuangNumber].transform.position = ray.GetPoint(length / 4f);
			}
			else
			{
				JianTou[JiGuangNumber].transform.position = ray.GetPoint(length - 0.1f);
			}
			// Arrow size is length/25 clamped to the range 0.006–0.016. For example, a length of
			// 0.2 gives 0.008, and anything over 0.4 gives 0.016.
			float arrowSize = Mathf.Clamp(length / 25f, 0.006f, 0.016f);
			JianTou[JiGuangNumber].transform.localScale = new Vector3(arrowSize, arrowSize, arrowSize);
			JianTou[JiGuangNumber].transform.LookAt(hit.point);
			JianTou[JiGuangNumber].GetComponent<MeshRenderer>().material.SetColor(Strings.KX0HrYNeb(15254), JTColor);
		}

		// Turns the step-0 outgoing clone toward the re-cast ray and places its arrow a short
		// fixed distance along it.
		void FinishFirstBeam()
		{
			JiGuangClone[JiGuangNumber].transform.position = Ray_star;
			JiGuangClone[JiGuangNumber].transform.LookAt(ray.GetPoint(1f));
			JiGuangClone[JiGuangNumber].transform.localScale = new Vector3(scale, scale, 1000f);
			if (JTBool)
			{
				PrepareArrow();
				float arrowDistance = Vector3.Distance(Hit_Point, hit.point);
				// A zero distance to the next hit places the arrow at 0.15 instead of 0.16. The
				// size then clamps to the 0.006 minimum.
				if (arrowDistance == 0f)
				{
					JianTou[JiGuangNumber].transform.position = ray.GetPoint(0.15f);
				}
				else
				{
					JianTou[JiGuangNumber].transform.position = ray.GetPoint(0.16f);
				}
				float arrowSize = Mathf.Clamp(arrowDistance / 25f, 0.006f, 0.016f);
				JianTou[JiGuangNumber].transform.localScale = new Vector3(arrowSize, arrowSize, arrowSize);
				JianTou[JiGuangNumber].transform.LookAt(ray.GetPoint(10f));
			}
			ShowReverseLine();
			nReflections++;
		}

		// On later steps the arrow sits halfway to the next hit. For example, a 0.6 gap puts it at
		// 0.3.
		void PlaceArrow()
		{
			if (!JTBool)
			{
				return;
			}
			PrepareArrow();
			float arrowDistance = Vector3.Distance(Hit_Point, hit.point);
			if (arrowDistance != 0f)
			{
				JianTou[JiGuangNumber].transform.position = ray.GetPoint(arrowDistance / 2f);
			}
			else
			{
				JianTou[JiGuangNumber].transform.position = ray.GetPoint(0.15f);
			}
			float arrowSize = Mathf.Clamp(arrowDistance / 25f, 0.006f, 0.016f);
			JianTou[JiGuangNumber].transform.localScale = new Vector3(arrowSize, arrowSize, arrowSize);
			JianTou[JiGuangNumber].transform.LookAt(ray.GetPoint(10f));
		}

		// Finds the arrow by its composed name or instantiates and parents a new one.
		// GameObject.Find returns only active objects, so an inactive arrow of that name is
		// replaced by a new instance.
		void PrepareArrow()
		{
			JianTou[JiGuangNumber] = GameObject.Find(gmeObjMain.name + Strings.KX0HrYNeb(19594) + JiGuangNumber);
			if (JianTou[JiGuangNumber] == null)
			{
				JianTou[JiGuangNumber] = Object.Instantiate(Resources.Load(Strings.KX0HrYNeb(19560))) as GameObject;
				JianTou[JiGuangNumber].name = gmeObjMain.name + Strings.KX0HrYNeb(19594) + JiGuangNumber;
				JianTou[JiGuangNumber].transform.SetParent(ParentGamobj.transform);
			}
			if (IsFuSe)
			{
				JianTou[JiGuangNumber].GetComponent<MeshRenderer>().material = FuSeMat;
			}
			else
			{
				JianTou[JiGuangNumber].GetComponent<MeshRenderer>().material.SetColor(Strings.KX0HrYNeb(15254), JTColor);
			}
		}

		// Find-or-create works the same way for the beam clone at the current index. With IsFuSe
		// off, the alpha comes from GuangXianTMD only when ShuaiJian is set, and is 1 otherwise.
		void PrepareClone()
		{
			JiGuangClone[JiGuangNumber] = GameObject.Find(gmeObjMain.name + Strings.KX0HrYNeb(19974) + JiGuangNumber);
			if (JiGuangClone[JiGuangNumber] == null)
			{
				JiGuangClone[JiGuangNumber] = Object.Instantiate(Resources.Load(Strings.KX0HrYNeb(19996))) as GameObject;
				JiGuangClone[JiGuangNumber].name = gmeObjMain.name + Strings.KX0HrYNeb(19974) + JiGuangNumber;
				JiGuangClone[JiGuangNumber].transform.SetParent(ParentGamobj.transform);
			}
			if (IsFuSe)
			{
				JiGuangClone[JiGuangNumber].GetComponent<MeshRenderer>().material = FuSeMat;
			}
			else
			{
				if (ShuaiJian)
				{
					JiGuangClone[JiGuangNumber].GetComponent<MeshRenderer>().material.color = new Color(0f, 0f, 0f, GuangXianTMD);
				}
				else
				{
					JiGuangClone[JiGuangNumber].GetComponent<MeshRenderer>().material.color = new Color(0f, 0f, 0f, 1f);
				}
				JiGuangClone[JiGuangNumber].GetComponent<MeshRenderer>().material.SetColor(Strings.KX0HrYNeb(15254), JGColor);
			}
		}

		// The reverse line is drawn only for the selected index (YCXInt equal to YCXNumber) or
		// when YCXSetBool is set.
		void ShowReverseLine()
		{
			if (YCXInt != YCXNumber && !YCXSetBool)
			{
				return;
			}
			JiGuangFanXiang[YCXNumber] = GameObject.Find(gmeObjMain.name + Strings.KX0HrYNeb(20032) + YCXNumber);
			if (JiGuangFanXiang[YCXNumber] == null)
			{
				if (IsFuSe)
				{
					JiGuangFanXiang[YCXNumber] = Object.Instantiate(Resources.Load(Strings.KX0HrYNeb(22750))) as GameObject;
				}
				else
				{
					JiGuangFanXiang[YCXNumber] = Object.Instantiate(Resources.Load(Strings.KX0HrYNeb(20072))) as GameObject;
				}
				JiGuangFanXiang[YCXNumber].name = gmeObjMain.name + Strings.KX0HrYNeb(20032) + YCXNumber;
				JiGuangFanXiang[YCXNumber].transform.SetParent(ParentGamobj.transform);
			}
			// The reverse line points back along −inDirection from the reflection point.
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
			// The reverse line is three times the beam thickness, and its length comes from
			// FanXiangLength.
			JiGuangFanXiang[YCXNumber].transform.localScale = new Vector3(scale * 3f, scale * 3f, FanXiangLength);
		}

		// Draws the normal line and the two angle arcs with their labels at the given reflection
		// point, using the Pos0–Pos2 points computed by the caller.
		void DrawAngleLines(Vector3 normalLinePosition)
		{
			if (FZXBool)
			{
				NormalLine[FZXNumber] = GameObject.Find(gmeObjMain.name + Strings.KX0HrYNeb(19648) + FZXNumber);
				if (NormalLine[FZXNumber] == null)
				{
					NormalLine[FZXNumber] = Object.Instantiate(Resources.Load(Strings.KX0HrYNeb(19674))) as GameObject;
					NormalLine[FZXNumber].name = gmeObjMain.name + Strings.KX0HrYNeb(19648) + FZXNumber;
					NormalLine[FZXNumber].transform.SetParent(ParentGamobj.transform);
				}
				NormalLine[FZXNumber].transform.position = normalLinePosition;
				// Pos0_R lies on the normal ray, so looking at it aligns the line with the normal.
				NormalLine[FZXNumber].transform.LookAt(Pos0_R);
				NormalLine[FZXNumber].transform.localScale = new Vector3(scale, scale, 15f);
			}
			// Without AngBool only the normal line is drawn.
			if (!AngBool)
			{
				return;
			}

			AngleLine_R[FZXNumber] = GameObject.Find(gmeObjMain.name + Strings.KX0HrYNeb(19714) + FZXNumber);
			if (AngleLine_R[FZXNumber] == null)
			{
				AngleLine_R[FZXNumber] = Object.Instantiate(Resources.Load(Strings.KX0HrYNeb(19742))) as GameObject;
				AngleLine_R[FZXNumber].name = gmeObjMain.name + Strings.KX0HrYNeb(19714) + FZXNumber;
				AngleLine_R[FZXNumber].transform.SetParent(ParentGamobj.transform);
			}
			AngleLineRenderer_R[FZXNumber] = AngleLine_R[FZXNumber].GetComponent<LineRenderer>();
			// Each arc uses 21 vertices, which Subline_R fills from controlPoints_R.
			AngleLineRenderer_R[FZXNumber].SetVertexCount(21);
			controlPoints_R[0] = Pos0_R;
			controlPoints_R[1] = Pos1_R;
			controlPoints_R[2] = Pos2_R;
			Subline_R();
			AngleLineRenderer_R[FZXNumber].SetWidth(scale / 100f, scale / 100f);
			R_Text[FZXNumber] = GameObject.Find(gmeObjMain.name + Strings.KX0HrYNeb(19784) + FZXNumber);
			if (R_Text[FZXNumber] == null)
			{
				R_Text[FZXNumber] = Object.Instantiate(Resources.Load(Strings.KX0HrYNeb(19802))) as GameObject;
				R_Text[FZXNumber].name = gmeObjMain.name + Strings.KX0HrYNeb(19784) + FZXNumber;
				// The TextMesh is looked up only when the label is created. A label found by name
				// reuses the component already stored in R_text.
				R_text[FZXNumber] = Lab3D.GetChildGameObjectStartsWith(R_Text[FZXNumber], Strings.KX0HrYNeb(19834)).GetComponent<TextMesh>();
			}
			R_Text[FZXNumber].transform.position = controlPoints_R[1];
			if (R_Text[FZXNumber].transform.parent == null)
			{
				R_Text[FZXNumber].transform.SetParent(ParentGamobj.transform);
			}
			// Labels sit at the arc's middle point and turn toward the main camera.
			R_Text[FZXNumber].transform.LookAt(Camera.main.transform);
			// The label shows 90 − angle, the incidence angle, for example 30.
			R_text[FZXNumber].text = (90f - angle).ToString(Strings.KX0HrYNeb(19846)) + text;

			AngleLine_F[FZXNumber] = GameObject.Find(gmeObjMain.name + Strings.KX0HrYNeb(19854) + FZXNumber);
			if (AngleLine_F[FZXNumber] == null)
			{
				AngleLine_F[FZXNumber] = Object.Instantiate(Resources.Load(Strings.KX0HrYNeb(19882))) as GameObject;
				AngleLine_F[FZXNumber].name = gmeObjMain.name + Strings.KX0HrYNeb(19854) + FZXNumber;
				AngleLine_F[FZXNumber].transform.SetParent(ParentGamobj.transform);
			}
			AngleLineRenderer_F[FZXNumber] = AngleLine_F[FZXNumber].GetComponent<LineRenderer>();
			AngleLineRenderer_F[FZXNumber].SetVertexCount(21);
			controlPoints_F[0] = Pos0_F;
			controlPoints_F[1] = Pos1_F;
			controlPoints_F[2] = Pos2_F;
			Subline_F();
			AngleLineRenderer_F[FZXNumber].SetWidth(scale / 100f, scale / 100f);
			F_Text[FZXNumber] = GameObject.Find(gmeObjMain.name + Strings.KX0HrYNeb(19924) + FZXNumber);
			if (F_Text[FZXNumber] == null)
			{
				F_Text[FZXNumber] = Object.Instantiate(Resources.Load(Strings.KX0HrYNeb(19942))) as GameObject;
				F_Text[FZXNumber].name = gmeObjMain.name + Strings.KX0HrYNeb(19924) + FZXNumber;
				F_text[FZXNumber] = Lab3D.GetChildGameObjectStartsWith(F_Text[FZXNumber], Strings.KX0HrYNeb(19834)).GetComponent<TextMesh>();
			}
			F_Text[FZXNumber].transform.position = controlPoints_F[1];
			if (F_Text[FZXNumber].transform.parent == null)
			{
				F_Text[FZXNumber].transform.SetParent(ParentGamobj.transform);
			}
			F_Text[FZXNumber].transform.LookAt(Camera.main.transform);
			// Both labels show the same value, because the reflected angle equals the incident
			// one.
			F_text[FZXNumber].text = (90f - angle).ToString(Strings.KX0HrYNeb(19846)) + text;
		}

		// Reads radius r and centre (a, b, c) from the grandparent's component, chosen by the
		// parent's name. If neither name matches, these values and EqualLine keep their previous
		// contents.
		void ReadLensSurface()
		{
			if (hit.collider.transform.parent.name == Strings.KX0HrYNeb(15804))
			{
				r = hit.collider.gameObject.transform.parent.parent.GetComponent<_AoMianJing_S>().dis_QuMian;
				a = hit.collider.gameObject.transform.parent.parent.GetComponent<_AoMianJing_S>().QLZX.transform.position.x;
				b = hit.collider.gameObject.transform.parent.parent.GetComponent<_AoMianJing_S>().QLZX.transform.position.y;
				c = hit.collider.gameObject.transform.parent.parent.GetComponent<_AoMianJing_S>().QLZX.transform.position.z;
				EqualLine = Vector3.Normalize(hit.point - JiGuangClone[JiGuangNumber].transform.position);
			}
			else if (hit.collider.transform.parent.name == Strings.KX0HrYNeb(20126))
			{
				r = hit.collider.gameObject.transform.parent.parent.GetComponent<_TuMianJing_S>().dis_QuMian;
				a = hit.collider.gameObject.transform.parent.parent.GetComponent<_TuMianJing_S>().QLZX.transform.position.x;
				b = hit.collider.gameObject.transform.parent.parent.GetComponent<_TuMianJing_S>().QLZX.transform.position.y;
				c = hit.collider.gameObject.transform.parent.parent.GetComponent<_TuMianJing_S>().QLZX.transform.position.z;
				// For this type the line direction is reversed, pointing from the hit back toward
				// the beam start.
				EqualLine = Vector3.Normalize(JiGuangClone[JiGuangNumber].transform.position - hit.point);
			}
			X_0 = hit.point.x;
			Y_0 = hit.point.y;
			Z_0 = hit.point.z;
			m = EqualLine.x;
			n = EqualLine.y;
			p = EqualLine.z;
			// This equals d·(P0 − C)/(d·d), the half-linear coefficient after dividing by the
			// quadratic term. C_A and the roots depend on it.
			B_2A = (2f * X_0 * m - 2f * a * m + 2f * Y_0 * n - 2f * n * b + 2f * Z_0 * p - 2f * p * c) / (2f * (m * m + n * n + p * p));
		}

		// EqualLine is normalised, so each point's distance from hit.point equals |t|. The root
		// nearer the collider hit wins, and a tie goes to the first root.
		void PickLensExit()
		{
			X1 = X_0 + m * t_1;
			Y1 = Y_0 + n * t_1;
			Z1 = Z_0 + p * t_1;
			X2 = X_0 + m * t_2;
			Y2 = Y_0 + n * t_2;
			Z2 = Z_0 + p * t_2;
			Dis_1 = Vector3.Distance(hit.point, new Vector3(X1, Y1, Z1));
			Dis_2 = Vector3.Distance(hit.point, new Vector3(X2, Y2, Z2));
			if (Dis_1 <= Dis_2)
			{
				HitPoint = new Vector3(X1, Y1, Z1);
			}
			else if (Dis_1 > Dis_2)
			{
				HitPoint = new Vector3(X2, Y2, Z2);
			}
		}

		// The normal direction comes from the collider object's position relative to HitPoint,
		// flipped between the two types. If neither parent name matches, Normal keeps its previous
		// value.
		void SetLensNormal()
		{
			if (hit.collider.transform.parent.name == Strings.KX0HrYNeb(15804))
			{
				Normal = hit.collider.gameObject.transform.position - HitPoint;
			}
			else if (hit.collider.transform.parent.name == Strings.KX0HrYNeb(20126))
			{
				Normal = HitPoint - hit.collider.gameObject.transform.position;
			}
		}
	}
}
