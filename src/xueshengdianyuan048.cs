/*
 * A two-state switch that shows its state by tilting its own z angle to 0 (on) or 24 degrees
 * (off), keeping an optional Scrollbar (1 on, 0 off) and an indicator object in step. It can be
 * toggled by a mouse click, by a VR trigger press while the ray holds it, 0.2 seconds after a
 * tagged collider enters it, or by chang reading a scrollbar found by name. TurnOnCiZhen and
 * TurnOffCiZhen set the static isTongDian and tween two needle objects. Changedirection flips the
 * static isZheng, which mirrors the path objects and decides which lines chang shows. It refuses
 * to run while isTongDian is set.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class xueshengdianyuan048 : MonoBehaviour
{
	public GameObject zhishideng;

	public Scrollbar guikg;

	/// <summary>
	/// Time of the last tagged trigger entry, or zero if no tagged collider has entered yet; Update
	/// treats zero as "nothing pending".
	/// </summary>
	private float fTimeTriggleExit;

	/// <summary>
	/// Set once the delayed toggle has run, so each trigger entry toggles only once; OnTriggerEnter
	/// clears it.
	/// </summary>
	private bool Isch;

	public tongdianluoxianguandecichang script;

	public GameObject cizhen1;

	public GameObject cizhen2;

	public GameObject rightHand;

	public GameObject leftHand;

	/// <summary>
	/// Static, so every instance shares it; it is flipped only by Changedirection and selects the
	/// needle rotation and the mirrored line and theory objects.
	/// </summary>
	public static bool isZheng;

	/// <summary>
	/// True after TurnOnCiZhen and false after TurnOffCiZhen; while true, Changedirection refuses
	/// to run.
	/// </summary>
	public static bool isTongDian;

	public GameObject LvXian1;

	public GameObject LvXian2;

	public GameObject Road;

	private bool IsFirstFrameDown;

	private void Start()
	{
		// Each instance's Start resets both statics for all instances.
		isZheng = true;
		isTongDian = false;
		// A z above 20 counts as the off pose. eulerAngles.z lies in 0..360, so a tilt of -10
		// reads as 350 and is also treated as off.
		if (base.transform.rotation.eulerAngles.z > 20f)
		{
			zhishideng.SetActive(false);
			return;
		}
		zhishideng.SetActive(true);
	}

	private void Update()
	{
		print(script.IsShowD);
		print(script.IsShowLine);
		// Example: an entry at t=5.0 makes this run on the first frame after t=5.2. Isch then
		// blocks further runs until the next entry. The nonzero check stops it from firing at
		// startup.
		if (Time.time - fTimeTriggleExit > 0.2f && fTimeTriggleExit != 0f && !Isch)
		{
			if (base.transform.rotation.eulerAngles.z > 20f)
			{
				TurnOnCiZhen();
				print(LanguagePack.GetString(43046));
				// Only z changes, so x and y are kept. The Scrollbar is optional and is skipped if
				// it is not assigned.
				base.transform.rotation = Quaternion.Euler(base.transform.rotation.eulerAngles.x, base.transform.rotation.eulerAngles.y, 0f);
				if ((bool)guikg)
				{
					guikg.value = 1f;
				}
				zhishideng.SetActive(true);
			}
			else
			{
				TurnOffCiZhen();
				print(LanguagePack.GetString(43054));
				base.transform.rotation = Quaternion.Euler(base.transform.rotation.eulerAngles.x, base.transform.rotation.eulerAngles.y, 24f);
				if ((bool)guikg)
				{
					guikg.value = 0f;
				}
				zhishideng.SetActive(false);
			}
			Isch = true;
		}
		// This path toggles on each trigger press while the ray holds this object. It ignores the
		// delay and Isch.
		if (CameraMain_S.IsVR && ShowLine.ObjInHandforRay != null && ShowLine.ObjInHandforRay == base.gameObject && ShowLine.TriggerPressedThisFrame)
		{
			if (base.transform.rotation.eulerAngles.z > 20f)
			{
				TurnOnCiZhen();
				print(LanguagePack.GetString(43062));
				base.transform.rotation = Quaternion.Euler(base.transform.rotation.eulerAngles.x, base.transform.rotation.eulerAngles.y, 0f);
				if ((bool)guikg)
				{
					guikg.value = 1f;
				}
				zhishideng.SetActive(true);
			}
			else
			{
				TurnOffCiZhen();
				print(LanguagePack.GetString(43074));
				base.transform.rotation = Quaternion.Euler(base.transform.rotation.eulerAngles.x, base.transform.rotation.eulerAngles.y, 24f);
				if ((bool)guikg)
				{
					guikg.value = 0f;
				}
				zhishideng.SetActive(false);
			}
		}
	}

	/// <summary>
	/// A click changes only the pose, the scrollbar and the indicator. The needles and isTongDian
	/// are left as they were.
	/// </summary>
	private void OnMouseDown()
	{
		if (base.transform.rotation.eulerAngles.z > 20f)
		{
			base.transform.rotation = Quaternion.Euler(base.transform.rotation.eulerAngles.x, base.transform.rotation.eulerAngles.y, 0f);
			if ((bool)guikg)
			{
				guikg.value = 1f;
			}
			zhishideng.SetActive(true);
		}
		else
		{
			base.transform.rotation = Quaternion.Euler(base.transform.rotation.eulerAngles.x, base.transform.rotation.eulerAngles.y, 24f);
			if ((bool)guikg)
			{
				guikg.value = 0f;
			}
			zhishideng.SetActive(false);
		}
	}

	/// <summary>
	/// A scrollbar found by name decides the state: a value below 0.5 means off (0.3 gives off, 0.5
	/// gives on). If no such object exists, the method returns without changing anything.
	/// </summary>
	public void chang()
	{
		GameObject scrollBar = GameObject.Find(LanguagePack.GetString(43086));
		if (scrollBar == null)
		{
			return;
		}
		if (scrollBar.GetComponent<Scrollbar>().value < 0.5f)
		{
			TurnOffCiZhen();
			print(LanguagePack.GetString(43054));
			base.transform.rotation = Quaternion.Euler(base.transform.rotation.eulerAngles.x, base.transform.rotation.eulerAngles.y, 24f);
			zhishideng.SetActive(false);
			// The off state disables every component in ListCylinderLeft and hides the line and
			// theory objects for the current direction.
			for (int i = 0; i < script.ListCylinderLeft.Count; i++)
			{
				script.ListCylinderLeft[i].enabled = false;
			}
			if (isZheng)
			{
				script.gmeLineR.SetActive(false);
				script.gmeExamTheory.SetActive(false);
			}
			else
			{
				script.gmeExamTheory1.SetActive(false);
				script.gmeLineL.SetActive(false);
			}
			Lab3D.UpdatePlayerAndPlayerControl();
		}
		else
		{
			TurnOnCiZhen();
			print(LanguagePack.GetString(43046));
			base.transform.rotation = Quaternion.Euler(base.transform.rotation.eulerAngles.x, base.transform.rotation.eulerAngles.y, 0f);
			zhishideng.SetActive(true);
			for (int j = 0; j < script.ListCylinderLeft.Count; j++)
			{
				// The on state enables the components only if IsShowD is set. The objects below
				// are shown only when their flags are set and are never hidden on this branch.
				script.ListCylinderLeft[j].enabled = script.IsShowD;
			}
			if (script.IsShowD)
			{
				if (isZheng)
				{
					script.gmeExamTheory.SetActive(script.IsShowD);
				}
				else
				{
					script.gmeExamTheory1.SetActive(script.IsShowD);
				}
			}
			if (script.IsShowLine)
			{
				if (isZheng)
				{
					script.gmeLineR.SetActive(script.IsShowLine);
				}
				else
				{
					script.gmeLineL.SetActive(script.IsShowLine);
				}
			}
		}
		// Both branches end by setting this flag and refreshing player control.
		Lab3D.isMouseCtrlButton = true;
		Lab3D.UpdatePlayerAndPlayerControl();
	}

	private void OnTriggerEnter(Collider other)
	{
		// Records the entry time and re-arms the delayed toggle in Update.
		if (other.tag == LanguagePack.GetString(34696))
		{
			fTimeTriggleExit = Time.time;
			Isch = false;
		}
	}

	private void TurnOnCiZhen()
	{
		isTongDian = true;
		if (isZheng)
		{
			// The needles turn to 180 degrees about y over 0.4 seconds only when isZheng is true.
			// In the reversed direction they stay put, although isTongDian is still set.
			cizhen1.transform.DORotate(Vector3.up * 180f, 0.4f);
			cizhen2.transform.DORotate(Vector3.up * 180f, 0.4f);
		}
	}

	private void TurnOffCiZhen()
	{
		isTongDian = false;
		// Turning off always returns both needles to zero rotation, whatever the direction.
		cizhen1.transform.DORotate(Vector3.zero, 0.4f);
		cizhen2.transform.DORotate(Vector3.zero, 0.4f);
	}

	public void Changedirection()
	{
		print(isTongDian);
		if (isTongDian)
		{
			// The direction cannot change while the switch is on. A message is shown for 3 seconds
			// instead.
			GameObject.Find(LanguagePack.GetString(594)).transform.Find(LanguagePack.GetString(43134)).GetComponentInChildren<TiShiCtrl>().TiShiMessageSet_S(Lab3D.languagesDic[LanguagePack.GetString(43154)], 3f);
			return;
		}
		if (isZheng)
		{
			isZheng = !isZheng;
			GameObject.Find(LanguagePack.GetString(43168)).GetComponent<TextSplineWalkerDistanceMain>().Forward = false;
			print(LanguagePack.GetString(43184));
			// A z scale of -1 mirrors the walker object and every child of the found object. The
			// else branch restores 1.
			GameObject.Find(LanguagePack.GetString(43168)).transform.localScale = new Vector3(1f, 1f, -1f);
			foreach (Transform item in GameObject.Find(LanguagePack.GetString(43196)).transform)
			{
				item.localScale = new Vector3(1f, 1f, -1f);
			}
			// The endpoint positions of LvXian1 and LvXian2 are swapped relative to the else
			// branch. For example, the first child of LvXian1 gets (0.278, 0.055, -0.0179) here,
			// and the else branch gives it (0.315, 0.053, -0.0167).
			LvXian1.transform.Find(LanguagePack.GetString(34268)).localPosition = new Vector3(0.278f, 0.055f, -0.0179f);
			LvXian1.transform.Find(LanguagePack.GetString(34282)).localPosition = new Vector3(0.2739f, 0.001f, -0.0907f);
			LvXian2.transform.Find(LanguagePack.GetString(34268)).localPosition = new Vector3(0.315f, 0.053f, -0.0167f);
			LvXian2.transform.Find(LanguagePack.GetString(34282)).localPosition = new Vector3(0.3109f, 0.0033f, -0.0646f);
			Road.transform.Find(LanguagePack.GetString(34268)).localPosition = new Vector3(0.315f, 0.055f, -0.0179f);
			Road.transform.Find(LanguagePack.GetString(34282)).localPosition = new Vector3(0.3109f, 0.0033f, -0.0646f);
			Road.transform.Find(LanguagePack.GetString(43214)).localPosition = new Vector3(0.2739f, 0.001f, -0.0907f);
			Road.transform.Find(LanguagePack.GetString(43228)).localPosition = new Vector3(0.278f, 0.053f, -0.0167f);
			// The spline handles are the negatives of those set in the else branch. HandleIn x is
			// -0.0254 here and +0.0254 there, which reverses the curve's direction.
			Road.transform.Find(LanguagePack.GetString(43242)).GetComponent<CurvySplineSegment>().HandleIn = new Vector3(-0.02539894f, 0.002996877f, 0.001218617f);
			Road.transform.Find(LanguagePack.GetString(43242)).GetComponent<CurvySplineSegment>().HandleOut = new Vector3(0.02539894f, -0.002996877f, -0.001218617f);
		}
		else
		{
			isZheng = !isZheng;
			// Setting Forward back to true and scale to 1 undoes the reversed branch.
			GameObject.Find(LanguagePack.GetString(43168)).GetComponent<TextSplineWalkerDistanceMain>().Forward = true;
			print(LanguagePack.GetString(43256));
			GameObject.Find(LanguagePack.GetString(43168)).transform.localScale = new Vector3(1f, 1f, 1f);
			foreach (Transform child in GameObject.Find(LanguagePack.GetString(43196)).transform)
			{
				child.localScale = new Vector3(1f, 1f, 1f);
			}
			LvXian1.transform.Find(LanguagePack.GetString(34268)).localPosition = new Vector3(0.315f, 0.053f, -0.0167f);
			LvXian1.transform.Find(LanguagePack.GetString(34282)).localPosition = new Vector3(0.3109f, 0.001f, -0.0907f);
			LvXian2.transform.Find(LanguagePack.GetString(34268)).localPosition = new Vector3(0.278f, 0.055f, -0.0179f);
			LvXian2.transform.Find(LanguagePack.GetString(34282)).localPosition = new Vector3(0.2739f, 0.0033f, -0.0646f);
			Road.transform.Find(LanguagePack.GetString(34268)).localPosition = new Vector3(0.278f, 0.055f, -0.0179f);
			Road.transform.Find(LanguagePack.GetString(34282)).localPosition = new Vector3(0.2739f, 0.0033f, -0.0646f);
			Road.transform.Find(LanguagePack.GetString(43214)).localPosition = new Vector3(0.3109f, 0.001f, -0.0907f);
			Road.transform.Find(LanguagePack.GetString(43228)).localPosition = new Vector3(0.315f, 0.053f, -0.0167f);
			Road.transform.Find(LanguagePack.GetString(43242)).GetComponent<CurvySplineSegment>().HandleIn = new Vector3(0.02539894f, -0.002996877f, -0.001218617f);
			Road.transform.Find(LanguagePack.GetString(43242)).GetComponent<CurvySplineSegment>().HandleOut = new Vector3(-0.02539894f, 0.002996877f, 0.001218617f);
		}
	}
}
