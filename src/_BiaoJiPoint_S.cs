/*
 * Registers a text marker point as a lab object and keeps it in step with the scene. Awake builds
 * a LabObjectOptics record with a two-entry menu, a unique display name, a snapshot of the
 * transform as initial values and position limits, then adds it to Lab3D.labObjs. Start writes
 * those initial values back to the transform and publishes six program variables for position and
 * rotation. Every frame the transform is copied into the initial fields, the limit types follow
 * the main camera's projection, and Lab3D.FixPosition and Lab3D.FixVelocity are run.
 * SetPropertyPanel and ApplyPropertyPanel depend on the same fixed row order in
 * Lab3D.propertySets.
 */
using UnityEngine;
using UnityEngine.UI;

public class _BiaoJiPoint_S : MonoBehaviour
{
	TextMesh BiaoJiText = null;
	/// <summary>
	/// Is3D holds Camera.main.orthographic as last seen and Is2D its negation; Update compares them
	/// with the current camera so it acts only on a change.
	/// </summary>
	bool Is2D, Is3D;

	/// <summary>
	/// Record shared through Lab3D.labObjs; the x0..rz0 fields hold initial values and x..rz the
	/// run values.
	/// </summary>
	LabObjectOptics labObj;

	void Awake()
	{
		this.labObj = new LabObjectOptics();

		labObj.labMenu = new LabMenu();
		// The count of 2 matches the length of both menu arrays filled below.
		labObj.labMenu.iCount = 2;
		labObj.labMenu.strMenu = new string[2];
		labObj.labMenu.strMenu[0] = "标记设置";
		labObj.labMenu.iMenuState = new int[2];
		labObj.labMenu.iMenuState[0] = 2;
		labObj.labMenu.strMenu[1] = "标记保存";
		labObj.labMenu.iMenuState[1] = 2;
		labObj.labMenu.isShowing = false;
		labObj.labMenu.menuPosition = new Vector3(0, 0, 0);

		labObj.isMenuEnable = true;

		labObj.settingDialogName = "BiaoJiDialog";

		labObj.iSelectOrder = 0;

		labObj.gmeObj = base.gameObject;
		// The post-increment names the object with the current counter, then advances it, so the
		// display name below starts one higher: with ObjNameNO 5 the object is 标记点5 and showName
		// starts as 标记点6.
		labObj.gmeObj.name = "标记点" + Lab3D.ObjNameNO++;
		labObj.name = gameObject.name;

		int ii = 0;
		labObj.showName = "标记点" + (Lab3D.ObjNameNO + ii);
		// On any clash ii grows and jj is set to -1 so the scan restarts at 0; with 标记点6 and 标记点7
		// taken, the name moves to 标记点7, then rescans and settles on 标记点8.
		for (int jj = 0; jj < Lab3D.labObjs.Count; jj++)
		{
			LabObject labObjExit = Lab3D.labObjs[jj];
			if (labObjExit == labObj)
			{
				continue;
			}
			if (labObj.showName == labObjExit.showName)
			{
				ii++;
				labObj.showName = "标记点" + (Lab3D.ObjNameNO + ii);
				jj = -1;
			}
		}

		labObj.type = "BiaoJi";
		labObj.parentName = "";
		labObj.prefabName = "BiaoJiPoint_S";

		// strDates[0] keeps the marker text; PreparObjDatasForRun writes it back to this TextMesh.
		this.BiaoJiText = Lab3D.GetChildGameObjectStartsWith(base.gameObject, "BiaoJiText_").GetComponent<TextMesh>();

		labObj.strDates.Add(this.BiaoJiText.text);
		labObj.x0 = base.gameObject.transform.position.x; labObj.y0 = base.gameObject.transform.position.y; labObj.z0 = base.gameObject.transform.position.z;
		labObj.rx0 = base.gameObject.transform.eulerAngles.x; labObj.ry0 = base.gameObject.transform.eulerAngles.y; labObj.rz0 = base.gameObject.transform.eulerAngles.z;
		// Scale is stored as length, width and height along x, y and z.
		labObj.dLength0 = base.gameObject.transform.localScale.x; labObj.dWidth0 = base.gameObject.transform.localScale.y; labObj.dHeight0 = base.gameObject.gameObject.transform.localScale.z;

		labObj.eulerAngles0 = base.transform.eulerAngles;
		labObj.position0 = base.transform.position;
		labObj.scale0 = base.transform.localScale;

		labObj.isRigidbody = false;
		labObj.isCastShadows = true;

		labObj.limitPXType = 0;
		labObj.limitPYType = 0;
		labObj.limitPZType = 0;
		// Limits are inset from the desktop bounds: 1 on each side in x, 2 at the bottom and 1 at
		// the top in y, and 1.25 on each side in z.
		labObj.limitMinPosition = new Vector3(Lab3D.labScene.desktopMin.x + 1.00f, Lab3D.labScene.desktopMin.y + 2.00f, Lab3D.labScene.desktopMin.z + 1.25f);
		labObj.limitMaxPosition = new Vector3(Lab3D.labScene.desktopMax.x - 1.00f, Lab3D.labScene.desktopMax.y - 1.00f, Lab3D.labScene.desktopMax.z - 1.25f);

		labObj.limitEXType = 0;
		labObj.limitEYType = 0;
		labObj.limitEZType = 0;

		// A perspective camera sets all three position limit types to 2; an orthographic one keeps
		// 0.
		if (!Camera.main.orthographic)
		{
			labObj.limitPXType = 2;
			labObj.limitPYType = 2;
			labObj.limitPZType = 2;
		}
		Is3D = Camera.main.orthographic; Is2D = !Camera.main.orthographic;

		// Registered last, after every field is set, so the name scan above runs before labObj is
		// in the list.
		Lab3D.labObjs.Add(labObj);
	}

	// Use this for initialization
	void Start ()
    {
		// Runs first so x..rz are filled from x0..rz0 before they are used as variable initial
		// values below.
		PreparObjDatasForRun();

		LabProgram.BL blNew;

		blNew = new LabProgram.BL();
		// Variable names are built from showName here; ApplyPropertyPanel changes showName but
		// does not rename these entries.
		blNew.name = labObj.showName + "_x0";
		blNew.strType = ""; blNew.strInitValue = labObj.x.ToString(); blNew.strValue = blNew.strInitValue; blNew.strNote = "x坐标";
		LabProgram.BLs.Add(blNew);
		blNew = new LabProgram.BL();
		blNew.name = labObj.showName + "_y0";
		blNew.strType = ""; blNew.strInitValue = labObj.y.ToString(); blNew.strValue = blNew.strInitValue; blNew.strNote = "y坐标";
		LabProgram.BLs.Add(blNew);
		blNew = new LabProgram.BL();
		blNew.name = labObj.showName + "_z0";
		blNew.strType = ""; blNew.strInitValue = labObj.z.ToString(); blNew.strValue = blNew.strInitValue; blNew.strNote = "z坐标";
		LabProgram.BLs.Add(blNew);
		blNew = new LabProgram.BL();
		blNew.name = labObj.showName + "_rx0";
		blNew.strType = ""; blNew.strInitValue = labObj.rx.ToString(); blNew.strValue = blNew.strInitValue; blNew.strNote = "围绕x轴旋转角度";
		LabProgram.BLs.Add(blNew);
		blNew = new LabProgram.BL();
		blNew.name = labObj.showName + "_ry0";
		blNew.strType = ""; blNew.strInitValue = labObj.ry.ToString(); blNew.strValue = blNew.strInitValue; blNew.strNote = "围绕y轴旋转角度";
		LabProgram.BLs.Add(blNew);
		blNew = new LabProgram.BL();
		blNew.name = labObj.showName + "_rz0";
		blNew.strType = ""; blNew.strInitValue = labObj.rz.ToString(); blNew.strValue = blNew.strInitValue; blNew.strNote = "围绕z轴旋转角度";
		LabProgram.BLs.Add(blNew);
	}

	// Update is called once per frame
	void Update ()
    {
		// Copies the transform into x0..rz0 first, so any movement made during the frame becomes
		// the new initial position and rotation.
		DealObjDatasInUpdate_RuningAndPause();

		// Switches the limit types only on a change of projection: going from orthographic to
		// perspective while Is3D is true sets them to 2 and flips both flags, so the next frame
		// does nothing.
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

		// Runs after the limit types for this frame are settled.
		Lab3D.FixPosition(labObj);
		Lab3D.FixVelocity(labObj);
	}

	/// <summary>
	/// Copies initial values into run values, then applies them to the transform, casting double to
	/// float, and restores the marker text; Start and ApplyPropertyPanel both call it.
	/// </summary>
	public virtual void PreparObjDatasForRun()
    {
		labObj.x = labObj.x0; labObj.y = labObj.y0; labObj.z = labObj.z0;
		labObj.rx = labObj.rx0; labObj.ry = labObj.ry0; labObj.rz = labObj.rz0;
		labObj.dLength = labObj.dLength0; labObj.dWidth = labObj.dWidth0; labObj.dHeight = labObj.dHeight0;

		base.gameObject.transform.position = new Vector3((float)labObj.x, (float)labObj.y, (float)labObj.z);
		base.gameObject.transform.eulerAngles = new Vector3((float)labObj.rx, (float)labObj.ry, (float)labObj.rz);
		base.gameObject.transform.localScale = new Vector3((float)labObj.dLength, (float)labObj.dWidth, (float)labObj.dHeight);

		this.BiaoJiText.text = labObj.strDates[0];
	}

	public virtual void DealObjDatasInUpdate_RuningAndPause()
	{
		// Scale is not copied back, so dLength0, dWidth0 and dHeight0 keep their Awake values
		// unless changed elsewhere.
		labObj.x0 = base.gameObject.transform.position.x; labObj.y0 = base.gameObject.transform.position.y; labObj.z0 = base.gameObject.transform.position.z;
		labObj.rx0 = base.gameObject.transform.eulerAngles.x; labObj.ry0 = base.gameObject.transform.eulerAngles.y; labObj.rz0 = base.gameObject.transform.eulerAngles.z;
	}

	/// <summary>
	/// Fills the property rows in a fixed order: 0 header, 1 name, 2 content, 3 to 7 blanks, 8
	/// header, 9 to 11 coordinates, 12 header, 13 to 15 angles. ApplyPropertyPanel reads them by
	/// these indices, so rows must be added, removed or moved in both methods together.
	/// </summary>
	void SetPropertyPanel()
    {
		// Clearing first keeps the indices starting at 0 for this object.
		Lab3D.propertySets.Clear();

		Lab3D.rectPropertyRect = new Rect(0, 0, 450, 256);

		Lab3D.PropertyContentHeight = 200;

		Lab3D.isPropertySetsFormHasInitButton = false;
		Lab3D.isPropertySetsFormHasBLButton = false;

		{
			PropertySet propertySet;

			propertySet = new PropertySet();
			propertySet.strName = "";
			propertySet.strCenter = "名称";
			propertySet.strType = "center";
			Lab3D.propertySets.Add(propertySet);

			propertySet = new PropertySet();
			propertySet.strName = "名称";
			propertySet.strEnd = "";
			propertySet.strType = "string";
			propertySet.strPlaceholder = "";
			propertySet.strProperty = labObj.showName;
			propertySet.isStrCannotEmpty = true;
			propertySet.isNameOrder = true;
			Lab3D.propertySets.Add(propertySet);

			propertySet = new PropertySet();
			propertySet.strName = "内容";
			propertySet.strEnd = "";
			propertySet.strType = "string";
			propertySet.strPlaceholder = "";
			propertySet.strProperty = labObj.strDates[0];
			propertySet.isStrCannotEmpty = true;
			propertySet.isNameOrder = true;
			Lab3D.propertySets.Add(propertySet);

			propertySet = new PropertySet();
			propertySet.strType = "blank";
			Lab3D.propertySets.Add(propertySet);

			propertySet = new PropertySet();
			propertySet.strType = "blank";
			Lab3D.propertySets.Add(propertySet);

			propertySet = new PropertySet();
			propertySet.strType = "blank";
			Lab3D.propertySets.Add(propertySet);

			propertySet = new PropertySet();
			propertySet.strType = "blank";
			Lab3D.propertySets.Add(propertySet);

			propertySet = new PropertySet();
			propertySet.strType = "blank";
			Lab3D.propertySets.Add(propertySet);

			propertySet = new PropertySet();
			propertySet.strName = "";
			propertySet.strCenter = "坐标";
			propertySet.strType = "center";
			Lab3D.propertySets.Add(propertySet);

			propertySet = new PropertySet();
			propertySet.strName = "x坐标";
			propertySet.strEnd = "m";
			propertySet.strType = "double";
			propertySet.strPlaceholder = "";
			// Formatting with Lab3D.strNumberRule and parsing back gives the panel the value at
			// that precision rather than the full double.
			propertySet.dProperty = double.Parse(labObj.x0.ToString(Lab3D.strNumberRule));
			propertySet.isStrCannotEmpty = true;
			propertySet.isdMinMax = true;
			// Coordinate bounds are inclusive: x from -1 to 1 here, y from 0 to 1 and z from -0.75
			// to 0.75 below.
			propertySet.dmin = -1; propertySet.isdminInclude = true; propertySet.dmax = 1; propertySet.isdmaxInclude = true;
			Lab3D.propertySets.Add(propertySet);

			propertySet = new PropertySet();
			propertySet.strName = "y坐标";
			propertySet.strEnd = "m";
			propertySet.strType = "double";
			propertySet.strPlaceholder = "";
			propertySet.dProperty = double.Parse(labObj.y0.ToString(Lab3D.strNumberRule));
			propertySet.isStrCannotEmpty = true;
			propertySet.isdMinMax = true;
			propertySet.dmin = 0; propertySet.isdminInclude = true; propertySet.dmax = 1; propertySet.isdmaxInclude = true;
			Lab3D.propertySets.Add(propertySet);

			propertySet = new PropertySet();
			propertySet.strName = "z坐标";
			propertySet.strEnd = "m";
			propertySet.strType = "double";
			propertySet.strPlaceholder = "";
			propertySet.dProperty = double.Parse(labObj.z0.ToString(Lab3D.strNumberRule));
			propertySet.isStrCannotEmpty = true;
			propertySet.isdMinMax = true;
			propertySet.dmin = -0.75; propertySet.isdminInclude = true; propertySet.dmax = 0.75; propertySet.isdmaxInclude = true;
			Lab3D.propertySets.Add(propertySet);

			propertySet = new PropertySet();
			propertySet.strName = "";
			propertySet.strCenter = "角度";
			propertySet.strType = "center";
			Lab3D.propertySets.Add(propertySet);

			propertySet = new PropertySet();
			propertySet.strName = "x角度";
			propertySet.strEnd = "°";
			propertySet.strType = "double";
			propertySet.strPlaceholder = "";
			propertySet.dProperty = double.Parse(labObj.rx0.ToString(Lab3D.strNumberRule));
			propertySet.isStrCannotEmpty = true;
			propertySet.isdMinMax = true;
			// Each angle may range from -360 to 360 inclusive.
			propertySet.dmin = -360; propertySet.isdminInclude = true; propertySet.dmax = 360; propertySet.isdmaxInclude = true;
			Lab3D.propertySets.Add(propertySet);

			propertySet = new PropertySet();
			propertySet.strName = "y角度";
			propertySet.strEnd = "°";
			propertySet.strType = "double";
			propertySet.strPlaceholder = "";
			propertySet.dProperty = double.Parse(labObj.ry0.ToString(Lab3D.strNumberRule));
			propertySet.isStrCannotEmpty = true;
			propertySet.isdMinMax = true;
			propertySet.dmin = -360; propertySet.isdminInclude = true; propertySet.dmax = 360; propertySet.isdmaxInclude = true;
			Lab3D.propertySets.Add(propertySet);

			propertySet = new PropertySet();
			propertySet.strName = "z角度";
			propertySet.strEnd = "°";
			propertySet.strType = "double";
			propertySet.strPlaceholder = "";
			propertySet.dProperty = double.Parse(labObj.rz0.ToString(Lab3D.strNumberRule));
			propertySet.isStrCannotEmpty = true;
			propertySet.isdMinMax = true;
			propertySet.dmin = -360; propertySet.isdminInclude = true; propertySet.dmax = 360; propertySet.isdmaxInclude = true;
			Lab3D.propertySets.Add(propertySet);
		}
	}

	/// <summary>
	/// Walks Lab3D.propertySets by position, using bare ii++ to skip header and blank rows: name at
	/// 1, content at 2, six skips to reach 9 for x, y and z, one skip over the angle header, then
	/// angles at 13 to 15.
	/// </summary>
	void ApplyPropertyPanel()
	{
		int ii = 0;
		ii++;
		labObj.showName = Lab3D.propertySets[ii++].strProperty;
		labObj.strDates[0] = Lab3D.propertySets[ii++].strProperty;
		ii++;
		ii++;
		ii++;
		ii++;
		ii++;
		ii++;
		labObj.x0 = Lab3D.propertySets[ii++].dProperty;
		labObj.y0 = Lab3D.propertySets[ii++].dProperty;
		labObj.z0 = Lab3D.propertySets[ii++].dProperty;
		ii++;
		labObj.rx0 = Lab3D.propertySets[ii++].dProperty;
		labObj.ry0 = Lab3D.propertySets[ii++].dProperty;
		labObj.rz0 = Lab3D.propertySets[ii++].dProperty;

		// Applies the edited values to the transform and text at once, without waiting for the
		// next Start.
		PreparObjDatasForRun();
	}
}
