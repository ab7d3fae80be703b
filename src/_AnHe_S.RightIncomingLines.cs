/*
 * Builds five line objects from one prefab and places each beside CubLine_6, at the z midpoint
 * between CubLine_6 and CubLine_7, under the parent Right_EMP_R. Each line sits 0.1 lower than the
 * one before, gets the same begin and end points taken from CubLine_6 and CubLine_4, and gets its
 * own arrow colour. The shared fields JianTou and AnglPoint are reused as scratch slots for every
 * line, and each line's hidden angle-point child is stored in RightLine_R_Star at the line's
 * index. Both arrays need at least five slots, and the cube and parent objects must be assigned
 * before the call.
 */
using UnityEngine.UI;
using Valve;
using Valve.VR;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.SceneManagement;

using System.Reflection.Emit;

public partial class _AnHe_S : MonoBehaviour
{

	/// <summary>
	/// Each call instantiates five new objects and overwrites the array slots; this method does not
	/// destroy objects from an earlier call.
	/// </summary>
	public void CreatRightLine_R()
	{
		//右侧
		RightLine_R[0] = Instantiate(Resources.Load("LINE_PREFAB_PATH")) as GameObject;
		// The new object has no parent yet, so localPosition here is its world position; z is the
		// midpoint, e.g. cube z values 2 and 4 give 3.
		RightLine_R[0].transform.localPosition = new Vector3(CubLine_6.transform.position.x, CubLine_6.transform.position.y, (CubLine_6.transform.position.z + CubLine_7.transform.position.z) / 2);
		RightLine_R[0].transform.localEulerAngles = new Vector3(0, 270, 0);
		// SetParent with its default argument keeps the world pose, so the position and 270 degree
		// yaw set above survive. Setting them after parenting would make them relative to
		// Right_EMP_R.
		RightLine_R[0].transform.SetParent(Right_EMP_R.transform);
		// Begin and end share CubLine_6's local x and use z 0, so the line varies only in y, from
		// CubLine_6's local y to CubLine_4's. These use localPosition, unlike the world placement
		// above.
		RightLine_R[0].GetComponent<TCControler>().lineBegin = new Vector3(CubLine_6.transform.localPosition.x, CubLine_6.transform.localPosition.y, 0);
		RightLine_R[0].GetComponent<TCControler>().lineEnd = new Vector3(CubLine_6.transform.localPosition.x, CubLine_4.transform.localPosition.y, 0);
		// Refresh runs only after both endpoints are assigned.
		RightLine_R[0].GetComponent<TCControler>().Refresh();
		// JianTou is overwritten for each line, so only the latest arrow stays reachable through
		// it.
		JianTou = Lab3D.GetChildGameObjectStartsWith(RightLine_R[0], "ARROW_CHILD_NAME");
		// The arrow colour is RGBA, and this first line is red; the following lines use magenta,
		// blue, green and white.
		JianTou.GetComponent<MeshRenderer>().material.SetColor("COLOR_PROPERTY", new Color(1, 0, 0, 1));
		AnglPoint = Lab3D.GetChildGameObjectStartsWith(RightLine_R[0], "ANGLE_POINT_CHILD_NAME");
		// Both the renderer and the sphere collider are turned off, so the angle point neither
		// draws nor takes collider hits, though it stays in the array.
		AnglPoint.GetComponent<MeshRenderer>().enabled = false;
		AnglPoint.GetComponent<SphereCollider>().enabled = false;
		RightLine_R_Star[0] = AnglPoint;

		RightLine_R[1] = Instantiate(Resources.Load("LINE_PREFAB_PATH")) as GameObject;
		// The vertical offset grows by 0.1 per index, e.g. index 1 is 0.1 lower and index 4 is 0.4
		// lower. The begin and end values stay the same for every line.
		RightLine_R[1].transform.localPosition = new Vector3(CubLine_6.transform.position.x, CubLine_6.transform.position.y-0.1f, (CubLine_6.transform.position.z + CubLine_7.transform.position.z) / 2);
		RightLine_R[1].transform.localEulerAngles = new Vector3(0, 270, 0);
		RightLine_R[1].transform.SetParent(Right_EMP_R.transform);
		RightLine_R[1].GetComponent<TCControler>().lineBegin = new Vector3(CubLine_6.transform.localPosition.x, CubLine_6.transform.localPosition.y, 0);
		RightLine_R[1].GetComponent<TCControler>().lineEnd = new Vector3(CubLine_6.transform.localPosition.x, CubLine_4.transform.localPosition.y, 0);
		RightLine_R[1].GetComponent<TCControler>().Refresh();
		JianTou = Lab3D.GetChildGameObjectStartsWith(RightLine_R[1], "ARROW_CHILD_NAME");
		JianTou.GetComponent<MeshRenderer>().material.SetColor("COLOR_PROPERTY", new Color(1, 0, 1, 1));
		AnglPoint = Lab3D.GetChildGameObjectStartsWith(RightLine_R[1], "ANGLE_POINT_CHILD_NAME");
		AnglPoint.GetComponent<MeshRenderer>().enabled = false;
		AnglPoint.GetComponent<SphereCollider>().enabled = false;
		RightLine_R_Star[1] = AnglPoint;

		RightLine_R[2] = Instantiate(Resources.Load("LINE_PREFAB_PATH")) as GameObject;
		RightLine_R[2].transform.localPosition = new Vector3(CubLine_6.transform.position.x, CubLine_6.transform.position.y-0.2f, (CubLine_6.transform.position.z + CubLine_7.transform.position.z) / 2);
		RightLine_R[2].transform.localEulerAngles = new Vector3(0, 270, 0);
		RightLine_R[2].transform.SetParent(Right_EMP_R.transform);
		RightLine_R[2].GetComponent<TCControler>().lineBegin = new Vector3(CubLine_6.transform.localPosition.x, CubLine_6.transform.localPosition.y, 0);
		RightLine_R[2].GetComponent<TCControler>().lineEnd = new Vector3(CubLine_6.transform.localPosition.x, CubLine_4.transform.localPosition.y, 0);
		RightLine_R[2].GetComponent<TCControler>().Refresh();
		JianTou = Lab3D.GetChildGameObjectStartsWith(RightLine_R[2], "ARROW_CHILD_NAME");
		JianTou.GetComponent<MeshRenderer>().material.SetColor("COLOR_PROPERTY", new Color(0, 0, 1, 1));
		AnglPoint = Lab3D.GetChildGameObjectStartsWith(RightLine_R[2], "ANGLE_POINT_CHILD_NAME");
		AnglPoint.GetComponent<MeshRenderer>().enabled = false;
		AnglPoint.GetComponent<SphereCollider>().enabled = false;
		RightLine_R_Star[2] = AnglPoint;

		RightLine_R[3] = Instantiate(Resources.Load("LINE_PREFAB_PATH")) as GameObject;
		RightLine_R[3].transform.localPosition = new Vector3(CubLine_6.transform.position.x, CubLine_6.transform.position.y-0.3f, (CubLine_6.transform.position.z + CubLine_7.transform.position.z) / 2);
		RightLine_R[3].transform.localEulerAngles = new Vector3(0, 270, 0);
		RightLine_R[3].transform.SetParent(Right_EMP_R.transform);
		RightLine_R[3].GetComponent<TCControler>().lineBegin = new Vector3(CubLine_6.transform.localPosition.x, CubLine_6.transform.localPosition.y, 0);
		RightLine_R[3].GetComponent<TCControler>().lineEnd = new Vector3(CubLine_6.transform.localPosition.x, CubLine_4.transform.localPosition.y, 0);
		RightLine_R[3].GetComponent<TCControler>().Refresh();
		JianTou = Lab3D.GetChildGameObjectStartsWith(RightLine_R[3], "ARROW_CHILD_NAME");
		JianTou.GetComponent<MeshRenderer>().material.SetColor("COLOR_PROPERTY", new Color(0, 1, 0, 1));
		AnglPoint = Lab3D.GetChildGameObjectStartsWith(RightLine_R[3], "ANGLE_POINT_CHILD_NAME");
		AnglPoint.GetComponent<MeshRenderer>().enabled = false;
		AnglPoint.GetComponent<SphereCollider>().enabled = false;
		RightLine_R_Star[3] = AnglPoint;

		RightLine_R[4] = Instantiate(Resources.Load("LINE_PREFAB_PATH")) as GameObject;
		RightLine_R[4].transform.localPosition = new Vector3(CubLine_6.transform.position.x, CubLine_6.transform.position.y-0.4f, (CubLine_6.transform.position.z + CubLine_7.transform.position.z) / 2);
		RightLine_R[4].transform.localEulerAngles = new Vector3(0, 270, 0);
		RightLine_R[4].transform.SetParent(Right_EMP_R.transform);
		RightLine_R[4].GetComponent<TCControler>().lineBegin = new Vector3(CubLine_6.transform.localPosition.x, CubLine_6.transform.localPosition.y, 0);
		RightLine_R[4].GetComponent<TCControler>().lineEnd = new Vector3(CubLine_6.transform.localPosition.x, CubLine_4.transform.localPosition.y, 0);
		RightLine_R[4].GetComponent<TCControler>().Refresh();
		JianTou = Lab3D.GetChildGameObjectStartsWith(RightLine_R[4], "ARROW_CHILD_NAME");
		JianTou.GetComponent<MeshRenderer>().material.SetColor("COLOR_PROPERTY", new Color(1, 1, 1, 1));
		AnglPoint = Lab3D.GetChildGameObjectStartsWith(RightLine_R[4], "ANGLE_POINT_CHILD_NAME");
		AnglPoint.GetComponent<MeshRenderer>().enabled = false;
		AnglPoint.GetComponent<SphereCollider>().enabled = false;
		// After this last slot is filled, JianTou and AnglPoint point to the children of
		// RightLine_R[4].
		RightLine_R_Star[4] = AnglPoint;
	}
}
