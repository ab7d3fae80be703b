/*
 * Runs a Unity scene around a ball held by a hand object; the ball can be released, switched into
 * an effect mode, or reset. Start finds the ball and hand, stores the ball's starting local
 * position in ys, sets camera and scene labels, loads the localized button text, and collects and
 * hides the arrow renderers. Each frame, Update keeps the ball pinned at ys until the release flag
 * is set, switches gravity and the parent collider at a height of 0.275, and turns visuals toward
 * the active camera. While the effect mode runs, FixedUpdate jitters the ball. The button handlers
 * change the shared static flags isChuiQi and fangshouing, which both update loops read.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public partial class phy_velverio_003_jiantou : MonoBehaviour
{
	public AudioSource theSound;

	public static Transform shou;

	public static Transform pingpangqiu;

	/// <summary>
	/// tmp counts the bobbing offset. flg holds the step sign and flips between 1 and -1.
	/// </summary>
	private float tmp;

	private float flg = 1f;

	/// <summary>
	/// While this is false, Update puts the ball back at ys and clears its velocities every frame.
	/// </summary>
	public static bool fangshouing;

	public bool ischongzhi;

	private int i;

	public Text shiYiTuText;

	public Text chuiQiText;

	public Text textBtnFangShou;

	public Text textBtnFuWei;

	public Text textBtnReset;

	public bool isShowShiYiTu;

	public Transform ShiYiTu;

	public Transform liZiTra;

	public ParticleSystem particle1;

	public ParticleSystem particle2;

	public ParticleSystem particle3;

	public ParticleSystem particle4;

	public ParticleSystem particle5;

	public ParticleSystem particle6;

	public ParticleSystem particle7;

	public ParticleSystem particle8;

	public ParticleSystem particle9;

	public TCControler pingPangTC;

	public static bool isChuiQi;

	public static float isSmallX;

	public GameObject gmeListLine;

	public static Transform cameraMain;

	public GameObject gmeUp;

	public GameObject gmeTotalJianTou1;

	public GameObject gmeTotalJianTou2;

	/// <summary>
	/// Start fills this with two renderers per arrow. The effect-mode and diagram toggles then
	/// switch them on and off together.
	/// </summary>
	private List<MeshRenderer> listRenderAllJianTou = new List<MeshRenderer>();

	private string strLanguage1;

	private string strLanguage2;

	private string strLanguage3;

	private string strLanguage4;

	private void Start()
	{
		pingpangqiu = GameObject.Find(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(33974)).transform.Find(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(33992));
		// Turning off the collider and gravity keeps the ball resting in the hand until it is
		// released.
		pingpangqiu.GetComponent<Collider>().enabled = false;
		pingpangqiu.GetComponent<Rigidbody>().useGravity = false;
		// A height of 100 parks this object out of view. Effect mode moves it to 0.49.
		base.transform.position = new Vector3(0f, 100f, 0f);
		shou = GameObject.Find(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(34018)).transform;
		// Every reset path returns the ball to this captured position.
		ys = pingpangqiu.localPosition;
		Lab3D.labScene.initCameraPosition1 = new Vector3(0f, 0.45f, -0.7f);
		Lab3D.labScene.initLookAtPosition1 = new Vector3(0f, 0.4f, 0f);
		Lab3D.labScene.initfieldOfView1 = Lab3D.labScene.initFieldOfView1Value;
		Lab3D.labScene.backGroundColor1 = new Color(0.3137255f, 0.3137255f, 0.3137255f, 1f);
		Lab3D.currentSceneName = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(22764);
		Lab3D.currentSceneTitleName = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(34030);
		Lab3D.currentSceneNotesName = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(34048);
		Lab3D.titleNamePY = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(34134);
		Lab3D.labScene.iniTCamrea(GameObject.Find(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(570)).GetComponent<Camera>(), 1);
		// ChangeLanguage loads strings by currentSceneName, so that name must be set above before
		// this call.
		ChangeLanguage();
		// Each grandchild of both roots must have at least two children. For example, three groups
		// of four arrows add 24 renderers.
		foreach (Transform item in gmeTotalJianTou1.transform)
		{
			foreach (Transform jianTou in item)
			{
				listRenderAllJianTou.Add(jianTou.GetChild(0).GetComponent<MeshRenderer>());
				listRenderAllJianTou.Add(jianTou.GetChild(1).GetComponent<MeshRenderer>());
			}
		}
		foreach (Transform item in gmeTotalJianTou2.transform)
		{
			foreach (Transform jianTou in item)
			{
				listRenderAllJianTou.Add(jianTou.GetChild(0).GetComponent<MeshRenderer>());
				listRenderAllJianTou.Add(jianTou.GetChild(1).GetComponent<MeshRenderer>());
			}
		}
		for (int i = 0; i < listRenderAllJianTou.Count; i++)
		{
			listRenderAllJianTou[i].enabled = false;
		}
	}

	private void Update()
	{
		if (!CameraMain_S.IsChange)
		{
			cameraMain = GameObject.Find(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(570)).transform;
		}
		else
		{
			cameraMain = ShowLine.VR_Head.transform;
		}
		// The target is taken at this object's own height, so the turn is only around the vertical
		// axis.
		liZiTra.LookAt(new Vector3(cameraMain.position.x, liZiTra.position.y, cameraMain.position.z), Vector3.down);
		// tmp moves 0.001 per frame, and the direction reverses once its magnitude passes 0.01.
		// The object therefore drifts up and down 0.0005 per frame over roughly twenty frames.
		if (Mathf.Abs(tmp) > 0.01f)
		{
			flg = -1f * flg;
		}
		tmp += 0.001f * flg;
		base.transform.Translate(0f, 0.0005f * flg, 0f);
		// A ball on layer 8 with mouseState 1 is held without gravity. Lifting it above 0.275
		// counts as a reset and clears the layer.
		if (pingpangqiu.gameObject.layer == 8 && Lab3D.mouseState == 1)
		{
			pingpangqiu.GetComponent<Rigidbody>().useGravity = false;
			if (pingpangqiu.localPosition.y > 0.275f)
			{
				OnClickResetButton();
				pingpangqiu.gameObject.layer = 0;
				ShowLine.IsResUse = true;
			}
		}
		else if (pingpangqiu.localPosition.y <= 0.275)
		{
			// Once the ball is no longer dragged and is at or below the threshold, gravity returns
			// so it falls.
			pingpangqiu.GetComponent<Rigidbody>().useGravity = true;
		}
		// When the ball is near the floor and slower than 0.05, its position is copied into its
		// TCControler and it is retagged. The tag check makes this run once per landing.
		if (pingpangqiu.localPosition.y < 0.03f && pingpangqiu.tag != vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(978))
		{
			Vector3 velocity = pingpangqiu.GetComponent<Rigidbody>().velocity;
			if (velocity.magnitude < 0.05f)
			{
				pingpangqiu.GetComponent<TCControler>().localPosition = new Vector3(pingpangqiu.localPosition.x, pingpangqiu.localPosition.y, pingpangqiu.localPosition.z);
				pingpangqiu.tag = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(978);
				Lab3D.UpdatePlayerAndPlayerControl();
			}
		}
		// Clearing both velocities as well as the position stops physics from building up motion
		// while the ball is held.
		if (!fangshouing)
		{
			pingPangTC.localPosition = ys;
			pingpangqiu.localPosition = ys;
			pingpangqiu.GetComponent<Rigidbody>().velocity = Vector3.zero;
			pingpangqiu.GetComponent<Rigidbody>().angularVelocity = Vector3.zero;
		}
		// The parent's box collider is only active while the ball sits above 0.275.
		if (pingpangqiu.localPosition.y > 0.275f)
		{
			base.transform.parent.GetComponent<BoxCollider>().enabled = true;
		}
		else
		{
			base.transform.parent.GetComponent<BoxCollider>().enabled = false;
		}
		gmeUp.transform.forward = new Vector3(cameraMain.transform.position.x, gmeUp.transform.position.y, cameraMain.transform.position.z) - gmeUp.transform.position;
	}

	private void FixedUpdate()
	{
		if (isChuiQi && fangshouing)
		{
			if (pingpangqiu.localPosition.y > 0.275f)
			{
				// Random.Range with integers returns -5 to 4, so each axis offset falls between
				// -0.0025 and 0.002. The ball and its TCControler each get independent draws.
				pingPangTC.localPosition = ys + new Vector3(Random.Range(-5, 5), Random.Range(-5, 5), Random.Range(-5, 5)) * 0.0005f;
				pingpangqiu.localPosition = ys + new Vector3(Random.Range(-5, 5), Random.Range(-5, 5), Random.Range(-5, 5)) * 0.0005f;
				pingpangqiu.rotation = Quaternion.Euler(Random.Range(0, 360), Random.Range(0, 360), Random.Range(0, 360));
			}
		}
	}

	public void buttonclick_chuiqi()
	{
		isChuiQi = !isChuiQi;
		// Entering the mode returns the ball to the hand, clears the release flag, and moves this
		// object from its park height to 0.49.
		if (isChuiQi)
		{
			pingpangqiu.tag = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(34152);
			Lab3D.UpdatePlayerAndPlayerControl();
			pingpangqiu.localPosition = ys;
			fangshouing = false;
			shou.gameObject.SetActive(true);
			pingpangqiu.GetComponent<Rigidbody>().velocity = Vector3.zero;
			pingpangqiu.GetComponent<Rigidbody>().angularVelocity = Vector3.zero;
			pingpangqiu.GetComponent<Rigidbody>().useGravity = false;
			base.transform.position = new Vector3(0f, 0.49f, 0f);
			pingpangqiu.GetComponent<Rigidbody>().useGravity = false;
			chuiQiText.text = strLanguage2;
			theSound.Play();
			// Arrows only appear here if the diagram toggle is already on.
			if (isShowShiYiTu)
			{
				ShiYiTu.gameObject.SetActive(true);
				for (int i = 0; i < listRenderAllJianTou.Count; i++)
				{
					listRenderAllJianTou[i].enabled = true;
				}
			}
		}
		else
		{
			chuiQiText.text = strLanguage1;
			// This parks the object again and, if the ball was released, gives it back its
			// collider and gravity.
			buttonclick_stopchuiqi();
			theSound.Stop();
			shiYiTuText.text = strLanguage3;
			ShiYiTu.gameObject.SetActive(false);
			for (int j = 0; j < listRenderAllJianTou.Count; j++)
			{
				listRenderAllJianTou[j].enabled = false;
			}
		}
		// countPlay is cleared on both branches of the toggle.
		pingpangqiu.GetComponent<phy_velverio_003_PP>().countPlay = 0;
	}

	public void buttonclick_stopchuiqi()
	{
		isChuiQi = false;
		ShiYiTu.gameObject.SetActive(false);
		pingpangqiu.tag = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(34152);
		Lab3D.UpdatePlayerAndPlayerControl();
		base.transform.position = new Vector3(0f, 100f, 0f);
		// Only a ball that has been released gets physics back. A ball still in the hand stays
		// held.
		if (fangshouing)
		{
			pingpangqiu.GetComponent<Collider>().enabled = true;
			pingpangqiu.GetComponent<Rigidbody>().useGravity = true;
		}
		ShiYiTu.gameObject.SetActive(false);
		for (int j = 0; j < listRenderAllJianTou.Count; j++)
		{
			listRenderAllJianTou[j].enabled = false;
		}
	}

	public void buttonclick_fangshou()
	{
		fangshouing = true;
		// In effect mode, gravity stays off so that FixedUpdate keeps holding the released ball
		// above 0.275.
		if (!isChuiQi)
		{
			pingpangqiu.GetComponent<Collider>().enabled = true;
			pingpangqiu.GetComponent<Rigidbody>().useGravity = true;
		}
		shou.gameObject.SetActive(false);
		if (i == 1)
		{
			i++;
		}
	}

	public void buttonclick_chongzhi()
	{
		OnClickResetButton();
		// labObjs is cleared before the active scene is reloaded by name.
		Lab3D.labObjs.Clear();
		Scene activeScene = SceneManager.GetActiveScene();
		SceneManager.LoadScene(activeScene.name);
	}

	public void OnClickResetButton()
	{
		pingpangqiu.tag = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(34152);
		Lab3D.UpdatePlayerAndPlayerControl();
		pingpangqiu.localPosition = ys;
		isChuiQi = false;
		fangshouing = false;
		shou.gameObject.SetActive(true);
		pingpangqiu.GetComponent<Rigidbody>().velocity = Vector3.zero;
		pingpangqiu.GetComponent<Rigidbody>().angularVelocity = Vector3.zero;
		pingpangqiu.GetComponent<Rigidbody>().useGravity = false;
		pingpangqiu.GetComponent<phy_velverio_003_PP>().countPlay = 0;
		base.transform.position = new Vector3(0f, 100f, 0f);
		ShiYiTu.gameObject.SetActive(false);
		chuiQiText.text = strLanguage1;
		theSound.Stop();
		// fangshouing is already false at this point, so this call leaves gravity off and only
		// hides the arrows and parks the object.
		buttonclick_stopchuiqi();
	}

	public void OnClickShiYiTuButton()
	{
		// Turning the diagram on shows the arrows only while effect mode runs. Turning it off
		// always hides them.
		isShowShiYiTu = !isShowShiYiTu;
		if (isShowShiYiTu)
		{
			shiYiTuText.text = strLanguage4;
			if (isChuiQi)
			{
				ShiYiTu.gameObject.SetActive(true);
				for (int i = 0; i < listRenderAllJianTou.Count; i++)
				{
					listRenderAllJianTou[i].enabled = true;
				}
			}
		}
		else
		{
			shiYiTuText.text = strLanguage3;
			ShiYiTu.gameObject.SetActive(false);
			for (int j = 0; j < listRenderAllJianTou.Count; j++)
			{
				listRenderAllJianTou[j].enabled = false;
			}
		}
	}

	public void ChangeLanguage()
	{
		Lab3D.LoadLanguages(Lab3D.currentSceneName);
		// Any key missing from languagesDic makes the dictionary indexer throw, and then the
		// remaining labels are not set.
		textBtnFangShou.text = Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(34172)];
		textBtnFuWei.text = Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(34180)];
		textBtnReset.text = Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(33746)];
		strLanguage1 = Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(34194)];
		strLanguage2 = Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(34202)];
		chuiQiText.text = strLanguage1;
		strLanguage3 = Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(34214)];
		strLanguage4 = Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(34228)];
		shiYiTuText.text = strLanguage3;
	}

	private void OnDestroy()
	{
		// ViewScale is static on ShowLine, so this value remains after the scene is destroyed.
		ShowLine.ViewScale = 4;
	}

	private IEnumerator ChangeViewPos()
	{
		yield return new WaitForSeconds(0.1f);
	}
}
