/*
 * Builds five parallel line objects from one prefab under Down_EMP_R, each placed 0.1 further
 * along x from CubLine_2. Each line is stretched from CubLine_2 to CubLine_4 by its TCControler
 * and gets its own arrow emission color, and its angle point is hidden. The lines are stored in
 * DownLine_R and their hidden angle points in DownLine_R_Star, at indices 0 to 4. Both arrays
 * therefore need at least five slots, and Down_EMP_R, CubLine_2, CubLine_3 and CubLine_4 must be
 * set before CreatDownLine_R runs.
 */
using System;
using System.Runtime.CompilerServices;

using UnityEngine;
using UnityEngine.UI;

public partial class _AnHe_S : MonoBehaviour
{


	//----------------------
	//Private Vars
	//--------------------------
	private GameObject AnglPoint;
	/// <summary>
	/// Scratch reference, like AnglPoint, that is reused for each line's arrow child; after
	/// CreatDownLine_R it points at the arrow of DownLine_R[4].
	/// </summary>
	private GameObject JianTou;
	/// <summary>
	/// Parent for every line created here; it must be assigned before CreatDownLine_R, since
	/// SetParent dereferences it.
	/// </summary>
	private GameObject Down_EMP_R;
	


	[MethodImpl(MethodImplOptions.NoInlining)]
	public void CreatDownLine_R ()
	{
		// Resources.Load returns null when the prefab is missing, and the as-cast yields null for
		// a non-GameObject; either case makes the following lines throw.
		DownLine_R [0] = (UnityEngine.Object.Instantiate (Resources.Load ("¿ı¼þ¾ÓÖ\\PH3DG_WKJ\\GG\\1111_SX\\DKcHGeN")) as GameObject);
		// Set before parenting, while the clone has no parent, so this acts as a world position; z
		// is the midpoint of CubLine_2 and CubLine_3, so z values of 2 and 4 give 3.
		DownLine_R[0].transform.localPosition = new Vector3 (CubLine_2.transform.position.x, CubLine_2.transform.position.y, (CubLine_2.transform.position.z + CubLine_3.transform.position.z) / 2f);
		DownLine_R[0].transform.localEulerAngles = new Vector3(270f, 90f, 0f);
		// SetParent keeps the world placement set above by default, so the line does not jump when
		// moved under Down_EMP_R.
		DownLine_R[0].transform.SetParent(Down_EMP_R.transform);
		// Endpoints use local coordinates with z forced to 0, and the end reuses CubLine_2's y, so
		// the segment runs only along x from CubLine_2 to CubLine_4.
		DownLine_R[0].GetComponent<TCControler>().lineBegin = new Vector3(CubLine_2.transform.localPosition.x, CubLine_2.transform.localPosition.y, 0f);
		DownLine_R[0].GetComponent<TCControler>().lineEnd = new Vector3(CubLine_4.transform.localPosition.x, CubLine_2.transform.localPosition.y, 0f);
		// Refresh comes after both endpoints are assigned so the line is rebuilt from the new
		// values.
		DownLine_R[0].GetComponent<TCControler>().Refresh();
		JianTou = Lab3D.GetChildGameObjectStartsWith (DownLine_R [0], "CHILD_ARROW");
		// Reading material gives this renderer its own copy, so the red set here does not recolor
		// the other lines' arrows.
		JianTou.GetComponent<MeshRenderer> ().material.SetColor ("_EmissionColor", new Color (1f, 0f, 0f, 1f));
		AnglPoint = Lab3D.GetChildGameObjectStartsWith (DownLine_R [0], "CHILD_ANGLE_POINT");
		// The renderer and collider are both turned off, so the angle point is neither drawn nor
		// hit by raycasts, yet it is still kept in DownLine_R_Star.
		AnglPoint.GetComponent<MeshRenderer> ().enabled = false;
		AnglPoint.GetComponent<SphereCollider> ().enabled = false;
		DownLine_R_Star [0] = AnglPoint;

		DownLine_R [1] = (UnityEngine.Object.Instantiate (Resources.Load ("¿ı¼þ¾ÓÖ\\PH3DG_WKJ\\GG\\1111_SX\\DKcHGeN")) as GameObject);
		// Each following line moves 0.1 further along x; if CubLine_2 sits at x 1.0, the five
		// lines land at 1.0, 1.1, 1.2, 1.3 and 1.4.
		DownLine_R[1].transform.localPosition = new Vector3 (CubLine_2.transform.position.x + 0.1f, CubLine_2.transform.position.y, (CubLine_2.transform.position.z + CubLine_3.transform.position.z) / 2f);
		DownLine_R[1].transform.localEulerAngles = new Vector3(270f, 90f, 0f);
		DownLine_R[1].transform.SetParent(Down_EMP_R.transform);
		DownLine_R[1].GetComponent<TCControler>().lineBegin = new Vector3(CubLine_2.transform.localPosition.x, CubLine_2.transform.localPosition.y, 0f);
		DownLine_R[1].GetComponent<TCControler>().lineEnd = new Vector3(CubLine_4.transform.localPosition.x, CubLine_2.transform.localPosition.y, 0f);
		DownLine_R[1].GetComponent<TCControler>().Refresh();
		JianTou = Lab3D.GetChildGameObjectStartsWith (DownLine_R [1], "CHILD_ARROW");
		// Magenta arrow for index 1; the following lines use blue, green and white, so each line
		// is told apart by its arrow color.
		JianTou.GetComponent<MeshRenderer> ().material.SetColor ("_EmissionColor", new Color (1f, 0f, 1f, 1f));
		AnglPoint = Lab3D.GetChildGameObjectStartsWith (DownLine_R [1], "CHILD_ANGLE_POINT");
		AnglPoint.GetComponent<MeshRenderer> ().enabled = false;
		AnglPoint.GetComponent<SphereCollider> ().enabled = false;
		DownLine_R_Star [1] = AnglPoint;

		DownLine_R [2] = (UnityEngine.Object.Instantiate (Resources.Load ("¿ı¼þ¾ÓÖ\\PH3DG_WKJ\\GG\\1111_SX\\DKcHGeN")) as GameObject);
		DownLine_R[2].transform.localPosition = new Vector3 (CubLine_2.transform.position.x + 0.2f, CubLine_2.transform.position.y, (CubLine_2.transform.position.z + CubLine_3.transform.position.z) / 2f);
		DownLine_R[2].transform.localEulerAngles = new Vector3(270f, 90f, 0f);
		DownLine_R[2].transform.SetParent(Down_EMP_R.transform);
		DownLine_R[2].GetComponent<TCControler>().lineBegin = new Vector3(CubLine_2.transform.localPosition.x, CubLine_2.transform.localPosition.y, 0f);
		DownLine_R[2].GetComponent<TCControler>().lineEnd = new Vector3(CubLine_4.transform.localPosition.x, CubLine_2.transform.localPosition.y, 0f);
		DownLine_R[2].GetComponent<TCControler>().Refresh();
		JianTou = Lab3D.GetChildGameObjectStartsWith (DownLine_R [2], "CHILD_ARROW");
		JianTou.GetComponent<MeshRenderer> ().material.SetColor ("_EmissionColor", new Color (0f, 0f, 1f, 1f));
		AnglPoint = Lab3D.GetChildGameObjectStartsWith (DownLine_R [2], "CHILD_ANGLE_POINT");
		AnglPoint.GetComponent<MeshRenderer> ().enabled = false;
		AnglPoint.GetComponent<SphereCollider> ().enabled = false;
		DownLine_R_Star [2] = AnglPoint;

		DownLine_R [3] = (UnityEngine.Object.Instantiate (Resources.Load ("¿ı¼þ¾ÓÖ\\PH3DG_WKJ\\GG\\1111_SX\\DKcHGeN")) as GameObject);
		DownLine_R [3].transform.localPosition = new Vector3 (CubLine_2.transform.position.x + 0.3f, CubLine_2.transform.position.y, (CubLine_2.transform.position.z + CubLine_3.transform.position.z) / 2f);
		DownLine_R[3].transform.localEulerAngles = new Vector3(270f, 90f, 0f);
		DownLine_R[3].transform.SetParent(Down_EMP_R.transform);
		DownLine_R[3].GetComponent<TCControler>().lineBegin = new Vector3(CubLine_2.transform.localPosition.x, CubLine_2.transform.localPosition.y, 0f);
		DownLine_R [3].GetComponent<TCControler> ().lineEnd = new Vector3 (CubLine_4.transform.localPosition.x, CubLine_2.transform.localPosition.y, 0f);
		DownLine_R[3].GetComponent<TCControler>().Refresh();
		JianTou = Lab3D.GetChildGameObjectStartsWith (DownLine_R [3], "CHILD_ARROW");
		JianTou.GetComponent<MeshRenderer> ().material.SetColor ("_EmissionColor", new Color (0f, 1f, 0f, 1f));
		AnglPoint = Lab3D.GetChildGameObjectStartsWith (DownLine_R [3], "CHILD_ANGLE_POINT");
		AnglPoint.GetComponent<MeshRenderer> ().enabled = false;
		AnglPoint.GetComponent<SphereCollider> ().enabled = false;
		DownLine_R_Star[3] = AnglPoint;

		// Index 4 is the last slot written in both arrays; arrays shorter than five throw
		// IndexOutOfRangeException at the first missing index.
		DownLine_R [4] = (UnityEngine.Object.Instantiate (Resources.Load ("¿ı¼þ¾ÓÖ\\PH3DG_WKJ\\GG\\1111_SX\\DKcHGeN")) as GameObject);
		DownLine_R[4].transform.localPosition = new Vector3 (CubLine_2.transform.position.x + 0.4f, CubLine_2.transform.position.y, (CubLine_2.transform.position.z + CubLine_3.transform.position.z) / 2f);
		DownLine_R[4].transform.localEulerAngles = new Vector3(270f, 90f, 0f);
		DownLine_R[4].transform.SetParent(Down_EMP_R.transform);
		DownLine_R[4].GetComponent<TCControler>().lineBegin = new Vector3(CubLine_2.transform.localPosition.x, CubLine_2.transform.localPosition.y, 0f);
		DownLine_R[4].GetComponent<TCControler>().lineEnd = new Vector3(CubLine_4.transform.localPosition.x, CubLine_2.transform.localPosition.y, 0f);
		DownLine_R[4].GetComponent<TCControler>().Refresh();
		JianTou = Lab3D.GetChildGameObjectStartsWith (DownLine_R [4], "CHILD_ARROW");
		JianTou.GetComponent<MeshRenderer> ().material.SetColor ("_EmissionColor", new Color (1f, 1f, 1f, 1f));
		AnglPoint = Lab3D.GetChildGameObjectStartsWith (DownLine_R [4], "CHILD_ANGLE_POINT");
		AnglPoint.GetComponent<MeshRenderer> ().enabled = false;
		AnglPoint.GetComponent<SphereCollider> ().enabled = false;
		DownLine_R_Star [4] = AnglPoint;
	}
	
	
}
