/*
 * Runs a two-sample heating demonstration in a Unity scene. Start configures the shared Lab3D
 * camera and scene names, stops both flame effects and applies translated labels. buttonclick1
 * moves two matches toward the burners. Update lights both flames once the first match arrives,
 * then grows the two bars kedu and kedu2 at different rates and logs five readings, one every five
 * seconds. buttonclick2 restarts everything by reloading the scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public partial class tanjiubutongwuzhixireshengwendexianxiang : MonoBehaviour
{
	public GameObject Boli1;
	public GameObject Boli2;
	public Transform dot1;
	public Transform dot2;
	public Text txt;
	public Transform kedu;
	public Transform kedu2;

	public ParticleSystem qipao;
	public ParticleSystem huomiao;

	public ParticleSystem huomiao2;

	public GameObject g1;
	public GameObject g2;
	public GameObject g3;
	public GameObject g4;

	public GameObject huoChai;
	public GameObject huoChai2;

	public Button btn;

	public Text textShow;

	private float tmpt;

	private int icount;

	public float speed;

	private bool isstart;

	private float yskd;

	public float maxscaley;

	private bool isDianHuo;

	private int u = 1;

	public GameObject gmeCanvasView1;

	public GameObject gmeCanvasView2;
	
	public Text txtFire;
	public Text txtBtnReset;
	public List<Text> listTag;
	List<string> listTagKey;


	private void Start()
	{
		// Lab3D.currentSceneName must be set before ChangeLanguage runs, because that call loads
		// the dictionary for this scene name.
		Lab3D.labScene.initCameraPosition1 = new Vector3(-0f, 0.45f, -0.8f);
		Lab3D.labScene.initLookAtPosition1 = new Vector3(-0f, 0.35f, 0f);
		Lab3D.labScene.initfieldOfView1 = Lab3D.labScene.initFieldOfView1Value;
		Lab3D.labScene.backGroundColor1 = new Color(0.3137255f, 0.3137255f, 0.3137255f, 1f);
		Lab3D.currentSceneName = "tan_jiu_bu_tong_wu_zhi_xi_rang_wen_de_xian_xiang";
		Lab3D.currentSceneTitleName = "tang_die_jiu_su_wang_yan_xin";
		Lab3D.currentSceneNotesName = "nsdwzrs";
		Lab3D.titleNamePY = "tjbtwwzxshwdxx";
		Lab3D.labScene.iniTCamrea(GameObject.Find("xiangji").GetComponent<Camera>(), 1);
		huomiao.Stop();
		huomiao2.Stop();
		yskd = 2.2f;
		// These positions are the start points that both buttonclick1 and the lighting step in
		// Update return the matches to.
		initHuoChai = huoChai.transform.position;
		initHuoChai2 = huoChai2.transform.position;
		this.ChangeLanguage();
		txt.transform.GetComponent<RectTransform>().anchoredPosition = new Vector2(-50f, -115f);
	}

	private void Update()
	{
		if (isstart)
		{
			// Both objects spin at 400 degrees per second about a vertical axis through their
			// pivots while heating runs.
			Boli1.transform.RotateAround(dot1.position, new Vector3(0f, 1f, 0f), Time.deltaTime * 400f);
			Boli2.transform.RotateAround(dot2.position, new Vector3(0f, 1f, 0f), Time.deltaTime * 400f);
		}
		// Only the first match's arrival is tested, against the same target passed to
		// iTween.MoveTo in buttonclick1, so the second match's position never matters.
		if (isDianHuo && Vector3.Distance(new Vector3(0.2569f, 0.135f, 0f), huoChai.transform.position) < 0.001f)
		{
			huomiao.Play();
			huomiao2.Play();
			huomiao.gameObject.SetActive(true);
			huomiao2.gameObject.SetActive(true);
			huoChai.transform.position = initHuoChai;
			huoChai2.transform.position = initHuoChai2;
			huoChai.SetActive(false);
			huoChai2.SetActive(false);
			isDianHuo = false;
			isstart = true;
		}
		if (isstart)
		{
			// kedu grows by speed×1.5 per second and kedu2 by speed×2.5. Each bar is tested
			// against maxscaley before the step, so it can pass that value for one frame before it
			// is clamped.
			float y = kedu.localScale.y + speed * Time.deltaTime * 1.5f;
			if (kedu.localScale.y >= maxscaley)
			{
				y = maxscaley;
				kedu.localScale = new Vector3(kedu.localScale.x, maxscaley, kedu.localScale.z);
			}
			else
			{
				kedu.localScale = new Vector3(kedu.localScale.x, y, kedu.localScale.z);
			}
			// The bubble rate is 0 when y is 6 and 200 when y is 11.24.
			qipao.emissionRate = 200f * (y - 6f) / 5.24f;
			float y2 = kedu2.localScale.y + speed * Time.deltaTime * 2.5f;
			if (kedu2.localScale.y >= maxscaley)
			{
				kedu2.localScale = new Vector3(kedu2.localScale.x, maxscaley, kedu2.localScale.z);
			}
			else
			{
				kedu2.localScale = new Vector3(kedu2.localScale.x, y2, kedu2.localScale.z);
			}
			// tmpt was reset in buttonclick1, so the first reading comes about five real seconds
			// after the click.
			if (!(Time.realtimeSinceStartup - tmpt > 5f))
			{
				return;
			}
			// A scale of 2.2 (yskd) gives 2.2×20−24 = 20, the same height buttonclick1 writes as
			// its starting reading.
			float gaodu = kedu.localScale.y * 20f - 24f;
			float gaodu2 = kedu2.localScale.y * 20f - 24f;
			icount++;
			string text = icount.ToString();
			txt.text = txt.text + "\n" + string.Format("实验结果：{0}\t", text) + string.Format("液柱上升高度：{0}cm\t", gaodu.ToString("f2"));
			txt.text = txt.text + string.Format("液柱上升高度：{0}", gaodu2.ToString("f2")) + "cm\t";
			tmpt = Time.realtimeSinceStartup;
			// Readings 1 to 4 keep heating. The fifth reading adds the cold-zone volume line,
			// stops the flames and ends the run.
			if (icount < 5)
			{
				return;
			}
			isstart = false;
			txt.text = txt.text + "置冷区液体体积：" + Lab3D.languagesDic["lengquyeti"] + "cm³\t";
			huomiao.Stop();
			huomiao2.Stop();
			huomiao.gameObject.SetActive(false);
			huomiao2.gameObject.SetActive(false);
		}
		else
		{
			// While not heating, which also covers the time before the first click, both bars fall
			// back toward yskd at a slow rate and stop there.
			float z = kedu.localScale.y - 0.001f * speed * Time.deltaTime;
			if (kedu.localScale.y <= yskd)
			{
				kedu.localScale = new Vector3(kedu.localScale.x, yskd, kedu.localScale.z);
			}
			else
			{
				kedu.localScale = new Vector3(kedu.localScale.x, z, kedu.localScale.z);
			}
			float z2 = kedu2.localScale.y - 0.0005f * speed * Time.deltaTime;
			if (kedu2.localScale.y <= yskd)
			{
				kedu2.localScale = new Vector3(kedu2.localScale.x, yskd, kedu2.localScale.z);
			}
			else
			{
				kedu2.localScale = new Vector3(kedu2.localScale.x, z2, kedu2.localScale.z);
			}
		}
	}

	public void buttonclick1()
	{
		// Only the first click after a scene load goes ahead. buttonclick2 reloads the scene,
		// which creates this component again with u = 1.
		if (u != 1)
		{
			return;
		}
		u = 2;
		huoChai.SetActive(true);
		huoChai2.SetActive(true);
		huoChai.transform.position = initHuoChai;
		huoChai2.transform.position = initHuoChai2;
		// This stops every running iTween before the two new match movements begin.
		iTween.Stop();
		iTween.MoveTo(huoChai, new Vector3(0.2569f, 0.135f, 0f), 1f);
		iTween.MoveTo(huoChai2, new Vector3(-0.217f, 0.135f, 0f), 1f);
		isDianHuo = true;
		Random.seed = Time.renderedFrameCount;
		yskd = 2.2f;
		kedu.localScale = new Vector3(kedu.localScale.x, yskd, kedu.localScale.z);
		kedu2.localScale = kedu.localScale;
		icount = 0;
		g1.SetActive(true);
		g2.SetActive(true);
		g3.SetActive(false);
		g4.SetActive(false);
		float gaodu = 20f;
		float gaodu2 = 20f;
		txt.text = Lab3D.languagesDic["laofangshansanbuhuo"] + "：" + Lab3D.languagesDic["tuidongban"] + "：" + Lab3D.languagesDic["shanchu"] + "\n";
		string text = icount.ToString();
		txt.text = txt.text + "\n" + string.Format("实验结果：{0}\t", text) + string.Format("液柱上升高度：{0}cm\t", gaodu2.ToString("f2"));
		text = gaodu.ToString("f2");
		txt.text = txt.text + string.Format("液柱上升高度：{0}", text) + "cm\t";
		tmpt = Time.realtimeSinceStartup;
		TiShiCtrl.instance.TiShiMessageSet(Lab3D.languagesDic["tishi_xinhuo"]);
		// Clears the hint message after five seconds.
		base.StartCoroutine(DelayTime());
	}

	private IEnumerator DelayTime()
	{
		yield return new WaitForSeconds(5f);
		TiShiCtrl.instance.SetGmeMessageFalse();
	}

	public void buttonclick2()
	{
		iTween.Stop();
		// labObjs is cleared before the reload so the new scene starts from an empty list.
		Lab3D.labObjs.Clear();
		Scene activeScene = SceneManager.GetActiveScene();
		SceneManager.LoadScene(activeScene.name);
	}
	
	public void ChangeLanguage()
	{
		Lab3D.LoadLanguages(Lab3D.currentSceneName);

		txtFire.text = Lab3D.languagesDic["xinhuo"];

		txtBtnReset.text = Lab3D.languagesDic["chongzhishiyan_b"];

		// Keys are taken only on the first call. On later calls the labels already hold translated
		// text, which would not work as keys.
		if (listTagKey == null)
		{
			listTagKey = new List<string>();
			for (int i = 0; i < listTag.Count; i++)
				listTagKey.Add(listTag[i].text);
		}

		for (int i = 0; i < listTag.Count; i++)
		{
			// Each tag's original text, captured on the first call, is used as its language key.
			listTag[i].text = Lab3D.languagesDic[listTagKey[i]];
		}
	}
}
