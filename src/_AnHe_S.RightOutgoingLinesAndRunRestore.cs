/*
 * Builds and resets the line visuals of a lab object that is shown in the scene. CreatRightLine_C
 * makes five copies of the "Prefabs/LineLuku" prefab under Right_EMP_C, each at its own height
 * near CubLine_6, and keeps each copy's "_AnglPoint" child in RightLine_C_End.
 * PreparObjDatasForRun copies labObj's stored starting values back into its working fields and
 * applies them to this object's transform. It then restores the eight CubLine markers and the
 * eight line counts from labObj's data lists. Last, it calls the per-side setters and the mesh and
 * line rebuild steps, so those steps see the restored state.
 */
using System;
using System.Runtime.CompilerServices;

using UnityEngine;
using UnityEngine.UI;
public partial class _AnHe_S : MonoBehaviour
{
	/// <summary>
	/// Creates RightLine_C[0] to [4] with the same steps; only the height offset and the arrow
	/// colour differ. The copies come from Instantiate with no parent, so the localPosition set
	/// first is a world position. SetParent keeps that world placement by default.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void CreatRightLine_C()
	{
		RightLine_C[0] = (UnityEngine.Object.Instantiate(Resources.Load("Prefabs/LineLuku")) as GameObject);
		RightLine_C[0].transform.localPosition = new Vector3(CubLine_6.transform.position.x, CubLine_6.transform.position.y - 0.4f, (CubLine_6.transform.position.z + CubLine_7.transform.position.z) / 2f);
		RightLine_C[0].transform.localEulerAngles = new Vector3(0f, 90f, 0f);
		RightLine_C[0].transform.SetParent(Right_EMP_C.transform);
		// Begin and end use CubLine_6's x and the local y of CubLine_6 and CubLine_4, with z
		// forced to 0. All five lines get the same endpoints, and Refresh runs only after both
		// ends are set.
		RightLine_C[0].GetComponent<TCControler>().lineBegin = new Vector3(CubLine_6.transform.localPosition.x, CubLine_6.transform.localPosition.y, 0f);
		RightLine_C[0].GetComponent<TCControler>().lineEnd = new Vector3(CubLine_6.transform.localPosition.x, CubLine_4.transform.localPosition.y, 0f);
		RightLine_C[0].GetComponent<TCControler>().Refresh();
		// JianTou and AnglPoint are shared fields that each block overwrites, so after the method
		// they refer to the children of RightLine_C[4]. The child is found by the start of its
		// name.
		JianTou = Lab3D.GetChildGameObjectStartsWith(RightLine_C[0], "circle_right");
		// The five arrow colours are red, magenta, blue, green and white, for indices 0 to 4.
		JianTou.GetComponent<MeshRenderer>().material.SetColor("_Color", new Color(1f, 0f, 0f, 1f));
		AnglPoint = Lab3D.GetChildGameObjectStartsWith(RightLine_C[0], "_AnglPoint");
		// The angle point's mesh and collider are turned off, so it is neither drawn nor hit by
		// raycasts. It is stored at the same index in RightLine_C_End.
		AnglPoint.GetComponent<MeshRenderer>().enabled = false;
		AnglPoint.GetComponent<SphereCollider>().enabled = false;
		RightLine_C_End[0] = AnglPoint;
		RightLine_C[1] = (UnityEngine.Object.Instantiate(Resources.Load("Prefabs/LineLuku")) as GameObject);
		RightLine_C[1].transform.localPosition = new Vector3(CubLine_6.transform.position.x, CubLine_6.transform.position.y - 0.3f, (CubLine_6.transform.position.z + CubLine_7.transform.position.z) / 2f);
		RightLine_C[1].transform.localEulerAngles = new Vector3(0f, 90f, 0f);
		RightLine_C[1].transform.SetParent(Right_EMP_C.transform);
		RightLine_C[1].GetComponent<TCControler>().lineBegin = new Vector3(CubLine_6.transform.localPosition.x, CubLine_6.transform.localPosition.y, 0f);
		RightLine_C[1].GetComponent<TCControler>().lineEnd = new Vector3(CubLine_6.transform.localPosition.x, CubLine_4.transform.localPosition.y, 0f);
		RightLine_C[1].GetComponent<TCControler>().Refresh();
		JianTou = Lab3D.GetChildGameObjectStartsWith(RightLine_C[1], "circle_right");
		JianTou.GetComponent<MeshRenderer>().material.SetColor("_Color", new Color(1f, 0f, 1f, 1f));
		AnglPoint = Lab3D.GetChildGameObjectStartsWith(RightLine_C[1], "_AnglPoint");
		AnglPoint.GetComponent<MeshRenderer>().enabled = false;
		AnglPoint.GetComponent<SphereCollider>().enabled = false;
		RightLine_C_End[1] = AnglPoint;
		RightLine_C[2] = (UnityEngine.Object.Instantiate(Resources.Load("Prefabs/LineLuku")) as GameObject);
		RightLine_C[2].transform.localPosition = new Vector3(CubLine_6.transform.position.x, CubLine_6.transform.position.y - 0.2f, (CubLine_6.transform.position.z + CubLine_7.transform.position.z) / 2f);
		RightLine_C[2].transform.localEulerAngles = new Vector3(0f, 90f, 0f);
		RightLine_C[2].transform.SetParent(Right_EMP_C.transform);
		RightLine_C[2].GetComponent<TCControler>().lineBegin = new Vector3(CubLine_6.transform.localPosition.x, CubLine_6.transform.localPosition.y, 0f);
		RightLine_C[2].GetComponent<TCControler>().lineEnd = new Vector3(CubLine_6.transform.localPosition.x, CubLine_4.transform.localPosition.y, 0f);
		RightLine_C[2].GetComponent<TCControler>().Refresh();
		JianTou = Lab3D.GetChildGameObjectStartsWith(RightLine_C[2], "circle_right");
		JianTou.GetComponent<MeshRenderer>().material.SetColor("_Color", new Color(0f, 0f, 1f, 1f));
		AnglPoint = Lab3D.GetChildGameObjectStartsWith(RightLine_C[2], "_AnglPoint");
		AnglPoint.GetComponent<MeshRenderer>().enabled = false;
		AnglPoint.GetComponent<SphereCollider>().enabled = false;
		RightLine_C_End[2] = AnglPoint;
		RightLine_C[3] = (UnityEngine.Object.Instantiate(Resources.Load("Prefabs/LineLuku")) as GameObject);
		RightLine_C[3].transform.localPosition = new Vector3(CubLine_6.transform.position.x, CubLine_6.transform.position.y - 0.1f, (CubLine_6.transform.position.z + CubLine_7.transform.position.z) / 2f);
		RightLine_C[3].transform.localEulerAngles = new Vector3(0f, 90f, 0f);
		RightLine_C[3].transform.SetParent(Right_EMP_C.transform);
		RightLine_C[3].GetComponent<TCControler>().lineBegin = new Vector3(CubLine_6.transform.localPosition.x, CubLine_6.transform.localPosition.y, 0f);
		RightLine_C[3].GetComponent<TCControler>().lineEnd = new Vector3(CubLine_6.transform.localPosition.x, CubLine_4.transform.localPosition.y, 0f);
		RightLine_C[3].GetComponent<TCControler>().Refresh();
		JianTou = Lab3D.GetChildGameObjectStartsWith(RightLine_C[3], "circle_right");
		JianTou.GetComponent<MeshRenderer>().material.SetColor("_Color", new Color(0f, 1f, 0f, 1f));
		AnglPoint = Lab3D.GetChildGameObjectStartsWith(RightLine_C[3], "_AnglPoint");
		AnglPoint.GetComponent<MeshRenderer>().enabled = false;
		AnglPoint.GetComponent<SphereCollider>().enabled = false;
		RightLine_C_End[3] = AnglPoint;
		RightLine_C[4] = (UnityEngine.Object.Instantiate(Resources.Load("Prefabs/LineLuku")) as GameObject);
		RightLine_C[4].transform.localPosition = new Vector3(CubLine_6.transform.position.x, CubLine_6.transform.position.y, (CubLine_6.transform.position.z + CubLine_7.transform.position.z) / 2f);
		RightLine_C[4].transform.localEulerAngles = new Vector3(0f, 90f, 0f);
		RightLine_C[4].transform.SetParent(Right_EMP_C.transform);
		RightLine_C[4].GetComponent<TCControler>().lineBegin = new Vector3(CubLine_6.transform.localPosition.x, CubLine_6.transform.localPosition.y, 0f);
		RightLine_C[4].GetComponent<TCControler>().lineEnd = new Vector3(CubLine_6.transform.localPosition.x, CubLine_4.transform.localPosition.y, 0f);
		RightLine_C[4].GetComponent<TCControler>().Refresh();
		JianTou = Lab3D.GetChildGameObjectStartsWith(RightLine_C[4], "circle_right");
		JianTou.GetComponent<MeshRenderer>().material.SetColor("_Color", new Color(1f, 1f, 1f, 1f));
		AnglPoint = Lab3D.GetChildGameObjectStartsWith(RightLine_C[4], "_AnglPoint");
		AnglPoint.GetComponent<MeshRenderer>().enabled = false;
		AnglPoint.GetComponent<SphereCollider>().enabled = false;
		RightLine_C_End[4] = AnglPoint;
	}

	/// <summary>
	/// All values must be restored before the setters and rebuild calls at the end, because those
	/// calls read the CubLine positions and the count fields set here. The method is virtual, so a
	/// subclass can replace this sequence.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public virtual void PreparObjDatasForRun()
	{
		// Each working value is overwritten from its field with the 0 suffix, which undoes any
		// change made since those were stored.
		labObj.x = labObj.x0;
		labObj.y = labObj.y0;
		labObj.z = labObj.z0;
		labObj.rx = labObj.rx0;
		labObj.ry = labObj.ry0;
		labObj.rz = labObj.rz0;
		labObj.dLength = labObj.dLength0;
		labObj.dHeight = labObj.dHeight0;
		labObj.dWidth = labObj.dWidth0;
		// The stored values are cast to float because Unity's Vector3 holds floats.
		base.gameObject.transform.position = new Vector3((float)labObj.x, (float)labObj.y, (float)labObj.z);
		base.gameObject.transform.eulerAngles = new Vector3((float)labObj.rx, (float)labObj.ry, (float)labObj.rz);
		// Length maps to x, width to y and height to z, as they were read.
		base.gameObject.transform.localScale = new Vector3((float)labObj.dLength, (float)labObj.dWidth, (float)labObj.dHeight);
		// vector3Dates needs at least eight entries; entry i sets the world position of CubLine_i.
		CubLine_0.transform.position = labObj.vector3Dates[0];
		CubLine_1.transform.position = labObj.vector3Dates[1];
		CubLine_2.transform.position = labObj.vector3Dates[2];
		CubLine_3.transform.position = labObj.vector3Dates[3];
		CubLine_4.transform.position = labObj.vector3Dates[4];
		CubLine_5.transform.position = labObj.vector3Dates[5];
		CubLine_6.transform.position = labObj.vector3Dates[6];
		CubLine_7.transform.position = labObj.vector3Dates[7];
		// intDates needs at least eight entries: indices 0 to 3 go to the _R fields and 4 to 7 to
		// the _C fields.
		Top_R = labObj.intDates[0];
		Down_R = labObj.intDates[1];
		Lift_R = labObj.intDates[2];
		Right_R = labObj.intDates[3];
		Top_C = labObj.intDates[4];
		Down_C = labObj.intDates[5];
		Lift_C = labObj.intDates[6];
		Right_C = labObj.intDates[7];
		// Each setter gets the same value that was just stored in its matching field, in the same
		// order.
		SetTopLine_R(labObj.intDates[0]);
		SetDownLine_R(labObj.intDates[1]);
		SetLiftLine_R(labObj.intDates[2]);
		SetRightLine_R(labObj.intDates[3]);
		SetTopLine_C(labObj.intDates[4]);
		SetDownLine_C(labObj.intDates[5]);
		SetLiftLine_C(labObj.intDates[6]);
		SetRightLine_C(labObj.intDates[7]);
		// The rebuild runs after all positions and counts are restored: first the mesh, then
		// ResetGuangXianTC, SetLine and ResetGuangXianPos.
		CreatMesh();
		ResetGuangXianTC();
		SetLine();
		ResetGuangXianPos();
	}
}
