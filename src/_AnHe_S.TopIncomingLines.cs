/*
 * Builds five copies of the "AiXian" resource prefab as a row of parallel lines under Top_EMP_R.
 * Each copy sits a further 0.1 along x from CubLine_0 and midway in z between CubLine_0 and
 * CubLine_1. Every copy gets the same TCControler endpoints, running from CubLine_0 to CubLine_6
 * in x at CubLine_0's height, and then Refresh is called on it. Copies differ only in their x
 * offset and in the emission colour of their JianTou child. Each copy's AnglPoint child is hidden,
 * its collider is switched off, and it is stored in TopLine_R_Star at the same index as its line
 * in TopLine_R.
 */
using UnityEngine;
public partial class _AnHe_S : MonoBehaviour {
	/// <summary>
	/// Needs TopLine_R and TopLine_R_Star to hold at least five slots, and needs CubLine_0,
	/// CubLine_1, CubLine_6 and Top_EMP_R to be set. Each call puts new instances into slots 0 to
	/// 4.
	/// </summary>
	public void CreatTopLine_R() {
		// The loaded prefab must carry a TCControler and children whose names start with "JianTou"
		// and "AnglPoint", because each block below reads them directly.
		TopLine_R [0] = Object.Instantiate (Resources.Load ("AiXian")) as GameObject;
		// z is the midpoint of the two reference cubes: with CubLine_0 at z 2 and CubLine_1 at z
		// 4, the line sits at z 3.
		TopLine_R [0].transform.position = new Vector3 (CubLine_0.transform.position.x, CubLine_0.transform.position.y, (CubLine_0.transform.position.z + CubLine_1.transform.position.z) / 2f);
		// These angles are set while the object has no parent yet, so they are world angles.
		TopLine_R [0].transform.localEulerAngles = new Vector3 (90f, 90f, 0f);
		// SetParent keeps the world position and rotation set above, so only the line's local
		// values change.
		TopLine_R [0].transform.SetParent (Top_EMP_R.transform);
		// The endpoints come from the cubes' local positions with z forced to 0, not from world
		// positions. Begin and end share CubLine_0's y.
		TopLine_R [0].GetComponent<TCControler> ().lineBegin = new Vector3 (CubLine_0.transform.localPosition.x, CubLine_0.transform.localPosition.y, 0f);
		TopLine_R [0].GetComponent<TCControler> ().lineEnd = new Vector3 (CubLine_6.transform.localPosition.x, CubLine_0.transform.localPosition.y, 0f);
		TopLine_R [0].GetComponent<TCControler> ().Refresh ();
		// JianTou is a shared field that each block reassigns, so it ends up holding slot 4's
		// child.
		JianTou = Lab3D.GetChildGameObjectStartsWith (TopLine_R [0], "JianTou");
		// Reading .material gives this renderer its own material instance, so the colour set here,
		// red for slot 0, does not change the other copies.
		JianTou.GetComponent<MeshRenderer> ().material.SetColor ("_EmissionColor", new Color (1f, 0f, 0f, 1f));
		AnglPoint = Lab3D.GetChildGameObjectStartsWith (TopLine_R [0], "AnglPoint");
		// Turning off both the renderer and the collider leaves the AnglPoint invisible and not
		// hit by raycasts, while it is still stored for later use.
		AnglPoint.GetComponent<MeshRenderer> ().enabled = false;
		AnglPoint.GetComponent<SphereCollider> ().enabled = false;
		TopLine_R_Star [0] = AnglPoint;

		TopLine_R [1] = Object.Instantiate (Resources.Load ("AiXian")) as GameObject;
		// The new object has no parent yet, so localPosition here equals world position, the same
		// as in the first copy. x is CubLine_0's x plus 0.1.
		TopLine_R [1].transform.localPosition = new Vector3 (CubLine_0.transform.position.x + 0.1f, CubLine_0.transform.position.y, (CubLine_0.transform.position.z + CubLine_1.transform.position.z) / 2f);
		TopLine_R [1].transform.localEulerAngles = new Vector3 (90f, 90f, 0f);
		TopLine_R [1].transform.SetParent (Top_EMP_R.transform);
		TopLine_R [1].GetComponent<TCControler> ().lineBegin = new Vector3 (CubLine_0.transform.localPosition.x, CubLine_0.transform.localPosition.y, 0f);
		TopLine_R [1].GetComponent<TCControler> ().lineEnd = new Vector3 (CubLine_6.transform.localPosition.x, CubLine_0.transform.localPosition.y, 0f);
		TopLine_R [1].GetComponent<TCControler> ().Refresh ();
		JianTou = Lab3D.GetChildGameObjectStartsWith (TopLine_R [1], "JianTou");
		// Colours by slot: 0 red, 1 magenta, 2 blue, 3 green, 4 white, all at full alpha.
		JianTou.GetComponent<MeshRenderer> ().material.SetColor ("_EmissionColor", new Color (1f, 0f, 1f, 1f));
		AnglPoint = Lab3D.GetChildGameObjectStartsWith (TopLine_R [1], "AnglPoint");
		AnglPoint.GetComponent<MeshRenderer> ().enabled = false;
		AnglPoint.GetComponent<SphereCollider> ().enabled = false;
		TopLine_R_Star [1] = AnglPoint;

		TopLine_R [2] = Object.Instantiate (Resources.Load ("AiXian")) as GameObject;
		// Offsets grow by 0.1 per slot: with CubLine_0 at x 3, slots 0 to 4 sit at x 3.0, 3.1,
		// 3.2, 3.3 and 3.4.
		TopLine_R [2].transform.localPosition = new Vector3 (CubLine_0.transform.position.x + 0.2f, CubLine_0.transform.position.y, (CubLine_0.transform.position.z + CubLine_1.transform.position.z) / 2f);
		TopLine_R [2].transform.localEulerAngles = new Vector3 (90f, 90f, 0f);
		TopLine_R [2].transform.SetParent (Top_EMP_R.transform);
		TopLine_R [2].GetComponent<TCControler> ().lineBegin = new Vector3 (CubLine_0.transform.localPosition.x, CubLine_0.transform.localPosition.y, 0f);
		TopLine_R [2].GetComponent<TCControler> ().lineEnd = new Vector3 (CubLine_6.transform.localPosition.x, CubLine_0.transform.localPosition.y, 0f);
		TopLine_R [2].GetComponent<TCControler> ().Refresh ();
		JianTou = Lab3D.GetChildGameObjectStartsWith (TopLine_R [2], "JianTou");
		JianTou.GetComponent<MeshRenderer> ().material.SetColor ("_EmissionColor", new Color (0f, 0f, 1f, 1f));
		AnglPoint = Lab3D.GetChildGameObjectStartsWith (TopLine_R [2], "AnglPoint");
		AnglPoint.GetComponent<MeshRenderer> ().enabled = false;
		AnglPoint.GetComponent<SphereCollider> ().enabled = false;
		TopLine_R_Star [2] = AnglPoint;

		TopLine_R [3] = Object.Instantiate (Resources.Load ("AiXian")) as GameObject;
		TopLine_R [3].transform.localPosition = new Vector3 (CubLine_0.transform.position.x + 0.3f, CubLine_0.transform.position.y, (CubLine_0.transform.position.z + CubLine_1.transform.position.z) / 2f);
		TopLine_R [3].transform.localEulerAngles = new Vector3 (90f, 90f, 0f);
		TopLine_R [3].transform.SetParent (Top_EMP_R.transform);
		TopLine_R [3].GetComponent<TCControler> ().lineBegin = new Vector3 (CubLine_0.transform.localPosition.x, CubLine_0.transform.localPosition.y, 0f);
		TopLine_R [3].GetComponent<TCControler> ().lineEnd = new Vector3 (CubLine_6.transform.localPosition.x, CubLine_0.transform.localPosition.y, 0f);
		TopLine_R [3].GetComponent<TCControler> ().Refresh ();
		JianTou = Lab3D.GetChildGameObjectStartsWith (TopLine_R [3], "JianTou");
		JianTou.GetComponent<MeshRenderer> ().material.SetColor ("_EmissionColor", new Color (0f, 1f, 0f, 1f));
		AnglPoint = Lab3D.GetChildGameObjectStartsWith (TopLine_R [3], "AnglPoint");
		AnglPoint.GetComponent<MeshRenderer> ().enabled = false;
		AnglPoint.GetComponent<SphereCollider> ().enabled = false;
		TopLine_R_Star [3] = AnglPoint;

		TopLine_R [4] = Object.Instantiate (Resources.Load ("AiXian")) as GameObject;
		TopLine_R [4].transform.localPosition = new Vector3 (CubLine_0.transform.position.x + 0.4f, CubLine_0.transform.position.y, (CubLine_0.transform.position.z + CubLine_1.transform.position.z) / 2f);
		TopLine_R [4].transform.localEulerAngles = new Vector3 (90f, 90f, 0f);
		TopLine_R [4].transform.SetParent (Top_EMP_R.transform);
		TopLine_R [4].GetComponent<TCControler> ().lineBegin = new Vector3 (CubLine_0.transform.localPosition.x, CubLine_0.transform.localPosition.y, 0f);
		TopLine_R [4].GetComponent<TCControler> ().lineEnd = new Vector3 (CubLine_6.transform.localPosition.x, CubLine_0.transform.localPosition.y, 0f);
		TopLine_R [4].GetComponent<TCControler> ().Refresh ();
		JianTou = Lab3D.GetChildGameObjectStartsWith (TopLine_R [4], "JianTou");
		JianTou.GetComponent<MeshRenderer> ().material.SetColor ("_EmissionColor", new Color (1f, 1f, 1f, 1f));
		AnglPoint = Lab3D.GetChildGameObjectStartsWith (TopLine_R [4], "AnglPoint");
		AnglPoint.GetComponent<MeshRenderer> ().enabled = false;
		AnglPoint.GetComponent<SphereCollider> ().enabled = false;
		// After this last store, AnglPoint, like JianTou, refers to slot 4's child.
		TopLine_R_Star [4] = AnglPoint;
	}
}
