/*
 * Builds one interactive optics component for the lab scene: a MonoBehaviour that registers a
 * LabObjectOptics record in Lab3D.labObjs during Awake, exposes its pose as six LabProgram
 * variables in Start, and keeps the record and the GameObject in step afterwards. The shared
 * record labObj holds two copies of the pose. The *0 fields are refreshed from the transform by
 * Update and edited by the property panel, and the live fields are rebuilt from them by
 * PreparObjDatasForRun. One float, floatDates[0], sets the y scale of the LiXiangTuTouJing child
 * and the local x of four marker spheres placed at ±d and ±2d. LateUpdate lets the user drag any
 * marker, keeps the other three mirrored to it, and writes the new distance back to floatDates[0],
 * while SetPropertyPanel and ApplyPropertyPanel exchange values through Lab3D.propertySets by
 * position.
 */
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;
using System;
using UnityEngine.Events;
/// <summary>
/// Every other method reads labObj and the child references that Awake assigns, so the component
/// only works once Awake has run.
/// </summary>
public class _TuTouJing_LX_S : MonoBehaviour 
{
	/// <summary>
	/// Child whose y scale is set to 1.46 - 3d, where d is the marker distance; its x and z scale
	/// stay at 1.
	/// </summary>
	private GameObject LiXiangTuTouJing;
	/// <summary>
	/// Shown or hidden by optBoolDates[1].
	/// </summary>
	private GameObject ZhuZhou;
	/// <summary>
	/// Shown or hidden by optBoolDates[0].
	/// </summary>
	private GameObject GuangXin;

	/// <summary>
	/// Inner markers: JiaoDianSphere_0 sits at local (d,0,0) and JiaoDianSphere_1 at its mirror
	/// (-d,0,0); both follow optBoolDates[2] for visibility.
	/// </summary>
	private GameObject JiaoDianSphere_0;
	private GameObject JiaoDianSphere_1;
	/// <summary>
	/// Outer markers at twice the inner offsets, (2d,0,0) and (-2d,0,0); both follow
	/// optBoolDates[3] for visibility.
	/// </summary>
	private GameObject JiaoDianSphere_2_0;
	private GameObject JiaoDianSphere_2_1;

	/// <summary>
	/// World-space distance from JiaoDianSphere_0, or from JiaoDianSphere_1 while that side is
	/// dragged, to this object's origin; it equals the local value floatDates[0] only when the
	/// accumulated world x scale is 1.
	/// </summary>
	private float JiaoJu;

	/// <summary>
	/// Drag flags, one per marker, set when a drag starts and cleared on mouse-up or trigger
	/// release; LateUpdate tests them in the order 0, 0_2, 1, 1_2 and handles only the first one
	/// set each frame.
	/// </summary>
	private bool HitSphere_0;
	private bool HitSphere_0_2;
	private bool HitSphere_1;
	private bool HitSphere_1_2;
	/// <summary>
	/// Awake sets Is3D in orthographic view and Is2D in perspective view, so Update changes the
	/// position limit types on each camera-mode change.
	/// </summary>
	private bool Is2D;
	private bool Is3D;

	/// <summary>
	/// The record shared with Lab3D: it is added to Lab3D.labObjs in Awake and passed to
	/// Lab3D.FixPosition and FixVelocity every frame.
	/// </summary>
	private LabObjectOptics labObj;
	private ZheSheLv_S ZSL;
	private RaycastHit hit;
	private TCControler TC;

	void Awake()
	{
		// The record is filled from the instance's current transform, so the pose it was spawned
		// with becomes its reset pose.
		labObj = new LabObjectOptics();

		{
			labObj.type = "光路套头镜";
			labObj.prefabName = "_TuTouJing_S";//组件预制件名
			labObj.parentName = "";
			labObj.gmeObj = this.gameObject;
			// The post-increment names the GameObject with the current counter and leaves it one
			// higher, so showName below starts one number above; with ObjNameNO at 5 the object
			// gets 5 and the first showName tried ends in 6.
			this.gameObject.name = "光路套头镜 No&" + Lab3D.ObjNameNO++;
			labObj.name = this.gameObject.name;
			// Tries ascending numbers until no other registered record has the same showName; if
			// _No&6 and _No&7 are taken, the loop ends with iNameNO at 2 and _No&8. The comparison
			// skips labObj itself, which is not yet in the list here.
			int iNameNO = 0;
			bool isNameUsed = true;
			while(isNameUsed)
			{
				labObj.showName = "_TuTouJing_S_No&" + (Lab3D.ObjNameNO + iNameNO);
				isNameUsed = false;
				for(int i = 0; i < Lab3D.labObjs.Count; i++)
				{
					if(Lab3D.labObjs[i] == labObj)
						continue;
					if(labObj.showName == Lab3D.labObjs[i].showName)
					{
						iNameNO++;
						isNameUsed = true;
						break;
					}
				}
			}
			labObj.isMenuEnable = true;
			labObj.labMenu = new LabMenu();
			labObj.labMenu.iCount = 2;
			labObj.labMenu.strMenu = new string[2];
			labObj.labMenu.strMenu[0] = "吊缸";
			labObj.labMenu.strMenu[1] = "拉伸";
			labObj.labMenu.iMenuState = new int[2];
			labObj.labMenu.iMenuState[0] = 2;
			labObj.labMenu.iMenuState[1] = 2;
			labObj.labMenu.menuPosition = new Vector3(0,0,0);
			labObj.labMenu.isShowing = false;
			// floatDates[0] is the marker distance d; the default 0.18 puts markers at ±0.18 and
			// ±0.36 on local x and gives a lens y scale of 1.46 - 0.54 = 0.92.
			labObj.floatDates.Add(0.18f);
			labObj.settingDialogName = "光路LightDialogBase";
			labObj.iSelectOrder = 1;
			// Four visibility switches in fixed order: [0] GuangXin, [1] ZhuZhou, [2] inner
			// markers, [3] outer markers; all start on.
			labObj.optBoolDates.Add(true);
			labObj.optBoolDates.Add(true);
			labObj.optBoolDates.Add(true);
			labObj.optBoolDates.Add(true);
			// The allowed box is the desktop bounds pulled inward by 1 at both x ends, 2.1 from
			// the bottom and 1 from the top on y, and 1.25 at both z ends.
			labObj.limitMinPosition = new Vector3(	Lab3D.labScene.desktopMin.x + 1,
													Lab3D.labScene.desktopMin.y + 2.1f,
													Lab3D.labScene.desktopMin.z + 1.25f);
			labObj.limitMaxPosition = new Vector3(	Lab3D.labScene.desktopMax.x - 1,
													Lab3D.labScene.desktopMax.y - 1,
													Lab3D.labScene.desktopMax.z - 1.25f);
			labObj.x0 = this.gameObject.transform.position.x;
			labObj.y0 = this.gameObject.transform.position.y;
			labObj.z0 = this.gameObject.transform.position.z;
			labObj.rx0 = this.gameObject.transform.eulerAngles.x;
			labObj.ry0 = this.gameObject.transform.eulerAngles.y;
			labObj.rz0 = this.gameObject.transform.eulerAngles.z;
			labObj.eulerAngles0 = this.transform.eulerAngles;
			labObj.scale0 = this.transform.localScale;
			// dHeight0 comes from scale.z and dWidth0 from scale.y. PreparObjDatasForRun writes
			// them back in the order (dLength, dWidth, dHeight), which restores the same axes.
			labObj.dLength0 = this.gameObject.transform.localScale.x;
			labObj.dHeight0 = this.gameObject.transform.localScale.z;
			labObj.dWidth0 = this.gameObject.transform.localScale.y;
			// Exactly one of Is3D and Is2D is set here, and Update compares against that flag to
			// detect the next camera-mode switch.
			if(Camera.main.orthographic)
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
			labObj.limitEXType = 0;
			labObj.limitEYType = 0;
			labObj.limitEZType = 0;
			labObj.isCastShadows = true;
			labObj.isRigidbody = false;

			labObj.position0 = this.transform.position;

			// Children are found by name prefix; the prefab must contain all seven, since every
			// later method dereferences them.
			ZhuZhou = Lab3D.GetChildGameObjectStartsWith(this.gameObject, "ZhuZhou_T");
			LiXiangTuTouJing = Lab3D.GetChildGameObjectStartsWith(this.gameObject, "LiXiangTuTouJing");
			JiaoDianSphere_0 = Lab3D.GetChildGameObjectStartsWith(this.gameObject, "JiaoDianSphere_0");
			JiaoDianSphere_1 = Lab3D.GetChildGameObjectStartsWith(this.gameObject, "JiaoDianSphere_1");
			JiaoDianSphere_2_0 = Lab3D.GetChildGameObjectStartsWith(this.gameObject, "JiaoDianSphere_2_0");
			JiaoDianSphere_2_1 = Lab3D.GetChildGameObjectStartsWith(this.gameObject, "JiaoDianSphere_2_1");
			GuangXin = Lab3D.GetChildGameObjectStartsWith(this.gameObject, "GuangXin_0");

			// Initial world distance from the first marker to the origin, taken before Start moves
			// the markers to floatDates[0].
			JiaoJu = Vector3.Distance(JiaoDianSphere_0.transform.position, this.gameObject.transform.position);

			Lab3D.labObjs.Add(labObj);
		}
	}
	void Start()
	{
		// Runs before the variables are created, so x..rz already hold the pose copied from the *0
		// fields when they are turned into strings.
		this.PreparObjDatasForRun();
		{
			{
				// Registers six program variables named showName plus _x, _y, _z, _rx, _ry or _rz,
				// each starting at the current pose value as text.
				LabProgram.BL tempBL = new LabProgram.BL();
				tempBL.strType = "";
				tempBL.name = labObj.showName + "_x";
				tempBL.strInitValue = labObj.x.ToString();
				tempBL.strValue = tempBL.strInitValue;
				tempBL.strNote = "位置 x";

				LabProgram.BLs.Add(tempBL);
			}
			{
				LabProgram.BL tempBL = new LabProgram.BL();
				tempBL.strType = "";
				tempBL.name = labObj.showName + "_y";
				tempBL.strInitValue = labObj.y.ToString();
				tempBL.strValue = tempBL.strInitValue;
				tempBL.strNote = "位置 y";
				
				LabProgram.BLs.Add(tempBL);
			}
			{
				LabProgram.BL tempBL = new LabProgram.BL();
				tempBL.strType = "";
				tempBL.name = labObj.showName + "_z";
				tempBL.strInitValue = labObj.z.ToString();
				tempBL.strValue = tempBL.strInitValue;
				tempBL.strNote = "位置 z";
				
				LabProgram.BLs.Add(tempBL);
			}
			{
				LabProgram.BL tempBL = new LabProgram.BL();
				tempBL.strType = "";
				tempBL.name = labObj.showName + "_rx";
				tempBL.strInitValue = labObj.rx.ToString();
				tempBL.strValue = tempBL.strInitValue;
				tempBL.strNote = "旋转 rx";
				
				LabProgram.BLs.Add(tempBL);
			}
			{
				LabProgram.BL tempBL = new LabProgram.BL();
				tempBL.strType = "";
				tempBL.name = labObj.showName + "_ry";
				tempBL.strInitValue = labObj.ry.ToString();
				tempBL.strValue = tempBL.strInitValue;
				tempBL.strNote = "旋转 ry";
				
				LabProgram.BLs.Add(tempBL);
			}
			{
				LabProgram.BL tempBL = new LabProgram.BL();
				tempBL.strType = "";
				tempBL.name = labObj.showName + "_rz";
				tempBL.strInitValue = labObj.rz.ToString();
				tempBL.strValue = tempBL.strInitValue;
				tempBL.strNote = "旋转 rz";
				
				LabProgram.BLs.Add(tempBL);
			}
		}
	}
	void Update()
	{
		// Copies the transform into the *0 fields first, so a pose changed by any mover becomes
		// the pose that PreparObjDatasForRun and the property panel use.
		this.DealObjDatasInUpdate_RuningAndPause();
		// Acts only on the frame the camera mode differs from the recorded flag; the flags then
		// swap, so the limit types are not rewritten every frame.
		if(Camera.main.orthographic)
		{
			if(Is2D)
			{
				labObj.limitPXType = 0;
				labObj.limitPYType = 0;
				labObj.limitPZType = 0;
				Is3D = true;
				Is2D = false;
			}
		}
		else
		{
			if(Is3D)
			{
				labObj.limitPXType = 2;
				labObj.limitPYType = 2;
				labObj.limitPZType = 2;
				Is3D = false;
				Is2D = true;
			}
		}
		Lab3D.FixPosition(labObj);
		Lab3D.FixVelocity(labObj);
	}
	void LateUpdate()
	{    
		// A trigger press starts a drag on whichever marker ShowLine.UseObj names, matched by name
		// alone.
		if(ShowLine.TriggerPressedThisFrame && (ShowLine.UseObj != null))
		{
			if(ShowLine.UseObj.name == "JiaoDianSphere_0")
			{
				ShowLine.UseObj.GetComponent<TCControler>().enabled = true;
				HitSphere_0 = true;
			}
			else if(ShowLine.UseObj.name == "JiaoDianSphere_2_0")
			{
				ShowLine.UseObj.GetComponent<TCControler>().enabled = true;
				HitSphere_0_2 = true;
			}
			else if(ShowLine.UseObj.name == "JiaoDianSphere_1")
			{
				ShowLine.UseObj.GetComponent<TCControler>().enabled = true;
				HitSphere_1 = true;
			}
			else if(ShowLine.UseObj.name == "JiaoDianSphere_2_1")
			{
				ShowLine.UseObj.GetComponent<TCControler>().enabled = true;
				HitSphere_1_2 = true;
			}
		}
		// The mouse path starts a drag only on the press frame, and only for a marker whose
		// parent's name equals this object's name.
		if(Input.GetMouseButtonDown(0) && (ForRay.Obj_ForPlayercontroller != null))
		{
			if(((ForRay.Obj_ForPlayercontroller.name == "JiaoDianSphere_0") ||
			    (ForRay.Obj_ForPlayercontroller.name == "JiaoDianSphere_2_0") ||
			    (ForRay.Obj_ForPlayercontroller.name == "JiaoDianSphere_1") ||
			    (ForRay.Obj_ForPlayercontroller.name == "JiaoDianSphere_2_1")) &&
			   (ForRay.Obj_ForPlayercontroller.transform.parent.name == this.gameObject.name))
			{
				if(ForRay.Obj_ForPlayercontroller.name == "JiaoDianSphere_0")
				{
					ForRay.Obj_ForPlayercontroller.GetComponent<TCControler>().enabled = true;
					HitSphere_0 = true;
				}
				else if(ForRay.Obj_ForPlayercontroller.name == "JiaoDianSphere_2_0")
				{
					ForRay.Obj_ForPlayercontroller.GetComponent<TCControler>().enabled = true;
					HitSphere_0_2 = true;
				}
				else if(ForRay.Obj_ForPlayercontroller.name == "JiaoDianSphere_1")
				{
					ForRay.Obj_ForPlayercontroller.GetComponent<TCControler>().enabled = true;
					HitSphere_1 = true;
				}
				else if(ForRay.Obj_ForPlayercontroller.name == "JiaoDianSphere_2_1")
				{
					ForRay.Obj_ForPlayercontroller.GetComponent<TCControler>().enabled = true;
					HitSphere_1_2 = true;
				}
			}
		}
		// While a drag is active the dragged marker is the source and the other three are placed
		// from it: outer pair at 2p and -2p, inner mirror at -p. For p = (0.1,0,0) that gives 0.2,
		// -0.2 and -0.1 on x; any y or z offset in p is copied too.
		if(HitSphere_0)
		{
			JiaoDianSphere_2_0.transform.localPosition = 2 * JiaoDianSphere_0.transform.localPosition;
			JiaoDianSphere_1.transform.localPosition = -JiaoDianSphere_0.transform.localPosition;
			JiaoDianSphere_2_1.transform.localPosition = -2 * JiaoDianSphere_0.transform.localPosition;
			JiaoJu = Vector3.Distance(JiaoDianSphere_0.transform.position, this.gameObject.transform.position);
			// Lens y scale from the world distance: JiaoJu 0.1 gives 1.46 - 0.3 = 1.16, while 0.05
			// gives 1.31 and 0.2 gives 0.86.
			LiXiangTuTouJing.transform.localScale = new Vector3(1, 1.46f - JiaoJu * 3, 1);
			// Mouse release is checked before trigger release, and the mouse path turns off the
			// TCControler on ForRay.Obj_ForPlayercontroller rather than on the marker field.
			if(Input.GetMouseButtonUp(0))
			{
				ForRay.Obj_ForPlayercontroller.GetComponent<TCControler>().enabled = false;
				// Every drag end, by mouse or trigger on any marker, saves the focal length back
				// to floatDates[0].
				labObj.floatDates[0] = JiaoDianSphere_0.transform.localPosition.x;
				HitSphere_0 = false;
			}
			else if(ShowLine.TriggerReleasedThisFrame)
			{
				JiaoDianSphere_0.GetComponent<TCControler>().enabled = false;
				labObj.floatDates[0] = JiaoDianSphere_0.transform.localPosition.x;
				HitSphere_0 = false;
			}
		}
		else if(HitSphere_0_2)
		{
			// Dragging an outer marker halves its offset for the inner pair: an outer marker at
			// 0.3 puts the inner markers at 0.15 and -0.15 and the other outer one at -0.3.
			JiaoDianSphere_0.transform.localPosition = JiaoDianSphere_2_0.transform.localPosition / 2;
			JiaoDianSphere_1.transform.localPosition = -JiaoDianSphere_2_0.transform.localPosition / 2;
			JiaoDianSphere_2_1.transform.localPosition = -JiaoDianSphere_2_0.transform.localPosition;
			JiaoJu = Vector3.Distance(JiaoDianSphere_0.transform.position, this.gameObject.transform.position);
			LiXiangTuTouJing.transform.localScale = new Vector3(1, 1.46f - JiaoJu * 3, 1);
			if(Input.GetMouseButtonUp(0))
			{
				ForRay.Obj_ForPlayercontroller.GetComponent<TCControler>().enabled = false;
				labObj.floatDates[0] = JiaoDianSphere_0.transform.localPosition.x;
				HitSphere_0_2 = false;
			}
			else if(ShowLine.TriggerReleasedThisFrame)
			{
				JiaoDianSphere_2_0.GetComponent<TCControler>().enabled = false;
				labObj.floatDates[0] = JiaoDianSphere_0.transform.localPosition.x;
				HitSphere_0_2 = false;
			}
		}
		else if(HitSphere_1)
		{
			// Mirrored case: JiaoDianSphere_1 is the source and the 0 side is set to its negation,
			// so JiaoDianSphere_0 still carries +d for the saved value.
			JiaoDianSphere_2_1.transform.localPosition = 2 * JiaoDianSphere_1.transform.localPosition;
			JiaoDianSphere_0.transform.localPosition = -JiaoDianSphere_1.transform.localPosition;
			JiaoDianSphere_2_0.transform.localPosition = -2 * JiaoDianSphere_1.transform.localPosition;
			JiaoJu = Vector3.Distance(JiaoDianSphere_1.transform.position, this.gameObject.transform.position);
			LiXiangTuTouJing.transform.localScale = new Vector3(1, 1.46f - JiaoJu * 3, 1);
			if(Input.GetMouseButtonUp(0))
			{
				ForRay.Obj_ForPlayercontroller.GetComponent<TCControler>().enabled = false;
				// Saved from JiaoDianSphere_0, which was just set to -p, so dragging the 1 side to
				// x = -0.12 stores 0.12.
				labObj.floatDates[0] = JiaoDianSphere_0.transform.localPosition.x;
				HitSphere_1 = false;
			}
			else if(ShowLine.TriggerReleasedThisFrame)
			{
				JiaoDianSphere_1.GetComponent<TCControler>().enabled = false;
				labObj.floatDates[0] = JiaoDianSphere_0.transform.localPosition.x;
				HitSphere_1 = false;
			}
		}
		else if(HitSphere_1_2)
		{
			// Outer marker on the 1 side: its offset is halved for JiaoDianSphere_1 and negated
			// for the 0 side, as in the 0_2 case.
			JiaoDianSphere_1.transform.localPosition = JiaoDianSphere_2_1.transform.localPosition / 2;
			JiaoDianSphere_0.transform.localPosition = -JiaoDianSphere_2_1.transform.localPosition / 2;
			JiaoDianSphere_2_0.transform.localPosition = -JiaoDianSphere_2_1.transform.localPosition;
			JiaoJu = Vector3.Distance(JiaoDianSphere_1.transform.position, this.gameObject.transform.position);
			LiXiangTuTouJing.transform.localScale = new Vector3(1, 1.46f - JiaoJu * 3, 1);
			if(Input.GetMouseButtonUp(0))
			{
				ForRay.Obj_ForPlayercontroller.GetComponent<TCControler>().enabled = false;
				labObj.floatDates[0] = JiaoDianSphere_0.transform.localPosition.x;
				HitSphere_1_2 = false;
			}
			else if(ShowLine.TriggerReleasedThisFrame)
			{
				JiaoDianSphere_2_1.GetComponent<TCControler>().enabled = false;
				labObj.floatDates[0] = JiaoDianSphere_0.transform.localPosition.x;
				HitSphere_1_2 = false;
			}
		}
	}

	public virtual void PreparObjDatasForRun()
	{
		// Restores the live pose from the *0 fields and then applies it; the record's values are
		// cast down to float for the transform.
		labObj.dLength = labObj.dLength0;
		labObj.dWidth = labObj.dWidth0;
		labObj.x = labObj.x0;
		labObj.z = labObj.z0;
		labObj.rz = labObj.rz0;
		labObj.y = labObj.y0;
		labObj.rx = labObj.rx0;
		labObj.ry = labObj.ry0;
		labObj.dHeight = labObj.dHeight0;

		base.gameObject.transform.localScale = new Vector3(	(float)labObj.dLength,
		                                                   (float)labObj.dWidth,
		                                                   (float)labObj.dHeight);
		base.gameObject.transform.position = new Vector3((float)labObj.x, (float)labObj.y, (float)labObj.z);
		base.gameObject.transform.eulerAngles = new Vector3((float)labObj.rx, (float)labObj.ry, (float)labObj.rz);

		// Rebuilds the lens and all markers from floatDates[0] alone, which puts every marker back
		// on the local x axis and drops any y or z offset left by a drag.
		LiXiangTuTouJing.transform.localScale = new Vector3(1, 1.46f - labObj.floatDates[0] * 3, 1);
		
		JiaoDianSphere_0.transform.localPosition = new Vector3(labObj.floatDates[0], 0, 0);
		JiaoDianSphere_1.transform.localPosition = new Vector3(-labObj.floatDates[0], 0, 0);
		JiaoDianSphere_2_0.transform.localPosition = new Vector3(labObj.floatDates[0] * 2, 0, 0);
		JiaoDianSphere_2_1.transform.localPosition = new Vector3(-labObj.floatDates[0] * 2, 0, 0);

		// Visibility is taken from the four switches every time this runs, so a panel change to
		// optBoolDates shows only after PreparObjDatasForRun.
		JiaoDianSphere_0.SetActive(labObj.optBoolDates[2]);
		JiaoDianSphere_1.SetActive(labObj.optBoolDates[2]);
		JiaoDianSphere_2_0.SetActive(labObj.optBoolDates[3]);
		JiaoDianSphere_2_1.SetActive(labObj.optBoolDates[3]);
		
		GuangXin.SetActive(labObj.optBoolDates[0]);
		ZhuZhou.SetActive(labObj.optBoolDates[1]);
	}
	/// <summary>
	/// Only the pose is mirrored into the *0 fields; scale, floatDates and the switches are not
	/// touched here.
	/// </summary>
	public virtual void DealObjDatasInUpdate_RuningAndPause()
	{
		labObj.x0 = this.gameObject.transform.position.x;
		labObj.y0 = this.gameObject.transform.position.y;
		labObj.z0 = this.gameObject.transform.position.z;
		labObj.rx0 = this.gameObject.transform.eulerAngles.x;
		labObj.rz0 = this.gameObject.transform.eulerAngles.z;
		labObj.ry0 = this.gameObject.transform.eulerAngles.y;
	}
	
	/// <summary>
	/// Rebuilds the shared list with sixteen rows at fixed indices: 0 header, 1 name, 2 distance, 3
	/// to 6 switches, 7 separator, 8 header, 9 to 11 x y z, 12 header, 13 to 15 rx ry rz.
	/// ApplyPropertyPanel reads back by these indices.
	/// </summary>
	void SetPropertyPanel()
	{
		PropertySet tempPS;

		Lab3D.propertySets.Clear();

		Lab3D.rectPropertyRect = new Rect(0, 0, 450, 256);
		Lab3D.PropertyContentHeight = 200;
		Lab3D.isPropertySetsFormHasInitButton = false;
		Lab3D.isPropertySetsFormHasBLButton = false;
		//-----------------------------------
		tempPS = new PropertySet();

		tempPS.strName = "";
		tempPS.strCenter = "PLACEHOLDER_CENTER_1";
		tempPS.strType = Lab3D.strTypeCenter;

		Lab3D.propertySets.Add(tempPS);
		//-----------------------------------
		tempPS = new PropertySet();

		tempPS.strName = "名称";
		tempPS.strEnd = "";
		tempPS.strType = Lab3D.strTypeString;
		tempPS.strPlaceholder = "";
		tempPS.strProperty = labObj.showName;
		tempPS.isStrCannotEmpty = true;
		tempPS.isNameOrder = true;

		Lab3D.propertySets.Add(tempPS);
		//-----------------------------------
		tempPS = new PropertySet();

		tempPS.strName = "套头直径";
		tempPS.strEnd = "";
		tempPS.strType = Lab3D.strTypeDouble;
		tempPS.strPlaceholder = "";
		// Round-trips the float through a 22-decimal string into a double; the bounds
		// 0.05000000074505806 and 0.20000000298023224 are the doubles equal to 0.05f and 0.2f,
		// both inclusive.
		tempPS.dProperty = double.Parse(labObj.floatDates[0].ToString("f22"));
		tempPS.isStrCannotEmpty = true;
		tempPS.isdMinMax = true;
		tempPS.dmin = 0.05000000074505806;
		tempPS.isdminInclude = true;
		tempPS.dmax = 0.20000000298023224;
		tempPS.isdmaxInclude = true;
		
		Lab3D.propertySets.Add(tempPS);
		//-----------------------------------
		tempPS = new PropertySet();

		tempPS.strName = "光斑开";
		tempPS.strEnd = "";
		tempPS.strType = Lab3D.strTypeBoolean;
		tempPS.bProperty = labObj.optBoolDates[0];

		Lab3D.propertySets.Add(tempPS);
		//-----------------------------------
		tempPS = new PropertySet();

		tempPS.strName = "助灶开";
		tempPS.strEnd = "";
		tempPS.strType = Lab3D.strTypeBoolean;
		tempPS.bProperty = labObj.optBoolDates[1];

		Lab3D.propertySets.Add(tempPS);
		//-----------------------------------
		tempPS = new PropertySet();

		tempPS.strName = "套头镜焦点小球显示";
		tempPS.strEnd = "";
		tempPS.strType = Lab3D.strTypeBoolean;
		tempPS.bProperty = labObj.optBoolDates[2];

		Lab3D.propertySets.Add(tempPS);
		//-----------------------------------
		tempPS = new PropertySet();
		
		tempPS.strName = "套头镜虚像小球显示";
		tempPS.strEnd = "";
		tempPS.strType = Lab3D.strTypeBoolean;
		tempPS.bProperty = labObj.optBoolDates[3];
		
		Lab3D.propertySets.Add(tempPS);
		//-----------------------------------
		tempPS = new PropertySet();

		tempPS.strType = Lab3D.strTypeLine;

		Lab3D.propertySets.Add(tempPS);
		//-----------------------------------
		tempPS = new PropertySet();

		tempPS.strName = "";
		tempPS.strCenter = "PLACEHOLDER_CENTER_2";
		tempPS.strType = Lab3D.strTypeCenter;

		Lab3D.propertySets.Add(tempPS);
		//-----------------------------------
		tempPS = new PropertySet();

		tempPS.strName = "前后X";
		tempPS.strEnd = "m";
		tempPS.strType = Lab3D.strTypeDouble;
		tempPS.strPlaceholder = "";
		// Pose values pass through Lab3D.strNumberRule formatting before parsing, so the panel
		// starts from the value as that format rounds it; limits are x -1 to 1, y 0 to 1, z -0.75
		// to 0.75, all inclusive.
		tempPS.dProperty = double.Parse(labObj.x0.ToString(Lab3D.strNumberRule));
		tempPS.isStrCannotEmpty = true;
		tempPS.isdMinMax = true;
		tempPS.dmin = -1;
		tempPS.isdminInclude = true;
		tempPS.dmax = 1;
		tempPS.isdmaxInclude = true;
		
		Lab3D.propertySets.Add(tempPS);
		//-----------------------------------
		tempPS = new PropertySet();
		
		tempPS.strName = "上下Y";
		tempPS.strEnd = "m";
		tempPS.strType = Lab3D.strTypeDouble;
		tempPS.strPlaceholder = "";
		tempPS.dProperty = double.Parse(labObj.y0.ToString(Lab3D.strNumberRule));
		tempPS.isStrCannotEmpty = true;
		tempPS.isdMinMax = true;
		tempPS.dmin = 0;
		tempPS.isdminInclude = true;
		tempPS.dmax = 1;
		tempPS.isdmaxInclude = true;
		
		Lab3D.propertySets.Add(tempPS);
		//-----------------------------------
		tempPS = new PropertySet();
		
		tempPS.strName = "左右Z";
		tempPS.strEnd = "m";
		tempPS.strType = Lab3D.strTypeDouble;
		tempPS.strPlaceholder = "";
		tempPS.dProperty = double.Parse(labObj.z0.ToString(Lab3D.strNumberRule));
		tempPS.isStrCannotEmpty = true;
		tempPS.isdMinMax = true;
		tempPS.dmin = -0.75;
		tempPS.isdminInclude = true;
		tempPS.dmax = 0.75;
		tempPS.isdmaxInclude = true;
		
		Lab3D.propertySets.Add(tempPS);
		//-----------------------------------
		tempPS = new PropertySet();

		tempPS.strName = "";
		tempPS.strCenter = "PLACEHOLDER_CENTER_3";
		tempPS.strType = Lab3D.strTypeCenter;

		Lab3D.propertySets.Add(tempPS);
		//-----------------------------------
		tempPS = new PropertySet();

		tempPS.strName = "绕前后轴旋转rX";
		tempPS.strEnd = "度";
		tempPS.strType = Lab3D.strTypeDouble;
		tempPS.strPlaceholder = "";
		tempPS.dProperty = double.Parse(labObj.rx0.ToString(Lab3D.strNumberRule));
		tempPS.isStrCannotEmpty = true;
		tempPS.isdMinMax = true;
		// Each rotation accepts -360 to 360 degrees inclusive.
		tempPS.dmin = -360;
		tempPS.isdminInclude = true;
		tempPS.dmax = 360;
		tempPS.isdmaxInclude = true;
		
		Lab3D.propertySets.Add(tempPS);
		//-----------------------------------
		tempPS = new PropertySet();
		
		tempPS.strName = "绕左右轴旋转rY";
		tempPS.strEnd = "度";
		tempPS.strType = Lab3D.strTypeDouble;
		tempPS.strPlaceholder = "";
		tempPS.dProperty = double.Parse(labObj.ry0.ToString(Lab3D.strNumberRule));
		tempPS.isStrCannotEmpty = true;
		tempPS.isdMinMax = true;
		tempPS.dmin = -360;
		tempPS.isdminInclude = true;
		tempPS.dmax = 360;
		tempPS.isdmaxInclude = true;
		
		Lab3D.propertySets.Add(tempPS);
		//-----------------------------------
		tempPS = new PropertySet();
		
		tempPS.strName = "绕上下轴旋转rZ";
		tempPS.strEnd = "度";
		tempPS.strType = Lab3D.strTypeDouble;
		tempPS.strPlaceholder = "";
		tempPS.dProperty = double.Parse(labObj.rz0.ToString(Lab3D.strNumberRule));
		tempPS.isStrCannotEmpty = true;
		tempPS.isdMinMax = true;
		tempPS.dmin = -360;
		tempPS.isdminInclude = true;
		tempPS.dmax = 360;
		tempPS.isdmaxInclude = true;
		
		Lab3D.propertySets.Add(tempPS);
		//-----------------------------------
	}
	/// <summary>
	/// Reads rows by the indices SetPropertyPanel laid out; each bare i++ steps over a header or
	/// the separator (rows 0, 7, 8 and 12). Adding or removing a row in one method without the
	/// other shifts every later value.
	/// </summary>
	void ApplyPropertyPanel()
	{
		int i = 0;
		{
			i++;
			labObj.showName = Lab3D.propertySets[i++].strProperty;
			labObj.floatDates[0] = (float)Lab3D.propertySets[i++].dProperty;

			labObj.optBoolDates[0] = Lab3D.propertySets[i++].bProperty;
			labObj.optBoolDates[1] = Lab3D.propertySets[i++].bProperty;
			labObj.optBoolDates[2] = Lab3D.propertySets[i++].bProperty;
			labObj.optBoolDates[3] = Lab3D.propertySets[i++].bProperty;

			i++;
			i++;
			labObj.x0 = Lab3D.propertySets[i++].dProperty;
			labObj.y0 = Lab3D.propertySets[i++].dProperty;
			labObj.z0 = Lab3D.propertySets[i++].dProperty;

			i++;
			labObj.rx0 = Lab3D.propertySets[i++].dProperty;
			labObj.ry0 = Lab3D.propertySets[i++].dProperty;
			labObj.rz0 = Lab3D.propertySets[i++].dProperty;

			// The edited pose, distance and switches take effect at once through
			// PreparObjDatasForRun, which applies the *0 pose and rebuilds the markers.
			this.PreparObjDatasForRun();
		}
	}
}
