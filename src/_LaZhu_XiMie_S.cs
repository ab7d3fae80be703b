/*
 * Registers its GameObject as a lab object in the shared Lab3D.labObjs list, gives it a unique
 * display name, and exposes its position and rotation as six program variables and as an editable
 * property panel. Awake builds the LabObjectOptics record from the current transform. Start pushes
 * the stored start values back onto the transform and adds the variables. Update copies the live
 * transform into those start values every frame, then applies position limits that depend on the
 * camera. SetPropertyPanel and ApplyPropertyPanel share a fixed row layout in Lab3D.propertySets,
 * and applying the panel writes the edits back through PreparObjDatasForRun.
 */
using System.Runtime.CompilerServices;
using UnityEngine;

public class _LaZhu_XiMie_S : MonoBehaviour
{
	/// <summary>
	/// Is2D and Is3D are set as a pair, one true and one false, and record which camera mode Update
	/// should react to next; they are only set in Awake and Update.
	/// </summary>
	private bool Is2D;

	private bool Is3D;

	/// <summary>
	/// The record shared with the rest of the lab; it is created in Awake and added to
	/// Lab3D.labObjs, so every later method assumes Awake has already run.
	/// </summary>
	private LabObjectOptics labObj;

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void Awake()
	{
		labObj = new LabObjectOptics();
		labObj.gmeObj = base.gameObject;
		// The post-increment uses the current counter for the GameObject name and advances it, so
		// the display name below starts from the new value; with ObjNameNO at 5, the object name
		// ends in 5 and the first display-name candidate ends in 6.
		base.gameObject.name = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(23906) + Lab3D.ObjNameNO++;
		labObj.name = base.gameObject.name;
		int nameOffset = 0;
		labObj.showName = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(23936) + (Lab3D.ObjNameNO + nameOffset);
		// Search for a display name no other registered object uses; on a clash the suffix moves
		// up by one and the scan restarts from index 0, so the loop ends only after a full pass
		// finds no match.
		int index = 0;
		while (index < Lab3D.labObjs.Count)
		{
			if (Lab3D.labObjs[index] != labObj && labObj.showName == Lab3D.labObjs[index].showName)
			{
				nameOffset++;
				labObj.showName = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(23936) + (Lab3D.ObjNameNO + nameOffset);
				// Restarting is needed because the new suffix might clash with an entry earlier in
				// the list that was already passed.
				index = 0;
				continue;
			}
			index++;
		}
		labObj.parentName = "";
		labObj.prefabName = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(23948);
		labObj.type = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(23992);
		labObj.iSelectOrder = 0;
		// The transform at load time becomes the object's saved start pose; the same values are
		// copied again into the separate x0..dHeight0 fields below.
		labObj.position0 = base.transform.position;
		labObj.eulerAngles0 = base.transform.eulerAngles;
		labObj.scale0 = base.transform.localScale;
		labObj.isCastShadows = true;
		labObj.isRigidbody = false;
		// Limit types 0 are used when the main camera is orthographic and 2 when it uses
		// perspective; Update switches them again whenever the camera mode changes later.
		if (UnityEngine.Camera.main.orthographic)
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
		// The allowed box is the desk bounds shrunk by 1 on x, by 2 below and 1 above on y, and by
		// 1.25 on z; with desktopMin.x of -3 and desktopMax.x of 3 the x range is -2 to 2.
		labObj.limitMinPosition = new Vector3(Lab3D.labScene.desktopMin.x + 1f, Lab3D.labScene.desktopMin.y + 2f, Lab3D.labScene.desktopMin.z + 1.25f);
		labObj.limitMaxPosition = new Vector3(Lab3D.labScene.desktopMax.x - 1f, Lab3D.labScene.desktopMax.y - 1f, Lab3D.labScene.desktopMax.z - 1.25f);
		labObj.limitEXType = 0;
		labObj.limitEYType = 0;
		labObj.limitEZType = 0;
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
		// A two-entry context menu; iCount, strMenu and iMenuState must stay the same length, and
		// both entries start in state 2.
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
		// The record is registered only after all of its fields are filled, so other code scanning
		// labObjs never sees a half-built entry.
		Lab3D.labObjs.Add(labObj);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void Start()
	{
		// The transform is reset from the start values first, so x, y, z, rx, ry and rz hold those
		// values when they become the variables' initial values below.
		PreparObjDatasForRun();
		// Adds six program variables, one per position axis and one per rotation axis, each named
		// from the display name plus a suffix; the current value starts equal to the initial
		// value.
		LabProgram.BL bl = new LabProgram.BL();
		bl.name = labObj.showName + vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(15052);
		bl.strType = "";
		bl.strNote = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(15060);
		bl.strInitValue = labObj.x.ToString();
		bl.strValue = bl.strInitValue;
		LabProgram.BLs.Add(bl);
		bl = new LabProgram.BL();
		bl.name = labObj.showName + vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(15074);
		bl.strType = "";
		bl.strNote = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(15082);
		bl.strInitValue = labObj.y.ToString();
		bl.strValue = bl.strInitValue;
		LabProgram.BLs.Add(bl);
		bl = new LabProgram.BL();
		bl.name = labObj.showName + vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(15096);
		bl.strType = "";
		bl.strNote = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(15104);
		bl.strInitValue = labObj.z.ToString();
		bl.strValue = bl.strInitValue;
		LabProgram.BLs.Add(bl);
		bl = new LabProgram.BL();
		bl.name = labObj.showName + vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(15118);
		bl.strType = "";
		bl.strNote = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(15134);
		bl.strInitValue = labObj.rx.ToString();
		bl.strValue = bl.strInitValue;
		LabProgram.BLs.Add(bl);
		bl = new LabProgram.BL();
		bl.name = labObj.showName + vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(15150);
		bl.strType = "";
		bl.strNote = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(15166);
		bl.strInitValue = labObj.ry.ToString();
		bl.strValue = bl.strInitValue;
		LabProgram.BLs.Add(bl);
		bl = new LabProgram.BL();
		bl.name = labObj.showName + vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(15182);
		bl.strType = "";
		bl.strNote = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(15198);
		bl.strInitValue = labObj.rz.ToString();
		bl.strValue = bl.strInitValue;
		LabProgram.BLs.Add(bl);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void Update()
	{
		// Runs first so the start values follow any move or rotation made by the user this frame;
		// scale is not copied back here.
		DealObjDatasInUpdate_RuningAndPause();
		// Awake sets Is2D or Is3D to match the starting camera, so the branch for the other mode is armed.
		// After a branch runs, the flags flip so it fires once per camera change, not every frame.
		if (!UnityEngine.Camera.main.orthographic && Is3D)
		{
			labObj.limitPXType = 2;
			labObj.limitPYType = 2;
			labObj.limitPZType = 2;
			Is3D = false;
			Is2D = true;
		}
		else if (UnityEngine.Camera.main.orthographic && Is2D)
		{
			labObj.limitPXType = 0;
			labObj.limitPYType = 0;
			labObj.limitPZType = 0;
			Is3D = true;
			Is2D = false;
		}
		// These run after the camera-mode check, so they see the limit types set in this same
		// frame.
		Lab3D.FixPosition(labObj);
		Lab3D.FixVelocity(labObj);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public virtual void PreparObjDatasForRun()
	{
		// Copies every start value into its live field and then onto the transform, so the object
		// returns to its saved pose; ApplyPropertyPanel calls this to show edited values at once.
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
		// Width is placed in y and height in z, matching Awake, which stored scale.y as width and
		// scale.z as height.
		base.gameObject.transform.localScale = new Vector3((float)labObj.dLength, (float)labObj.dWidth, (float)labObj.dHeight);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public virtual void DealObjDatasInUpdate_RuningAndPause()
	{
		// Only position and rotation are copied back each frame; the size fields keep the values
		// read in Awake or set before.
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
		// Rebuilds the whole panel; the row order here must match the fixed indices read in
		// ApplyPropertyPanel.
		Lab3D.propertySets.Clear();
		Lab3D.rectPropertyRect = new Rect(0f, 0f, 450f, 356f);
		Lab3D.PropertyContentHeight = 300f;
		Lab3D.isPropertySetsFormHasInitButton = false;
		Lab3D.isPropertySetsFormHasBLButton = false;

		// Row 0 is a heading, row 1 is the editable display name, row 2 has only a type, and row 3
		// is a second heading.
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
		// Formatting with Lab3D.strNumberRule and parsing again rounds the value to the display
		// format before it is shown; rows 4 to 6 hold x, y and z with bounds of -1 to 1, 0 to 1
		// and -0.75 to 0.75, both ends included.
		propertySet.dProperty = double.Parse(labObj.x0.ToString(Lab3D.strNumberRule));
		propertySet.isStrCannotEmpty = true;
		propertySet.isdMinMax = true;
		propertySet.dmin = -1d;
		propertySet.isdminInclude = true;
		propertySet.dmax = 1d;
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
		propertySet.dmin = 0d;
		propertySet.isdminInclude = true;
		propertySet.dmax = 1d;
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

		// Row 7 is a heading, and rows 8 to 10 hold the three rotation angles, each bounded to
		// -360 through 360 inclusive.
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
		propertySet.dProperty = double.Parse(labObj.rx0.ToString(Lab3D.strNumberRule));
		propertySet.isStrCannotEmpty = true;
		propertySet.isdMinMax = true;
		propertySet.dmin = -360d;
		propertySet.isdminInclude = true;
		propertySet.dmax = 360d;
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
		propertySet.dmin = -360d;
		propertySet.isdminInclude = true;
		propertySet.dmax = 360d;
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
		propertySet.dmin = -360d;
		propertySet.isdminInclude = true;
		propertySet.dmax = 360d;
		propertySet.isdmaxInclude = true;
		Lab3D.propertySets.Add(propertySet);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void ApplyPropertyPanel()
	{
		// Reads the rows by position: skip the heading at 0, take the name at 1, skip rows 2 and
		// 3, take x, y and z from rows 4 to 6, skip row 7, and take the rotations from rows 8 to
		// 10.
		int index = 0;
		index++;
		labObj.showName = Lab3D.propertySets[index++].strProperty;
		index++;
		index++;
		labObj.x0 = Lab3D.propertySets[index++].dProperty;
		labObj.y0 = Lab3D.propertySets[index++].dProperty;
		labObj.z0 = Lab3D.propertySets[index++].dProperty;
		index++;
		labObj.rx0 = Lab3D.propertySets[index++].dProperty;
		labObj.ry0 = Lab3D.propertySets[index++].dProperty;
		labObj.rz0 = Lab3D.propertySets[index++].dProperty;
		// Pushes the edited start values onto the transform right away; the Update on the next
		// frame then copies that same pose back into the start fields.
		PreparObjDatasForRun();
	}
}
