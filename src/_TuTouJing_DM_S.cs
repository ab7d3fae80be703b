/*
 * Registers a lab optics object in the shared scene list and keeps its editable state in one
 * LabObjectOptics record. Awake fills that record from the transform and from a child
 * refractive-index component, sets movement limits by camera mode and gives the object a display
 * name no other registered object has. Start writes the stored values back to the object and
 * publishes position and rotation as program variables. Each Update copies the live transform into
 * the stored values and swaps the limits and the SiDe child when the camera mode changes.
 * SetPropertyPanel and ApplyPropertyPanel build and read back a property list whose item order
 * must match.
 */
using UnityEngine;
using UnityEngine.UI;

public class _TuTouJing_DM_S : MonoBehaviour
{

	GameObject TuTouJin;
	GameObject SiDe;
	float Cam_Plan;
	GameObject Cubline;
	GameObject DinDian;
	GameObject AMJ_Pos;
	GameObject AoMianJing;
	public float F;
	float Ratio;
	float Ratio_Cubline;
	float ScaleSpeed;
	bool ScaleBool;
	/// <summary>
	/// An orthographic camera sets Is3D and a perspective camera sets Is2D, and Update flips the
	/// pair when Camera.main.orthographic changes; SiDe visibility and the slide limits are changed
	/// only on that flip.
	/// </summary>
	bool Is2D;
	bool Is3D;

	GameObject CublinePos;

	/// <summary>
	/// This same instance is added to Lab3D.labObjs, so changes made here can be seen through the
	/// shared list.
	/// </summary>
	LabObjectOptics labObj;

	private void Awake()
	{
		labObj = new LabObjectOptics();
		labObj.gmeObj = gameObject;
		gameObject.name = Lab3D.tagObject + Lab3D.ObjNameNO++;

		SiDe = Lab3D.GetChildGameObjectStartsWith(gameObject, "SiDe");
		// Length is read from scale x, height from z and width from y.
		labObj.dLength0 = gameObject.transform.localScale.x;
		labObj.dHeight0 = gameObject.transform.localScale.z;
		labObj.dWidth0 = gameObject.transform.localScale.y;

		labObj.isMenuEnable = true;

		// An orthographic camera gets position limit type 0 (no sliding) and the SiDe child is
		// hidden; a perspective camera gets type 2 (sliding) and SiDe is shown.
		if (Camera.main.orthographic)
		{
			labObj.limitPXType = 0;
			labObj.limitPYType = 0;
			labObj.limitPZType = 0;

			Is3D = true;
			SiDe.SetActive(false);
		}
		else 
		{
			labObj.limitPXType = 2;//2，滑动
			labObj.limitPYType = 2;
			labObj.limitPZType = 2;

			Is2D = true;
			SiDe.SetActive(true);
		}

		labObj.limitEXType = 0;//2，滑动 0，不可滑动
		labObj.limitEYType = 0;
		labObj.limitEZType = 0;

		// The allowed box is the desktop bounds inset by 1 on x, by 2.1 at the bottom and 1 at the
		// top on y, and by 1.25 on z.
		labObj.limitMinPosition = new Vector3(Lab3D.labScene.desktopMin.x + 1, Lab3D.labScene.desktopMin.y + 2.1f, Lab3D.labScene.desktopMin.z + 1.25f);
		labObj.limitMaxPosition = new Vector3(Lab3D.labScene.desktopMax.x - 1, Lab3D.labScene.desktopMax.y - 1, Lab3D.labScene.desktopMax.z - 1.25f);

		// The record is added before the name check, so the loop below has to skip the record
		// itself.
		Lab3D.labObjs.Add(labObj);

		labObj.type = "Lab3D_DaMoJing";
		labObj.name = gameObject.name;

		int iNo = 0;
		labObj.showName = Lab3DStrs._DaMoJing_N + (Lab3D.ObjNameNO + iNo);
		// Whenever a name clash is found, iNo goes up and i = -1 restarts the scan, so the result
		// clashes with no other showName; if names ending 5 and 6 are taken, the result ends in 7.
		for (int i = 0; i < Lab3D.labObjs.Count; i++)
		{
			if (labObj == Lab3D.labObjs[i])
				continue;
			if (labObj.showName == Lab3D.labObjs[i].showName)
			{
				iNo++;
				labObj.showName = Lab3DStrs._DaMoJing_N + (Lab3D.ObjNameNO + iNo);
				i = -1;
			}
		}

		labObj.rx0 = gameObject.transform.eulerAngles.x;
		labObj.ry0 = gameObject.transform.eulerAngles.y;
		labObj.rz0 = gameObject.transform.eulerAngles.z;

		labObj.x0 = gameObject.transform.position.x;
		labObj.y0 = gameObject.transform.position.y;
		labObj.z0 = gameObject.transform.position.z;

		labObj.scale0 = transform.localScale;
		labObj.eulerAngles0 = transform.eulerAngles;
		labObj.position0 = transform.position;
		labObj.isRigidbody = false;
		labObj.isCastShadows = true;

		TuTouJin = Lab3D.GetChildGameObjectStartsWith(gameObject, "TuTouJin");
		// Formatting with "F2" and parsing back rounds the index to two decimals, e.g. 1.5234
		// becomes 1.52.
		labObj.zheSheLv0 = double.Parse(TuTouJin.GetComponent<ZheSheLv_S>().N.ToString("F2"));

		labObj.prefabName = "_Prefab/_Opt/_TuTouJing";

		labObj.labMenu = new LabMenu();
		labObj.settingDialogName = "_TuTouJing_DM_SettingDialog";


		// iCount and both arrays describe two menu entries and must stay the same size.
		labObj.labMenu.iCount = 2;
		labObj.labMenu.iMenuState = new int[2];
		labObj.labMenu.iMenuState[0] = 2;
		labObj.labMenu.iMenuState[1] = 2;
		labObj.labMenu.strMenu = new string[2] { "设　　　置", "the setting of object" };
		labObj.labMenu.isShowing = false;
		labObj.labMenu.menuPosition = new Vector3(0, 0, 0);


		labObj.iSelectOrder = 1;
		labObj.parentName = "";
	}
	private void Start()
	{
		// This runs first so that x through rz are filled from the baseline before they become the
		// initial values of the variables.
		PreparObjDatasForRun();

		LabProgram.BL BLItem;
		BLItem = new LabProgram.BL();
		// Variable names are built once from showName, so renaming the object later through the
		// panel leaves these names unchanged.
		BLItem.name = labObj.showName + ".x";
		BLItem.strNote = "位置X";
		BLItem.strType = "";
		BLItem.strInitValue = labObj.x.ToString();
		BLItem.strValue = BLItem.strInitValue;
		LabProgram.BLs.Add(BLItem);

		BLItem = new LabProgram.BL();
		BLItem.name = labObj.showName + ".y";
		BLItem.strNote = "位置Y";
		BLItem.strType = "";
		BLItem.strInitValue = labObj.y.ToString();
		BLItem.strValue = BLItem.strInitValue;
		LabProgram.BLs.Add(BLItem);

		BLItem = new LabProgram.BL();
		BLItem.name = labObj.showName + ".z";
		BLItem.strNote = "位置Z";
		BLItem.strType = "";
		BLItem.strInitValue = labObj.z.ToString();
		BLItem.strValue = BLItem.strInitValue;
		LabProgram.BLs.Add(BLItem);

		BLItem = new LabProgram.BL();
		BLItem.name = labObj.showName + ".rx";
		BLItem.strNote = "旋转X";
		BLItem.strType = "";
		BLItem.strInitValue = labObj.rx.ToString();
		BLItem.strValue = BLItem.strInitValue;
		LabProgram.BLs.Add(BLItem);

		BLItem = new LabProgram.BL();
		BLItem.name = labObj.showName + ".ry";
		BLItem.strNote = "旋转Y";
		BLItem.strType = "";
		BLItem.strInitValue = labObj.ry.ToString();
		BLItem.strValue = BLItem.strInitValue;
		LabProgram.BLs.Add(BLItem);

		BLItem = new LabProgram.BL();
		BLItem.name = labObj.showName + ".rz";
		BLItem.strNote = "旋转Z";
		BLItem.strType = "";
		BLItem.strInitValue = labObj.rz.ToString();
		BLItem.strValue = BLItem.strInitValue;
		LabProgram.BLs.Add(BLItem);
	}
	private void Update()
	{
		// At the start of each frame the live transform is copied into the baseline values, before
		// any limit swap or position fixup.
		DealObjDatasInUpdate_RuningAndPause();

		// Awake sets only the flag for the other view, so the first Update after Awake changes
		// nothing; Awake has already set the state for the current camera.
		if (Camera.main.orthographic)
		{
			if (Is2D == true)
			{
				labObj.limitPXType = 0;
				labObj.limitPYType = 0;
				labObj.limitPZType = 0;

				Is3D = true;
				Is2D = false;
				SiDe.SetActive(false);
			}
		}
		else
		{
			if (Is3D == true)
			{
				labObj.limitPXType = 2;
				labObj.limitPYType = 2;
				labObj.limitPZType = 2;

				Is3D = false;
				Is2D = true;
				SiDe.SetActive(true);
			}
		}
		// Both calls receive the shared record after its limit types have been brought up to date
		// for this frame.
		Lab3D.FixPosition(labObj);
		Lab3D.FixVelocity(labObj);
	}

	/// <summary>
	/// Copies the 0-suffixed baseline into the working fields, then writes it to the transform and
	/// to the TuTouJin refractive component. Start and ApplyPropertyPanel both call it, so the
	/// baseline is the only source for these values.
	/// </summary>
	public virtual void PreparObjDatasForRun()
	{
		labObj.x = labObj.x0;
		labObj.y = labObj.y0;
		labObj.z = labObj.z0;
		labObj.rx = labObj.rx0;
		labObj.ry = labObj.ry0;
		labObj.rz = labObj.rz0;
		labObj.dLength = labObj.dLength0;
		labObj.dHeight = labObj.dHeight0;
		labObj.dWidth = labObj.dWidth0;

		labObj.zheSheLv = labObj.zheSheLv0;
		TuTouJin.GetComponent<ZheSheLv_S>().N = (float)labObj.zheSheLv;

		transform.position = new Vector3((float)labObj.x, (float)labObj.y, (float)labObj.z);
		gameObject.transform.eulerAngles = new Vector3((float)labObj.rx, (float)labObj.ry, (float)labObj.rz);
		// localScale is rebuilt as (length, width, height), since Awake read height from z and
		// width from y; the order here must match that reading.
		gameObject.transform.localScale = new Vector3((float)labObj.dLength, (float)labObj.dWidth, (float)labObj.dHeight);
	}
	/// <summary>
	/// The baseline follows the live position and rotation every frame, so the panel opens with
	/// current values; scale is not copied.
	/// </summary>
	public virtual void DealObjDatasInUpdate_RuningAndPause()
	{
		labObj.x0 = gameObject.transform.position.x;
		labObj.y0 = gameObject.transform.position.y;
		labObj.z0 = gameObject.transform.position.z;
		labObj.rx0 = gameObject.transform.eulerAngles.x;
		labObj.ry0 = gameObject.transform.eulerAngles.y;
		labObj.rz0 = gameObject.transform.eulerAngles.z;
	}

	/// <summary>
	/// Clears the shared property list and builds 12 items in a fixed order: label, name, index,
	/// line, label, X, Y, Z, label, rotation X, Y, Z. ApplyPropertyPanel reads them back by
	/// position, so any item added here needs a matching step there.
	/// </summary>
	private void SetPropertyPanel()
	{
		PropertySet propertyItem;

		Lab3D.propertySets.Clear();
		Lab3D.rectPropertyRect = new Rect(0F, 0F, 450, 356);
		Lab3D.PropertyContentHeight = 300;

		Lab3D.isPropertySetsFormHasInitButton = false;
		Lab3D.isPropertySetsFormHasBLButton = false;

		propertyItem = new PropertySet();
		propertyItem.strName = "";
		propertyItem.strCenter = "属性";
		propertyItem.strType = "label";
		Lab3D.propertySets.Add(propertyItem);

		propertyItem = new PropertySet();
		propertyItem.strName = "名称";
		propertyItem.strEnd = "";
		propertyItem.strType = "";
		propertyItem.strPlaceholder = "";
		propertyItem.strProperty = labObj.showName;
		propertyItem.isStrCannotEmpty = true;
		propertyItem.isNameOrder = true;
		Lab3D.propertySets.Add(propertyItem);

		propertyItem = new PropertySet();
		propertyItem.strName = "折射率";
		propertyItem.strEnd = "";
		propertyItem.strType = "double";
		propertyItem.strPlaceholder = "";
		// This uses the same two-decimal rounding as Awake, and input is held to 1.3 through 2.1
		// inclusive.
		propertyItem.dProperty = double.Parse(labObj.zheSheLv0.ToString("F2"));
		propertyItem.isStrCannotEmpty = true;
		propertyItem.isdMinMax = true;
		propertyItem.dmin = 1.3f;
		propertyItem.isdminInclude = true;
		propertyItem.dmax = 2.1f;
		propertyItem.isdmaxInclude = true;
		Lab3D.propertySets.Add(propertyItem);

		propertyItem = new PropertySet();
		propertyItem.strType = "line";
		Lab3D.propertySets.Add(propertyItem);

		propertyItem = new PropertySet();
		propertyItem.strName = "";
		propertyItem.strCenter = "位置";
		propertyItem.strType = "label";
		Lab3D.propertySets.Add(propertyItem);

		propertyItem = new PropertySet();
		propertyItem.strName = "位置X";
		propertyItem.strEnd = "(m)";
		propertyItem.strType = "double";
		propertyItem.strPlaceholder = "";
		// Position limits are X from -1 to 1, Y from 0 to 1 and Z from -0.75 to 0.75, all
		// inclusive; rotations allow -360 to 360.
		propertyItem.dProperty = double.Parse(labObj.x0.ToString(Lab3D.strNumberRule));
		propertyItem.isStrCannotEmpty = true;
		propertyItem.isdMinMax = true;
		propertyItem.dmin = -1;
		propertyItem.isdminInclude = true;
		propertyItem.dmax = 1;
		propertyItem.isdmaxInclude = true;
		Lab3D.propertySets.Add(propertyItem);

		propertyItem = new PropertySet();
		propertyItem.strName = "位置Y";
		propertyItem.strEnd = "(m)";
		propertyItem.strType = "double";
		propertyItem.strPlaceholder = "";
		propertyItem.dProperty = double.Parse(labObj.y0.ToString(Lab3D.strNumberRule));
		propertyItem.isStrCannotEmpty = true;
		propertyItem.isdMinMax = true;
		propertyItem.dmin = 0;
		propertyItem.isdminInclude = true;
		propertyItem.dmax = 1;
		propertyItem.isdmaxInclude = true;
		Lab3D.propertySets.Add(propertyItem);

		propertyItem = new PropertySet();
		propertyItem.strName = "位置Z";
		propertyItem.strEnd = "(m)";
		propertyItem.strType = "double";
		propertyItem.strPlaceholder = "";
		propertyItem.dProperty = double.Parse(labObj.z0.ToString(Lab3D.strNumberRule));
		propertyItem.isStrCannotEmpty = true;
		propertyItem.isdMinMax = true;
		propertyItem.dmin = -0.75;
		propertyItem.isdminInclude = true;
		propertyItem.dmax = 0.75;
		propertyItem.isdmaxInclude = true;
		Lab3D.propertySets.Add(propertyItem);

		propertyItem = new PropertySet();
		propertyItem.strName = "";
		propertyItem.strCenter = "旋转";
		propertyItem.strType = "label";
		Lab3D.propertySets.Add(propertyItem);

		propertyItem = new PropertySet();
		propertyItem.strName = "旋转X";
		propertyItem.strEnd = "°";
		propertyItem.strType = "double";
		propertyItem.strPlaceholder = "";
		propertyItem.dProperty = double.Parse(labObj.rx0.ToString(Lab3D.strNumberRule));
		propertyItem.isStrCannotEmpty = true;
		propertyItem.isdMinMax = true;
		propertyItem.dmin = -360;
		propertyItem.isdminInclude = true;
		propertyItem.dmax = 360;
		propertyItem.isdmaxInclude = true;
		Lab3D.propertySets.Add(propertyItem);

		propertyItem = new PropertySet();
		propertyItem.strName = "旋转Y";
		propertyItem.strEnd = "°";
		propertyItem.strType = "double";
		propertyItem.strPlaceholder = "";
		propertyItem.dProperty = double.Parse(labObj.ry0.ToString(Lab3D.strNumberRule));
		propertyItem.isStrCannotEmpty = true;
		propertyItem.isdMinMax = true;
		propertyItem.dmin = -360;
		propertyItem.isdminInclude = true;
		propertyItem.dmax = 360;
		propertyItem.isdmaxInclude = true;
		Lab3D.propertySets.Add(propertyItem);

		propertyItem = new PropertySet();
		propertyItem.strName = "旋转Z";
		propertyItem.strEnd = "°";
		propertyItem.strType = "double";
		propertyItem.strPlaceholder = "";
		propertyItem.dProperty = double.Parse(labObj.rz0.ToString(Lab3D.strNumberRule));
		propertyItem.isStrCannotEmpty = true;
		propertyItem.isdMinMax = true;
		propertyItem.dmin = -360;
		propertyItem.isdminInclude = true;
		propertyItem.dmax = 360;
		propertyItem.isdmaxInclude = true;
		Lab3D.propertySets.Add(propertyItem);
	}
	private void ApplyPropertyPanel()
	{
		// iItem walks the list built by SetPropertyPanel: it skips 0, reads name and index at 1
		// and 2, skips 3 and 4, reads position at 5 to 7, skips 8 and reads rotation at 9 to 11.
		int iItem = 0;
		//依次排列

		iItem++;
		labObj.showName = Lab3D.propertySets[iItem++].strProperty;
		labObj.zheSheLv0 = Lab3D.propertySets[iItem++].dProperty;
		iItem++;
		iItem++;

		labObj.x0 = Lab3D.propertySets[iItem++].dProperty;
		labObj.y0 = Lab3D.propertySets[iItem++].dProperty;
		labObj.z0 = Lab3D.propertySets[iItem++].dProperty;
		iItem++;

		labObj.rx0 = Lab3D.propertySets[iItem++].dProperty;
		labObj.ry0 = Lab3D.propertySets[iItem++].dProperty;
		labObj.rz0 = Lab3D.propertySets[iItem++].dProperty;

		// The edited baseline goes straight to the transform and the refractive component; the
		// next Update then copies the transform back into the baseline.
		PreparObjDatasForRun();
	}
}
