/*
 * Runs an interactive 3D scene in which activating one or both Zhui objects makes the yeti
 * transform shrink along y. While it shrinks, the dot1/dot2 points slide toward x = -0.076, and
 * the line and xiaoguo markers are shown. Three view buttons (ceMian, dingMian, diMian) each show
 * one view root, swap the button layout, show that view's controls and set isMoveCamera so Update
 * glides the camera until the move's callback clears the flag. In the dingMian view, slider1 and
 * the shiGuan1 object drive each other in both directions, while slider2 only rescales the two
 * shiGuan2 transforms. Start must run first to configure the camera, hook the slider listeners and
 * localize the listText labels.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public partial class yetileibuzhiyouxiangxiadeyaqiang : MonoBehaviour
{
	public GameObject Yeti;

	public Transform dot1;

	public Transform dot1_0;

	public Transform dot2_0;

	public Transform dot2;

	public Transform xiaoguo1;

	public Transform xiaoguo2;

	public Transform yeti;

	public Transform line1;

	public Transform line2;

	public GameObject Zhui1;

	public GameObject Zhui2;

	/// <summary>
	/// Set each frame while Zhui1 is active and its named animation has stopped, and cleared while
	/// yeti's y scale is below 1.2; it drives the first shrink stage and whether line1 and xiaoguo1
	/// are shown.
	/// </summary>
	private bool b1;

	/// <summary>
	/// Works like b1 for Zhui2, but with a lower cutoff of 0.77.
	/// </summary>
	private bool b2;

	/// <summary>
	/// Amount per second subtracted from yeti's y scale by each active stage; with b1 and b2 both
	/// true the scale drops at twice this rate.
	/// </summary>
	public float speed;

	public Transform ceMian;

	public Transform dingMian;

	public Transform diMian;

	public Button ceMianButton;

	public Button dingMianButton;

	public Button diMianButton;

	public Button daKong1Button;

	public Button daKong2Button;

	public Button daKong12Button;

	public SplinePathMeshBuilder line1Spline;

	public SplinePathMeshBuilder line2Spline;

	public Transform shiGuan1;

	public Transform shiGuan1Scale;

	public Transform shiGuan2;

	public Transform shiGuan2Scale1;

	public Transform shiGuan2Scale2;

	public Slider slider1;

	public Slider slider2;

	public Image dingMianImage;

	public Image diMianImage;

	/// <summary>
	/// Raised by each view button and cleared by the CameraMove completion callback, so Update
	/// moves the camera only until the move finishes.
	/// </summary>
	public bool isMoveCamera = false;

	public TCControler shiGuan1TC;

	public Transform yanShiQi;

	public bool isSelectLookMove = false;

	public float moveSpeed;

	public Quaternion targetRot;

	private GameObject gmeMySystemClone;

	public List<Text> listText;
	/// <summary>
	/// Holds the untranslated label texts, filled only once, so later ChangeLanguage calls still
	/// look up the original keys rather than already translated text.
	/// </summary>
	List<string> listTextKey;

	private void Start()
	{
		targetRot = Quaternion.identity;
		targetPos = Vector3.zero;
		// A render queue of 3500 lies above the standard transparent queue of 3000, so this
		// material draws after ordinary transparent objects.
		Yeti.GetComponent<Renderer>().material.renderQueue = 3500;
		Lab3D.labScene.initCameraPosition1 = new Vector3(-0.15f, 0.5f, -0.97f);
		Lab3D.labScene.initLookAtPosition1 = new Vector3(-0.15f, 0.35f, 0f);
		Lab3D.labScene.initfieldOfView1 = Lab3D.labScene.initFieldOfView1Value;
		Lab3D.labScene.backGroundColor1 = new Color(0.19607843f, 0.19607843f, 0.19607843f, 1f);
		Lab3D.currentSceneName = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(22080);
		Lab3D.currentSceneTitleName = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(47164);
		Lab3D.currentSceneNotesName = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(47192);
		Lab3D.titleNamePY = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(47278);
		Lab3D.labScene.iniTCamrea(GameObject.Find(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(570)).GetComponent<Camera>(), 1);
		// Both handlers fire on any value change, including the ones made from code in Update and
		// in the view buttons.
		slider1.onValueChanged.AddListener(OnDingMianSliderValueChange);
		slider2.onValueChanged.AddListener(OnDiMianSliderValueChange);
		this.ChangeLanguage();
	}

	private void Update()
	{
		// The move runs only when CameraMain_S.IsChange is false, so it does not start while that
		// flag is set.
		if (!CameraMain_S.IsChange && ceMian.gameObject.activeSelf && isMoveCamera)
		{
			JD_Tools.CameraMove(Lab3D.labScene.initCameraPosition1, Lab3D.labScene.initLookAtPosition1, delegate
			{
				isMoveCamera = false;
			}, 5f, 5f);
		}
		// The markers copy the dots' positions each frame, so they follow the dots as the shrink
		// moves them.
		xiaoguo1.position = dot1.position;
		xiaoguo2.position = dot2.position;
		if (Zhui1.activeSelf && !Zhui1.GetComponent<Animation>().IsPlaying(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(8034)))
		{
			b1 = true;
		}
		if (Zhui2.activeSelf && !Zhui2.GetComponent<Animation>().IsPlaying(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(14890)))
		{
			b2 = true;
		}
		if (b1 || b2)
		{
			// The cutoffs are checked before shrinking, so a stage stops on the first frame that
			// finds the y scale below its limit, even though the flag is set again each frame.
			if (yeti.localScale.y < 1.2f)
			{
				b1 = false;
			}
			if (yeti.localScale.y < 0.77f)
			{
				b2 = false;
			}
			float step = Time.deltaTime * speed;
			if (b1)
			{
				// Starting from y scale 1.67 gives progress 0, which puts dot1 at -0.076 - 0.184 =
				// -0.26; at 1.2 progress reaches 1 and dot1 sits at -0.076.
				float progress1 = (1.67f - yeti.localScale.y) / 0.47f;
				dot1_0.position = new Vector3(-0.076f - 0.089f * (1f - progress1), dot1_0.position.y, dot1_0.position.z);
				dot1.position = new Vector3(-0.076f - 0.184f * (1f - progress1), dot1.position.y, dot1.position.z);
				yeti.localScale = new Vector3(yeti.localScale.x, yeti.localScale.y - step, yeti.localScale.z);
			}
			if (b2)
			{
				// The second stage covers 1.67 down to 0.77, a span of 0.9, so at y 1.22 progress
				// is 0.5 and dot2 is at -0.076 - 0.136 = -0.212.
				float progress2 = (1.67f - yeti.localScale.y) / 0.9f;
				dot2_0.position = new Vector3(-0.076f - 0.139f * (1f - progress2), dot2_0.position.y, dot2_0.position.z);
				dot2.position = new Vector3(-0.076f - 0.272f * (1f - progress2), dot2.position.y, dot2.position.z);
				yeti.localScale = new Vector3(yeti.localScale.x, yeti.localScale.y - step, yeti.localScale.z);
			}
		}
		// Visibility follows the flags after the cutoffs were applied this frame, so the lines
		// hide as soon as their stage ends.
		line1.gameObject.SetActive(b1);
		xiaoguo1.gameObject.SetActive(b1);
		line2.gameObject.SetActive(b2);
		xiaoguo2.gameObject.SetActive(b2);
		if (!CameraMain_S.IsChange && dingMian.gameObject.activeSelf && isMoveCamera)
		{
			JD_Tools.CameraMove(start1, end1, delegate
			{
				isMoveCamera = false;
			}, 5f, 5f);
		}
		// While shiGuan1 is on layer 8 and the mouse state is 1, the slider follows the object:
		// local y 0.135 gives 0.07, and y 0.035 gives 0.17.
		if (shiGuan1.gameObject.layer == 8 && Lab3D.mouseState == 1)
		{
			slider1.value = 0.07f + (0.135f - shiGuan1.localPosition.y);
			// The +0.01 keeps the scale above zero at the slider's minimum.
			shiGuan1Scale.localScale = new Vector3(shiGuan1Scale.localScale.x, (slider1.value - slider1.minValue) / (slider1.maxValue - slider1.minValue) + 0.01f, shiGuan1Scale.localScale.z);
		}
		if (!CameraMain_S.IsChange && diMian.gameObject.activeSelf && isMoveCamera)
		{
			JD_Tools.CameraMove(start2, end2, delegate
			{
				isMoveCamera = false;
			}, 5f, 5f);
		}
		// Recomputed every frame from slider2: scale 1 goes from 0.01 to 1.01 across the range,
		// and scale 2 goes from 0 to 4.
		shiGuan2Scale1.localScale = new Vector3(shiGuan2Scale1.localScale.x, (slider2.value - slider2.minValue) / (slider2.maxValue - slider2.minValue) + 0.01f, shiGuan2Scale1.localScale.z);
		shiGuan2Scale2.localScale = new Vector3(shiGuan2Scale2.localScale.x, (slider2.value - slider2.minValue) / (slider2.maxValue - slider2.minValue) * 4f, shiGuan2Scale2.localScale.z);
		// Dropping back to layer 0 when the mouse state returns to 0 ends the object-to-slider
		// following above.
		if (Lab3D.mouseState == 0 && shiGuan1.gameObject.layer == 8)
		{
			shiGuan1.gameObject.layer = 0;
		}
	}

	public void buttonclick1()
	{
		Zhui1.SetActive(true);
	}

	public void buttonclick2()
	{
		Zhui2.SetActive(true);
	}

	public void buttonclick3()
	{
		Zhui1.SetActive(true);
		Zhui2.SetActive(true);
	}

	public void buttonclick4()
	{
		// Reloading the active scene restores every object and field to its scene state.
		SceneManager.LoadScene(SceneManager.GetActiveScene().name);
	}

	public void OnClickCeMianButton()
	{
		ceMianButton.gameObject.SetActive(false);
		dingMianButton.gameObject.SetActive(true);
		diMianButton.gameObject.SetActive(true);
		dingMianButton.GetComponent<RectTransform>().anchoredPosition = new Vector3(-48f, -17f, 0f);
		diMianButton.GetComponent<RectTransform>().anchoredPosition = new Vector3(-48f, -51f, 0f);
		ceMian.gameObject.SetActive(true);
		dingMian.gameObject.SetActive(false);
		diMian.gameObject.SetActive(false);
		Zhui1.SetActive(false);
		Zhui2.SetActive(false);
		b1 = false;
		b2 = false;
		// 1.67 is the start of the shrink, where both progress values are 0.
		yeti.localScale = new Vector3(yeti.localScale.x, 1.67f, yeti.localScale.z);
		daKong1Button.gameObject.SetActive(true);
		daKong2Button.gameObject.SetActive(true);
		daKong12Button.gameObject.SetActive(true);
		slider1.gameObject.SetActive(false);
		slider2.gameObject.SetActive(false);
		dingMianImage.gameObject.SetActive(false);
		diMianImage.gameObject.SetActive(false);
		isMoveCamera = true;
		// The splines are rebuilt after a short delay, once the ceMian view has been activated.
		StartCoroutine(Refresh());
		if (gmeMySystemClone != null)
		{
			gmeMySystemClone.transform.localPosition = ShowLine.viewpos;
		}
	}

	private IEnumerator Refresh()
	{
		yield return new WaitForSeconds(0.02f);
		line1Spline.Refresh();
		line2Spline.Refresh();
	}

	public void OnClickDingMianButton()
	{
		dingMianButton.gameObject.SetActive(false);
		ceMianButton.gameObject.SetActive(true);
		diMianButton.gameObject.SetActive(true);
		ceMianButton.GetComponent<RectTransform>().anchoredPosition = new Vector3(-48f, -17f, 0f);
		diMianButton.GetComponent<RectTransform>().anchoredPosition = new Vector3(-48f, -51f, 0f);
		dingMian.gameObject.SetActive(true);
		ceMian.gameObject.SetActive(false);
		diMian.gameObject.SetActive(false);
		// The Zhui objects stay active, and only their animations are stopped.
		Zhui1.GetComponent<Animation>().Stop();
		Zhui2.GetComponent<Animation>().Stop();
		daKong1Button.gameObject.SetActive(false);
		daKong2Button.gameObject.SetActive(false);
		daKong12Button.gameObject.SetActive(false);
		slider1.gameObject.SetActive(true);
		slider2.gameObject.SetActive(false);
		// Setting the minimum triggers OnDingMianSliderValueChange when the value changes, which
		// also moves shiGuan1TC back to y 0.135.
		slider1.value = slider1.minValue;
		shiGuan1Scale.localScale = new Vector3(shiGuan1Scale.localScale.x, (slider1.value - slider1.minValue) / (slider1.maxValue - slider1.minValue) + 0.01f, shiGuan1Scale.localScale.z);
		dingMianImage.gameObject.SetActive(true);
		diMianImage.gameObject.SetActive(false);
		isMoveCamera = true;
		Lab3D.UpdatePlayerAndPlayerControl();
		if (gmeMySystemClone != null)
		{
			gmeMySystemClone.transform.localPosition = new Vector3(-0.051f, 0.02f, -0.247f);
		}
	}

	public void OnClickDiMianButton()
	{
		diMianButton.gameObject.SetActive(false);
		dingMianButton.gameObject.SetActive(true);
		ceMianButton.gameObject.SetActive(true);
		ceMianButton.GetComponent<RectTransform>().anchoredPosition = new Vector3(-48f, -17f, 0f);
		dingMianButton.GetComponent<RectTransform>().anchoredPosition = new Vector3(-48f, -51f, 0f);
		diMian.gameObject.SetActive(true);
		ceMian.gameObject.SetActive(false);
		dingMian.gameObject.SetActive(false);
		Zhui1.GetComponent<Animation>().Stop();
		Zhui2.GetComponent<Animation>().Stop();
		daKong1Button.gameObject.SetActive(false);
		daKong2Button.gameObject.SetActive(false);
		daKong12Button.gameObject.SetActive(false);
		slider1.gameObject.SetActive(false);
		slider2.gameObject.SetActive(true);
		// slider2's listener only raises Lab3D.isMouseCtrlButton, so both shiGuan2 scales are
		// reset directly on the next lines.
		slider2.value = slider2.minValue;
		shiGuan2Scale1.localScale = new Vector3(shiGuan2Scale1.localScale.x, (slider2.value - slider2.minValue) / (slider2.maxValue - slider2.minValue) + 0.01f, shiGuan2Scale1.localScale.z);
		shiGuan2Scale2.localScale = new Vector3(shiGuan2Scale2.localScale.x, (slider2.value - slider2.minValue) / (slider2.maxValue - slider2.minValue) * 4f, shiGuan2Scale2.localScale.z);
		dingMianImage.gameObject.SetActive(false);
		diMianImage.gameObject.SetActive(true);
		isMoveCamera = true;
		if (gmeMySystemClone != null)
		{
			gmeMySystemClone.transform.localPosition = new Vector3(-0.051f, 0.02f, -0.247f);
		}
	}

	public void OnDiMianSliderValueChange(float f)
	{
		// The value is not used; Update reads slider2 each frame instead.
		Lab3D.isMouseCtrlButton = true;
	}

	public void OnDingMianSliderValueChange(float f)
	{
		// Skipping here stops the slider from pushing the position back while Update is deriving
		// the slider from that same position.
		if (shiGuan1.gameObject.layer == 8 && Lab3D.mouseState == 1)
		{
			return;
		}
		Lab3D.isMouseCtrlButton = true;
		shiGuan1Scale.localScale = new Vector3(shiGuan1Scale.localScale.x, (f - slider1.minValue) / (slider1.maxValue - slider1.minValue) + 0.01f, shiGuan1Scale.localScale.z);
		// This maps the slider value back to a height: f equal to minValue gives 0.135, and it
		// reverses Update's mapping when minValue is 0.07.
		shiGuan1TC.localPosition = new Vector3(shiGuan1.localPosition.x, 0.135f - (f - slider1.minValue), shiGuan1.localPosition.z);
	}

	public void ChangeLanguage()
	{
		// The dictionary is loaded for the current scene before any lookup.
		Lab3D.LoadLanguages(Lab3D.currentSceneName);
		if (listTextKey == null)
		{
			listTextKey = new List<string>();
			for (int i = 0; i < listText.Count; i++)
				listTextKey.Add(listText[i].text);
		}
		for (int i = 0; i < listText.Count; i++)
		{
			// Each label's original text, captured on the first call, is used as the lookup key,
			// and a missing key throws.
			listText[i].text = Lab3D.languagesDic[listTextKey[i]];
		}
	}

	private IEnumerator ChangeViewPos()
	{
		yield return new WaitForSeconds(0.1f);
	}
}
