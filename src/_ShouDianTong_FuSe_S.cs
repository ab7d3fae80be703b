/*
 * Models a light source in a lab scene that registers itself with Lab3D, shows its pose as program
 * variables and in a property panel, and traces its beam off reflecting surfaces. Awake builds and
 * registers the LabObjectOptics record, and Start resets the pose from that record before
 * publishing six program variables. Each Update copies the transform into the stored pose, casts a
 * ray from dianTongRay and, when it hits a collider with one of two set names, calls FanSheLit,
 * which reflects the ray bounce by bounce and places a dimmer, wider spotlight at each bounce.
 * Spotlights are kept in SportLit, and those past the current chain are destroyed.
 * SetPropertyPanel and ApplyPropertyPanel depend on the same row order in Lab3D.propertySets.
 */
using System.Runtime.CompilerServices;
using UnityEngine;

public class _ShouDianTong_FuSe_S : MonoBehaviour
{
	/// <summary>
	/// Its position is the beam origin and its negative local X axis is the beam direction; both
	/// the first raycast and the first segment length are measured from it.
	/// </summary>
	public GameObject dianTongRay;

	/// <summary>
	/// PreparObjDatasForRun sets its color and intensity from colorDates[0]; the first spotlight of
	/// a chain copies its color and starts from its intensity and spot angle.
	/// </summary>
	public Light beamLight;

	public static bool HitBool;

	private GameObject DengPao;

	private GameObject GuangZhu;

	private Ray ray;

	private RaycastHit hit;

	private LayerMask mask;

	/// <summary>
	/// Spotlights of the current reflection chain, one per bounce in bounce order; FanSheLit stops
	/// once NamNumber reaches the array length, so 30 slots cap the chain.
	/// </summary>
	private GameObject[] SportLit = new GameObject[30];

	/// <summary>
	/// Number of spotlights placed this frame; Update resets it to zero before tracing.
	/// </summary>
	private int NamNumber;

	/// <summary>
	/// Highest spotlight count seen so far; it only grows, and Update destroys the slots from it
	/// down to NamNumber so that a shorter chain leaves no lights from a longer one behind.
	/// </summary>
	private int NamNymberEnd;

	public int nReflections;

	private float angle;

	private Vector3 inDirection;

	/// <summary>
	/// Previous bounce point, used to measure the length of the next segment.
	/// </summary>
	private Vector3 Hit_Point;

	private Vector3 Ray_star;

	private float Distance;

	/// <summary>
	/// Is2D and Is3D record which set of position limit types was last applied, so Update reapplies
	/// the limits only when the camera's projection mode changes.
	/// </summary>
	private bool Is2D;

	private bool Is3D;

	private LabObjectOptics labObj;

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void Awake()
	{
		// DengPao and GuangZhu are the first children whose names start with the given prefixes;
		// PreparObjDatasForRun recolors their mesh renderers, so both must be found.
		DengPao = Lab3D.GetChildGameObjectStartsWith(base.gameObject, vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(26372));
		GuangZhu = Lab3D.GetChildGameObjectStartsWith(base.gameObject, vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(26388));
		labObj = new LabObjectOptics();
		labObj.gmeObj = base.gameObject;
		// The shared counter is read and then incremented, so each instance gets a distinct
		// GameObject name; FanSheLit builds spotlight names from this name, which keeps the
		// spotlights of different instances apart.
		base.gameObject.name = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(26640) + Lab3D.ObjNameNO++;
		labObj.name = base.gameObject.name;
		int a = 0;
		bool nameTaken;
		// Looks for a display name that no other registered object uses by trying the counter plus
		// 0, 1, 2 and so on; with the counter at 6 and the name for 6 already taken, the loop
		// settles on 7.
		do
		{
			labObj.showName = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(26682) + (Lab3D.ObjNameNO + a);
			nameTaken = false;
			for (int b = 0; b < Lab3D.labObjs.Count; b++)
			{
				if (!object.ReferenceEquals(Lab3D.labObjs[b], labObj) && labObj.showName == Lab3D.labObjs[b].showName)
				{
					nameTaken = true;
					break;
				}
			}
			if (nameTaken)
			{
				a++;
			}
		}
		while (nameTaken);
		labObj.parentName = "";
		labObj.prefabName = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(26696);
		labObj.type = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(26752);
		labObj.iSelectOrder = 1;
		labObj.position0 = base.transform.position;
		labObj.eulerAngles0 = base.transform.eulerAngles;
		labObj.scale0 = base.transform.localScale;
		labObj.isCastShadows = true;
		labObj.isRigidbody = false;
		// An orthographic camera gives limit type 0 on all three axes and a perspective camera
		// gives 2; the flag set here tells Update which limits are in force.
		if (Camera.main.orthographic)
		{
			labObj.limitPXType = 0;
			labObj.limitPYType = 0;
			labObj.limitPZType = 0;
			Is3D = true;
		}
		else
		{
			labObj.limitPXType = 2;
			labObj.limitPYType = 2;
			labObj.limitPZType = 2;
			Is2D = true;
		}
		// Allowed positions are the desktop bounds inset by 1 on x, by 2 at the bottom and 1 at
		// the top on y, and by 1.25 on z; a desktop x range of -5 to 5 becomes -4 to 4.
		labObj.limitMinPosition = new Vector3(Lab3D.labScene.desktopMin.x + 1f, Lab3D.labScene.desktopMin.y + 2f, Lab3D.labScene.desktopMin.z + 1.25f);
		labObj.limitMaxPosition = new Vector3(Lab3D.labScene.desktopMax.x - 1f, Lab3D.labScene.desktopMax.y - 1f, Lab3D.labScene.desktopMax.z - 1.25f);
		labObj.limitEXType = 0;
		labObj.limitEYType = 0;
		labObj.limitEZType = 0;
		// colorDates[0] starts as opaque white, so the first PreparObjDatasForRun sets the beam
		// intensity to 1 times 3, which is 3.
		labObj.colorDates.Add(new Color(1f, 1f, 1f));
		// The x0 to rz0 values are the stored pose that PreparObjDatasForRun copies back into the
		// transform.
		labObj.x0 = base.gameObject.transform.position.x;
		labObj.y0 = base.gameObject.transform.position.y;
		labObj.z0 = base.gameObject.transform.position.z;
		labObj.rx0 = base.gameObject.transform.eulerAngles.x;
		labObj.ry0 = base.gameObject.transform.eulerAngles.y;
		labObj.rz0 = base.gameObject.transform.eulerAngles.z;
		labObj.dLength0 = base.gameObject.transform.localScale.x;
		labObj.dWidth0 = base.gameObject.transform.localScale.y;
		labObj.dHeight0 = base.gameObject.transform.localScale.z;
		labObj.isMenuEnable = true;
		// The menu has two entries; iCount and both arrays are all sized 2 and kept in step, and
		// each entry starts in state 2.
		labObj.labMenu = new LabMenu();
		labObj.labMenu.menuPosition = new Vector3(0f, 0f, 0f);
		labObj.labMenu.iCount = 2;
		labObj.labMenu.strMenu = new string[2];
		labObj.labMenu.iMenuState = new int[2];
		labObj.labMenu.isShowing = false;
		labObj.labMenu.strMenu[0] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(14744);
		labObj.labMenu.iMenuState[0] = 2;
		labObj.labMenu.strMenu[1] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(14834);
		labObj.labMenu.iMenuState[1] = 2;
		labObj.settingDialogName = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(14922);
		// Registration happens after the unique-name search, so the record joins Lab3D.labObjs
		// with its final display name.
		Lab3D.labObjs.Add(labObj);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void Start()
	{
		// Runs first so labObj.x through rz hold the stored pose from Awake before their values
		// are copied into the program variables below.
		PreparObjDatasForRun();
		// Registers six program variables, position first and then rotation; each is named from
		// the display name plus a suffix, and its initial and current values are set to the same
		// text.
		LabProgram.BL bL = new LabProgram.BL();
		bL.name = labObj.showName + vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(15052);
		bL.strType = "";
		bL.strNote = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(15060);
		bL.strInitValue = labObj.x.ToString();
		bL.strValue = bL.strInitValue;
		LabProgram.BLs.Add(bL);
		bL = new LabProgram.BL();
		bL.name = labObj.showName + vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(15074);
		bL.strType = "";
		bL.strNote = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(15082);
		bL.strInitValue = labObj.y.ToString();
		bL.strValue = bL.strInitValue;
		LabProgram.BLs.Add(bL);
		bL = new LabProgram.BL();
		bL.name = labObj.showName + vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(15096);
		bL.strType = "";
		bL.strNote = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(15104);
		bL.strInitValue = labObj.z.ToString();
		bL.strValue = bL.strInitValue;
		LabProgram.BLs.Add(bL);
		bL = new LabProgram.BL();
		bL.name = labObj.showName + vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(15118);
		bL.strType = "";
		bL.strNote = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(15134);
		bL.strInitValue = labObj.rx.ToString();
		bL.strValue = bL.strInitValue;
		LabProgram.BLs.Add(bL);
		bL = new LabProgram.BL();
		bL.name = labObj.showName + vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(15150);
		bL.strType = "";
		bL.strNote = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(15166);
		bL.strInitValue = labObj.ry.ToString();
		bL.strValue = bL.strInitValue;
		LabProgram.BLs.Add(bL);
		bL = new LabProgram.BL();
		bL.name = labObj.showName + vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(15182);
		bL.strType = "";
		bL.strNote = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(15198);
		bL.strInitValue = labObj.rz.ToString();
		bL.strValue = bL.strInitValue;
		LabProgram.BLs.Add(bL);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void Update()
	{
		// Copies the transform into the stored pose before anything else, so a moved object keeps
		// its new place when the run data is later reset.
		DealObjDatasInUpdate_RuningAndPause();
		// Awake sets the flag that matches the spawn view, so the limits chosen there stand until
		// the camera mode changes; the limit types switch only then, not on every frame.
		if (!Camera.main.orthographic && Is3D)
		{
			labObj.limitPXType = 2;
			labObj.limitPYType = 2;
			labObj.limitPZType = 2;
			Is3D = false;
			Is2D = true;
		}
		else if (Camera.main.orthographic && Is2D)
		{
			labObj.limitPXType = 0;
			labObj.limitPYType = 0;
			labObj.limitPZType = 0;
			Is3D = true;
			Is2D = false;
		}
		// Position and velocity are fixed after the limit types for this frame are settled.
		Lab3D.FixPosition(labObj);
		Lab3D.FixVelocity(labObj);
		// The beam leaves the emitter along its negative local X axis.
		ray = new Ray(dianTongRay.transform.position, -dianTongRay.transform.right);
		// Bit value 4 is layer 2, Unity's built-in Ignore Raycast layer, and the named layer is
		// added to it. The raycast inverts the whole mask, so it skips both layers and can hit any
		// other layer up to 1000 units away.
		mask = 4 | 1 << LayerMask.NameToLayer(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(26572));
		// The count is reset every frame, so on a miss all spotlights of the last chain are removed.
		NamNumber = 0;
		// The result is written to the hit field, which FanSheLit reads for its first bounce, so
		// FanSheLit only gives a valid chain right after this raycast succeeds.
		if (Physics.Raycast(ray, out hit, 1000f, ~(int)mask))
		{
			// Either of two collider names starts FanSheLit, but FanSheLit only places lights for
			// the first name; a hit on the second leaves NamNumber at zero.
			if (hit.collider.name == vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(19616) || hit.collider.name == vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(19632))
			{
				FanSheLit();
			}
		}
		// Example: last frame's chain had 3 lights and this frame's has 1, so NamNymberEnd stays 3
		// and the loop destroys SportLit[2] and SportLit[1] and keeps SportLit[0].
		if (NamNymberEnd < NamNumber)
		{
			NamNymberEnd = NamNumber;
		}
		for (int a = NamNymberEnd; a > NamNumber; a--)
		{
			Object.Destroy(SportLit[a - 1]);
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void FanSheLit()
	{
		// The loop bound grows by one after each mirror hit, so the chain continues while each new
		// raycast lands on a mirror and stops at the first miss or non-mirror, or once NamNumber
		// reaches the length of the SportLit array.
		nReflections = 1;
		for (int a = 0; a < nReflections && NamNumber < SportLit.Length; a++)
		{
			// The first bounce uses the hit that Update already found; later bounces raycast along
			// the reflected ray.
			if (a == 0)
			{
				if (!(hit.collider.name == vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(19616)))
				{
					continue;
				}
				// The first Distance is half the emitter-to-hit length; a hit 4 units away gives
				// 2.
				Distance = Vector3.Distance(dianTongRay.transform.position, hit.point) / 2f;
				Vector3 b = hit.point - dianTongRay.transform.position;
				// Reflects by rotation. The angle between the incoming direction and the outward
				// normal is above 90 degrees, and turning the direction toward the normal by twice
				// the excess mirrors it. Example: direction (1,-1,0) against normal (0,1,0) makes
				// 135 degrees, the excess is 45, and a 90 degree turn gives (1,1,0). A magnitude
				// delta of zero keeps the vector's length.
				angle = Vector3.Angle(b, hit.normal) - 90f;
				inDirection = Vector3.RotateTowards(b, hit.normal, 2f * angle * Mathf.Deg2Rad, 0f);
				Ray_star = hit.point;
				Hit_Point = hit.point;
				ray = new Ray(Ray_star, inDirection);
				// A spotlight named from this object, a suffix and the slot index is reused if it
				// exists; otherwise one is instantiated from Resources and given that name, so a
				// destroyed slot is rebuilt the next time the chain reaches it.
				SportLit[NamNumber] = GameObject.Find(base.gameObject.name + vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(26590) + NamNumber);
				if (SportLit[NamNumber] == null)
				{
					SportLit[NamNumber] = (GameObject)Object.Instantiate(Resources.Load(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(26608)));
					SportLit[NamNumber].name = base.gameObject.name + vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(26590) + NamNumber;
				}
				SportLit[NamNumber].transform.position = Ray_star;
				// The light sits on the bounce point and faces one unit along the reflected ray.
				SportLit[NamNumber].transform.LookAt(ray.GetPoint(1f));
				SportLit[NamNumber].GetComponent<Light>().color = beamLight.color;
				// With the default intensity 3 and a Distance of 2, the first light gets intensity
				// 1 and a spot angle 31 times Distance, here 62 degrees, wider than the beam.
				SportLit[NamNumber].GetComponent<Light>().intensity = beamLight.intensity - Distance;
				SportLit[NamNumber].GetComponent<Light>().spotAngle = beamLight.spotAngle + Distance + Distance * 30f;
				// Both counters grow together, so the loop makes one more pass to trace the next
				// bounce.
				NamNumber++;
				nReflections++;
			}
			else
			{
				// A miss, or a collider with any other name, ends the chain: the skipped pass
				// leaves the loop bound equal to the next index.
				if (!Physics.Raycast(ray, out hit, 1000f, ~(int)mask) || !(hit.collider.name == vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(19616)))
				{
					continue;
				}
				// The new Distance is the average of the previous value and the new segment; a
				// Distance of 2 and a segment of 6 give 4.
				Distance = (Distance + Vector3.Distance(Hit_Point, hit.point)) / 2f;
				MonoBehaviour.print(Distance);
				angle = Vector3.Angle(inDirection, hit.normal) - 90f;
				inDirection = Vector3.RotateTowards(inDirection, hit.normal, 2f * angle * Mathf.Deg2Rad, 0f);
				Ray_star = hit.point;
				Hit_Point = hit.point;
				ray = new Ray(Ray_star, inDirection);
				SportLit[NamNumber] = GameObject.Find(base.gameObject.name + vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(26590) + NamNumber);
				if (SportLit[NamNumber] == null)
				{
					SportLit[NamNumber] = (GameObject)Object.Instantiate(Resources.Load(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(26608)));
					SportLit[NamNumber].name = base.gameObject.name + vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(26590) + NamNumber;
				}
				SportLit[NamNumber].transform.position = Ray_star;
				SportLit[NamNumber].transform.LookAt(ray.GetPoint(1f));
				SportLit[NamNumber].GetComponent<Light>().color = beamLight.color;
				// Each later light is the previous one dimmed by Distance and widened by 30 times
				// Distance. NamNumber is at least 1 here because this branch only runs after the
				// first bounce has placed a light.
				SportLit[NamNumber].GetComponent<Light>().intensity = SportLit[NamNumber - 1].GetComponent<Light>().intensity - Distance;
				SportLit[NamNumber].GetComponent<Light>().spotAngle = SportLit[NamNumber - 1].GetComponent<Light>().spotAngle + Distance * 30f;
				NamNumber++;
				nReflections++;
			}
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public virtual void PreparObjDatasForRun()
	{
		// Copies the stored pose and size into the live values and applies them to the transform,
		// which resets the object to the values last recorded by Update or the property panel.
		labObj.x = labObj.x0;
		labObj.y = labObj.y0;
		labObj.z = labObj.z0;
		labObj.rx = labObj.rx0;
		labObj.ry = labObj.ry0;
		labObj.rz = labObj.rz0;
		labObj.dLength = labObj.dLength0;
		labObj.dHeight = labObj.dHeight0;
		labObj.dWidth = labObj.dWidth0;
		base.gameObject.transform.position = new Vector3((float)labObj.x, (float)labObj.y, (float)labObj.z);
		base.gameObject.transform.eulerAngles = new Vector3((float)labObj.rx, (float)labObj.ry, (float)labObj.rz);
		// Scale is built as length, width, height, matching Awake storing y scale as width and z
		// as height.
		base.gameObject.transform.localScale = new Vector3((float)labObj.dLength, (float)labObj.dWidth, (float)labObj.dHeight);
		// Both child meshes and the beam take colorDates[0]; the beam intensity is its alpha times
		// 3, so an alpha of 0.5 gives 1.5.
		DengPao.GetComponent<MeshRenderer>().material.color = labObj.colorDates[0];
		GuangZhu.GetComponent<MeshRenderer>().material.color = labObj.colorDates[0];
		beamLight.color = labObj.colorDates[0];
		beamLight.intensity = labObj.colorDates[0].a * 3f;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public virtual void DealObjDatasInUpdate_RuningAndPause()
	{
		// Only position and rotation are tracked here; the size values keep what Awake recorded.
		labObj.x0 = base.gameObject.transform.position.x;
		labObj.y0 = base.gameObject.transform.position.y;
		labObj.z0 = base.gameObject.transform.position.z;
		labObj.rx0 = base.gameObject.transform.eulerAngles.x;
		labObj.ry0 = base.gameObject.transform.eulerAngles.y;
		labObj.rz0 = base.gameObject.transform.eulerAngles.z;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void SetPropertyPanel()
	{
		// Rebuilds Lab3D's shared property list. ApplyPropertyPanel reads the rows back by
		// position, so the order must hold: 0 header, 1 name, 2 color, 3 to 7 five rows that carry
		// only a type, 8 header, 9 to 11 position, 12 header, 13 to 15 rotation, then one
		// type-only row and a header.
		Lab3D.propertySets.Clear();
		Lab3D.rectPropertyRect = new Rect(0f, 0f, 450f, 256f);
		Lab3D.PropertyContentHeight = 200f;
		Lab3D.isPropertySetsFormHasInitButton = false;
		Lab3D.isPropertySetsFormHasBLButton = false;
		PropertySet propertySet = new PropertySet();
		propertySet.strName = "";
		propertySet.strCenter = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(15326);
		propertySet.strType = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(6400);
		Lab3D.propertySets.Add(propertySet);
		propertySet = new PropertySet();
		propertySet.strName = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(15346);
		propertySet.strEnd = "";
		propertySet.strType = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(8154);
		propertySet.strPlaceholder = "";
		propertySet.strProperty = labObj.showName;
		propertySet.isStrCannotEmpty = true;
		propertySet.isNameOrder = true;
		Lab3D.propertySets.Add(propertySet);
		propertySet = new PropertySet();
		propertySet.strName = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(19338);
		propertySet.strEnd = "";
		propertySet.strType = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(8312);
		propertySet.colProperty = labObj.colorDates[0];
		Lab3D.propertySets.Add(propertySet);
		propertySet = new PropertySet();
		propertySet.strType = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(8140);
		Lab3D.propertySets.Add(propertySet);
		propertySet = new PropertySet();
		propertySet.strType = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(8140);
		Lab3D.propertySets.Add(propertySet);
		propertySet = new PropertySet();
		propertySet.strType = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(8140);
		Lab3D.propertySets.Add(propertySet);
		propertySet = new PropertySet();
		propertySet.strType = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(8140);
		Lab3D.propertySets.Add(propertySet);
		propertySet = new PropertySet();
		propertySet.strType = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(8140);
		Lab3D.propertySets.Add(propertySet);
		propertySet = new PropertySet();
		propertySet.strName = "";
		propertySet.strCenter = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(15440);
		propertySet.strType = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(6400);
		Lab3D.propertySets.Add(propertySet);
		propertySet = new PropertySet();
		propertySet.strName = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(15460);
		propertySet.strEnd = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(15476);
		propertySet.strType = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(8184);
		propertySet.strPlaceholder = "";
		// Formatting with Lab3D.strNumberRule and parsing back rounds the shown value to that
		// format. The bounds are inclusive: x from -1 to 1, y from 0 to 1 and z from -0.75 to
		// 0.75.
		propertySet.dProperty = double.Parse(labObj.x0.ToString(Lab3D.strNumberRule));
		propertySet.isStrCannotEmpty = true;
		propertySet.isdMinMax = true;
		propertySet.dmin = -1.0;
		propertySet.isdminInclude = true;
		propertySet.dmax = 1.0;
		propertySet.isdmaxInclude = true;
		Lab3D.propertySets.Add(propertySet);
		propertySet = new PropertySet();
		propertySet.strName = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(15482);
		propertySet.strEnd = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(15476);
		propertySet.strType = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(8184);
		propertySet.strPlaceholder = "";
		propertySet.dProperty = double.Parse(labObj.y0.ToString(Lab3D.strNumberRule));
		propertySet.isStrCannotEmpty = true;
		propertySet.isdMinMax = true;
		propertySet.dmin = 0.0;
		propertySet.isdminInclude = true;
		propertySet.dmax = 1.0;
		propertySet.isdmaxInclude = true;
		Lab3D.propertySets.Add(propertySet);
		propertySet = new PropertySet();
		propertySet.strName = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(15498);
		propertySet.strEnd = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(15476);
		propertySet.strType = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(8184);
		propertySet.strPlaceholder = "";
		propertySet.dProperty = double.Parse(labObj.z0.ToString(Lab3D.strNumberRule));
		propertySet.isStrCannotEmpty = true;
		propertySet.isdMinMax = true;
		propertySet.dmin = -0.75;
		propertySet.isdminInclude = true;
		propertySet.dmax = 0.75;
		propertySet.isdmaxInclude = true;
		Lab3D.propertySets.Add(propertySet);
		propertySet = new PropertySet();
		propertySet.strName = "";
		propertySet.strCenter = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(15514);
		propertySet.strType = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(6400);
		Lab3D.propertySets.Add(propertySet);
		propertySet = new PropertySet();
		propertySet.strName = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(15534);
		propertySet.strEnd = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(15548);
		propertySet.strType = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(8184);
		propertySet.strPlaceholder = "";
		// Each rotation angle is bounded to the inclusive range -360 to 360.
		propertySet.dProperty = double.Parse(labObj.rx0.ToString(Lab3D.strNumberRule));
		propertySet.isStrCannotEmpty = true;
		propertySet.isdMinMax = true;
		propertySet.dmin = -360.0;
		propertySet.isdminInclude = true;
		propertySet.dmax = 360.0;
		propertySet.isdmaxInclude = true;
		Lab3D.propertySets.Add(propertySet);
		propertySet = new PropertySet();
		propertySet.strName = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(15554);
		propertySet.strEnd = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(15548);
		propertySet.strType = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(8184);
		propertySet.strPlaceholder = "";
		propertySet.dProperty = double.Parse(labObj.ry0.ToString(Lab3D.strNumberRule));
		propertySet.isStrCannotEmpty = true;
		propertySet.isdMinMax = true;
		propertySet.dmin = -360.0;
		propertySet.isdminInclude = true;
		propertySet.dmax = 360.0;
		propertySet.isdmaxInclude = true;
		Lab3D.propertySets.Add(propertySet);
		propertySet = new PropertySet();
		propertySet.strName = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(15568);
		propertySet.strEnd = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(15548);
		propertySet.strType = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(8184);
		propertySet.strPlaceholder = "";
		propertySet.dProperty = double.Parse(labObj.rz0.ToString(Lab3D.strNumberRule));
		propertySet.isStrCannotEmpty = true;
		propertySet.isdMinMax = true;
		propertySet.dmin = -360.0;
		propertySet.isdminInclude = true;
		propertySet.dmax = 360.0;
		propertySet.isdmaxInclude = true;
		Lab3D.propertySets.Add(propertySet);
		propertySet = new PropertySet();
		propertySet.strType = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(8140);
		Lab3D.propertySets.Add(propertySet);
		propertySet = new PropertySet();
		propertySet.strName = "";
		propertySet.strCenter = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(21234);
		propertySet.strType = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(6400);
		Lab3D.propertySets.Add(propertySet);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void ApplyPropertyPanel()
	{
		// Walks the rows in SetPropertyPanel's order: skips the header at 0, reads the name at 1
		// and the color at 2, jumps six rows from 3 to 9, reads x, y and z at 9 to 11, skips the
		// header at 12 and reads the rotations at 13 to 15.
		int i = 0;
		i++;
		labObj.showName = Lab3D.propertySets[i++].strProperty;
		labObj.colorDates[0] = Lab3D.propertySets[i++].colProperty;
		i += 6;
		labObj.x0 = Lab3D.propertySets[i++].dProperty;
		labObj.y0 = Lab3D.propertySets[i++].dProperty;
		labObj.z0 = Lab3D.propertySets[i++].dProperty;
		i++;
		labObj.rx0 = Lab3D.propertySets[i++].dProperty;
		labObj.ry0 = Lab3D.propertySets[i++].dProperty;
		labObj.rz0 = Lab3D.propertySets[i++].dProperty;
		// Applies the edited pose and color to the transform, the child meshes and the beam at
		// once.
		PreparObjDatasForRun();
	}
}
