/*
 * Builds an adjustable lens object for a lab scene. On wake it finds its child parts and registers
 * a LabObjectOptics record in Lab3D.labObjs with a unique name, position limits and a saved pose,
 * and on start it exposes that pose as six LabProgram variables. Four marker spheres sit on the
 * local x axis at +f, -f, +2f and -2f. When one is picked by mouse or trigger, LateUpdate makes
 * the other three follow it and rescales the lens mesh from the new distance. The record's
 * floatDates[0] and four boolDates are the shared state: PreparObjDatasForRun rebuilds the
 * transform, markers and part visibility from them, and the property panel edits them through an
 * index-matched pair of methods.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Networking;
using UnityEngine.SceneManagement;

public class _AoTouJing_LX_S : MonoBehaviour
{
	private GameObject LiXiangAoTouJing;
	private GameObject ZhuZhou;
	private GameObject GuangXin;
	private GameObject JiaoDianSphere_0;
	private GameObject JiaoDianSphere_1;
	private GameObject JiaoDianSphere_2_0;
	private GameObject JiaoDianSphere_2_1;
	/// <summary>
	/// World distance from marker _0 (or _1 while _1 drives) to this object's origin. It feeds the
	/// lens depth scale and is first copied into floatDates[0].
	/// </summary>
	private float JiaoJu;
	/// <summary>
	/// Drag flags, one per marker. LateUpdate sets one on pick and clears it on mouse up or trigger
	/// release, and while it is set that marker drives the other three.
	/// </summary>
	private bool HitSphere_0;
	private bool HitSphere_0_2;
	private bool HitSphere_1;
	private bool HitSphere_1_2;
	/// <summary>
	/// Record which limit types were last applied, so Update rewrites them only when Camera.main
	/// switches between orthographic and perspective.
	/// </summary>
	private bool Is2D;
	private bool Is3D;
	LabObjectOptics labObj;
	ZheSheLv_S ZSL;
	RaycastHit hit;
	TCControler TC;
	void Awake()
	{
        // Children are found by name prefix, and later steps dereference these without checks, so
        // the prefab has to contain all seven parts.
        ZhuZhou = Lab3D.GetChildGameObjectStartsWith(this.gameObject, "ZhuZhou");
        GuangXin = Lab3D.GetChildGameObjectStartsWith(this.gameObject, "GuangXin");
        JiaoDianSphere_0 = Lab3D.GetChildGameObjectStartsWith(this.gameObject, "JiaoDianSphere_0");
		JiaoDianSphere_1 = Lab3D.GetChildGameObjectStartsWith(this.gameObject, "JiaoDianSphere_1");
        JiaoDianSphere_2_0 = Lab3D.GetChildGameObjectStartsWith(this.gameObject, "JiaoDianSphere_2_0");
        JiaoDianSphere_2_1 = Lab3D.GetChildGameObjectStartsWith(this.gameObject, "JiaoDianSphere_2_1");
        LiXiangAoTouJing = Lab3D.GetChildGameObjectStartsWith(this.gameObject, "LiXiangAoTouJing");
        // Measured before PreparObjDatasForRun moves the markers, so it reflects the prefab's own
        // layout.
        JiaoJu = Vector3.Distance(JiaoDianSphere_0.transform.position, this.gameObject.transform.position);
        labObj = new LabObjectOptics();
        labObj.gmeObj = this.gameObject;
        // The post-increment gives the object name the current counter value and then advances the
        // counter, so the showName below starts one higher; e.g. counter 5 yields object name
        // AoTouJing_LX_S5 and first candidate showName AoTouJing_LX_S6.
        this.gameObject.name = "AoTouJing_LX_S" + Lab3D.ObjNameNO++;
        labObj.name = this.gameObject.name;
        int iNO = 0;
        labObj.showName = "AoTouJing_LX_S" + (Lab3D.ObjNameNO + iNO);
        // Setting i to -1 restarts the scan after each clash, so the final showName differs from
        // every registered one even when a bumped candidate collides with an earlier entry; e.g.
        // if ...6 and ...7 are taken, the candidates go 6, 7, 8.
        for (int i = 0; i < Lab3D.labObjs.Count; i++)
        {
            if (Lab3D.labObjs[i] != labObj && labObj.showName == Lab3D.labObjs[i].showName)
            {
                iNO++;
                labObj.showName = "AoTouJing_LX_S" + (Lab3D.ObjNameNO + iNO);
                i = -1;
            }
        }
        labObj.parentName = "";
        labObj.prefabName = "PF_AoTouJing_LX_S";
        labObj.type = "LAB_OBJECT_OPTICS";
        labObj.iSelectOrder = 1;
        labObj.position0 = this.transform.position;
        labObj.eulerAngles0 = this.transform.eulerAngles;
        labObj.scale0 = this.transform.localScale;
        labObj.isCastShadows = true;
        labObj.isRigidbody = false;
        // An orthographic view gets limit type 0 on all axes and a perspective view gets type 2;
        // the matching flag lets Update detect a later switch.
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
        // The allowed position box is the desktop box pulled in by 1 on x and 1.25 on z, raised by
        // 2.1 at the bottom and lowered by 1 at the top.
        labObj.limitMinPosition = new Vector3(Lab3D.labScene.desktopMin.x + 1, Lab3D.labScene.desktopMin.y + 2.1f, Lab3D.labScene.desktopMin.z + 1.25f);
        labObj.limitMaxPosition = new Vector3(Lab3D.labScene.desktopMax.x - 1, Lab3D.labScene.desktopMax.y - 1, Lab3D.labScene.desktopMax.z - 1.25f);
        labObj.limitEXType = 0;
        labObj.limitEYType = 0;
        labObj.limitEZType = 0;
        // floatDates[0] holds the focal offset, and the four boolDates default every part to
        // visible; PreparObjDatasForRun maps them to GuangXin, ZhuZhou, the inner marker pair and
        // the outer marker pair.
        labObj.floatDates.Add(JiaoJu);
        labObj.boolDates.Add(true);
        labObj.boolDates.Add(true);
        labObj.boolDates.Add(true);
        labObj.boolDates.Add(true);
        // The saved pose x0 to dHeight0 is what PreparObjDatasForRun restores from; dLength0,
        // dWidth0 and dHeight0 take scale x, y and z in that order.
        labObj.x0 = this.gameObject.transform.position.x;
		labObj.y0 = this.gameObject.transform.position.y;
        labObj.z0 = this.gameObject.transform.position.z;
		labObj.rx0 = this.gameObject.transform.eulerAngles.x;
		labObj.ry0 = this.gameObject.transform.eulerAngles.y;
		labObj.rz0 = this.gameObject.transform.eulerAngles.z;
        labObj.dLength0 = this.gameObject.transform.localScale.x;
		labObj.dWidth0 = this.gameObject.transform.localScale.y;
        labObj.dHeight0 = this.gameObject.transform.localScale.z;
        labObj.isMenuEnable = true;
        labObj.labMenu = new LabMenu();
        labObj.labMenu.menuPosition = new Vector3(0, 0, 0);
        labObj.labMenu.iCount = 2;
        labObj.labMenu.strMenu = new string[2];
        labObj.labMenu.iMenuState = new int[2];
        labObj.labMenu.isShowing = false;
        labObj.labMenu.strMenu[0] = "";
        labObj.labMenu.iMenuState[0] = 2;
        labObj.labMenu.strMenu[1] = "";
        labObj.labMenu.iMenuState[1] = 2;
        labObj.settingDialogName = "_ScreenSpaceDialogManagerCamera3D";
        Lab3D.labObjs.Add(labObj);
    }
	void Start()
	{
		// Must run before the variables below, because it copies x0 to rz0 into x to rz, which
		// supply their initial values.
		PreparObjDatasForRun();

		// Six program variables named showName plus a suffix expose position and rotation; e.g.
		// showName AoTouJing_LX_S6 gives AoTouJing_LX_S6.dx0. They take the showName as it is at
		// Start.
		LabProgram.BL a;
		a = new LabProgram.BL();
		a.name = labObj.showName + ".dx0";
		a.strType = "";
		a.strNote = ".dx0";
		a.strInitValue = labObj.x.ToString();
		a.strValue = a.strInitValue;
		LabProgram.BLs.Add(a);
		a = new LabProgram.BL();
		a.name = labObj.showName + ".dy0";
		a.strType = "";
		a.strNote = ".dy0";
		a.strInitValue = labObj.y.ToString();
		a.strValue = a.strInitValue;
		LabProgram.BLs.Add(a);
		a = new LabProgram.BL();
		a.name = labObj.showName + ".dz0";
		a.strType = "";
		a.strNote = ".dz0";
		a.strInitValue = labObj.z.ToString();
		a.strValue = a.strInitValue;
		LabProgram.BLs.Add(a);
		a = new LabProgram.BL();
		a.name = labObj.showName + ".phix";
		a.strType = "";
		a.strNote = ".phix";
		a.strInitValue = labObj.rx.ToString();
		a.strValue = a.strInitValue;
		LabProgram.BLs.Add(a);
		a = new LabProgram.BL();
		a.name = labObj.showName + ".thetay";
		a.strType = "";
		a.strNote = ".thetay";
		a.strInitValue = labObj.ry.ToString();
		a.strValue = a.strInitValue;
		LabProgram.BLs.Add(a);
		a = new LabProgram.BL();
		a.name = labObj.showName + ".phiz";
		a.strType = "";
		a.strNote = ".phiz";
		a.strInitValue = labObj.rz.ToString();
		a.strValue = a.strInitValue;
		LabProgram.BLs.Add(a);
	}
	#region "UpDate"
	void Update()
	{
        // Copies the live transform into the saved pose every frame, so moving the lens in the
        // scene changes what the panel shows and what a reset restores.
        DealObjDatasInUpdate_RuningAndPause();

		// Limit types are rewritten only on a camera-mode change, not every frame.
		if (Camera.main.orthographic)
		{
			if (Is2D)
			{
				labObj.limitPXType = 0;
				labObj.limitPYType = 0;
				labObj.limitPZType = 0;
				Is3D = true;
				Is2D = false;
			}
		}
		else if (Is3D)
        {
            labObj.limitPXType = 2;
            labObj.limitPYType = 2;
            labObj.limitPZType = 2;
            Is3D = false;
            Is2D = true;
        }

		Lab3D.FixPosition(labObj);
        Lab3D.FixVelocity(labObj);
    }
    #endregion
    #region "LateUpDate"
    void LateUpdate()
	{
		// A controller-trigger pick matches the pointed object by its name alone.
		if (ShowLine.TriggerPressedThisFrame)
		{
			if (ShowLine.UseObj != null)
			{
				if (ShowLine.UseObj.name == "JiaoDianSphere_0")
				{
					((TCControler)ShowLine.UseObj.GetComponent("TCControler")).enabled = true;
					HitSphere_0 = true;
				}
				else if (ShowLine.UseObj.name == "JiaoDianSphere_2_0")
				{
					((TCControler)ShowLine.UseObj.GetComponent("TCControler")).enabled = true;
					HitSphere_0_2 = true;
				}
				else if (ShowLine.UseObj.name == "JiaoDianSphere_1")
				{
					((TCControler)ShowLine.UseObj.GetComponent("TCControler")).enabled = true;
					HitSphere_1 = true;
				}
				else if (ShowLine.UseObj.name == "JiaoDianSphere_2_1")
				{
					((TCControler)ShowLine.UseObj.GetComponent("TCControler")).enabled = true;
					HitSphere_1_2 = true;
				}
			}
		}
        // A mouse pick also requires the marker's parent to be this object, so only the lens that
        // owns the marker reacts, since every lens's markers carry the same names.
        if (Input.GetMouseButtonDown(0))
        {
            if (ForRay.Obj_ForPlayercontroller != null)
            {
                if (ForRay.Obj_ForPlayercontroller.name == "JiaoDianSphere_0" || ForRay.Obj_ForPlayercontroller.name == "JiaoDianSphere_2_0" || ForRay.Obj_ForPlayercontroller.name == "JiaoDianSphere_1" || ForRay.Obj_ForPlayercontroller.name == "JiaoDianSphere_2_1")
                {
                    if (ForRay.Obj_ForPlayercontroller.transform.parent.name == this.gameObject.name)
                    {
                        ((TCControler)ForRay.Obj_ForPlayercontroller.GetComponent("TCControler")).enabled = true;
                        if (ForRay.Obj_ForPlayercontroller.name == "JiaoDianSphere_0")
                        {
                            HitSphere_0 = true;
                        }
                        else if (ForRay.Obj_ForPlayercontroller.name == "JiaoDianSphere_2_0")
                        {
                            HitSphere_0_2 = true;
                        }
                        else if (ForRay.Obj_ForPlayercontroller.name == "JiaoDianSphere_1")
                        {
                            HitSphere_1 = true;
                        }
                        else if (ForRay.Obj_ForPlayercontroller.name == "JiaoDianSphere_2_1")
                        {
                            HitSphere_1_2 = true;
                        }
                    }
                }
            }
        }
		// Flags are tested in the fixed order _0, _2_0, _1, _2_1, and each branch returns, so only
		// one marker drives per frame. With _0 driving at local (0.1,0,0), _2_0 goes to (0.2,0,0),
		// _1 to (-0.1,0,0) and _2_1 to (-0.2,0,0).
		if (HitSphere_0)
		{
            JiaoDianSphere_2_0.transform.localPosition = 2 * JiaoDianSphere_0.transform.localPosition;
            JiaoDianSphere_1.transform.localPosition = - JiaoDianSphere_0.transform.localPosition;
            JiaoDianSphere_2_1.transform.localPosition = -2 * JiaoDianSphere_0.transform.localPosition;
            JiaoJu = Vector3.Distance(JiaoDianSphere_0.transform.position, this.gameObject.transform.position);
			// Lens depth is 1.46 minus three times the world focal distance; e.g. 0.1 gives 1.16.
			// Because the driver's whole local vector is copied, an off-axis drag moves every
			// marker off axis as well.
			LiXiangAoTouJing.transform.localScale = new Vector3(1, 1, 1.46f - (JiaoJu * 3));
			// Until release, the flag stays set and the other markers keep following the driver
			// every frame.
			if (Input.GetMouseButtonUp(0))
			{
				((TCControler)ForRay.Obj_ForPlayercontroller.GetComponent("TCControler")).enabled = false;
				// Every drag end, by mouse or trigger on any marker, stores the focal offset in
				// floatDates[0] as the local x of _0.
				labObj.floatDates[0] = JiaoDianSphere_0.transform.localPosition.x;
				HitSphere_0 = false;
			}
			else if (ShowLine.TriggerReleasedThisFrame)
			{
				((TCControler)JiaoDianSphere_0.GetComponent("TCControler")).enabled = false;
				labObj.floatDates[0] = JiaoDianSphere_0.transform.localPosition.x;
				HitSphere_0 = false;
			}
			return;
		}
		// When an outer marker drives, the inner ones sit at half its offset; e.g. _2_0 at
		// (0.3,0,0) puts _0 at (0.15,0,0) and _1 at (-0.15,0,0).
		if (HitSphere_0_2)
		{
            JiaoDianSphere_0.transform.localPosition = JiaoDianSphere_2_0.transform.localPosition / 2;
            JiaoDianSphere_1.transform.localPosition = - JiaoDianSphere_2_0.transform.localPosition / 2;
            JiaoDianSphere_2_1.transform.localPosition = - JiaoDianSphere_2_0.transform.localPosition;
            JiaoJu = Vector3.Distance(JiaoDianSphere_0.transform.position, this.gameObject.transform.position);
			LiXiangAoTouJing.transform.localScale = new Vector3(1, 1, 1.46f - (JiaoJu * 3));
			if (Input.GetMouseButtonUp(0))
			{
				((TCControler)ForRay.Obj_ForPlayercontroller.GetComponent("TCControler")).enabled = false;
				labObj.floatDates[0] = JiaoDianSphere_0.transform.localPosition.x;
				HitSphere_0_2 = false;
			}
			else if (ShowLine.TriggerReleasedThisFrame)
			{
				((TCControler)JiaoDianSphere_2_0.GetComponent("TCControler")).enabled = false;
				labObj.floatDates[0] = JiaoDianSphere_0.transform.localPosition.x;
				HitSphere_0_2 = false;
			}
			return;
		}
		// _1 mirrors _0, so JiaoJu is measured from _1 here, while the stored value is still _0's
		// local x, which is the negation of _1's; e.g. _1 dragged to (-0.12,0,0) stores 0.12.
		if (HitSphere_1)
		{
            JiaoDianSphere_2_1.transform.localPosition = 2 * JiaoDianSphere_1.transform.localPosition;
            JiaoDianSphere_0.transform.localPosition = - JiaoDianSphere_1.transform.localPosition;
            JiaoDianSphere_2_0.transform.localPosition = -2 * JiaoDianSphere_1.transform.localPosition;
            JiaoJu = Vector3.Distance(JiaoDianSphere_1.transform.position, this.gameObject.transform.position);
			LiXiangAoTouJing.transform.localScale = new Vector3(1, 1, 1.46f - (JiaoJu * 3));
			if (Input.GetMouseButtonUp(0))
			{
				((TCControler)ForRay.Obj_ForPlayercontroller.GetComponent("TCControler")).enabled = false;
				labObj.floatDates[0] = JiaoDianSphere_0.transform.localPosition.x;
				HitSphere_1 = false;
			}
			else if (ShowLine.TriggerReleasedThisFrame)
			{
				((TCControler)JiaoDianSphere_1.GetComponent("TCControler")).enabled = false;
				labObj.floatDates[0] = JiaoDianSphere_0.transform.localPosition.x;
				HitSphere_1 = false;
			}
			return;
        }
		// _2_1 at (-0.3,0,0) puts _1 at (-0.15,0,0), _0 at (0.15,0,0) and _2_0 at (0.3,0,0).
		if (HitSphere_1_2)
		{
            JiaoDianSphere_1.transform.localPosition = JiaoDianSphere_2_1.transform.localPosition / 2;
            JiaoDianSphere_0.transform.localPosition = - JiaoDianSphere_2_1.transform.localPosition / 2;
            JiaoDianSphere_2_0.transform.localPosition = - JiaoDianSphere_2_1.transform.localPosition;
            JiaoJu = Vector3.Distance(JiaoDianSphere_1.transform.position, this.gameObject.transform.position);
            LiXiangAoTouJing.transform.localScale = new Vector3(1, 1, 1.46f - (JiaoJu * 3));
			if (Input.GetMouseButtonUp(0))
			{
				((TCControler)ForRay.Obj_ForPlayercontroller.GetComponent("TCControler")).enabled = false;
				labObj.floatDates[0] = JiaoDianSphere_0.transform.localPosition.x;
				HitSphere_1_2 = false;
			}
			else if (ShowLine.TriggerReleasedThisFrame)
			{
				((TCControler)JiaoDianSphere_2_1.GetComponent("TCControler")).enabled = false;
				labObj.floatDates[0] = JiaoDianSphere_0.transform.localPosition.x;
				HitSphere_1_2 = false;
			}
        }
	}
	#endregion
	
	#region "PreparObjDatasForRun"
	/// <summary>
	/// Restores the live pose from the saved one, then rebuilds the markers and lens from
	/// floatDates[0] and the visibility from boolDates. Only the x offset is used, so any off-axis
	/// marker position is dropped. Start calls it, and so does the end of ApplyPropertyPanel.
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
		this.gameObject.transform.position = new Vector3((float)labObj.x, (float)labObj.y, (float)labObj.z);
		this.gameObject.transform.eulerAngles = new Vector3((float)labObj.rx, (float)labObj.ry, (float)labObj.rz);
		this.gameObject.transform.localScale = new Vector3((float)labObj.dLength, (float)labObj.dWidth, (float)labObj.dHeight);


		JiaoDianSphere_0.transform.localPosition = new Vector3(labObj.floatDates[0], 0, 0);
		JiaoDianSphere_1.transform.localPosition = new Vector3(-labObj.floatDates[0], 0, 0);
		// Outer markers sit at twice the offset; e.g. 0.1 places the markers at ±0.1 and ±0.2.
		JiaoDianSphere_2_0.transform.localPosition = new Vector3(labObj.floatDates[0] * 2, 0, 0);
		JiaoDianSphere_2_1.transform.localPosition = new Vector3(-labObj.floatDates[0] * 2, 0, 0);
		// Here the depth uses the local offset, while LateUpdate uses the world distance JiaoJu;
		// the two agree when the object has unit x scale.
		LiXiangAoTouJing.transform.localScale = new Vector3(1, 1, 1.46f - (labObj.floatDates[0] * 3));
		// boolDates[0] controls GuangXin and [1] controls ZhuZhou, while [2] and [3] each control
		// a marker pair.
		ZhuZhou.SetActive(labObj.boolDates[1]);
		GuangXin.SetActive(labObj.boolDates[0]);
		JiaoDianSphere_0.SetActive(labObj.boolDates[2]);
		JiaoDianSphere_1.SetActive(labObj.boolDates[2]);
		JiaoDianSphere_2_0.SetActive(labObj.boolDates[3]);
		JiaoDianSphere_2_1.SetActive(labObj.boolDates[3]);
	}
	#endregion
	#region "DealObjDatasInUpdate_RuningAndPause"
	/// <summary>
	/// Only position and rotation are copied back; the saved scale keeps the value it had from
	/// Awake.
	/// </summary>
	public virtual void DealObjDatasInUpdate_RuningAndPause()
	{
		labObj.x0 = this.gameObject.transform.position.x;
		labObj.y0 = this.gameObject.transform.position.y;
		labObj.z0 = this.gameObject.transform.position.z;
		labObj.rx0 = this.gameObject.transform.eulerAngles.x;
		labObj.ry0 = this.gameObject.transform.eulerAngles.y;
		labObj.rz0 = this.gameObject.transform.eulerAngles.z;
	}
	#endregion
	#region "Menu"
	/// <summary>
	/// Rows are added in a fixed order that ApplyPropertyPanel reads back by index: 0 header, 1
	/// name, 2 focal offset, 3–6 the four toggles, 7 line, 8 header, 9–11 position, 12 header,
	/// 13–15 rotation. Adding or moving a row here needs the same change there.
	/// </summary>
	void SetPropertyPanel()
	{
		Lab3D.propertySets.Clear();
		Lab3D.rectPropertyRect = new Rect(0, 0, 450, 256);
		Lab3D.PropertyContentHeight = 200;
		Lab3D.isPropertySetsFormHasInitButton = false;
		Lab3D.isPropertySetsFormHasBLButton = false;

		PropertySet ps;

		// Center
		ps = new PropertySet();
		ps.strName = "";
		ps.strCenter = "..... 属性 .....";
		ps.strType = Lab3D.strTypeCenter;
		Lab3D.propertySets.Add(ps);

		// Name
		ps = new PropertySet();
		ps.strName = "名称";
		ps.strEnd = "";
		ps.strType = Lab3D.strTypeString;
		ps.strPlaceholder = "";
		ps.strProperty = labObj.showName;
		ps.isStrCannotEmpty = true;
		ps.isNameOrder = true;
		Lab3D.propertySets.Add(ps);
		
		// Float 
		ps = new PropertySet();
		// The value passes through Lab3D.strNumberRule as text and back, so the panel starts from
		// the formatted value. The allowed range of 0.05 to 0.2 inclusive keeps the lens depth
		// 1.46 − 3v between 1.31 and 0.86.
		ps.strName = "光屏移动"; ps.dProperty = double.Parse(labObj.floatDates[0].ToString(Lab3D.strNumberRule));
		ps.strType = Lab3D.strTypeDouble;
		
		ps.isdMinMax = true;
		ps.dmin = 0.05f;
		ps.dmax = 0.2f;
		ps.isdminInclude = true;
		ps.isdmaxInclude = true;
		ps.strPlaceholder = "";
		ps.isStrCannotEmpty = true;
		ps.strEnd = "";
		
		Lab3D.propertySets.Add(ps);

		ps = new PropertySet();
		// The four toggle rows follow the boolDates order from 0 to 3.
		ps.strName = "打开() X=";
		ps.bProperty = labObj.boolDates[0];
		ps.strType = Lab3D.strTypeBoolean;
		ps.strEnd = "";
		Lab3D.propertySets.Add(ps);
		ps = new PropertySet();
		ps.strName = "竹竿() X=";
		ps.bProperty = labObj.boolDates[1];
		ps.strType = Lab3D.strTypeBoolean;
		ps.strEnd = "";
		Lab3D.propertySets.Add(ps);
		ps = new PropertySet();
		ps.strName = "坐标点() X=";
		ps.bProperty = labObj.boolDates[2];
		ps.strType = Lab3D.strTypeBoolean;
		ps.strEnd = "";
		Lab3D.propertySets.Add(ps);
		ps = new PropertySet();
		ps.strName = "使用坐标点() X=";
		ps.bProperty = labObj.boolDates[3];
		ps.strType = Lab3D.strTypeBoolean;
		ps.strEnd = "";
		Lab3D.propertySets.Add(ps);

		ps = new PropertySet();
		ps.strType = Lab3D.strTypeLine;
		Lab3D.propertySets.Add(ps);
		
		// Center
		ps = new PropertySet();
		ps.strName = "";
		ps.strType = Lab3D.strTypeCenter;
		ps.strCenter = "..... 屏幕中心原点 .....";
		
		Lab3D.propertySets.Add(ps);
		
		// x
		ps = new PropertySet();
		// These position limits are fixed numbers, separate from the desktop-based limits set in
		// Awake.
		ps.strName = "X=";  ps.dProperty = double.Parse(labObj.x0.ToString(Lab3D.strNumberRule));
		ps.strType = Lab3D.strTypeDouble;
		
		ps.isdMinMax = true;
		ps.dmin = -1;
		ps.dmax = 1;
		ps.isdminInclude = true;
		ps.isdmaxInclude = true;
		ps.strPlaceholder = "";
		ps.isStrCannotEmpty = true;
		ps.strEnd = "";
		
		Lab3D.propertySets.Add(ps);
		
		// y
		ps = new PropertySet();
		ps.strName = "Y=";  ps.dProperty = double.Parse(labObj.y0.ToString(Lab3D.strNumberRule));
		ps.strType = Lab3D.strTypeDouble;
		
		ps.isdMinMax = true;
		ps.dmin = 0;
		ps.dmax = 1;
		ps.isdminInclude = true;
		ps.isdmaxInclude = true;
		ps.strPlaceholder = "";
		ps.isStrCannotEmpty = true;
		ps.strEnd = "";
		
		Lab3D.propertySets.Add(ps);
		
		// z
		ps = new PropertySet();
		ps.strName = "Z=";  ps.dProperty = double.Parse(labObj.z0.ToString(Lab3D.strNumberRule));
		ps.strType = Lab3D.strTypeDouble;
		
		ps.isdMinMax = true;
		ps.dmin = -0.75;
		ps.dmax = 0.75;
		ps.isdminInclude = true;
		ps.isdmaxInclude = true;
		ps.strPlaceholder = "";
		ps.isStrCannotEmpty = true;
		ps.strEnd = "";
		
		Lab3D.propertySets.Add(ps);

		// Center
		ps = new PropertySet();
		ps.strName = "";
		ps.strCenter = "..... 旋转 .....";
		ps.strType = Lab3D.strTypeCenter;
		Lab3D.propertySets.Add(ps);
		
		// RotationX
		ps = new PropertySet();
		// Rotations read back from the transform fall between 0 and 360, which the ±360 range
		// accepts.
		ps.strName = "绕X轴(度)"; ps.dProperty = double.Parse(labObj.rx0.ToString(Lab3D.strNumberRule));
		ps.strType = Lab3D.strTypeDouble;
		
		ps.isdMinMax = true;
		ps.dmin = -360;
		ps.dmax = 360;
		ps.isdminInclude = true;
		ps.isdmaxInclude = true;
		ps.strPlaceholder = "";
		ps.isStrCannotEmpty = true;
		ps.strEnd = "";
		
		Lab3D.propertySets.Add(ps);
		
		// RotationY
		ps = new PropertySet();
		ps.strName = "绕Y轴(度)"; ps.dProperty = double.Parse(labObj.ry0.ToString(Lab3D.strNumberRule));
		ps.strType = Lab3D.strTypeDouble;
		
		ps.isdMinMax = true;
		ps.dmin = -360;
		ps.dmax = 360;
		ps.isdminInclude = true;
		ps.isdmaxInclude = true;
		ps.strPlaceholder = "";
		ps.isStrCannotEmpty = true;
		ps.strEnd = "";
		
		Lab3D.propertySets.Add(ps);
		
		// RotationZ
		ps = new PropertySet();
		ps.strName = "绕Z轴(度)"; ps.dProperty = double.Parse(labObj.rz0.ToString(Lab3D.strNumberRule));
		ps.strType = Lab3D.strTypeDouble;
		
		ps.isdMinMax = true;
		ps.dmin = -360;
		ps.dmax = 360;
		ps.isdminInclude = true;
		ps.isdmaxInclude = true;
		ps.strPlaceholder = "";
		ps.isStrCannotEmpty = true;
		ps.strEnd = "";
		
		Lab3D.propertySets.Add(ps);
	}
	#endregion
	#region "ApplyPropertyPanel"
	/// <summary>
	/// Each ++iCount moves to the next row, and the bare increments skip the header and line rows.
	/// </summary>
	void ApplyPropertyPanel()
	{
		int iCount = -1;
		++iCount;
		labObj.showName = Lab3D.propertySets[++iCount].strProperty;
		
		labObj.floatDates[0] = (float)Lab3D.propertySets[++iCount].dProperty;
		
		labObj.boolDates[0] = Lab3D.propertySets[++iCount].bProperty;
		labObj.boolDates[1] = Lab3D.propertySets[++iCount].bProperty;
		labObj.boolDates[2] = Lab3D.propertySets[++iCount].bProperty;
		labObj.boolDates[3] = Lab3D.propertySets[++iCount].bProperty;
		
		++iCount;
		++iCount;
		labObj.x0 = Lab3D.propertySets[++iCount].dProperty;
		labObj.y0 = Lab3D.propertySets[++iCount].dProperty;
		labObj.z0 = Lab3D.propertySets[++iCount].dProperty;
		++iCount;
		labObj.rx0 = Lab3D.propertySets[++iCount].dProperty;
		labObj.ry0 = Lab3D.propertySets[++iCount].dProperty;
		labObj.rz0 = Lab3D.propertySets[++iCount].dProperty;
		// Pushes the edited values into the transform, markers and part visibility at once; the
		// next Update then copies the new pose back into x0 to rz0.
		PreparObjDatasForRun();
	}
	#endregion
}
