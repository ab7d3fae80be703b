/*
 * Builds a lab object from its child parts, spawns a ray prefab under the pen child, and registers
 * a LabObjectOptics record whose list slots hold its settings. Awake fixes the slot order. Start
 * pushes that record onto the transform and the ray script through PreparObjDatasForRun, then
 * publishes six position and rotation variables to LabProgram.BLs. Each Update copies the
 * transform back into the stored x0..rz0 baseline, while LateUpdate lets a mouse or VR pointer
 * drag the pen to an angle and saves it on release. SetPropertyPanel and ApplyPropertyPanel move
 * the same slots to and from Lab3D.propertySets by row index, so both depend on one shared row
 * order.
 */
using UnityEngine;

public class _ZheSheFanSheYanShiQi_S : MonoBehaviour
{
	/// <summary>
	/// Ray object instantiated in Awake and parented to the pen, so it turns with the pen.
	/// </summary>
	private GameObject GuangXian;

	/// <summary>
	/// Static, so the Awake of every instance overwrites it; VRRotateJiGuangBi therefore acts on
	/// the pen of the most recently awoken instance.
	/// </summary>
	public static GameObject jiGuangBi;

	public GameObject BanYuanBoLiZhuan;

	private GameObject xin;

	private GameObject JGB_Angle;

	/// <summary>
	/// Angle in degrees between JGB_Angle's right axis and the pointer hit; Vector3.Angle keeps it
	/// within 0–180 before it is written to the pen's local z.
	/// </summary>
	private float Bi_angle;

	/// <summary>
	/// Its sign tells which side of JGB_Angle's up axis the hit lies on; only non-negative values
	/// move the pen.
	/// </summary>
	private float AngleControl;

	private Ray Bi_ray;

	private RaycastHit Bi_hit;

	/// <summary>
	/// True from a press until a mouse or trigger release; while it is true, LateUpdate re-aims the
	/// pen every frame.
	/// </summary>
	public bool isSelect;

	/// <summary>
	/// Copy of the ray script's YCXNumber, taken when the panel is built; it sets how many numbered
	/// dropdown entries appear.
	/// </summary>
	private float YCXNum;

	/// <summary>
	/// Last local z angle set by VRRotateJiGuangBi, clamped to 0–180.
	/// </summary>
	public static float Rot_Z;

	/// <summary>
	/// Is2D goes with a non-orthographic camera and Is3D with an orthographic one, as set in Awake
	/// and Update.
	/// </summary>
	private bool Is2D;

	private bool Is3D;

	/// <summary>
	/// Record shared with Lab3D.labObjs; every slot index used below depends on the order of the
	/// Add calls in Awake.
	/// </summary>
	private LabObjectOptics labObj;

	private _GuangXian_S GuangXianScript;

	private void Awake()
	{
		// Children are found by name prefix, so the ray setup that follows depends on the prefab
		// keeping these prefixes.
		jiGuangBi = Lab3D.GetChildGameObjectStartsWith(gameObject, "极光笔");
		xin = Lab3D.GetChildGameObjectStartsWith(gameObject, "新");
		JGB_Angle = Lab3D.GetChildGameObjectStartsWith(gameObject, "极光笔_Angle");
		BanYuanBoLiZhuan = Lab3D.GetChildGameObjectStartsWith(gameObject, "半圆菠萝柱");
		// The ray starts at xin, is parented to the pen and then aimed at the pen's position, so
		// its direction follows the pen's rotation.
		GuangXian = Instantiate(Resources.Load("光线/光线")) as GameObject;
		GuangXian.transform.position = xin.transform.position;
		GuangXian.transform.rotation = Quaternion.FromToRotation(-xin.transform.forward, transform.forward);
		GuangXian.transform.SetParent(jiGuangBi.transform);
		GuangXian.transform.LookAt(jiGuangBi.transform.position);
		GuangXianScript = GuangXian.GetComponent<_GuangXian_S>();
		GuangXianScript.Scale_JT = 0.008f;
		labObj = new LabObjectOptics();
		labObj.gmeObj = gameObject;
		// ObjNameNO is post-incremented: if it is 5 beforehand, the object name ends in 5 and
		// ObjNameNO becomes 6, so showName below starts from 6.
		gameObject.name = "折射反射演示器" + Lab3D.ObjNameNO++;
		jiGuangBi.name = gameObject.name + "_极光笔";
		labObj.name = gameObject.name;
		int iNameAdd = 0;
		labObj.showName = "折射反射演示器" + (Lab3D.ObjNameNO + iNameAdd);
		// A clash with another registered showName bumps the suffix, and i = -1 restarts the scan
		// at index 0, so the result is unique. For example, with 6 and 7 already taken, the name
		// ends at 8.
		for (int i = 0; i < Lab3D.labObjs.Count; i++)
		{
			if (Lab3D.labObjs[i] != labObj && labObj.showName == Lab3D.labObjs[i].showName)
			{
				iNameAdd++;
				labObj.showName = "折射反射演示器" + (Lab3D.ObjNameNO + iNameAdd);
				i = -1;
			}
		}
		labObj.parentName = "";
		labObj.prefabName = "光学插件/折射反射演示器_L";
		labObj.type = "折射反射演示器";
		labObj.position0 = transform.position;
		labObj.eulerAngles0 = transform.eulerAngles;
		labObj.scale0 = transform.localScale;
		labObj.isCastShadows = true;
		labObj.isRigidbody = false;
		// The limit types chosen here are chosen again by Update whenever the camera projection
		// changes.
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
		// The allowed box is the desktop box shrunk by 1 on each x side, by 2 at the bottom and 1
		// at the top in y, and by 1.25 on each z side.
		labObj.limitMinPosition = new Vector3(Lab3D.labScene.desktopMin.x + 1f, Lab3D.labScene.desktopMin.y + 2f, Lab3D.labScene.desktopMin.z + 1.25f);
		labObj.limitMaxPosition = new Vector3(Lab3D.labScene.desktopMax.x - 1f, Lab3D.labScene.desktopMax.y - 1f, Lab3D.labScene.desktopMax.z - 1.25f);
		labObj.limitEXType = 0;
		labObj.limitEYType = 0;
		labObj.limitEZType = 0;
		// Add order fixes the indices read elsewhere: boolDates[0] is BanYuanBoLiZhuan's active
		// state, colorDates[0] the ray colour, then floatDates[0..1], boolDates[1..3],
		// optBoolDates[0..1], optFloatDates[0] (where -1 stands for the 全部 entry) and
		// vector3Dates[0] for the pen angles.
		labObj.boolDates.Add(BanYuanBoLiZhuan.activeSelf);
		labObj.colorDates.Add(new Color(1f, 0f, 0f, 1f));
		labObj.floatDates.Add(1f);
		labObj.floatDates.Add(0.972f);
		labObj.boolDates.Add(false);
		labObj.boolDates.Add(false);
		labObj.boolDates.Add(false);
		labObj.optBoolDates.Add(false);
		labObj.optBoolDates.Add(false);
		labObj.optFloatDates.Add(0f);
		labObj.vector3Dates.Add(jiGuangBi.transform.eulerAngles);
		// Baseline values that PreparObjDatasForRun copies into x..rz and the scale fields; Update
		// keeps the position and rotation ones current.
		labObj.x0 = gameObject.transform.position.x;
		labObj.y0 = gameObject.transform.position.y;
		labObj.z0 = gameObject.transform.position.z;
		labObj.rx0 = gameObject.transform.eulerAngles.x;
		labObj.ry0 = gameObject.transform.eulerAngles.y;
		labObj.rz0 = gameObject.transform.eulerAngles.z;
		labObj.dLength0 = gameObject.transform.localScale.x;
		labObj.dWidth0 = gameObject.transform.localScale.y;
		labObj.dHeight0 = gameObject.transform.localScale.z;
		labObj.isMenuEnable = true;
		labObj.labMenu = new LabMenu();
		labObj.labMenu.menuPosition = new Vector3(0f, 0f, 0f);
		// iCount equals the length of both arrays that follow.
		labObj.labMenu.iCount = 2;
		labObj.labMenu.strMenu = new string[2];
		labObj.labMenu.iMenuState = new int[2];
		labObj.labMenu.isShowing = false;
		labObj.labMenu.strMenu[0] = "属性";
		labObj.labMenu.iMenuState[0] = 2;
		labObj.labMenu.strMenu[1] = "出射光线";
		labObj.labMenu.iMenuState[1] = 2;
		labObj.settingDialogName = "光学插件/折射反射演示器_L_SettingDialog";
		// Registered only after every slot exists, because Start and the panel code index into
		// these lists.
		Lab3D.labObjs.Add(labObj);
	}

	private void Start()
	{
		// Runs first so that labObj.x..rz hold the baseline before the variables below take their
		// initial values.
		PreparObjDatasForRun();
		// Each variable is named from showName as it is at this point; for example, a showName
		// ending in 6 yields names ending _x through _rz. Each strValue starts equal to its
		// strInitValue.
		LabProgram.BL bL = new LabProgram.BL();
		bL.name = labObj.showName + "_x";
		bL.strType = "";
		bL.strNote = "位置(x)";
		bL.strInitValue = labObj.x.ToString();
		bL.strValue = bL.strInitValue;
		LabProgram.BLs.Add(bL);
		bL = new LabProgram.BL();
		bL.name = labObj.showName + "_y";
		bL.strType = "";
		bL.strNote = "位置(y)";
		bL.strInitValue = labObj.y.ToString();
		bL.strValue = bL.strInitValue;
		LabProgram.BLs.Add(bL);
		bL = new LabProgram.BL();
		bL.name = labObj.showName + "_z";
		bL.strType = "";
		bL.strNote = "位置(z)";
		bL.strInitValue = labObj.z.ToString();
		bL.strValue = bL.strInitValue;
		LabProgram.BLs.Add(bL);
		bL = new LabProgram.BL();
		bL.name = labObj.showName + "_rx";
		bL.strType = "";
		bL.strNote = "旋转(x)";
		bL.strInitValue = labObj.rx.ToString();
		bL.strValue = bL.strInitValue;
		LabProgram.BLs.Add(bL);
		bL = new LabProgram.BL();
		bL.name = labObj.showName + "_ry";
		bL.strType = "";
		bL.strNote = "旋转(y)";
		bL.strInitValue = labObj.ry.ToString();
		bL.strValue = bL.strInitValue;
		LabProgram.BLs.Add(bL);
		bL = new LabProgram.BL();
		bL.name = labObj.showName + "_rz";
		bL.strType = "";
		bL.strNote = "旋转(z)";
		bL.strInitValue = labObj.rz.ToString();
		bL.strValue = bL.strInitValue;
		LabProgram.BLs.Add(bL);
	}

	private void Update()
	{
		// Copies the current transform into the baseline every frame, so a later
		// PreparObjDatasForRun or property panel starts from where the object is now.
		DealObjDatasInUpdate_RuningAndPause();
		// Awake sets the flag for the camera mode at creation; after that each camera switch
		// flips the limit types once.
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
		Lab3D.FixPosition(labObj);
		Lab3D.FixVelocity(labObj);
	}

	private void LateUpdate()
	{
		// Selection starts on a VR trigger press on an object in the 页面平躺 layer, or on a left
		// mouse press while the pen itself is in that layer. It then persists across frames until
		// release.
		if (ShowLine.TriggerPressedThisFrame && ShowLine.UseObj != null && ShowLine.UseObj.layer == LayerMask.NameToLayer("页面平躺"))
		{
			isSelect = true;
		}
		if (UnityEngine.Input.GetMouseButtonDown(0) && jiGuangBi.layer == LayerMask.NameToLayer("页面平躺"))
		{
			isSelect = true;
		}
		if (!isSelect)
		{
			return;
		}
		// Both branches cast against the GameObject layer up to 1000 units; only the source of the
		// ray differs.
		if (CameraMain_S.IsVR)
		{
			Bi_ray = new Ray(ShowLine.VRcontroller_pos, ShowLine.VRcontroller_dir);
			int layerMask = 1 << LayerMask.NameToLayer("GameObject");
			if (Physics.Raycast(Bi_ray, out Bi_hit, 1000f, layerMask))
			{
				// The dot product keeps only hits on the up side of JGB_Angle, and Vector3.Angle
				// then measures from its right axis. A hit straight along up gives 90 and one
				// along right gives 0. Hits below leave the pen where it was.
				AngleControl = Vector3.Dot(JGB_Angle.transform.up, Bi_hit.point - JGB_Angle.transform.position);
				if (AngleControl >= 0f)
				{
					Bi_angle = Vector3.Angle(JGB_Angle.transform.right, Bi_hit.point - JGB_Angle.transform.position);
					jiGuangBi.transform.localEulerAngles = new Vector3(0f, 0f, Bi_angle);
				}
			}
		}
		else
		{
			Bi_ray = Camera.main.ScreenPointToRay(UnityEngine.Input.mousePosition);
			int layerMask = 1 << LayerMask.NameToLayer("GameObject");
			if (Physics.Raycast(Bi_ray, out Bi_hit, 1000f, layerMask))
			{
				AngleControl = Vector3.Dot(JGB_Angle.transform.up, Bi_hit.point - JGB_Angle.transform.position);
				if (AngleControl >= 0f)
				{
					Bi_angle = Vector3.Angle(JGB_Angle.transform.right, Bi_hit.point - JGB_Angle.transform.position);
					jiGuangBi.transform.localEulerAngles = new Vector3(0f, 0f, Bi_angle);
				}
			}
		}
		// Any left mouse release ends the drag, in VR as well. The pen's world angles are saved so
		// that PreparObjDatasForRun can restore them.
		if (UnityEngine.Input.GetMouseButtonUp(0))
		{
			labObj.vector3Dates[0] = jiGuangBi.transform.eulerAngles;
			isSelect = false;
		}
		if (CameraMain_S.IsVR && ShowLine.TriggerReleasedThisFrame)
		{
			labObj.vector3Dates[0] = jiGuangBi.transform.eulerAngles;
			isSelect = false;
		}
	}

	/// <summary>
	/// Copies the baseline into the live values and pushes them, together with the data slots, onto
	/// the transform, BanYuanBoLiZhuan and the ray script. It is called from Start and at the end
	/// of ApplyPropertyPanel.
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
		// localScale is built as (length, width, height), matching Awake, which stored width from y
		// and height from z.
		gameObject.transform.position = new Vector3((float)labObj.x, (float)labObj.y, (float)labObj.z);
		gameObject.transform.eulerAngles = new Vector3((float)labObj.rx, (float)labObj.ry, (float)labObj.rz);
		gameObject.transform.localScale = new Vector3((float)labObj.dLength, (float)labObj.dWidth, (float)labObj.dHeight);
		BanYuanBoLiZhuan.SetActive(labObj.boolDates[0]);
		GuangXianScript.JGColor = labObj.colorDates[0];
		GuangXianScript.Value_ = labObj.floatDates[1];
		GuangXianScript.FZXBool = labObj.boolDates[1];
		GuangXianScript.AngBool = labObj.boolDates[2];
		GuangXianScript.JTBool = labObj.boolDates[3];
		GuangXianScript.ZheShe_FanShe = labObj.optBoolDates[0];
		GuangXianScript.ShuaiJian = labObj.optBoolDates[1];
		GuangXian.GetComponent<MeshRenderer>().material.SetColor("_TintColor", labObj.colorDates[0]);
		GuangXianScript.YCXInt = labObj.optFloatDates[0];
		// A value of -1 stands for the 全部 dropdown entry and turns YCXSetBool on; any other value,
		// including the default 0, turns it off.
		if (labObj.optFloatDates[0] != -1f)
		{
			GuangXianScript.YCXSetBool = false;
		}
		else
		{
			GuangXianScript.YCXSetBool = true;
		}
		// Restores the pen's world angles saved at the end of the last drag.
		jiGuangBi.transform.eulerAngles = labObj.vector3Dates[0];
	}

	public virtual void DealObjDatasInUpdate_RuningAndPause()
	{
		// Only position and rotation are tracked here; the scale baselines keep the values Awake
		// gave them.
		labObj.x0 = gameObject.transform.position.x;
		labObj.y0 = gameObject.transform.position.y;
		labObj.z0 = gameObject.transform.position.z;
		labObj.rx0 = gameObject.transform.eulerAngles.x;
		labObj.ry0 = gameObject.transform.eulerAngles.y;
		labObj.rz0 = gameObject.transform.eulerAngles.z;
	}

	private void SetPropertyPanel()
	{
		// Rebuilds Lab3D.propertySets from scratch. Rows land at fixed indices 0–17 that
		// ApplyPropertyPanel reads back, so adding or reordering a row means changing both
		// methods.
		YCXNum = GuangXianScript.YCXNumber;
		Lab3D.propertySets.Clear();
		Lab3D.rectPropertyRect = new Rect(0f, 0f, 450f, 306f);
		Lab3D.PropertyContentHeight = 250f;
		Lab3D.isPropertySetsFormHasInitButton = false;
		Lab3D.isPropertySetsFormHasBLButton = false;
		PropertySet propertySet = new PropertySet
		{
			strName = "",
			strCenter = "基本属性",
			strType = "title"
		};
		Lab3D.propertySets.Add(propertySet);
		propertySet = new PropertySet
		{
			strName = "折射反射演示器",
			strEnd = "",
			strType = "string",
			strPlaceholder = "",
			strProperty = labObj.showName,
			isStrCannotEmpty = true,
			isNameOrder = true
		};
		Lab3D.propertySets.Add(propertySet);
		propertySet = new PropertySet
		{
			strName = "出射光线",
			strEnd = "",
			strType = "bool",
			bProperty = labObj.boolDates[0]
		};
		Lab3D.propertySets.Add(propertySet);
		propertySet = new PropertySet
		{
			strName = "玻璃块透明度",
			strEnd = "",
			strType = "float",
			fProperty = labObj.floatDates[0],
			dmin = 0.0,
			dmax = 1.0
		};
		Lab3D.propertySets.Add(propertySet);
		propertySet = new PropertySet
		{
			strName = "折射线显示",
			strEnd = "",
			strType = "bool",
			bProperty = labObj.boolDates[1]
		};
		Lab3D.propertySets.Add(propertySet);
		propertySet = new PropertySet
		{
			strName = "入射光线角度辅助线",
			strEnd = "",
			strType = "bool",
			bProperty = labObj.boolDates[2]
		};
		Lab3D.propertySets.Add(propertySet);
		propertySet = new PropertySet
		{
			strName = "入射光线箭头辅助线",
			strEnd = "",
			strType = "bool",
			bProperty = labObj.boolDates[3]
		};
		Lab3D.propertySets.Add(propertySet);
		propertySet = new PropertySet
		{
			strName = "折射线偏离度显示",
			strEnd = "",
			strType = "bool",
			bProperty = labObj.optBoolDates[0]
		};
		Lab3D.propertySets.Add(propertySet);
		propertySet = new PropertySet
		{
			strName = "折射线颜色显示",
			strEnd = "",
			strType = "bool",
			bProperty = labObj.optBoolDates[1]
		};
		Lab3D.propertySets.Add(propertySet);
		propertySet = new PropertySet
		{
			strName = "文字",
			strEnd = "",
			strType = "dropdownlist",
			strPlaceholder = ""
		};
		string text = "";
		// Entries run from 0 to YCXNum, followed by 全部; for example, a YCXNum of 2 gives 0, 1, 2,
		// 全部.
		for (int i = 0; (float)i <= YCXNum + 1f; i++)
		{
			text = i.ToString();
			if ((float)i == YCXNum + 1f)
			{
				text = "全部";
			}
			propertySet.dropdownLists.Add(text);
		}
		// The current selection is the stored number as text, or 全部 when the slot holds -1.
		if (labObj.optFloatDates[0] != -1f)
		{
			propertySet.strProperty = labObj.optFloatDates[0].ToString();
		}
		else
		{
			propertySet.strProperty = "全部";
		}
		Lab3D.propertySets.Add(propertySet);
		propertySet = new PropertySet
		{
			strName = "",
			strCenter = "进阶功能",
			strType = "title"
		};
		Lab3D.propertySets.Add(propertySet);
		// Rows 11–13 are bounded to ±1, 0–1 and ±0.75. Each value is formatted with
		// Lab3D.strNumberRule before parsing, so the panel shows it at that precision.
		propertySet = new PropertySet
		{
			strName = "出射点(x)",
			strEnd = "米",
			strType = "double",
			strPlaceholder = "",
			dProperty = double.Parse(labObj.x0.ToString(Lab3D.strNumberRule)),
			isStrCannotEmpty = true,
			isdMinMax = true,
			dmin = -1.0,
			isdminInclude = true,
			dmax = 1.0,
			isdmaxInclude = true
		};
		Lab3D.propertySets.Add(propertySet);
		propertySet = new PropertySet
		{
			strName = "出射点(y)",
			strEnd = "米",
			strType = "double",
			strPlaceholder = "",
			dProperty = double.Parse(labObj.y0.ToString(Lab3D.strNumberRule)),
			isStrCannotEmpty = true,
			isdMinMax = true,
			dmin = 0.0,
			isdminInclude = true,
			dmax = 1.0,
			isdmaxInclude = true
		};
		Lab3D.propertySets.Add(propertySet);
		propertySet = new PropertySet
		{
			strName = "出射点(z)",
			strEnd = "米",
			strType = "double",
			strPlaceholder = "",
			dProperty = double.Parse(labObj.z0.ToString(Lab3D.strNumberRule)),
			isStrCannotEmpty = true,
			isdMinMax = true,
			dmin = -0.75,
			isdminInclude = true,
			dmax = 0.75,
			isdmaxInclude = true
		};
		Lab3D.propertySets.Add(propertySet);
		propertySet = new PropertySet
		{
			strName = "",
			strCenter = "角度设置",
			strType = "title"
		};
		Lab3D.propertySets.Add(propertySet);
		// Rows 15–17 hold rx0, ry0 and rz0, each bounded to ±360.
		propertySet = new PropertySet
		{
			strName = "折射角(x)",
			strEnd = "°",
			strType = "double",
			strPlaceholder = "",
			dProperty = double.Parse(labObj.rx0.ToString(Lab3D.strNumberRule)),
			isStrCannotEmpty = true,
			isdMinMax = true,
			dmin = -360.0,
			isdminInclude = true,
			dmax = 360.0,
			isdmaxInclude = true
		};
		Lab3D.propertySets.Add(propertySet);
		propertySet = new PropertySet
		{
			strName = "反射角(y)",
			strEnd = "°",
			strType = "double",
			strPlaceholder = "",
			dProperty = double.Parse(labObj.ry0.ToString(Lab3D.strNumberRule)),
			isStrCannotEmpty = true,
			isdMinMax = true,
			dmin = -360.0,
			isdminInclude = true,
			dmax = 360.0,
			isdmaxInclude = true
		};
		Lab3D.propertySets.Add(propertySet);
		propertySet = new PropertySet
		{
			strName = "旋转角(z)",
			strEnd = "°",
			strType = "double",
			strPlaceholder = "",
			dProperty = double.Parse(labObj.rz0.ToString(Lab3D.strNumberRule)),
			isStrCannotEmpty = true,
			isdMinMax = true,
			dmin = -360.0,
			isdminInclude = true,
			dmax = 360.0,
			isdmaxInclude = true
		};
		Lab3D.propertySets.Add(propertySet);
	}

	private void ApplyPropertyPanel()
	{
		// A running index reads row 1 for the name and row 2 for a bool. Row 3 is read three
		// times: for colProperty, and then, after i--, for fProperty and dProperty into
		// floatDates[0] and [1]. Rows 4–8 are the five bools and row 9 the dropdown, then rows
		// 11–13 and 15–17, skipping the title rows 10 and 14.
		int i = 0;
		i++;
		labObj.showName = Lab3D.propertySets[i++].strProperty;
		labObj.boolDates[0] = Lab3D.propertySets[i++].bProperty;
		labObj.colorDates[0] = Lab3D.propertySets[i++].colProperty;
		i--;
		labObj.floatDates[0] = Lab3D.propertySets[i].fProperty;
		labObj.floatDates[1] = (float)Lab3D.propertySets[i].dProperty;
		i++;
		labObj.boolDates[1] = Lab3D.propertySets[i++].bProperty;
		labObj.boolDates[2] = Lab3D.propertySets[i++].bProperty;
		labObj.boolDates[3] = Lab3D.propertySets[i++].bProperty;
		labObj.optBoolDates[0] = Lab3D.propertySets[i++].bProperty;
		labObj.optBoolDates[1] = Lab3D.propertySets[i++].bProperty;
		// 全部 maps back to -1; every other entry is one of the integers 0..YCXNum, which int.Parse
		// accepts.
		if (Lab3D.propertySets[i].strProperty == "全部")
		{
			labObj.optFloatDates[0] = -1f;
		}
		else
		{
			labObj.optFloatDates[0] = int.Parse(Lab3D.propertySets[i].strProperty);
		}
		i++;
		i++;
		labObj.x0 = Lab3D.propertySets[i++].dProperty;
		labObj.y0 = Lab3D.propertySets[i++].dProperty;
		labObj.z0 = Lab3D.propertySets[i++].dProperty;
		i++;
		labObj.rx0 = Lab3D.propertySets[i++].dProperty;
		labObj.ry0 = Lab3D.propertySets[i++].dProperty;
		labObj.rz0 = Lab3D.propertySets[i++].dProperty;
		// Applying the new baseline at once moves the object and refreshes the ray script.
		PreparObjDatasForRun();
	}

	/// <summary>
	/// Adds Nub to the pen's local z and clamps the result to 0–180, the same range a drag
	/// produces; for example, a z of 170 with a Nub of 20 gives 180.
	/// </summary>
	public static void VRRotateJiGuangBi(float Nub)
	{
		Rot_Z = Mathf.Clamp(jiGuangBi.transform.localEulerAngles.z + Nub, 0f, 180f);
		jiGuangBi.transform.localEulerAngles = new Vector3(0f, 0f, Rot_Z);
	}
}
