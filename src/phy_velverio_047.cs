/*
 * Sets up the camera and localized labels for this scene, then each frame moves ciTie between the
 * origin and (0.5, 0, 0) when it is clicked, as OnClickCiTiButton also does. While ciTie sits at
 * the origin it steps through the children of ciFenTra on a timer. shiYiTu either follows ciTie
 * while hidden or, once shown, snaps onto it when within disOffset. ChangeLanguage must run before
 * any toggle, because the toggles show the strLanguage fields it fills. The reset button drops the
 * shared Lab3D.labObjs list and reloads the scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class phy_velverio_047 : MonoBehaviour
{
	public Transform ciTie;
	public Transform ciFenTra;
	public Transform shiYiTu;
	public Text     ciTieButtonText;
	public Text     ciGanXianButtonText;
	public bool     showCiGanXian  = false;
	public int      countNum       = 0;
	public float    time           = 0;
	/// <summary>
	/// Seconds between steps of the ciFenTra sequence.
	/// </summary>
	public float    timeOffset;
	/// <summary>
	/// Distance within which a shown shiYiTu snaps onto ciTie.
	/// </summary>
	public float    disOffset;
	/// <summary>
	/// True while shiYiTu is snapped onto ciTie; the button toggle then carries it along.
	/// </summary>
	public bool     isXiFu         = false;
	public Text     textBtnReset;
	
	public Material matForLine;
	
	private string strLanguage1;
	private string strLanguage2;
	private string strLanguage3;
	private string strLanguage4;
	
	void Start()
	{
        Lab3D.labScene.initCameraPosition1 = new Vector3(-0f,0.4f,-0.8f);
		Lab3D.labScene.initLookAtPosition1 = new Vector3(-0f,0.33f,0f);
		Lab3D.labScene.initfieldOfView1 = Lab3D.labScene.initFieldOfView1Value;//归位视野大小
		Lab3D.labScene.backGroundColor1 = new Color(0.3137255f,0.3137255f,0.3137255f,1f);//归位背景色  RGB(80,80,80)
		Lab3D.currentSceneName       = "phy_velverio_047";
		Lab3D.currentSceneTitleName  = EncodedStrings.Get(42676);
		Lab3D.currentSceneNotesName  = EncodedStrings.Get(42698);
		Lab3D.titleNamePY            = EncodedStrings.Get(42784);
		Lab3D.labScene.iniTCamrea(GameObject.Find(EncodedStrings.Get(570)).GetComponent<Camera>(), 1);
		ChangeLanguage();
	}
	void Update()
	{
		// The timer only runs while ciTie is exactly at the origin, and it is not reset when ciTie
		// leaves, so partial time carries over.
		if (ciTie.position == Vector3.zero)
		{
			time += Time.deltaTime;
			if (time > timeOffset)
			{
				// Each step hides child countNum and shows the next one, so ciFenTra needs at
				// least six children; e.g. with timeOffset 1, child 5 is showing after about five
				// seconds at the origin and stays.
				if (countNum < 5)
				{
					ciFenTra.GetChild(countNum).gameObject.SetActive(false);
					ciFenTra.GetChild(countNum + 1).gameObject.SetActive(true);
					countNum++;
					time = 0;
				}
			}
		}
		
		if (Lab3D.mouseState == 1)
		{
			// Layer 8 marks ciTie as clicked; layer and mouseState are cleared afterwards so one
			// click toggles only once.
			if (8 == ciTie.gameObject.layer)
			{
				if (ciTie.position != Vector3.zero)
				{
					ciTie.position = Vector3.zero;
					ciTieButtonText.text = strLanguage1;
				}
				else
				{
					ciTie.position = new Vector3(0.5f, 0, 0);
					ciTieButtonText.text = strLanguage2;
				}
				ciTie.gameObject.layer = 0;
				Lab3D.mouseState = 0;
				ShowLine.IsResUse = true;
			}
		}
		else
		{
			ciTie.gameObject.layer = 0;
		}
		
		if (showCiGanXian)
		{
			Vector3 vec = shiYiTu.position - ciTie.position;
			if (vec.magnitude < disOffset)
			{
				// Snapping happens only while mouseState is 0.
				if (Lab3D.mouseState == 0)
				{
					shiYiTu.position = ciTie.position;
					isXiFu = true;
				}
			}
			else
			{
				isXiFu = false;
			}
		}
		else
		{
			// While hidden, shiYiTu tracks ciTie with a fixed 180 degree turn about Y, so it is
			// already in place when shown.
			shiYiTu.position = ciTie.position;
			shiYiTu.localEulerAngles = new Vector3(0,180 ,0 );
		}
	}
	
	public void OnClickCiTiButton()
	{
		if (ciTie.position != Vector3.zero)
		{
			ciTie.position = Vector3.zero;
			ciTieButtonText.text = strLanguage1;
		}
		else
		{
			ciTie.position = new Vector3(0.5f, 0, 0);
			ciTieButtonText.text = strLanguage2;
		}
		// A snapped shiYiTu moves with ciTie; an unsnapped one stays where it was.
		if (isXiFu)
		{
			shiYiTu.position = ciTie.position;
		}
	}

	public void OnClickCiGanXianButton()
	{
		showCiGanXian = !showCiGanXian;
		if (showCiGanXian)
		{
			shiYiTu.gameObject.SetActive(true);
			ciGanXianButtonText.text = strLanguage3;
			Lab3D.UpdatePlayerAndPlayerControl();
		}
		else
		{
			ciGanXianButtonText.text = strLanguage4;
			shiYiTu.gameObject.SetActive(false);
		}
	}
	public void buttonclick()
	{
		Lab3D.labObjs.Clear();//归位时清除所有的GameObject对象的引用
		UnityEngine.SceneManagement.Scene scene = UnityEngine.SceneManagement.SceneManager.GetActiveScene();
		// Reloading the active scene by name puts every object back in its starting state.
		UnityEngine.SceneManagement.SceneManager.LoadScene(scene.name);
	}

	public void ChangeLanguage()
	{
		Lab3D.LoadLanguages(Lab3D.currentSceneName);
		strLanguage1    = Lab3D.languagesDic[EncodedStrings.Get(42596)];
		strLanguage2    = Lab3D.languagesDic[EncodedStrings.Get(42584)];
		// The labels start on the texts used for ciTie away from the origin and for shiYiTu
		// hidden.
		ciTieButtonText.text = strLanguage2;
		strLanguage3    = Lab3D.languagesDic[EncodedStrings.Get(42622)];
		strLanguage4    = Lab3D.languagesDic[EncodedStrings.Get(42608)];
		ciGanXianButtonText.text = strLanguage4;
		textBtnReset.text = Lab3D.languagesDic[EncodedStrings.Get(33746)];
	}
	private void OnDestroy()
	{
		// Puts the material's colour and keyword back on teardown, so later users of matForLine
		// see it unchanged.
		matForLine.color = new Color(0.2549019607843137f, 0.3529411764705882f, 0.8470588235294118f);
		matForLine.DisableKeyword(EncodedStrings.Get(37968));
	}
	IEnumerator ChangeViewPos()
	{
		yield return new WaitForSeconds(0.1f);
	}
}
