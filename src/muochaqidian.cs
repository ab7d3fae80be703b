/*
 * Lets the user drag this object inside a small box. When it touches a collider named "1_1", it
 * hides its first child and gmeZX, turns on mbz, and starts releasing entries of ListRenderFu2
 * toward pointMiddle. Flags carry the state: OnTriggerEnter sets b and isDo, then Update either
 * releases one entry every 0.2 s while mbz is active, or calls fun2 once after mbz goes inactive.
 * ListRenderFu, ListRenderFu2 and the label lists built in Start are indexed in parallel, so they
 * must have equal lengths. buttonclick1 scatters 200 prefab copies, and buttonclick2 reloads the
 * scene.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public partial class muochaqidian : MonoBehaviour
{
	[MethodImpl(MethodImplOptions.NoInlining)]
	private void Awake()
	{
		// The drag box is fixed from the start position. For a start at (1, 0.5, z), x runs from
		// 0.7 to 1.7 and y from 0.5 to 0.6, while z is always clamped to -0.1..-0.04.
		maxpos = new Vector3(base.transform.position.x + .7f, base.transform.position.y + 0.1f, -0.04f);
		minpos = new Vector3(base.transform.position.x - .3f, base.transform.position.y, -0.1f);
		_trans = base.transform;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void Start()
	{
		this.buttonclick1();
		// The start position is stored so fun2 can tween back to it later.
		ysd = base.transform.position;
		dot1 = new Vector3(-0.4f, 0.049f, -0.187f);
		Lab3D.labScene.initCameraPosition1 = new Vector3(-0f, 0.45f, -0.8f);
		Lab3D.labScene.initLookAtPosition1 = new Vector3(-0f, 0.25f, 0f); 
		Lab3D.labScene.initfieldOfView1 = Lab3D.labScene.initFieldOfView1Value; 
		Lab3D.labScene.backGroundColor1 = new Color(0.3137255f, 0.3137255f, 0.3137255f, 1f); 
		Lab3D.currentSceneName = "FenTiLvHeJinHuoSaiMoXing";
		Lab3D.currentSceneTitleName = "分体铝合金活塞模型";
		Lab3D.currentSceneNotesName = "FenTiLvHeJinHuoSaiMoXing_notes";
		Lab3D.titleNamePY = "fentí分体铝合金活塞模型";
		Lab3D.labScene.iniTCamrea(GameObject.Find("Camera").GetComponent<Camera>(), 1);
		// Child 0 of each renderer is taken as its label, so ListGmeText[i] belongs to
		// ListRenderFu[i].
		for (int i = 0; i < ListRenderFu.Count; i++)
		{
			ListGmeText.Add(ListRenderFu[i].transform.GetChild(0).gameObject);
		}
		for (int i = 0; i < ListRenderFu2.Count; i++)
		{
			ListGmeText2.Add(ListRenderFu2[i].transform.GetChild(0).gameObject);
		}
		this.ChangeLanguage();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void Update()
	{
		// b is true only from a "1_1" trigger until fun2 clears it, so fun2 runs once per trigger.
		if (!b) return;
		if (mbz.gameObject.activeSelf)
		{
			if (isAlldianhe) return;
			// perTime counts down 0.2 s between releases, and at most one entry is released per
			// interval.
			perTime -= Time.deltaTime;
			if (perTime > 0) return;
			perTime = 0.2f;
			// This assumes ListRenderFu2 has at least as many entries as ListRenderFu. Finding a
			// parented entry also ensures returnRandomInt has something to pick and can end.
			for (int i = 0; i < ListRenderFu.Count; i++)
			{
				if (ListRenderFu2[i].transform.parent)
				{
					// The target is jittered up to ±0.02 in x and z around pointMiddle, at
					// pointMiddle's height.
					ListRenderFu2[this.returnRandomInt()].GetComponent<Movedianhe>().onStart(new Vector3(UnityEngine.Random.Range(pointMiddle.transform.position.x - 0.02f, pointMiddle.transform.position.x + 0.02f), pointMiddle.transform.position.y, UnityEngine.Random.Range(pointMiddle.transform.position.z - 0.02f, pointMiddle.transform.position.z + 0.02f)));
					return;
				}
			}
		}
		else
		{
			this.fun2();
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void OnTriggerEnter(Collider other)
	{
		if (other.name == "1_1")
		{
			gmeZX.SetActive(false);
		}
		// Children of gmeZX are counted whether or not it is active, so hiding it first doesn't
		// change this test.
		if (gmeZX.transform.childCount != 11 && other.name == "1_1")
		{
			for (int i = 0; i < papers.Count; i++)
			{
				papers[i].GetComponent<SuiZiPianCtrl>().ResetState();
			}
			Dis = 0.045f;
			for (int i = 0; i < ListRenderFu2.Count; i++)
			{
				ListRenderFu2[i].GetComponent<Movedianhe>().ResetState();
			}
			papers.Clear();
		}
		if (other.name == "1_1")
		{
			b = true;
			isDo = true;
			perTime = 0.2f;
			// Layer 0 is the Default layer.
			base.gameObject.layer = 0;
			base.transform.GetChild(0).gameObject.SetActive(false);
			mbz.gameObject.SetActive(true);
			// Records when mbz was switched on, using unscaled real time.
			mbz.timetmp = Time.realtimeSinceStartup;
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void fun2()
	{
		base.transform.GetChild(0).gameObject.SetActive(true);
		gmeZX.SetActive(true);
		iTween.MoveTo(base.transform.gameObject, iTween.Hash("position", this.ysd, "time", 1f));
		iTween.RotateTo(base.gameObject, new Vector3(15f, 0f, 0f), 1f);
		mcblb = true;
		b = false;
		// The position is set right after the tweens are started, in the same frame.
		base.transform.position = stayPos.position;
		// Renderers are only refreshed when showSphere has turned display on.
		if (!isShow) return;
		for (int i = 0; i < ListRenderFu.Count; i++)
		{
			ListRenderFu[i].enabled = ListRenderFu2[i].GetComponent<Movedianhe>().IsShow;
			ListGmeText[i].SetActive(ListRenderFu2[i].GetComponent<Movedianhe>().IsShow);
		}
		for (int i = 0; i < ListRenderFu2.Count; i++)
		{
			// Entries with no parent are hidden even if their IsShow is true.
			if (!ListRenderFu2[i].transform.parent)
			{
				ListRenderFu2[i].enabled = false;
			}
			else
			{
				ListRenderFu2[i].enabled = ListRenderFu2[i].GetComponent<Movedianhe>().IsShow;
				ListGmeText2[i].SetActive(ListRenderFu2[i].GetComponent<Movedianhe>().IsShow);
			}
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private IEnumerator OnMouseDown()
	{
		Lab3D.isMouseCtrlButton = true;
		// The cursor is projected at the object's screen depth, so the grab offset stays constant
		// during the drag.
		this._vec3TargetScreenSpace = UnityEngine.Camera.main.WorldToScreenPoint(this._trans.position);
		this._vec3MouseScreenSpace = new Vector3(UnityEngine.Input.mousePosition.x, UnityEngine.Input.mousePosition.y, this._vec3TargetScreenSpace.z);
		this._vec3Offset = this._trans.position - UnityEngine.Camera.main.ScreenToWorldPoint(this._vec3MouseScreenSpace);
		// The loop runs for as long as the left button is held, one step per physics tick.
		while (UnityEngine.Input.GetMouseButton(0) )
		{
			this._vec3MouseScreenSpace = new Vector3(UnityEngine.Input.mousePosition.x, UnityEngine.Input.mousePosition.y, this._vec3TargetScreenSpace.z);
			this._vec3TargetWorldSpace = UnityEngine.Camera.main.ScreenToWorldPoint(this._vec3MouseScreenSpace) + this._vec3Offset;
			// Each axis is clamped on its own to the box from Awake.
			this._vec3TargetWorldSpace = new Vector3(Mathf.Clamp(this._vec3TargetWorldSpace.x, this.minpos.x, this.maxpos.x), Mathf.Clamp(this._vec3TargetWorldSpace.y, this.minpos.y, this.maxpos.y), Mathf.Clamp(this._vec3TargetWorldSpace.z, this.minpos.z, this.maxpos.z));
			this._trans.localPosition = this._vec3TargetWorldSpace;
			yield return new WaitForFixedUpdate();
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void buttonclick1()
	{
		foreach (Transform tf in arylst)
		{
			GameObject.Destroy(tf.gameObject);
		}
		arylst.Clear();
		// Seeding with the frame count gives a different scatter on each click in a different
		// frame.
		UnityEngine.Random.seed = Time.frameCount;
		for (int i = 0; i < 200; i++)
		{
			// Integer Range excludes its maximum. So x is 0.2 to 0.39999 and z is -0.05 to
			// 0.04999, on a plane 0.005 high, facing x 270° with a random yaw.
			Transform tt = GameObject.Instantiate(prefab, new Vector3(UnityEngine.Random.Range(20000, 40000) * Mathf.Pow(10, -5), 0.005f, UnityEngine.Random.Range(-5000, 5000) * (Mathf.Pow(10, -5))), Quaternion.Euler(270, UnityEngine.Random.Range(0, 360), 0));
			tt.localScale = new Vector3(UnityEngine.Random.Range(0.01f, 0.06f), UnityEngine.Random.Range(0.01f, 0.06f), UnityEngine.Random.Range(0.01f, 0.06f));
			arylst.Add(tt);
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void buttonclick2()
	{
		// Reloading the active scene resets every object and flag to its scene state.
		SceneManager.LoadScene(SceneManager.GetActiveScene().name);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void showSphere()
	{
		// The label shows strWord2 while display is on and strWord1 while it is off.
		isShow = !isShow;
		textShow.text = isShow ? this.strWord2 : this.strWord1;
		for (int i = 0; i < ListGmeAllDianHe.Count; i++)
		{
			ListGmeAllDianHe[i].SetActive(isShow);
		}
		if (isShow)
		{
			// After a trigger (isDo), the first list follows each entry's IsShow. Before any
			// trigger, everything is shown.
			if (isDo)
			{
				for (int i = 0; i < ListRenderFu.Count; i++)
				{
					ListRenderFu[i].enabled = ListRenderFu2[i].GetComponent<Movedianhe>().IsShow;
					ListGmeText[i].SetActive(ListRenderFu2[i].GetComponent<Movedianhe>().IsShow);
				}
				for (int i = 0; i < ListRenderFu2.Count; i++)
				{
					if (ListRenderFu2[i].transform.parent)
					{
						ListRenderFu2[i].enabled = true;
						ListGmeText2[i].SetActive(true);
					}
					else
					{
						ListRenderFu2[i].enabled = true;
						ListGmeText2[i].SetActive(true);
					}
				}
			}
			else
			{
				for (int i = 0; i < ListRenderFu2.Count; i++)
				{
					ListRenderFu[i].enabled = true;
					ListRenderFu2[i].enabled = true;
					ListGmeText[i].SetActive(true);
					ListGmeText2[i].SetActive(true);
				}
			}
		}
		else
		{
			for (int i = 0; i < ListRenderFu2.Count; i++)
			{
				ListRenderFu[i].enabled = false;
				ListRenderFu2[i].enabled = false;
				ListGmeText[i].SetActive(false);
				ListGmeText2[i].SetActive(false);
			}
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public int returnRandomInt()
	{
		while (true)
		{
			// This keeps drawing until it hits an entry that still has a parent. If none has one,
			// the loop never ends, so callers must check first, as Update does.
			int a = UnityEngine.Random.Range(0, ListRenderFu2.Count);
			if (ListRenderFu2[a].transform.parent)
			{
				// The scan finds at least entry a itself, so isAlldianhe is set false here and
				// Update keeps releasing.
				for (int i = 0; i < ListRenderFu2.Count; i++)
				{
					if (ListRenderFu2[i].transform.parent)
					{
						isAlldianhe = false;
						return a;
					}
				}
				isAlldianhe = true;
				return a;
			}
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void ChangeLanguage()
	{
		// The language table must be loaded for this scene name before the keys below are looked
		// up.
		Lab3D.LoadLanguages(Lab3D.currentSceneName);
		txtBtnReset.text = Lab3D.languagesDic["重置"];
		strWord1 = Lab3D.languagesDic["西牛-S上缘斜面区滴渗液珠"];
		strWord2 = Lab3D.languagesDic["西牛-S下缘正常区域滴液研究"];
		// The label starts with the text for display off, matching isShow false.
		textShow.text = strWord1;
	}

	private Transform _trans;

	private bool mcblb;

	/// <summary>
	/// Set on a "1_1" trigger and cleared in fun2, this gates all work in Update.
	/// </summary>
	private bool b;

	public Transform prefab;

	public mochabangzi mbz;

	public GameObject pointMiddle;

	public GameObject gmeZX;

	/// <summary>
	/// Holds the copies made by buttonclick1, so the next call can destroy them.
	/// </summary>
	private ArrayList arylst = new ArrayList();

	public Transform stayPos;

	/// <summary>
	/// Toggled by showSphere, this decides whether fun2 refreshes renderer visibility.
	/// </summary>
	public bool isShow;

	public bool isDo;

	/// <summary>
	/// Once true, Update stops releasing entries.
	/// </summary>
	public bool isAlldianhe;

	public Text textShow;

	public Material matRed;

	public Material matBlue;

	/// <summary>
	/// Time left in seconds until the next release, reset to 0.2.
	/// </summary>
	public float perTime;

	public float Dis;

	public Text txtBtnReset;

	private string strWord1;

	private string strWord2;

	public List<GameObject> ListGmeAllDianHe = new List<GameObject>();

	public List<GameObject> ListGmeText = new List<GameObject>();

	public List<GameObject> ListGmeText2 = new List<GameObject>();

	public List<MeshRenderer> ListRenderFu = new List<MeshRenderer>();

	public List<MeshRenderer> ListRenderFu2 = new List<MeshRenderer>();

	public List<GameObject> papers = new List<GameObject>();
}
