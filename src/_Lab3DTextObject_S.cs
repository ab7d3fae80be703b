/*
 * Registers a text label as a LabObject in Lab3D.labObjs when it awakes, with unique names and
 * default text, colour, font and menu settings. Start resolves an optional link to another object
 * by its show name, then forces a first Refresh. Every LateUpdate calls Refresh, which picks one
 * of three TextMesh children by font, applies colour, style and scale, sizes a background cube to
 * the text, fills in program variable values and applies an orientation mode. LateUpdate also
 * keeps the label's position in step with a linked object through the offset stored in
 * textPosition.
 */
using UnityEngine;


public class _Lab3DTextObject_S : MonoBehaviour {

	/// <summary>
	/// Record shared with Lab3D.labObjs; Awake creates it and the other methods read their settings
	/// from it.
	/// </summary>
	public   LabObject labObj;

	public         GameObject gmeCube;
	public         MeshRenderer MeshRendererCube;

	private        GameObject gmeCameraMain;
	private        CameraMain_S cameraMain_S;

	public         TextMesh text3D_Arial;
	public         TextMesh text3D_simhei;
	public         TextMesh text3D_simkai;

	/// <summary>
	/// Last seen screen size. Both start at zero, so the first LateUpdate normally counts as a
	/// change and captures a position.
	/// </summary>
	private        float   fScreenWidth;
	private        float   fScreenHeight;
	private        string  oldTextString;
	private        string  oldFontName;
	private        string  oldFontStyle;
	private        float   oldTextSize;
	
	private        string strExchange;

	private        TextMesh  textMeshNow;
	private        MeshRenderer meshRenderer;
	
	/// <summary>
	/// Font last applied; Refresh swaps the active TextMesh only when labObj.textFont differs from
	/// this, and it starts null so the first Refresh makes a choice.
	/// </summary>
	private        string oldTextFont;
	
	void Awake () {
		gmeCameraMain = GameObject.Find(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(1786));
		if (gmeCameraMain == null)
		{
			Debug.Log(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(10030));
		}
		else
		{
			cameraMain_S = gmeCameraMain.GetComponent<CameraMain_S>();
		}

		labObj = new LabObject();
		labObj.gmeObj = base.gameObject;
		// The post-increment gives each awakened object its own number and leaves ObjNameNO one
		// past it.
		base.gameObject.name = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(10076) + Lab3D.ObjNameNO++;
		labObj.name = base.gameObject.name;

		int iNameIndex = 0;
		// The show name starts from the number this object just took, ObjNameNO - 1.
		labObj.showName = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(10114) + (Lab3D.ObjNameNO - 1 + iNameIndex);
		int i = 0;
		// On any clash the suffix is bumped and the scan restarts from index 0, so the final show
		// name differs from every registered one; if this object took 5 and names ending 5 and 6
		// exist, iNameIndex ends at 2 and the suffix is 7.
		while (i < Lab3D.labObjs.Count)
		{
			if (Lab3D.labObjs[i] != labObj && labObj.showName == Lab3D.labObjs[i].showName)
			{
				iNameIndex++;
				labObj.showName = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(10114) + (Lab3D.ObjNameNO - 1 + iNameIndex);
				i = 0;
				continue;
			}
			i++;
		}

		labObj.parentName = "";
		labObj.prefabName = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(10126);
		labObj.type = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(10232);
		labObj.position0 = base.transform.position;
		labObj.eulerAngles0 = base.transform.eulerAngles;
		labObj.scale0 = base.transform.localScale;
		labObj.isCastShadows = true;
		labObj.isRigidbody = false;
		labObj.isSeparateXZ = false;
		labObj.limitPXType = 0;
		labObj.limitPYType = 0;
		labObj.limitPZType = 0;
		labObj.limitEXType = 0;
		labObj.limitEYType = 0;
		labObj.limitEZType = 0;
		labObj.limitVXType = 0;
		labObj.limitVYType = 0;
		labObj.limitVZType = 0;
		labObj.textString = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(10266);
		labObj.textColor = new Color(1f, 1f, 1f, 0.76862746f);
		labObj.textSize = 1f;
		labObj.isTextActive = true;
		labObj.isTextShadow = true;
		labObj.isText3D = false;
		labObj.textEulerAngles = Vector3.zero;
		labObj.textShadowColor = new Color(0f, 0f, 0f, 0f);
		labObj.textFont = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(10284);
		labObj.textFontStyle = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(10292);
		// Alpha 0.125 lies between 0 and 1, so Refresh draws this default background in
		// transparent mode.
		labObj.textBGColor = new Color(1f, 1f, 1f, 0.125f);
		labObj.iTextLookAtType = 0;
		labObj.strTextLinkOtherObjectShowName = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(10300);
		labObj.isMenuEnable = true;
		labObj.labMenu = new LabMenu();
		labObj.labMenu.menuPosition = new Vector3(30f, 30f, 0f);
		labObj.labMenu.iCount = 2;
		labObj.labMenu.strMenu = new string[2];
		labObj.labMenu.iMenuState = new int[2];
		labObj.labMenu.isShowing = false;
		labObj.labMenu.strMenu[0] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(10314);
		labObj.labMenu.iMenuState[0] = 2;
		labObj.labMenu.strMenu[1] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(10404);
		labObj.labMenu.iMenuState[1] = 2;
		labObj.settingDialogName = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(10492);
		// Added only after every default is set, so the list never holds a half-filled record.
		Lab3D.labObjs.Add(labObj);
	}

	void Start () {
		// A link is looked up only when the stored name differs from the default set in Awake, the
		// same KX0HrYNeb(10300) string.
		if (labObj.strTextLinkOtherObjectShowName != vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(10300))
		{
			labObj.labObjTextLink = Lab3D.FindLabObjectByShowName(labObj.strTextLinkOtherObjectShowName);
		}
		// Scale is reset here; the Refresh below then sets it to textSize.
		base.gameObject.transform.localScale = new Vector3(1f, 1f, 1f);
		labObj.isChanged = true;
		Refresh();
	}

	/// <summary>
	/// With no link, textPosition holds the label's own world position; with a live link it holds
	/// the offset from this label to the linked object, e.g. linked at (5,0,0) and label at (2,0,0)
	/// gives (3,0,0), and LateUpdate later puts the label at 5 - 3 = 2. A link whose gmeObj is gone
	/// is dropped.
	/// </summary>
	void ReSetPosition () {
		if (labObj.labObjTextLink == null)
		{
			labObj.textPosition = labObj.gmeObj.transform.position;
			return;
		}
		if (labObj.labObjTextLink.gmeObj != null)
		{
			labObj.textPosition = labObj.labObjTextLink.gmeObj.transform.position - labObj.gmeObj.transform.position;
			return;
		}
		labObj.labObjTextLink = null;
	}

	public void LateUpdate() {
		if (fScreenWidth != Screen.width || fScreenHeight != Screen.height)
		{
			labObj.isChanged = true;
			fScreenWidth = Screen.width;
			fScreenHeight = Screen.height;
			ReSetPosition();
		}

		Refresh();

		// On this layer a locked label is pinned each frame to textPosition, either as a world
		// point or relative to its link; an unlocked one recaptures textPosition from where it now
		// is. Elsewhere only a linked label moves.
		if (base.gameObject.layer == LayerMask.NameToLayer(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(216)))
		{
			if (labObj.isTextPositionLock)
			{
				if (labObj.labObjTextLink == null)
				{
					base.transform.position = labObj.textPosition;
				}
				else if (labObj.labObjTextLink.gmeObj != null)
				{
					base.transform.position = labObj.labObjTextLink.gmeObj.transform.position - labObj.textPosition;
				}
				else
				{
					labObj.labObjTextLink = null;
				}
			}
			else
			{
				ReSetPosition();
			}
			return;
		}

		if (labObj.labObjTextLink == null)
		{
			return;
		}
		if (labObj.labObjTextLink.gmeObj != null)
		{
			base.transform.position = labObj.labObjTextLink.gmeObj.transform.position - labObj.textPosition;
		}
		else
		{
			labObj.labObjTextLink = null;
		}
	}

	public void Refresh() {
		if (oldTextFont != labObj.textFont)
		{
			oldTextFont = labObj.textFont;
			// The chosen TextMesh is the only active one at the local origin; the other two are
			// disabled and moved 10000 units away. A font string matching none of the three keeps
			// the previous choice.
			if (labObj.textFont == vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(10616))
			{
				textMeshNow = text3D_Arial;
				text3D_Arial.gameObject.SetActive(true);
				text3D_Arial.gameObject.transform.localPosition = new Vector3(0f, 0f, 0f);
				text3D_simhei.gameObject.SetActive(false);
				text3D_simhei.gameObject.transform.localPosition = new Vector3(10000f, 10000f, 10000f);
				text3D_simkai.gameObject.SetActive(false);
				text3D_simkai.gameObject.transform.localPosition = new Vector3(10000f, 10000f, 10000f);
				meshRenderer = text3D_Arial.gameObject.GetComponent<MeshRenderer>();
			}
			else if (labObj.textFont == vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(10284))
			{
				textMeshNow = text3D_simhei;
				text3D_Arial.gameObject.SetActive(false);
				text3D_Arial.gameObject.transform.localPosition = new Vector3(10000f, 10000f, 10000f);
				text3D_simhei.gameObject.SetActive(true);
				text3D_simhei.gameObject.transform.localPosition = new Vector3(0f, 0f, 0f);
				text3D_simkai.gameObject.SetActive(false);
				text3D_simkai.gameObject.transform.localPosition = new Vector3(10000f, 10000f, 10000f);
				meshRenderer = text3D_simhei.gameObject.GetComponent<MeshRenderer>();
			}
			else if (labObj.textFont == vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(10630))
			{
				textMeshNow = text3D_simkai;
				text3D_Arial.gameObject.SetActive(false);
				text3D_Arial.gameObject.transform.localPosition = new Vector3(10000f, 10000f, 10000f);
				text3D_simhei.gameObject.SetActive(false);
				text3D_simhei.gameObject.transform.localPosition = new Vector3(10000f, 10000f, 10000f);
				text3D_simkai.gameObject.SetActive(true);
				text3D_simkai.gameObject.transform.localPosition = new Vector3(0f, 0f, 0f);
				meshRenderer = text3D_simkai.gameObject.GetComponent<MeshRenderer>();
			}
		}

		textMeshNow.color = labObj.textColor;
		MeshRendererCube.material.color = labObj.textBGColor;
		// Only exact alphas are special: 1 gives an opaque cube, 0 hides it, and any other value
		// uses transparent mode.
		if (labObj.textBGColor.a == 1f)
		{
			MeshRendererCube.enabled = true;
			Lab3D.SetMaterialRenderingMode(MeshRendererCube.material, Lab3D.RenderingMode.Opaque);
		}
		else if (labObj.textBGColor.a == 0f)
		{
			MeshRendererCube.enabled = false;
		}
		else
		{
			MeshRendererCube.enabled = true;
			Lab3D.SetMaterialRenderingMode(MeshRendererCube.material, Lab3D.RenderingMode.Transparent);
		}

		base.gameObject.transform.localScale = new Vector3(labObj.textSize, labObj.textSize, labObj.textSize);

		if (labObj.textFontStyle == vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(10292))
		{
			textMeshNow.fontStyle = FontStyle.Normal;
		}
		else if (labObj.textFontStyle == vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(10638))
		{
			textMeshNow.fontStyle = FontStyle.Bold;
		}
		else if (labObj.textFontStyle == vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(10646))
		{
			textMeshNow.fontStyle = FontStyle.Italic;
		}
		else if (labObj.textFontStyle == vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(10654))
		{
			textMeshNow.fontStyle = FontStyle.BoldAndItalic;
		}

		// Rotation is cleared so the world-space bounds measure the unrotated text; dividing by
		// scale converts to local size plus small padding. With textSize 2 and x extent 1.5, the
		// cube is 3 / 2 + 0.01 = 1.51 wide. The rotation is restored afterwards.
		Vector3 eulers = base.gameObject.transform.eulerAngles;
		base.gameObject.transform.eulerAngles = new Vector3(0f, 0f, 0f);
		Bounds bnd = meshRenderer.bounds;
		gmeCube.transform.localScale = new Vector3(bnd.extents.x * 2f / base.gameObject.transform.localScale.x + 0.01f, bnd.extents.y * 2f / base.gameObject.transform.localScale.y + 0.006f, 0.01f);
		base.gameObject.transform.eulerAngles = eulers;

		string text = labObj.textString;
		// Each variable whose name, wrapped in the two KX0HrYNeb(9252) and KX0HrYNeb(9046)
		// strings, appears in the text has every occurrence replaced; numeric values are
		// reformatted with Lab3D.strNumberRule.
		for (int i = 0; i < LabProgram.BLs.Count; i++)
		{
			string strKey = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(9252) + LabProgram.BLs[i].name + vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(9046);
			if (!text.Contains(strKey))
			{
				continue;
			}
			// A variable whose value is not numeric is shown as its text.
			float SValue;
			string strValue = LabProgram.BLs[i].strValue;
			if (float.TryParse(strValue, out SValue)) strValue = SValue.ToString(Lab3D.strNumberRule);
			text = text.Replace(strKey, strValue);
		}
		textMeshNow.text = text;

		int txtLookAtType = labObj.iTextLookAtType;
		// Mode 1 clears the rotation, 2 tilts it 90 degrees on x, 3 copies the main camera's
		// rotation; 0 and other values keep the rotation restored above.
		switch (txtLookAtType)
		{
			case 1:
				base.gameObject.transform.eulerAngles = new Vector3(0f, 0f, 0f);
				break;
			case 2:
				base.gameObject.transform.eulerAngles = new Vector3(90f, 0f, 0f);
				break;
			case 3:
				base.gameObject.transform.eulerAngles = Camera.main.transform.eulerAngles;
				break;
		}
	}

	public void SetPropertyPanel() {
	}
}
