public partial class _AnHe_S : UnityEngine.MonoBehaviour
{
	/// <summary>
	/// Parent transform for every right-side lift line built below. This method never assigns it,
	/// so it must reference a live object before CreatLiftLine_R runs.
	/// </summary>
	private UnityEngine.GameObject Lift_EMP_R;

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public void CreatLiftLine_R()
	{
		// Builds five copies of the "link" prefab in slots 0 to 4. LiftLine_R and LiftLine_R_Star
		// must each hold at least five elements. The JianTou and AnglPoint fields are overwritten
		// by each block, so after the call they refer to the children of slot 4.
		LiftLine_R[0] = UnityEngine.Object.Instantiate(UnityEngine.Resources.Load("link")) as UnityEngine.GameObject;
		// The new object has no parent yet, so localPosition here equals its world position. It
		// takes CubLine_0's world x and y, and z is the midpoint of CubLine_0 and CubLine_1. For
		// example, z values of 2 and 4 give a z of 3.
		LiftLine_R[0].transform.localPosition = new UnityEngine.Vector3(CubLine_0.transform.position.x, CubLine_0.transform.position.y, (CubLine_0.transform.position.z + CubLine_1.transform.position.z) / 2f);
		// A 90 degree turn about y orients the link across the z span between the two cubes.
		LiftLine_R[0].transform.localEulerAngles = new UnityEngine.Vector3(0f, 90f, 0f);
		// SetParent keeps the world position by default, so the placement set above survives
		// parenting under Lift_EMP_R.
		LiftLine_R[0].transform.SetParent(Lift_EMP_R.transform);
		// The line endpoints are built from local coordinates with z fixed at 0. Both endpoints
		// share CubLine_0's local x, and they run from CubLine_2's local y to CubLine_0's local y.
		LiftLine_R[0].GetComponent<TCControler>().lineBegin = new UnityEngine.Vector3(CubLine_0.transform.localPosition.x, CubLine_2.transform.localPosition.y, 0f);
		LiftLine_R[0].GetComponent<TCControler>().lineEnd = new UnityEngine.Vector3(CubLine_0.transform.localPosition.x, CubLine_0.transform.localPosition.y, 0f);
		// Refresh comes after both endpoints are assigned, so the controller sees the complete
		// begin/end pair.
		LiftLine_R[0].GetComponent<TCControler>().Refresh();
		JianTou = Lab3D.GetChildGameObjectStartsWith(LiftLine_R[0], "_JianTou");
		// Reading .material gives this renderer its own material instance, so the arrow colour
		// does not change the other links. Slot 0 is red.
		JianTou.GetComponent<UnityEngine.MeshRenderer>().material.SetColor("_Color", new UnityEngine.Color(1f, 0f, 0f, 1f));
		AnglPoint = Lab3D.GetChildGameObjectStartsWith(LiftLine_R[0], "_AnglPoint");
		// The angle point stays as a child of the link, but its mesh and sphere collider are
		// switched off, so it is neither drawn nor hit by physics queries.
		AnglPoint.GetComponent<UnityEngine.MeshRenderer>().enabled = false;
		AnglPoint.GetComponent<UnityEngine.SphereCollider>().enabled = false;
		// The hidden angle point is kept in the slot with the same index, so LiftLine_R[i] and
		// LiftLine_R_Star[i] belong together.
		LiftLine_R_Star[0] = AnglPoint;

		LiftLine_R[1] = UnityEngine.Object.Instantiate(UnityEngine.Resources.Load("link")) as UnityEngine.GameObject;
		// Each later slot drops 0.1 lower in world y than the one before. Slot 1 sits 0.1 below
		// CubLine_0 and slot 4 sits 0.4 below. The x, z and rotation match slot 0.
		LiftLine_R[1].transform.localPosition = new UnityEngine.Vector3(CubLine_0.transform.position.x, CubLine_0.transform.position.y - 0.1f, (CubLine_0.transform.position.z + CubLine_1.transform.position.z) / 2f);
		LiftLine_R[1].transform.localEulerAngles = new UnityEngine.Vector3(0f, 90f, 0f);
		LiftLine_R[1].transform.SetParent(Lift_EMP_R.transform);
		// All five links get the same begin and end values, so only their placement and arrow
		// colour tell them apart.
		LiftLine_R[1].GetComponent<TCControler>().lineBegin = new UnityEngine.Vector3(CubLine_0.transform.localPosition.x, CubLine_2.transform.localPosition.y, 0f);
		LiftLine_R[1].GetComponent<TCControler>().lineEnd = new UnityEngine.Vector3(CubLine_0.transform.localPosition.x, CubLine_0.transform.localPosition.y, 0f);
		LiftLine_R[1].GetComponent<TCControler>().Refresh();
		JianTou = Lab3D.GetChildGameObjectStartsWith(LiftLine_R[1], "_JianTou");
		// Slot 1 arrow is magenta, with red and blue at full strength.
		JianTou.GetComponent<UnityEngine.MeshRenderer>().material.SetColor("_Color", new UnityEngine.Color(1f, 0f, 1f, 1f));
		AnglPoint = Lab3D.GetChildGameObjectStartsWith(LiftLine_R[1], "_AnglPoint");
		AnglPoint.GetComponent<UnityEngine.MeshRenderer>().enabled = false;
		AnglPoint.GetComponent<UnityEngine.SphereCollider>().enabled = false;
		LiftLine_R_Star[1] = AnglPoint;

		LiftLine_R[2] = UnityEngine.Object.Instantiate(UnityEngine.Resources.Load("link")) as UnityEngine.GameObject;
		// Slot 2 sits 0.2 below CubLine_0's world y.
		LiftLine_R[2].transform.localPosition = new UnityEngine.Vector3(CubLine_0.transform.position.x, CubLine_0.transform.position.y - 0.2f, (CubLine_0.transform.position.z + CubLine_1.transform.position.z) / 2f);
		LiftLine_R[2].transform.localEulerAngles = new UnityEngine.Vector3(0f, 90f, 0f);
		LiftLine_R[2].transform.SetParent(Lift_EMP_R.transform);
		LiftLine_R[2].GetComponent<TCControler>().lineBegin = new UnityEngine.Vector3(CubLine_0.transform.localPosition.x, CubLine_2.transform.localPosition.y, 0f);
		LiftLine_R[2].GetComponent<TCControler>().lineEnd = new UnityEngine.Vector3(CubLine_0.transform.localPosition.x, CubLine_0.transform.localPosition.y, 0f);
		LiftLine_R[2].GetComponent<TCControler>().Refresh();
		JianTou = Lab3D.GetChildGameObjectStartsWith(LiftLine_R[2], "_JianTou");
		// Slot 2 arrow is blue.
		JianTou.GetComponent<UnityEngine.MeshRenderer>().material.SetColor("_Color", new UnityEngine.Color(0f, 0f, 1f, 1f));
		AnglPoint = Lab3D.GetChildGameObjectStartsWith(LiftLine_R[2], "_AnglPoint");
		AnglPoint.GetComponent<UnityEngine.MeshRenderer>().enabled = false;
		AnglPoint.GetComponent<UnityEngine.SphereCollider>().enabled = false;
		LiftLine_R_Star[2] = AnglPoint;

		LiftLine_R[3] = UnityEngine.Object.Instantiate(UnityEngine.Resources.Load("link")) as UnityEngine.GameObject;
		// Slot 3 sits 0.3 below CubLine_0's world y.
		LiftLine_R[3].transform.localPosition = new UnityEngine.Vector3(CubLine_0.transform.position.x, CubLine_0.transform.position.y - 0.3f, (CubLine_0.transform.position.z + CubLine_1.transform.position.z) / 2f);
		LiftLine_R[3].transform.localEulerAngles = new UnityEngine.Vector3(0f, 90f, 0f);
		LiftLine_R[3].transform.SetParent(Lift_EMP_R.transform);
		LiftLine_R[3].GetComponent<TCControler>().lineBegin = new UnityEngine.Vector3(CubLine_0.transform.localPosition.x, CubLine_2.transform.localPosition.y, 0f);
		LiftLine_R[3].GetComponent<TCControler>().lineEnd = new UnityEngine.Vector3(CubLine_0.transform.localPosition.x, CubLine_0.transform.localPosition.y, 0f);
		LiftLine_R[3].GetComponent<TCControler>().Refresh();
		JianTou = Lab3D.GetChildGameObjectStartsWith(LiftLine_R[3], "_JianTou");
		// Slot 3 arrow is green.
		JianTou.GetComponent<UnityEngine.MeshRenderer>().material.SetColor("_Color", new UnityEngine.Color(0f, 1f, 0f, 1f));
		AnglPoint = Lab3D.GetChildGameObjectStartsWith(LiftLine_R[3], "_AnglPoint");
		AnglPoint.GetComponent<UnityEngine.MeshRenderer>().enabled = false;
		AnglPoint.GetComponent<UnityEngine.SphereCollider>().enabled = false;
		LiftLine_R_Star[3] = AnglPoint;

		LiftLine_R[4] = UnityEngine.Object.Instantiate(UnityEngine.Resources.Load("link")) as UnityEngine.GameObject;
		// Slot 4 is the lowest, 0.4 below CubLine_0's world y.
		LiftLine_R[4].transform.localPosition = new UnityEngine.Vector3(CubLine_0.transform.position.x, CubLine_0.transform.position.y - 0.4f, (CubLine_0.transform.position.z + CubLine_1.transform.position.z) / 2f);
		LiftLine_R[4].transform.localEulerAngles = new UnityEngine.Vector3(0f, 90f, 0f);
		LiftLine_R[4].transform.SetParent(Lift_EMP_R.transform);
		LiftLine_R[4].GetComponent<TCControler>().lineBegin = new UnityEngine.Vector3(CubLine_0.transform.localPosition.x, CubLine_2.transform.localPosition.y, 0f);
		LiftLine_R[4].GetComponent<TCControler>().lineEnd = new UnityEngine.Vector3(CubLine_0.transform.localPosition.x, CubLine_0.transform.localPosition.y, 0f);
		LiftLine_R[4].GetComponent<TCControler>().Refresh();
		JianTou = Lab3D.GetChildGameObjectStartsWith(LiftLine_R[4], "_JianTou");
		// Slot 4 arrow is white, with every channel at 1.
		JianTou.GetComponent<UnityEngine.MeshRenderer>().material.SetColor("_Color", new UnityEngine.Color(1f, 1f, 1f, 1f));
		AnglPoint = Lab3D.GetChildGameObjectStartsWith(LiftLine_R[4], "_AnglPoint");
		AnglPoint.GetComponent<UnityEngine.MeshRenderer>().enabled = false;
		AnglPoint.GetComponent<UnityEngine.SphereCollider>().enabled = false;
		// This last assignment fills LiftLine_R_Star, so every star slot from 0 to 4 is set once
		// the method returns.
		LiftLine_R_Star[4] = AnglPoint;
	}
}
