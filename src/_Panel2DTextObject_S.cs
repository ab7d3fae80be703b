/*
 * Displays one editable 2D text label on a UI canvas and registers it as a lab object in the
 * shared Lab3D.labObjs list. Awake builds the LabObject with its default text, font, colours and a
 * two-entry menu. Start resolves an optional link to another object. Each LateUpdate re-renders
 * through Refresh and then either records the label's offset from its linked object or moves the
 * label to follow it. Refresh rebuilds the text only when a cached property or isChanged differs:
 * it spawns an input field over each same-line marker pair and swaps program-variable placeholders
 * for current values.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class _Panel2DTextObject_S : MonoBehaviour
{
	public LabObject labObj;

	public GameObject gmeText;

	public Text uiText;

	public Shadow shadow;

	public Outline outLine;

	public GameObject gmeCenter;

	public GameObject gmeInputFieldSource;

	public GameObject gmeCameraMain;

	public CameraMain_S cameraMain_S;

	private GameObject gmeCanvasMain;

	public GameObject text_Arial;

	public GameObject text_simhei;

	public GameObject text_simkai;

	private Font font_Arial;

	private Font font_simhei;

	private Font font_simkai;

	/// <summary>
	/// Time of the last touch reset; a release counts as a long press only if more than 0.5 s have
	/// passed since this value.
	/// </summary>
	private float fTouchTime;

	/// <summary>
	/// Set once the single touch drifts more than 10 pixels from where it began, which blocks the
	/// long-press menu.
	/// </summary>
	private bool isTouchMoved;

	private Vector2 vctTouchPosition;

	/// <summary>
	/// Starts at 0, so the first LateUpdate always sees a screen-size change and recomputes scale
	/// and offset.
	/// </summary>
	private float fScreenWidth;

	private float fScreenHeight;

	/// <summary>
	/// Values from the last rebuild; Refresh compares them with labObj to decide whether the text
	/// must be regenerated.
	/// </summary>
	private string oldTextString;

	private string oldFontName;

	private string oldFontStyle;

	private float oldTextSize;

	/// <summary>
	/// Working copy of the text in which each processed marker pair has been overwritten, so the
	/// marker scan in Refresh moves on to the next pair.
	/// </summary>
	private string strExchange;

	private void Awake()
	{
		gmeCameraMain = GameObject.Find(StringTable.Instance.Get(1786));
		if (gmeCameraMain == null)
		{
			Debug.Log(StringTable.Instance.Get(10030));
		}
		cameraMain_S = gmeCameraMain.GetComponent<CameraMain_S>();
		gmeCanvasMain = GameObject.Find(StringTable.Instance.Get(3984));
		if (gmeCanvasMain == null)
		{
			Debug.LogError(StringTable.Instance.Get(11054));
		}
		shadow = gmeText.GetComponent<Shadow>();
		// Fonts are taken from three existing Text objects in the scene; Refresh later chooses
		// among them by labObj.textFont.
		text_Arial = GameObject.Find(StringTable.Instance.Get(12410));
		text_simhei = GameObject.Find(StringTable.Instance.Get(12434));
		text_simkai = GameObject.Find(StringTable.Instance.Get(12460));
		font_Arial = text_Arial.GetComponent<Text>().font;
		font_simhei = text_simhei.GetComponent<Text>().font;
		font_simkai = text_simkai.GetComponent<Text>().font;

		labObj = new LabObject();
		labObj.gmeObj = base.gameObject;
		base.gameObject.name = StringTable.Instance.Get(13314) + Lab3D.ObjNameNO++;
		labObj.name = base.gameObject.name;

		// Picks the first display-name number not already used by another lab object. When a clash
		// is found the suffix grows and the scan restarts from the first entry. For example, if
		// ObjNameNO was 5, the name becomes prefix+5; if another object already shows prefix+5,
		// prefix+6 is tried and the whole list is checked again.
		int nameSuffix = 0;
		labObj.showName = StringTable.Instance.Get(13356) + (Lab3D.ObjNameNO - 1 + nameSuffix);
		int index = 0;
		while (index < Lab3D.labObjs.Count)
		{
			if (Lab3D.labObjs[index] != labObj && labObj.showName == Lab3D.labObjs[index].showName)
			{
				nameSuffix++;
				labObj.showName = StringTable.Instance.Get(13356) + (Lab3D.ObjNameNO - 1 + nameSuffix);
				index = 0;
			}
			else
			{
				index++;
			}
		}

		labObj.parentName = "";
		labObj.prefabName = StringTable.Instance.Get(13368);
		labObj.type = StringTable.Instance.Get(13482);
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
		labObj.textString = StringTable.Instance.Get(13520);
		labObj.textColor = new Color(1f, 1f, 1f, 1f);
		labObj.textSize = 15f;
		labObj.isTextActive = true;
		labObj.isTextShadow = true;
		labObj.isText3D = false;
		labObj.textEulerAngles = Vector3.zero;
		labObj.textShadowColor = new Color(0f, 0f, 0f, 0f);
		labObj.textFont = StringTable.Instance.Get(10284);
		labObj.textFontStyle = StringTable.Instance.Get(10292);
		labObj.textBGColor = new Color(1f, 1f, 1f, 0.125f);
		labObj.iTextLookAtType = 0;
		labObj.strTextLinkOtherObjectShowName = StringTable.Instance.Get(11478);
		labObj.isMenuEnable = true;

		// The menu has two entries, and strMenu and iMenuState must both be sized to iCount.
		labObj.labMenu = new LabMenu();
		labObj.labMenu.menuPosition = new Vector3(30f, 30f, 0f);
		labObj.labMenu.iCount = 2;
		labObj.labMenu.strMenu = new string[2];
		labObj.labMenu.iMenuState = new int[2];
		labObj.labMenu.isShowing = false;
		labObj.labMenu.strMenu[0] = StringTable.Instance.Get(10314);
		labObj.labMenu.iMenuState[0] = 2;
		labObj.labMenu.strMenu[1] = StringTable.Instance.Get(10404);
		labObj.labMenu.iMenuState[1] = 2;
		labObj.settingDialogName = StringTable.Instance.Get(13538);

		// Registering here lets later-created objects see this showName during their own
		// uniqueness scan.
		Lab3D.labObjs.Add(labObj);
	}

	private void Start()
	{
		// When a scene path is passed as the first command-line argument, the lab scene is loaded
		// from it.
		string[] commandLineArgs = Environment.GetCommandLineArgs();
		if (commandLineArgs.Length > 1 && commandLineArgs[1] != "")
		{
			GameObject.Find(StringTable.Instance.Get(4010)).GetComponent<RunElectrics_S>().LoadLabScene(commandLineArgs[1]);
		}
		// The link is resolved by show name only when it differs from the string-table default,
		// which marks an unlinked label.
		if (labObj.strTextLinkOtherObjectShowName != StringTable.Instance.Get(11478))
		{
			labObj.labObjTextLink = Lab3D.FindLabObjectByShowName(labObj.strTextLinkOtherObjectShowName);
		}
		// Forces the first Refresh to apply colours, background and size even though the cached
		// values were just initialised.
		labObj.isChanged = true;
		Refresh();
	}

	private void Update()
	{
		// The outline is shown only while this label is on the selection layer and is also the
		// most recently selected object.
		if (base.gameObject.layer == LayerMask.NameToLayer(StringTable.Instance.Get(216)) && Lab3D.lastSelectedGmeObjName == base.gameObject.name)
		{
			outLine.enabled = true;
		}
		else
		{
			outLine.enabled = false;
		}

		// Any touch count other than one resets the long-press timer and the movement flag.
		if (Input.touchCount != 1)
		{
			fTouchTime = Time.realtimeSinceStartup;
			isTouchMoved = false;
			return;
		}

		Touch touch = Input.GetTouch(0);
		if (touch.phase == TouchPhase.Began)
		{
			vctTouchPosition = Input.GetTouch(0).position;
		}
		else
		{
			touch = Input.GetTouch(0);
			// A long press is a release more than 0.5 s after the last reset without moving; it
			// opens the menu only when the label is selected.
			if (touch.phase == TouchPhase.Ended && Time.realtimeSinceStartup - fTouchTime > 0.5f && !isTouchMoved)
			{
				fTouchTime = Time.realtimeSinceStartup;
				if (base.gameObject.layer == LayerMask.NameToLayer(StringTable.Instance.Get(216)))
				{
					PopMenu();
				}
			}
		}

		// Runs for every phase, so drifting more than 10 pixels from the start point restarts the
		// timer and cancels the long press.
		if (Vector2.Distance(vctTouchPosition, Input.GetTouch(0).position) > 10f)
		{
			fTouchTime = Time.realtimeSinceStartup;
			isTouchMoved = true;
		}
	}

	/// <summary>
	/// Stores labObj.textPosition as the label's offset from its linked object, in canvas units,
	/// which LateUpdate later reverses. Without a link it stores the label's own position. A link
	/// whose object has been destroyed is cleared.
	/// </summary>
	private void ReSetPosition()
	{
		if (labObj.labObjTextLink == null)
		{
			labObj.textPosition = (Vector2)labObj.gmeObj.transform.position;
			return;
		}
		if (labObj.labObjTextLink.gmeObj == null)
		{
			labObj.labObjTextLink = null;
			return;
		}
		string linkName = labObj.labObjTextLink.gmeObj.name;
		Vector3 linkPosition = labObj.labObjTextLink.gmeObj.transform.position;
		// Objects whose names start with these prefixes already have screen-space positions; all
		// others are world objects and are projected through the main camera first.
		if (linkName.StartsWith("LabObjectTable") || linkName.StartsWith("LabObjectCurve") || linkName.StartsWith(StringTable.Instance.Get(11492)) || linkName.StartsWith(StringTable.Instance.Get(10672)))
		{
			// Example: link at (500,300), label at (400,200), canvas scale 2 gives textPosition
			// (50,50). LateUpdate then places the label at (500,300) minus (100,100), which is
			// (400,200).
			labObj.textPosition = new Vector2((linkPosition.x - labObj.gmeObj.transform.position.x) / gmeCanvasMain.transform.localScale.x, (linkPosition.y - labObj.gmeObj.transform.position.y) / gmeCanvasMain.transform.localScale.y);
		}
		else
		{
			Vector2 screenPosition = Camera.main.WorldToScreenPoint(linkPosition);
			labObj.textPosition = (screenPosition - (Vector2)labObj.gmeObj.transform.position) / gmeCanvasMain.transform.localScale.x;
		}
	}

	public void LateUpdate()
	{
		// On a resolution change the text is rebuilt, the scale is reset to 1 and the offset is
		// measured again.
		if (fScreenWidth != Screen.width || fScreenHeight != Screen.height)
		{
			labObj.isChanged = true;
			fScreenWidth = Screen.width;
			fScreenHeight = Screen.height;
			base.gameObject.transform.localScale = new Vector3(1f, 1f, 1f);
			ReSetPosition();
		}
		Refresh();

		// While selected and unlocked, the label can be moved freely, so its current position is
		// recorded as the new offset instead of being overwritten.
		if (base.gameObject.layer == LayerMask.NameToLayer(StringTable.Instance.Get(216)))
		{
			if (!labObj.isTextPositionLock)
			{
				ReSetPosition();
				return;
			}
			// A locked label without a link is pinned to textPosition, which then holds an
			// absolute position.
			if (labObj.labObjTextLink == null)
			{
				base.transform.position = labObj.textPosition;
				return;
			}
		}
		else if (labObj.labObjTextLink == null)
		{
			return;
		}

		// A link whose object has been destroyed is dropped, and the label stays where it is.
		if (labObj.labObjTextLink.gmeObj == null)
		{
			labObj.labObjTextLink = null;
			return;
		}

		string linkName = labObj.labObjTextLink.gmeObj.name;
		Vector3 linkPosition = labObj.labObjTextLink.gmeObj.transform.position;
		if (linkName.StartsWith("LabObjectTable") || linkName.StartsWith("LabObjectCurve") || linkName.StartsWith(StringTable.Instance.Get(11492)) || linkName.StartsWith(StringTable.Instance.Get(10672)))
		{
			// Inverse of ReSetPosition: the stored offset is scaled back by the canvas scale and
			// subtracted from the link's screen position.
			base.transform.position = (Vector2)(linkPosition - labObj.textPosition * gmeCanvasMain.transform.localScale.x);
		}
		else
		{
			base.transform.position = (Vector2)(Camera.main.WorldToScreenPoint(linkPosition) - labObj.textPosition * gmeCanvasMain.transform.localScale.x);
		}
	}

	public void Refresh()
	{
		// Any change in text, size, font or style, or an external isChanged, triggers a full
		// rebuild that also sets isChanged for the apply step below.
		if (oldTextString != labObj.textString || oldTextSize != labObj.textSize || oldFontName != labObj.textFont || oldFontStyle != labObj.textFontStyle || labObj.isChanged)
		{
			labObj.isChanged = true;
			oldTextString = labObj.textString;
			strExchange = oldTextString;
			oldTextSize = labObj.textSize;
			oldFontName = labObj.textFont;
			oldFontStyle = labObj.textFontStyle;
			uiText.fontSize = (int)oldTextSize;

			// A font or style name that matches none of the table entries leaves the previous font
			// or style in place.
			if (labObj.textFont == StringTable.Instance.Get(10616))
			{
				uiText.font = font_Arial;
			}
			else if (labObj.textFont == StringTable.Instance.Get(10284))
			{
				uiText.font = font_simhei;
			}
			else if (labObj.textFont == StringTable.Instance.Get(10630))
			{
				uiText.font = font_simkai;
			}

			if (labObj.textFontStyle == StringTable.Instance.Get(10292))
			{
				uiText.fontStyle = FontStyle.Normal;
			}
			else if (labObj.textFontStyle == StringTable.Instance.Get(10638))
			{
				uiText.fontStyle = FontStyle.Bold;
			}
			else if (labObj.textFontStyle == StringTable.Instance.Get(10646))
			{
				uiText.fontStyle = FontStyle.Italic;
			}
			else if (labObj.textFontStyle == StringTable.Instance.Get(10654))
			{
				uiText.fontStyle = FontStyle.BoldAndItalic;
			}

			uiText.text = oldTextString;

			// Input fields created by earlier rebuilds are destroyed first. The index steps back
			// after each removal because the remaining children shift down by one.
			for (int childIndex = 0; childIndex < gmeText.transform.childCount; childIndex++)
			{
				GameObject child = gmeText.transform.GetChild(childIndex).gameObject;
				if (child.name.StartsWith(StringTable.Instance.Get(6604)) && child.activeSelf)
				{
					DestroyImmediate(child);
					childIndex--;
				}
			}

			// Each pass handles the first opening and closing marker pair in strExchange. The name
			// between them, with padding characters removed, becomes the input field's variable
			// name. The span is replaced by padding sized to the count of padding characters it
			// held. Both markers are then overwritten so the next pass finds the next pair. The
			// loop ends when no ordered pair remains.
			while (true)
			{
				int startIndex = strExchange.IndexOf(StringTable.Instance.Get(13666));
				int endIndex = strExchange.IndexOf(StringTable.Instance.Get(13672));
				if (startIndex < 0 || endIndex < 0 || endIndex <= startIndex)
				{
					break;
				}

				string blName = strExchange.Substring(startIndex + 1, endIndex - startIndex - 1).Replace(StringTable.Instance.Get(2318), "");
				string padding = StringTable.Instance.Get(13678);
				for (int charIndex = startIndex + 1; charIndex < endIndex; charIndex++)
				{
					if (strExchange.Substring(charIndex, 1) == StringTable.Instance.Get(2318))
					{
						padding += StringTable.Instance.Get(2318);
					}
				}
				string textBefore = strExchange.Substring(0, startIndex);
				string textAfter = strExchange.Substring(endIndex + 1, strExchange.Length - endIndex - 1);
				strExchange = textBefore + StringTable.Instance.Get(13666) + padding + StringTable.Instance.Get(13672) + textAfter;
				// uiText briefly holds the text with this pair's markers still present, so the
				// character positions measured below refer to those marker characters.
				uiText.text = strExchange;

				strExchange = strExchange.Remove(startIndex, 1);
				strExchange = strExchange.Insert(startIndex, StringTable.Instance.Get(2318));
				// The closing marker is searched again because the edit at the opening marker may
				// have shifted its index.
				endIndex = strExchange.IndexOf(StringTable.Instance.Get(13672));
				strExchange = strExchange.Remove(endIndex, 1);
				strExchange = strExchange.Insert(endIndex, StringTable.Instance.Get(2318));

				Canvas canvas = base.transform.parent.GetComponent<Canvas>();
				Vector3 startPosition = CalculateCharPos(canvas, uiText, startIndex);
				Vector3 endPosition = CalculateCharPos(canvas, uiText, endIndex);
				// An input field is placed only when both markers lie on the same rendered line; a
				// pair split across lines gets none.
				if (startPosition.y == endPosition.y)
				{
					float charHeight = CalculateCharHeight(canvas, uiText, startIndex);
					float charWidth = CalculateCharWidth(canvas, uiText, startIndex);
					GameObject inputField = Instantiate(gmeInputFieldSource);
					inputField.SetActive(true);
					inputField.transform.SetParent(gmeText.transform);
					inputField.transform.localScale = new Vector3(1f, 1f, 1f);
					// Centres the field between the markers and scales by canvas scale and text
					// size relative to 15. At size 15 and canvas scale 1 the midpoint is
					// multiplied by 0.418.
					inputField.transform.localPosition = (startPosition + endPosition) / 2f * gmeCanvasMain.transform.localScale.x * 0.418f / 15f * oldTextSize;
					inputField.GetComponent<RectTransform>().sizeDelta = new Vector2((endPosition.x - startPosition.x + charWidth * 2f) * gmeCanvasMain.transform.localScale.x * 0.4f / 15f * oldTextSize, charHeight * 2f * gmeCanvasMain.transform.localScale.y * 0.32f / 15f * oldTextSize);
					inputField.GetComponent<InputField>().textComponent.fontSize = (int)labObj.textSize;
					inputField.GetComponent<_Panel2DText_InputFieldSource_S>().strBLName = blName;
				}
			}
		}

		string displayText = strExchange;
		// Each variable placeholder (prefix, variable name, suffix) is replaced on every call, so
		// values update without a rebuild. Numeric values are formatted with Lab3D.strNumberRule.
		for (int blIndex = 0; blIndex < LabProgram.BLs.Count; blIndex++)
		{
			string placeholder = StringTable.Instance.Get(9252) + LabProgram.BLs[blIndex].name + StringTable.Instance.Get(9046);
			if (displayText.Contains(placeholder))
			{
				// A variable whose strValue is not numeric is shown as its text.
				float blValue;
				string valueText = LabProgram.BLs[blIndex].strValue;
				if (float.TryParse(valueText, out blValue))
				{
					valueText = blValue.ToString(Lab3D.strNumberRule);
				}
				displayText = displayText.Replace(placeholder, valueText);
			}
		}

		// A changed variable value alone is enough to reapply the text and resize.
		if (displayText != uiText.text)
		{
			labObj.isChanged = true;
		}
		if (!labObj.isChanged)
		{
			return;
		}
		labObj.isChanged = false;
		uiText.text = displayText;
		uiText.color = labObj.textColor;
		shadow.effectColor = labObj.textShadowColor;
		shadow.effectDistance = new Vector2(labObj.fShadowDeep, -labObj.fShadowDeep);
		base.gameObject.GetComponent<Image>().color = labObj.textBGColor;

		// In play states 0 and 2 the background always fits the text with 8 units of padding. In
		// other states it only grows, once the text plus padding is wider than the current width.
		if (Lab3D.iPlayStation == 0 || Lab3D.iPlayStation == 2)
		{
			base.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(uiText.preferredWidth + 8f, uiText.preferredHeight + 8f);
		}
		else if (uiText.preferredWidth + 8f > base.gameObject.GetComponent<RectTransform>().sizeDelta.x)
		{
			base.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(uiText.preferredWidth + 8f, uiText.preferredHeight + 8f);
		}
	}

	public void OnMouseDown()
	{
		// Selecting moves the label onto the selection layer, which Update and LateUpdate use to
		// show the outline and allow free movement.
		Lab3D.lastSelectedGmeObjName = base.gameObject.name;
		base.gameObject.layer = LayerMask.NameToLayer(StringTable.Instance.Get(216));
		outLine.enabled = true;
		Lab3D.strDebug = "";
	}

	public void OnMouseUp()
	{
		// The menu opens only for mouse state 2 while no modal dialog is shown.
		if (Lab3D.mouseState == 2 && Lab3D.iShowModalLevel == 0)
		{
			PopMenu();
		}
	}

	/// <summary>
	/// Reuses the shared pop-up menu panel: binds it to this object and rebuilds its layout. It is
	/// placed 15 pixels right of the pointer and moved to the last sibling so it draws above the
	/// other panels.
	/// </summary>
	public void PopMenu()
	{
		cameraMain_S.gmePanelPopMenu_nor.SetActive(true);
		labObj.labMenu.iShowType = 2;
		Canvas3Script popMenu = cameraMain_S.gmePanelPopMenu_nor.GetComponent<Canvas3Script>();
		popMenu.labObj = labObj;
		popMenu.ReRect();
		Lab3D.menuLabObject = labObj;
		cameraMain_S.gmePanelPopMenu_nor.transform.position = Input.mousePosition + new Vector3(15f, 0f, 0f);
		int siblingCount = cameraMain_S.gmePanelPopMenu_nor.transform.parent.childCount;
		cameraMain_S.gmePanelPopMenu_nor.transform.SetSiblingIndex(siblingCount - 1);
		Lab3D.isMouseCtrlButton = false;
	}

	public void SetPropertyPanel()
	{
	}

	/// <summary>
	/// Lays the text out again with a TextGenerator over the Text's rect and returns the centre of
	/// the character's quad, divided by the canvas scale factor. Multiplying the index by four
	/// assumes each character owns exactly one four-vertex quad.
	/// </summary>
	private Vector3 CalculateCharPos(Canvas targetCanvas, Text targetText, int targetCharIndex)
	{
		string text = targetText.text;
		TextGenerator generator = new TextGenerator(text.Length);
		Vector2 extents = targetText.GetComponent<RectTransform>().rect.size;
		generator.Populate(text, targetText.GetGenerationSettings(extents));
		int vertIndex = targetCharIndex * 4;
		Vector3 vert0 = generator.verts[vertIndex].position / targetCanvas.scaleFactor;
		Vector3 vert1 = generator.verts[vertIndex + 1].position / targetCanvas.scaleFactor;
		Vector3 vert2 = generator.verts[vertIndex + 2].position / targetCanvas.scaleFactor;
		Vector3 vert3 = generator.verts[vertIndex + 3].position / targetCanvas.scaleFactor;
		return (vert0 + vert1 + vert2 + vert3) / 4f;
	}

	/// <summary>
	/// Height is the vertical distance from the quad's first vertex to its third, in canvas units.
	/// </summary>
	private float CalculateCharHeight(Canvas targetCanvas, Text targetText, int targetCharIndex)
	{
		string text = targetText.text;
		TextGenerator generator = new TextGenerator(text.Length);
		Vector2 extents = targetText.GetComponent<RectTransform>().rect.size;
		generator.Populate(text, targetText.GetGenerationSettings(extents));
		int vertIndex = targetCharIndex * 4;
		Vector3 topLeft = generator.verts[vertIndex].position / targetCanvas.scaleFactor;
		Vector3 bottomRight = generator.verts[vertIndex + 2].position / targetCanvas.scaleFactor;
		return topLeft.y - bottomRight.y;
	}

	/// <summary>
	/// Width is the horizontal distance from the quad's first vertex to its third, in canvas units.
	/// </summary>
	private float CalculateCharWidth(Canvas targetCanvas, Text targetText, int targetCharIndex)
	{
		string text = targetText.text;
		TextGenerator generator = new TextGenerator(text.Length);
		Vector2 extents = targetText.GetComponent<RectTransform>().rect.size;
		generator.Populate(text, targetText.GetGenerationSettings(extents));
		int vertIndex = targetCharIndex * 4;
		Vector3 topLeft = generator.verts[vertIndex].position / targetCanvas.scaleFactor;
		return (generator.verts[vertIndex + 2].position / targetCanvas.scaleFactor).x - topLeft.x;
	}
}
