/*
 * Builds and maintains a lab-object record for a composite object made of a curved mesh (Jing_q),
 * a backing mesh (Bei), a draggable handle (QLZX), a marker (F) and an axis (ZhuZhou). Awake finds
 * the children, caches instance meshes and their vertex arrays, fills a LabObjectOptics record
 * with defaults, limits and a menu, and registers it in Lab3D.labObjs. Start restores the handle
 * and radius from that record and publishes six BL entries. Each Update copies the transform back
 * into the record and swaps visuals when the camera projection changes. While the handle is being
 * dragged, LateUpdate calls SetMesh every frame to bend both meshes around the handle.
 */
using System.Runtime.CompilerServices;
using UnityEngine;
using vJiGl01UUJfXfNWas3;

public class _AoMianJing_S : MonoBehaviour
{
	/// <summary>
	/// Taken from MeshFilter.mesh, which gives this object its own mesh instance, so SetMesh edits
	/// do not reach other users of the asset.
	/// </summary>
	private Mesh mesh_QuMian;

	private Mesh mesh_Bei;

	/// <summary>
	/// Local-space vertex copy that SetMesh edits in place and writes back, so each drag frame
	/// starts from the previous frame's shape.
	/// </summary>
	private Vector3[] vertices_QuMian;

	private Vector3[] vertices_Bei;

	/// <summary>
	/// Its position, converted into Jing_q's local space, gives an x threshold; only vertices with
	/// a smaller local x are reshaped.
	/// </summary>
	private GameObject point_QuMian;

	private GameObject point_Bei;

	/// <summary>
	/// Distance from QLZX to Jing_q's vertex 0. It is persisted in floatDates[0] scaled by 100, so
	/// 0.2 is stored as 20.
	/// </summary>
	public float dis_QuMian;

	/// <summary>
	/// Recomputed on every SetMesh call from Bei's own vertex 0 and never persisted.
	/// </summary>
	private float dis_Bei;

	private Vector3 XL_QuMian;

	private Vector3 XL_Bei;

	public GameObject QLZX;

	private GameObject F;

	private GameObject ZhuZhou;

	private GameObject Jing_q;

	private GameObject Bei;

	private GameObject Side;

	private GameObject Side_2D;

	/// <summary>
	/// Set by a trigger press on QLZX and cleared on release; while it is true, LateUpdate reshapes
	/// the meshes every frame.
	/// </summary>
	private bool ScaleBool;

	/// <summary>
	/// After Awake exactly one of Is2D and Is3D is true, and Update keeps it that way by always
	/// setting one and clearing the other.
	/// </summary>
	private bool Is2D;

	private bool Is3D;

	private LabObjectOptics labObj;

	private TCControler TC;

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void Awake()
	{
		// All nine child lookups must come first, because the mesh reads below dereference Jing_q
		// and Bei.
		Jing_q = Lab3D.GetChildGameObjectStartsWith(base.gameObject, DyyVDbaRvM1YfIq9il.KX0HrYNeb(15582));
		Bei = Lab3D.GetChildGameObjectStartsWith(base.gameObject, DyyVDbaRvM1YfIq9il.KX0HrYNeb(15598));
		Side = Lab3D.GetChildGameObjectStartsWith(base.gameObject, DyyVDbaRvM1YfIq9il.KX0HrYNeb(15608));
		Side_2D = Lab3D.GetChildGameObjectStartsWith(base.gameObject, DyyVDbaRvM1YfIq9il.KX0HrYNeb(15620));
		point_QuMian = Lab3D.GetChildGameObjectStartsWith(base.gameObject, DyyVDbaRvM1YfIq9il.KX0HrYNeb(15638));
		point_Bei = Lab3D.GetChildGameObjectStartsWith(base.gameObject, DyyVDbaRvM1YfIq9il.KX0HrYNeb(15666));
		QLZX = Lab3D.GetChildGameObjectStartsWith(base.gameObject, DyyVDbaRvM1YfIq9il.KX0HrYNeb(15688));
		F = Lab3D.GetChildGameObjectStartsWith(base.gameObject, DyyVDbaRvM1YfIq9il.KX0HrYNeb(15700));
		ZhuZhou = Lab3D.GetChildGameObjectStartsWith(base.gameObject, DyyVDbaRvM1YfIq9il.KX0HrYNeb(15706));
		mesh_QuMian = Jing_q.GetComponent<MeshFilter>().mesh;
		vertices_QuMian = mesh_QuMian.vertices;
		mesh_Bei = Bei.GetComponent<MeshFilter>().mesh;
		vertices_Bei = mesh_Bei.vertices;
		// Initial radius measured from the geometry; Start replaces it with the stored value from
		// floatDates[0].
		dis_QuMian = Vector3.Distance(QLZX.transform.position, Jing_q.transform.TransformPoint(vertices_QuMian[0]));
		labObj = new LabObjectOptics();
		labObj.gmeObj = base.gameObject;
		// ObjNameNO is post-incremented, so the name uses the old counter and showName the new
		// one; with the counter at 3, the name ends in 3 and showName in 4 + iNameAdd.
		base.gameObject.name = DyyVDbaRvM1YfIq9il.KX0HrYNeb(15724) + Lab3D.ObjNameNO++;
		labObj.name = base.gameObject.name;
		int iNameAdd = 0;
		labObj.showName = DyyVDbaRvM1YfIq9il.KX0HrYNeb(15752) + (Lab3D.ObjNameNO + iNameAdd);
		// Each time a clash is found, the suffix is bumped and the scan restarts from 0, so the
		// final showName has been checked against every entry; the loop ends only after a full
		// pass finds no match.
		int i = 0;
		while (i < Lab3D.labObjs.Count)
		{
			if (Lab3D.labObjs[i] != labObj && labObj.showName == Lab3D.labObjs[i].showName)
			{
				iNameAdd++;
				labObj.showName = DyyVDbaRvM1YfIq9il.KX0HrYNeb(15752) + (Lab3D.ObjNameNO + iNameAdd);
				i = 0;
			}
			else
			{
				i++;
			}
		}
		labObj.parentName = "";
		labObj.prefabName = DyyVDbaRvM1YfIq9il.KX0HrYNeb(15762);
		labObj.type = DyyVDbaRvM1YfIq9il.KX0HrYNeb(15804);
		labObj.iSelectOrder = 1;
		labObj.position0 = base.transform.position;
		labObj.eulerAngles0 = base.transform.eulerAngles;
		labObj.scale0 = base.transform.localScale;
		labObj.isCastShadows = true;
		labObj.isRigidbody = false;
		// Orthographic branch: the limit types are set to 0, Side_2D replaces Side, and Bei's
		// alpha matches its grey level so it renders translucent; the perspective branch uses
		// limit type 2 and opaque alpha.
		if (UnityEngine.Camera.main.orthographic)
		{
			labObj.limitPXType = 0;
			labObj.limitPYType = 0;
			labObj.limitPZType = 0;
			Is3D = true;
			Side.SetActive(false);
			Side_2D.SetActive(true);
			Bei.GetComponent<MeshRenderer>().material.color = new Color(0.39215687f, 0.39215687f, 0.39215687f, 0.39215687f);
		}
		else
		{
			labObj.limitPXType = 2;
			labObj.limitPYType = 2;
			labObj.limitPZType = 2;
			Is2D = true;
			Side.SetActive(true);
			Side_2D.SetActive(false);
			Bei.GetComponent<MeshRenderer>().material.color = new Color(0.39215687f, 0.39215687f, 0.39215687f, 1f);
		}
		// The allowed position box is the desktop bounds inset by fixed margins on each axis, with
		// a larger inset at the bottom of y.
		labObj.limitMinPosition = new Vector3(Lab3D.labScene.desktopMin.x + 1f, Lab3D.labScene.desktopMin.y + 2.1058f, Lab3D.labScene.desktopMin.z + 1.25f);
		labObj.limitMaxPosition = new Vector3(Lab3D.labScene.desktopMax.x - 1f, Lab3D.labScene.desktopMax.y - 1f, Lab3D.labScene.desktopMax.z - 1.25f);
		labObj.limitEXType = 0;
		labObj.limitEYType = 0;
		labObj.limitEZType = 0;
		// The list indices are fixed by position and read elsewhere: optVector3Dates[0] is QLZX's
		// local position, floatDates[0] is the radius ×100 (20 gives 0.2), and optBoolDates[0..2]
		// control QLZX, F and ZhuZhou visibility.
		labObj.optVector3Dates.Add(QLZX.transform.localPosition);
		labObj.floatDates.Add(20f);
		labObj.optBoolDates.Add(true);
		labObj.optBoolDates.Add(true);
		labObj.optBoolDates.Add(true);
		// Snapshot of the starting transform; DealObjDatasInUpdate_RuningAndPause refreshes these
		// same fields every frame.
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
		// strMenu and iMenuState are sized to match iCount, which is 2.
		labObj.labMenu = new LabMenu();
		labObj.labMenu.menuPosition = new Vector3(0f, 0f, 0f);
		labObj.labMenu.iCount = 2;
		labObj.labMenu.strMenu = new string[2];
		labObj.labMenu.iMenuState = new int[2];
		labObj.labMenu.isShowing = false;
		labObj.labMenu.strMenu[0] = DyyVDbaRvM1YfIq9il.KX0HrYNeb(14744);
		labObj.labMenu.iMenuState[0] = 2;
		labObj.labMenu.strMenu[1] = DyyVDbaRvM1YfIq9il.KX0HrYNeb(14834);
		labObj.labMenu.iMenuState[1] = 2;
		labObj.settingDialogName = DyyVDbaRvM1YfIq9il.KX0HrYNeb(14922);
		// The record is added only after every field is filled, which is also why the name scan
		// above never meets labObj itself.
		Lab3D.labObjs.Add(labObj);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void Start()
	{
		// Converts the stored value back to world units: 20 / 100 = 0.2.
		dis_QuMian = labObj.floatDates[0] / 100f;
		QLZX.transform.localPosition = labObj.optVector3Dates[0];
		// Must run before the BL entries, because it copies x0..rz0 into x..rz, which the entries
		// below read.
		PreparObjDatasForRun();
		// Six entries are added in a fixed order, x, y, z, rx, ry, rz, each named from showName
		// plus a suffix, with the current value equal to the initial value.
		LabProgram.BL bL = new LabProgram.BL();
		bL.name = labObj.showName + DyyVDbaRvM1YfIq9il.KX0HrYNeb(15052);
		bL.strType = "";
		bL.strNote = DyyVDbaRvM1YfIq9il.KX0HrYNeb(15060);
		bL.strInitValue = labObj.x.ToString();
		bL.strValue = bL.strInitValue;
		LabProgram.BLs.Add(bL);
		bL = new LabProgram.BL();
		bL.name = labObj.showName + DyyVDbaRvM1YfIq9il.KX0HrYNeb(15074);
		bL.strType = "";
		bL.strNote = DyyVDbaRvM1YfIq9il.KX0HrYNeb(15082);
		bL.strInitValue = labObj.y.ToString();
		bL.strValue = bL.strInitValue;
		LabProgram.BLs.Add(bL);
		bL = new LabProgram.BL();
		bL.name = labObj.showName + DyyVDbaRvM1YfIq9il.KX0HrYNeb(15096);
		bL.strType = "";
		bL.strNote = DyyVDbaRvM1YfIq9il.KX0HrYNeb(15104);
		bL.strInitValue = labObj.z.ToString();
		bL.strValue = bL.strInitValue;
		LabProgram.BLs.Add(bL);
		bL = new LabProgram.BL();
		bL.name = labObj.showName + DyyVDbaRvM1YfIq9il.KX0HrYNeb(15118);
		bL.strType = "";
		bL.strNote = DyyVDbaRvM1YfIq9il.KX0HrYNeb(15134);
		bL.strInitValue = labObj.rx.ToString();
		bL.strValue = bL.strInitValue;
		LabProgram.BLs.Add(bL);
		bL = new LabProgram.BL();
		bL.name = labObj.showName + DyyVDbaRvM1YfIq9il.KX0HrYNeb(15150);
		bL.strType = "";
		bL.strNote = DyyVDbaRvM1YfIq9il.KX0HrYNeb(15166);
		bL.strInitValue = labObj.ry.ToString();
		bL.strValue = bL.strInitValue;
		LabProgram.BLs.Add(bL);
		bL = new LabProgram.BL();
		bL.name = labObj.showName + DyyVDbaRvM1YfIq9il.KX0HrYNeb(15182);
		bL.strType = "";
		bL.strNote = DyyVDbaRvM1YfIq9il.KX0HrYNeb(15198);
		bL.strInitValue = labObj.rz.ToString();
		bL.strValue = bL.strInitValue;
		LabProgram.BLs.Add(bL);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void Update()
	{
		// Runs before the mode switch and before FixPosition, so both work from this frame's
		// transform.
		DealObjDatasInUpdate_RuningAndPause();
		// Awake arms the latch for the mode the camera is not in; after that
		// each branch arms the other.
		if (!UnityEngine.Camera.main.orthographic && Is3D)
		{
			labObj.limitPXType = 2;
			labObj.limitPYType = 2;
			labObj.limitPZType = 2;
			Is3D = false;
			Is2D = true;
			Side.SetActive(true);
			Side_2D.SetActive(false);
			Bei.GetComponent<MeshRenderer>().material.color = new Color(0.39215687f, 0.39215687f, 0.39215687f, 1f);
		}
		else if (UnityEngine.Camera.main.orthographic && Is2D)
		{
			labObj.limitPXType = 0;
			labObj.limitPYType = 0;
			labObj.limitPZType = 0;
			Is3D = true;
			Is2D = false;
			Side.SetActive(false);
			Side_2D.SetActive(true);
			Bei.GetComponent<MeshRenderer>().material.color = new Color(0.39215687f, 0.39215687f, 0.39215687f, 0.39215687f);
		}
		// Called after any mode switch, so newly set limit types take effect in the same frame.
		Lab3D.FixPosition(labObj);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void LateUpdate()
	{
		// A press only starts the drag; the shape keeps updating until a release is seen below.
		if (ShowLine.TriggerPressedThisFrame && ShowLine.UseObj == QLZX)
		{
			ScaleBool = true;
		}
		if (!ScaleBool)
		{
			return;
		}
		// On release, the handle's controller is turned off and its local position is saved to
		// optVector3Dates[0], where Start reads it back.
		if (UnityEngine.Input.GetMouseButtonUp(0))
		{
			QLZX.GetComponent<TCControler>().enabled = false;
			labObj.optVector3Dates[0] = QLZX.transform.localPosition;
			ScaleBool = false;
		}
		else if (CameraMain_S.IsVR && ShowLine.TriggerReleasedThisFrame)
		{
			QLZX.GetComponent<TCControler>().enabled = false;
			labObj.optVector3Dates[0] = QLZX.transform.localPosition;
			ScaleBool = false;
		}
		// Also runs on the release frame, so the final mesh matches the saved handle position.
		SetMesh();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public virtual void PreparObjDatasForRun()
	{
		// Copies the stored start values into the live values and applies them to the transform;
		// ApplyPropertyPanel relies on this to show panel edits at once.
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
		// labObj stores localScale.y in dWidth0 and .z in dHeight0, and this line writes dWidth
		// into y and dHeight into z, so the scale keeps its axes on each round trip.
		base.gameObject.transform.localScale = new Vector3((float)labObj.dLength, (float)labObj.dWidth, (float)labObj.dHeight);
		// Visibility follows optBoolDates by index: 0 controls QLZX, 1 controls F, 2 controls
		// ZhuZhou.
		QLZX.SetActive(labObj.optBoolDates[0]);
		F.SetActive(labObj.optBoolDates[1]);
		ZhuZhou.SetActive(labObj.optBoolDates[2]);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public virtual void DealObjDatasInUpdate_RuningAndPause()
	{
		// Writes the same nine fields that Awake set, from the live transform, so
		// PreparObjDatasForRun restores the latest pose.
		labObj.x0 = base.gameObject.transform.position.x;
		labObj.y0 = base.gameObject.transform.position.y;
		labObj.z0 = base.gameObject.transform.position.z;
		labObj.rx0 = base.gameObject.transform.eulerAngles.x;
		labObj.ry0 = base.gameObject.transform.eulerAngles.y;
		labObj.rz0 = base.gameObject.transform.eulerAngles.z;
		labObj.dLength0 = base.gameObject.transform.localScale.x;
		labObj.dWidth0 = base.gameObject.transform.localScale.y;
		labObj.dHeight0 = base.gameObject.transform.localScale.z;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void SetPropertyPanel()
	{
		// Entry order is a contract with ApplyPropertyPanel: 0 header, 1 name, 2 bool0, 3 header,
		// 4 bool1, 5 header, 6 bool2, 7 separator, 8 header, 9–11 x/y/z, 12 header, 13–15
		// rx/ry/rz.
		Lab3D.propertySets.Clear();
		Lab3D.rectPropertyRect = new Rect(0f, 0f, 450f, 256f);
		Lab3D.PropertyContentHeight = 200f;
		Lab3D.isPropertySetsFormHasInitButton = false;
		Lab3D.isPropertySetsFormHasBLButton = false;

		PropertySet propertySet = new PropertySet();
		propertySet.strName = "";
		propertySet.strCenter = DyyVDbaRvM1YfIq9il.KX0HrYNeb(15326);
		propertySet.strType = DyyVDbaRvM1YfIq9il.KX0HrYNeb(6400);
		Lab3D.propertySets.Add(propertySet);

		propertySet = new PropertySet();
		propertySet.strName = DyyVDbaRvM1YfIq9il.KX0HrYNeb(15346);
		propertySet.strEnd = "";
		propertySet.strType = DyyVDbaRvM1YfIq9il.KX0HrYNeb(8154);
		propertySet.strPlaceholder = "";
		propertySet.strProperty = labObj.showName;
		propertySet.isStrCannotEmpty = true;
		propertySet.isNameOrder = true;
		Lab3D.propertySets.Add(propertySet);

		propertySet = new PropertySet();
		propertySet.strName = DyyVDbaRvM1YfIq9il.KX0HrYNeb(15828);
		propertySet.strEnd = "";
		propertySet.strType = DyyVDbaRvM1YfIq9il.KX0HrYNeb(8210);
		propertySet.bProperty = labObj.optBoolDates[0];
		Lab3D.propertySets.Add(propertySet);

		propertySet = new PropertySet();
		propertySet.strName = DyyVDbaRvM1YfIq9il.KX0HrYNeb(15848);
		propertySet.strCenter = DyyVDbaRvM1YfIq9il.KX0HrYNeb(15862);
		propertySet.strType = DyyVDbaRvM1YfIq9il.KX0HrYNeb(6400);
		Lab3D.propertySets.Add(propertySet);

		propertySet = new PropertySet();
		propertySet.strName = DyyVDbaRvM1YfIq9il.KX0HrYNeb(15874);
		propertySet.strEnd = "";
		propertySet.strType = DyyVDbaRvM1YfIq9il.KX0HrYNeb(8210);
		propertySet.bProperty = labObj.optBoolDates[1];
		Lab3D.propertySets.Add(propertySet);

		propertySet = new PropertySet();
		propertySet.strName = DyyVDbaRvM1YfIq9il.KX0HrYNeb(15890);
		propertySet.strCenter = DyyVDbaRvM1YfIq9il.KX0HrYNeb(15900);
		propertySet.strType = DyyVDbaRvM1YfIq9il.KX0HrYNeb(6400);
		Lab3D.propertySets.Add(propertySet);

		propertySet = new PropertySet();
		propertySet.strName = DyyVDbaRvM1YfIq9il.KX0HrYNeb(15912);
		propertySet.strEnd = "";
		propertySet.strType = DyyVDbaRvM1YfIq9il.KX0HrYNeb(8210);
		propertySet.bProperty = labObj.optBoolDates[2];
		Lab3D.propertySets.Add(propertySet);

		propertySet = new PropertySet();
		propertySet.strType = DyyVDbaRvM1YfIq9il.KX0HrYNeb(8140);
		Lab3D.propertySets.Add(propertySet);

		propertySet = new PropertySet();
		propertySet.strName = "";
		propertySet.strCenter = DyyVDbaRvM1YfIq9il.KX0HrYNeb(15440);
		propertySet.strType = DyyVDbaRvM1YfIq9il.KX0HrYNeb(6400);
		Lab3D.propertySets.Add(propertySet);

		propertySet = new PropertySet();
		propertySet.strName = DyyVDbaRvM1YfIq9il.KX0HrYNeb(15460);
		propertySet.strEnd = DyyVDbaRvM1YfIq9il.KX0HrYNeb(15476);
		propertySet.strType = DyyVDbaRvM1YfIq9il.KX0HrYNeb(8184);
		propertySet.strPlaceholder = "";
		// Formatting with strNumberRule and parsing back rounds the shown value to the display
		// format; the position ranges are inclusive, x −1..1, y 0..1 and z −0.75..0.75.
		propertySet.dProperty = double.Parse(labObj.x0.ToString(Lab3D.strNumberRule));
		propertySet.isStrCannotEmpty = true;
		propertySet.isdMinMax = true;
		propertySet.dmin = -1.0;
		propertySet.isdminInclude = true;
		propertySet.dmax = 1.0;
		propertySet.isdmaxInclude = true;
		Lab3D.propertySets.Add(propertySet);

		propertySet = new PropertySet();
		propertySet.strName = DyyVDbaRvM1YfIq9il.KX0HrYNeb(15482);
		propertySet.strEnd = DyyVDbaRvM1YfIq9il.KX0HrYNeb(15476);
		propertySet.strType = DyyVDbaRvM1YfIq9il.KX0HrYNeb(8184);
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
		propertySet.strName = DyyVDbaRvM1YfIq9il.KX0HrYNeb(15498);
		propertySet.strEnd = DyyVDbaRvM1YfIq9il.KX0HrYNeb(15476);
		propertySet.strType = DyyVDbaRvM1YfIq9il.KX0HrYNeb(8184);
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
		propertySet.strCenter = DyyVDbaRvM1YfIq9il.KX0HrYNeb(15514);
		propertySet.strType = DyyVDbaRvM1YfIq9il.KX0HrYNeb(6400);
		Lab3D.propertySets.Add(propertySet);

		propertySet = new PropertySet();
		propertySet.strName = DyyVDbaRvM1YfIq9il.KX0HrYNeb(15534);
		propertySet.strEnd = DyyVDbaRvM1YfIq9il.KX0HrYNeb(15548);
		propertySet.strType = DyyVDbaRvM1YfIq9il.KX0HrYNeb(8184);
		propertySet.strPlaceholder = "";
		propertySet.dProperty = double.Parse(labObj.rx0.ToString(Lab3D.strNumberRule));
		propertySet.isStrCannotEmpty = true;
		propertySet.isdMinMax = true;
		// All three rotation fields accept −360..360 inclusive.
		propertySet.dmin = -360.0;
		propertySet.isdminInclude = true;
		propertySet.dmax = 360.0;
		propertySet.isdmaxInclude = true;
		Lab3D.propertySets.Add(propertySet);

		propertySet = new PropertySet();
		propertySet.strName = DyyVDbaRvM1YfIq9il.KX0HrYNeb(15554);
		propertySet.strEnd = DyyVDbaRvM1YfIq9il.KX0HrYNeb(15548);
		propertySet.strType = DyyVDbaRvM1YfIq9il.KX0HrYNeb(8184);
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
		propertySet.strName = DyyVDbaRvM1YfIq9il.KX0HrYNeb(15568);
		propertySet.strEnd = DyyVDbaRvM1YfIq9il.KX0HrYNeb(15548);
		propertySet.strType = DyyVDbaRvM1YfIq9il.KX0HrYNeb(8184);
		propertySet.strPlaceholder = "";
		propertySet.dProperty = double.Parse(labObj.rz0.ToString(Lab3D.strNumberRule));
		propertySet.isStrCannotEmpty = true;
		propertySet.isdMinMax = true;
		propertySet.dmin = -360.0;
		propertySet.isdminInclude = true;
		propertySet.dmax = 360.0;
		propertySet.isdmaxInclude = true;
		Lab3D.propertySets.Add(propertySet);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void ApplyPropertyPanel()
	{
		// Header entries are skipped with a bare i++, so the indices read are 1, 2, 4, 6, 9–11 and
		// 13–15, matching the order SetPropertyPanel built; adding a panel entry means changing
		// both methods.
		int i = 0;
		i++;
		labObj.showName = Lab3D.propertySets[i++].strProperty;
		labObj.optBoolDates[0] = Lab3D.propertySets[i++].bProperty;
		i++;
		labObj.optBoolDates[1] = Lab3D.propertySets[i++].bProperty;
		i++;
		labObj.optBoolDates[2] = Lab3D.propertySets[i++].bProperty;
		i++;
		i++;
		labObj.x0 = Lab3D.propertySets[i++].dProperty;
		labObj.y0 = Lab3D.propertySets[i++].dProperty;
		labObj.z0 = Lab3D.propertySets[i++].dProperty;
		i++;
		labObj.rx0 = Lab3D.propertySets[i++].dProperty;
		labObj.ry0 = Lab3D.propertySets[i++].dProperty;
		labObj.rz0 = Lab3D.propertySets[i++].dProperty;
		// Pushes the edited start values straight onto the transform and the child visibility.
		PreparObjDatasForRun();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void SetMesh()
	{
		// The radius is the distance from QLZX to vertex 0 in world space, stored ×100 so it
		// matches Start's /100.
		dis_QuMian = Vector3.Distance(QLZX.transform.position, Jing_q.transform.TransformPoint(vertices_QuMian[0]));
		labObj.floatDates[0] = dis_QuMian * 100f;
		// Each vertex left of the threshold is moved along the ray from QLZX through its world
		// position until it lies dis_QuMian from QLZX, placing it on a sphere around the handle.
		// With QLZX at the origin, a vertex at (0.3,0.4,0) and a radius of 0.2, the direction
		// (0.6,0.8,0) gives (0.12,0.16,0). A vertex sitting exactly on QLZX has a zero normalized
		// direction and collapses onto QLZX.
		for (int i = 0; i < vertices_QuMian.Length; i++)
		{
			if (vertices_QuMian[i].x < Jing_q.transform.InverseTransformPoint(point_QuMian.transform.position).x)
			{
				XL_QuMian = Jing_q.transform.TransformPoint(vertices_QuMian[i]) - QLZX.transform.position;
				vertices_QuMian[i] = Jing_q.transform.InverseTransformPoint(QLZX.transform.position + XL_QuMian.normalized * dis_QuMian);
			}
		}
		// The edited array must be assigned back because the cached array is separate from the
		// mesh. The collider's sharedMesh is reassigned and the collider toggled so it rebuilds
		// from the new vertices.
		mesh_QuMian.vertices = vertices_QuMian;
		Jing_q.GetComponent<MeshCollider>().sharedMesh = mesh_QuMian;
		Jing_q.GetComponent<MeshCollider>().enabled = false;
		Jing_q.GetComponent<MeshCollider>().enabled = true;
		// Bei uses its own radius from its vertex 0, so the two meshes can sit at different
		// distances from the handle.
		dis_Bei = Vector3.Distance(QLZX.transform.position, Bei.transform.TransformPoint(vertices_Bei[0]));
		for (int i = 0; i < vertices_Bei.Length; i++)
		{
			if (vertices_Bei[i].x < Bei.transform.InverseTransformPoint(point_Bei.transform.position).x)
			{
				XL_Bei = Bei.transform.TransformPoint(vertices_Bei[i]) - QLZX.transform.position;
				vertices_Bei[i] = Bei.transform.InverseTransformPoint(QLZX.transform.position + XL_Bei.normalized * dis_Bei);
			}
		}
		mesh_Bei.vertices = vertices_Bei;
		Bei.GetComponent<MeshCollider>().sharedMesh = mesh_Bei;
		Bei.GetComponent<MeshCollider>().enabled = false;
		Bei.GetComponent<MeshCollider>().enabled = true;
		// F is placed on QLZX's right axis at half the curved-mesh radius; a radius of 0.2 puts F
		// 0.1 from the handle.
		F.transform.position = QLZX.transform.position + QLZX.transform.right.normalized * (dis_QuMian / 2f);
	}
}
