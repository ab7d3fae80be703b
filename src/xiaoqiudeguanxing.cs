/*
 * Bends this object with a MegaBend deformer to flick a rigidbody, and lets the user switch
 * between two sets of scene objects. Start sets up the bend, records the start positions, fills
 * the shared Lab3D camera and scene fields, then loads the UI text. Update runs a state machine
 * over the flags la, tan, isBack and isBoDong. A button starts the pull-back, which hands over to
 * the swing that launches gp. Dragging the dir handle bends the object to the drag angle instead,
 * and the launch speed then comes from that angle. The other buttons reset positions, swap the
 * object sets or reload the scene.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using vJiGl01UUJfXfNWas3;

public partial class xiaoqiudeguanxing : MonoBehaviour
{
    /// <summary>
    /// The MegaBend on this object; its angle is the one value the Update state machine drives.
    /// </summary>
    private MegaBend mb;
	public float ag;
	public float y;
	public float speed;
	public Rigidbody gp;
	public Transform xq;
	public GameObject gmeQP;
	public GameObject gmeXQ;
	public GameObject gmeDebugText;
	public Slider slider1;
	public Slider timeSlider;
	public bool tan;
	public bool la;
	public bool isBoDong;
	public Text timeText;
	public Text sceneText;
	public bool isBack;
	public bool isJiDanScene;
	public Transform xiaoQiuYiQi1;
	public Transform xiaoQiuYiQi2;
	public Transform jiDan;
	public Transform beiZi;
	public Transform dir;
	public Material waterMater;

	public float height;
	/// <summary>
	/// Degrees between world up and the dragged dir handle, measured while dragging and later used
	/// to scale the manual launch speed.
	/// </summary>
	public float targetAngel;
	public float forceScaleZiDong;
	public float forceScaleShouDong;
	public float baseVelocity;

	public Text txtBtnBoDongFuDu;
	public Text txtBtnBoDongTanHuangPian;
	public Text txtBtnReset;
	public Text textBtnReset;
	private string strLanguage1;
	private string strLanguage2;
	private string strPlaySpeed;

	private void Start()
	{
		this.mb = base.transform.GetComponent<MegaBend>();
		this.y = 0.2f;
		this.mb.axis = MegaAxis.Z;
		this.mb.Offset = new Vector3(0f, this.y, 0f);
		this.gpInitPosition = this.gmeQP.transform.position;
		this.xqInitPosition = this.gmeXQ.transform.position;
		// Kept so the dir handle can snap back next to this object whenever it is not being
		// dragged.
		this.dirOffset = this.dir.position - base.transform.position;
		Lab3D.labScene.initCameraPosition1 = new Vector3(-0f, 0.47f, -0.8f);
		Lab3D.labScene.initLookAtPosition1 = new Vector3(-0f, 0.37f, 0f);
		Lab3D.labScene.initfieldOfView1 = Lab3D.labScene.initFieldOfView1Value;
		Lab3D.labScene.backGroundColor1 = new Color(0.3137255f, 0.3137255f, 0.3137255f, 1f);
		Lab3D.currentSceneName = DyyVDbaRvM1YfIq9il.KX0HrYNeb(21798);
		Lab3D.currentSceneTitleName = DyyVDbaRvM1YfIq9il.KX0HrYNeb(46770);
		Lab3D.currentSceneNotesName = DyyVDbaRvM1YfIq9il.KX0HrYNeb(46784);
		Lab3D.titleNamePY = DyyVDbaRvM1YfIq9il.KX0HrYNeb(46870);
		this.height = 0.4f;
		Lab3D.labScene.iniTCamrea(GameObject.Find(DyyVDbaRvM1YfIq9il.KX0HrYNeb(570)).GetComponent<Camera>(), 1);
		this.ChangeLanguage();
	}

	private void Update()
	{
		Time.fixedDeltaTime = 0.01f;
		this.timeText.text = string.Format(this.strPlaySpeed + DyyVDbaRvM1YfIq9il.KX0HrYNeb(46884), this.timeSlider.value);
		if (this.tan)
		{
			if (!this.isBack)
			{
				// Swing phase: the angle rises at speed degrees per second until it passes 14,
				// then the return phase begins.
				if (this.mb.angle <= 14f)
				{
					this.mb.angle += Time.deltaTime * this.speed;
				}
				else if (this.mb.angle > 14f)
				{
					this.isBack = true;
					// The launch fires only if gp is still near its start (reset puts x at 0.001),
					// so it happens once per swing. For example, baseVelocity 0.1 with
					// forceScaleZiDong 0.5 and slider 0.4 gives vx 0.3.
					if (this.gmeQP.transform.position.x < 0.04f)
					{
						// The playback slider slows time only from launch on; ResetTimeScale puts
						// it back afterwards.
						Time.timeScale = this.timeSlider.value;
						if (this.isBoDong)
						{
							this.gp.velocity = new Vector3(this.baseVelocity + this.forceScaleShouDong * this.targetAngel, 0f, 0f);
						}
						else
						{
							this.gp.velocity = new Vector3(this.baseVelocity + this.forceScaleZiDong * this.slider1.value, 0f, 0f);
						}
					}
				}
			}
			else if (this.mb.angle > -10f)
			{
				this.mb.angle -= Time.deltaTime * this.speed;
			}
			else
			{
				this.tan = false;
				this.isBoDong = false;
				this.isBack = false;
				this.mb.angle = 0f;
				base.StartCoroutine(this.ResetTimeScale());
			}
		}
		if (this.la)
		{
			this.gmeDebugText.GetComponent<Text>().text = string.Concat(new string[]
			{
				this.mb.angle.ToString(),
				DyyVDbaRvM1YfIq9il.KX0HrYNeb(46902),
				Time.deltaTime.ToString(),
				DyyVDbaRvM1YfIq9il.KX0HrYNeb(46902),
				Time.realtimeSinceStartup.ToString()
			});
			// Pull-back at 50 degrees per second until -45 - 30 * slider is reached, e.g. -60 with
			// the slider at 0.5; after that the swing starts.
			this.mb.angle -= Time.deltaTime * 50f;
			if (this.mb.angle <= -45f - 30f * this.slider1.value)
			{
				this.la = false;
				this.tan = true;
			}
			if (this.xq.position.y > 0.24f)
			{
				this.xq.GetComponent<Rigidbody>().useGravity = false;
				this.xq.GetComponent<Rigidbody>().useGravity = true;
			}
		}
		// Once jiDan drops below 0.15, height climbs 2 per second from 0.4 and is capped at 0.6,
		// which takes about 0.1 s. Above 0.05 its velocity is replaced with 0.05 upward.
		if (this.jiDan.position.y < 0.15f)
		{
			if (this.height < 0.6f)
			{
				this.height += Time.deltaTime * 2f;
			}
			else
			{
				this.height = 0.6f;
			}
			this.waterMater.SetFloat(DyyVDbaRvM1YfIq9il.KX0HrYNeb(30002), this.height);
			if (this.jiDan.position.y > 0.05f)
			{
				this.jiDan.GetComponent<Rigidbody>().velocity = new Vector3(0f, 0.05f, 0f);
			}
		}
		// A drag counts only while dir is on layer 8 and the mouse state is 1; any other mouse
		// state drops the layer to 0, which ends the drag.
		if (Lab3D.mouseState != 1)
		{
			this.dir.gameObject.layer = 0;
		}
		// A running pull-back or swing blocks all drag handling.
		if (this.la || this.tan)
		{
			return;
		}
		if (this.dir.gameObject.layer == 8 && Lab3D.mouseState == 1)
		{
			// The angle is measured from a pivot shifted 0.02 in x and -0.02 in z from this
			// object.
			this.targetAngel = Vector3.Angle(Vector3.up, this.dir.position - new Vector3(base.transform.position.x + 0.02f, base.transform.position.y, base.transform.position.z - 0.02f));
			if (this.mb.angle > -this.targetAngel)
			{
				this.mb.angle -= Time.deltaTime * 50f;
			}
			this.isBoDong = true;
			return;
		}
		this.dir.position = base.transform.position + this.dirOffset;
		// Released after bending past -10: the swing starts with isBoDong still set, so the launch
		// uses targetAngel.
		if (this.mb.angle < -10f)
		{
			this.tan = true;
			return;
		}
		// A smaller drag only gives a gentle wobble, up to 5 degrees and back to 0, with no
		// launch.
		if (!this.isBoDong)
		{
			return;
		}
		if (this.isBack)
		{
			if (this.mb.angle > 0f)
			{
				this.mb.angle -= Time.deltaTime * this.speed;
			}
			else
			{
				this.mb.angle = 0f;
				this.isBack = false;
				this.isBoDong = false;
			}
		}
		else if (this.mb.angle <= 5f)
		{
			this.mb.angle += Time.deltaTime * this.speed;
		}
		else
		{
			this.isBack = true;
		}
	}

    private IEnumerator ResetTimeScale()
	{
		// WaitForSeconds counts scaled time, so scaling by timeScale gives about 3 real seconds;
		// at 0.5 that is 1.5 scaled seconds.
		yield return new WaitForSeconds(3f * Time.timeScale);
		Time.timeScale = 1f;
	}

	public void buttonclick()
	{
		this.la = true;
		this.isBack = false;
	}

	/// <summary>
	/// Resets positions only; the bend flags and angle are left as they are.
	/// </summary>
	public void OnClickResetButton()
	{
		this.gp.velocity = Vector3.zero;
		this.gp.transform.position = new Vector3(0.001f, 0.242f, 0.0034f);
		this.gp.transform.rotation = Quaternion.identity;
		if (!this.isJiDanScene)
		{
			this.xq.position = new Vector3(0.002f, 0.27f, 0.0015f);
		}
		else
		{
			this.beiZi.position = new Vector3(0f, 0.0392f, 0f);
			this.jiDan.position = new Vector3(0f, 0.2713f, 0f);
			this.jiDan.GetComponent<Rigidbody>().velocity = Vector3.zero;
			this.jiDan.localEulerAngles = new Vector3(180f, -90f, 90f);
			this.height = 0.4f;
			this.waterMater.SetFloat(DyyVDbaRvM1YfIq9il.KX0HrYNeb(30002), this.height);
		}
	}

	public void OnClickSceneButton()
	{
		// Both branches end with the same time-scale and gp reset.
		this.isJiDanScene = !this.isJiDanScene;
		if (this.isJiDanScene)
		{
			this.sceneText.text = this.strLanguage2;
			this.xiaoQiuYiQi1.gameObject.SetActive(false);
			this.xiaoQiuYiQi2.gameObject.SetActive(false);
			this.xq.gameObject.SetActive(false);
			this.jiDan.gameObject.SetActive(true);
			this.beiZi.gameObject.SetActive(true);
			this.beiZi.position = new Vector3(0f, 0.0392f, 0f);
			this.jiDan.position = new Vector3(0f, 0.2713f, 0f);
			this.jiDan.GetComponent<Rigidbody>().velocity = Vector3.zero;
			this.jiDan.localEulerAngles = new Vector3(180f, -90f, 90f);
			this.height = 0.4f;
			this.waterMater.SetFloat(DyyVDbaRvM1YfIq9il.KX0HrYNeb(30002), this.height);
		}
		else
		{
			this.sceneText.text = this.strLanguage1;
			this.jiDan.gameObject.SetActive(false);
			this.beiZi.gameObject.SetActive(false);
			this.xiaoQiuYiQi1.gameObject.SetActive(true);
			this.xiaoQiuYiQi2.gameObject.SetActive(true);
			this.xq.gameObject.SetActive(true);
			this.xq.position = new Vector3(0.002f, 0.27f, 0.0015f);
		}
		Time.timeScale = 1f;
		this.gp.velocity = Vector3.zero;
		this.gp.transform.position = new Vector3(0.001f, 0.242f, 0.0034f);
		this.gp.transform.rotation = Quaternion.identity;
	}

	public void buttonclick2()
	{
		SceneManager.LoadScene(SceneManager.GetActiveScene().name);
	}

	/// <summary>
	/// timeScale is global, so it is restored here or it would carry over into the next scene.
	/// </summary>
	private void OnDestroy()
	{
		Time.timeScale = 1f;
	}

	public void ChangeLanguage()
	{
		// Needs Lab3D.currentSceneName to be set first, as Start does before calling this.
		Lab3D.LoadLanguages(Lab3D.currentSceneName);
		this.txtBtnBoDongFuDu.text = Lab3D.languagesDic[DyyVDbaRvM1YfIq9il.KX0HrYNeb(46908)];
		this.txtBtnBoDongTanHuangPian.text = Lab3D.languagesDic[DyyVDbaRvM1YfIq9il.KX0HrYNeb(46920)];
		this.txtBtnReset.text = Lab3D.languagesDic[DyyVDbaRvM1YfIq9il.KX0HrYNeb(46934)];
		this.strPlaySpeed = Lab3D.languagesDic[DyyVDbaRvM1YfIq9il.KX0HrYNeb(46942)];
		this.strLanguage1 = Lab3D.languagesDic[DyyVDbaRvM1YfIq9il.KX0HrYNeb(46954)];
		this.strLanguage2 = Lab3D.languagesDic[DyyVDbaRvM1YfIq9il.KX0HrYNeb(46966)];
		this.textBtnReset.text = Lab3D.languagesDic[DyyVDbaRvM1YfIq9il.KX0HrYNeb(33746)];
		this.sceneText.text = this.strLanguage1;
	}
}
