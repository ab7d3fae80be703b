/*
 * Builds an editing panel for the selected lab object from the shared Lab3D.propertySets list,
 * then writes the edited values back into that list. Start clears the content container and adds
 * one prefab row per entry, chosen by the entry's type tag. It hides the Init and BL buttons
 * unless the Lab3D flags ask for them. OnApply, Update and OnButtonInitClick pair entry i with
 * content child i, so rows must stay in the same order as the list. Apply and OK validate through
 * OnApply, notify the object with SendMessage("ApplyPropertyPanel") and pass the old and new show
 * names to LabProgram.Change_Name_In_BLs; OK also closes the panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class _CommonPropertySetting_S : MonoBehaviour
{
	/// <summary>
	/// Container for the generated rows; its children are read back by position, so nothing else
	/// should be added to it.
	/// </summary>
	public GameObject gmeContent;
	public GameObject gmeTextTitle;
	public GameObject gmeButtonInit;
	public GameObject gmeButtonBL;
	public LabObject labObj;
	/// <summary>
	/// Polled each frame by Update; when true, the slider value labels are rebuilt once and the
	/// flag is cleared.
	/// </summary>
	public bool isNeedUpdate = false;
	/// <summary>
	/// Show name before the latest apply, handed to Change_Name_In_BLs together with the current
	/// name so that references can be renamed.
	/// </summary>
	public string strOldShowName;
	void Start()
	{
		// The target object comes from the name of the last selected object; strOldShowName is
		// captured here, before any edit.
		labObj = Lab3D.FindLabObjectByName(Lab3D.lastSelectedGmeObjName);
		strOldShowName = labObj.showName;
		this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(Lab3D.rectPropertyRect.width, Lab3D.rectPropertyRect.height);
		gmeTextTitle.GetComponent<Text>().text = labObj.showName;
		// Iterating backwards keeps the remaining indices valid while removing. DestroyImmediate,
		// rather than Destroy, takes the old rows out at once, so childCount and GetChild below
		// see only the new rows.
		for (int i = gmeContent.transform.childCount - 1; i >= 0; i--)
		{
			DestroyImmediate(gmeContent.transform.GetChild(i).gameObject);
		}
        // The button flags are one-shot: a kept button resets its flag, so the next panel drops it
        // unless the flag is set again before that panel starts.
        if (!Lab3D.isPropertySetsFormHasInitButton)
        {
			DestroyImmediate(gmeButtonInit);
        }
		else
		{
			Lab3D.isPropertySetsFormHasInitButton = false;
		}
        if (!Lab3D.isPropertySetsFormHasBLButton)
        {
			DestroyImmediate(gmeButtonBL);
        }
		else
		{
			Lab3D.isPropertySetsFormHasBLButton = false;
		}
		// Each entry's strType picks the prefab. "[L]" and "[N]" give plain line or space rows,
		// and "[T]" gives a read-only text row that OnApply skips. An unknown tag falls to default
		// and adds no row.
		foreach (PropertySet ps in Lab3D.propertySets)
		{
			GameObject gmeCommon = null;
			//根据类型分类
			switch (ps.strType)
			{
				case "[L]":
					// Every case instantiates the prefab and parents it under the content. It then
					// zeroes the local z and forces a unit local scale, so the row sits flat and
					// unscaled in the panel.
					gmeCommon = Instantiate(Resources.Load("_CommonPropertySetting_Line"), Vector3.zero, Quaternion.identity) as GameObject; gmeCommon.transform.SetParent(gmeContent.transform); gmeCommon.transform.localPosition = new Vector3(gmeCommon.transform.localPosition.x, gmeCommon.transform.localPosition.y, 0); gmeCommon.transform.localScale = new Vector3(1, 1, 1);
					break;
				case "[N]":
					gmeCommon = Instantiate(Resources.Load("_CommonPropertySetting_Space"), Vector3.zero, Quaternion.identity) as GameObject; gmeCommon.transform.SetParent(gmeContent.transform); gmeCommon.transform.localPosition = new Vector3(gmeCommon.transform.localPosition.x, gmeCommon.transform.localPosition.y, 0); gmeCommon.transform.localScale = new Vector3(1, 1, 1);
					break;
				case "[T]":
					gmeCommon = Instantiate(Resources.Load("_CommonPropertySetting_Text"), Vector3.zero, Quaternion.identity) as GameObject; gmeCommon.transform.SetParent(gmeContent.transform); gmeCommon.transform.localPosition = new Vector3(gmeCommon.transform.localPosition.x, gmeCommon.transform.localPosition.y, 0); gmeCommon.transform.localScale = new Vector3(1, 1, 1);
					Lab3D.GetChildGameObjectStartsWith(gmeCommon, "SCPS_TextMiddle").GetComponent<Text>().text = ps.strName;
					Lab3D.GetChildGameObjectStartsWith(gmeCommon, "SCPS_TextCenter").GetComponent<Text>().text = ps.strCenter;
					break;
				case "[F]":
					// "[F]", "[D]", "[I]" and "[S]" share the InputField prefab and differ only in
					// which value fills the field: fProperty, dProperty, iProperty or strProperty.
					gmeCommon = Instantiate(Resources.Load("_CommonPropertySetting_InputField"), Vector3.zero, Quaternion.identity) as GameObject; gmeCommon.transform.SetParent(gmeContent.transform); gmeCommon.transform.localPosition = new Vector3(gmeCommon.transform.localPosition.x, gmeCommon.transform.localPosition.y, 0); gmeCommon.transform.localScale = new Vector3(1, 1, 1);
					Lab3D.GetChildGameObjectStartsWith(gmeCommon, "SCPS_TextMiddle").GetComponent<Text>().text = ps.strName;
					Lab3D.GetChildGameObjectStartsWith(gmeCommon, "SCPS_TextEnd").GetComponent<Text>().text = ps.strEnd;
					Lab3D.GetChildGameObjectStartsWith(gmeCommon, "SCPS_TextPlaceholder").GetComponent<Text>().text = ps.strPlaceholder;
					Lab3D.GetChildGameObjectStartsWith(gmeCommon, "SCPS_InputField").GetComponent<InputField>().text = ps.fProperty.ToString();
					break;
				case "[D]":
					gmeCommon = Instantiate(Resources.Load("_CommonPropertySetting_InputField"), Vector3.zero, Quaternion.identity) as GameObject; gmeCommon.transform.SetParent(gmeContent.transform); gmeCommon.transform.localPosition = new Vector3(gmeCommon.transform.localPosition.x, gmeCommon.transform.localPosition.y, 0); gmeCommon.transform.localScale = new Vector3(1, 1, 1);
					Lab3D.GetChildGameObjectStartsWith(gmeCommon, "SCPS_TextMiddle").GetComponent<Text>().text = ps.strName;
					Lab3D.GetChildGameObjectStartsWith(gmeCommon, "SCPS_TextEnd").GetComponent<Text>().text = ps.strEnd;
					Lab3D.GetChildGameObjectStartsWith(gmeCommon, "SCPS_TextPlaceholder").GetComponent<Text>().text = ps.strPlaceholder;
					Lab3D.GetChildGameObjectStartsWith(gmeCommon, "SCPS_InputField").GetComponent<InputField>().text = ps.dProperty.ToString();
					break;
				case "[F_S]":
					gmeCommon = Instantiate(Resources.Load("_CommonPropertySetting_Slider"), Vector3.zero, Quaternion.identity) as GameObject; gmeCommon.transform.SetParent(gmeContent.transform); gmeCommon.transform.localPosition = new Vector3(gmeCommon.transform.localPosition.x, gmeCommon.transform.localPosition.y, 0); gmeCommon.transform.localScale = new Vector3(1, 1, 1);
					// The slider row gets a reference back to this panel object.
					gmeCommon.GetComponent<_CommonPropertySetting_Slider>().gmeParentCPS = this.gameObject;
					Slider slider = Lab3D.GetChildGameObjectStartsWith(gmeCommon, "SCPS_Slider").GetComponent<Slider>();
					Lab3D.GetChildGameObjectStartsWith(gmeCommon, "SCPS_TextMiddle").GetComponent<Text>().text = ps.strName;
					// The range is set before the value; Unity's Slider clamps value into
					// [minValue, maxValue], so setting it first would clamp against the prefab's
					// range. For example, dmin 0, dmax 10 and fProperty 12 show as 10.
					slider.minValue = (float)ps.dmin;
					slider.maxValue = (float)ps.dmax;
					slider.value = ps.fProperty;
					break;
				case "[I]":
					gmeCommon = Instantiate(Resources.Load("_CommonPropertySetting_InputField"), Vector3.zero, Quaternion.identity) as GameObject; gmeCommon.transform.SetParent(gmeContent.transform); gmeCommon.transform.localPosition = new Vector3(gmeCommon.transform.localPosition.x, gmeCommon.transform.localPosition.y, 0); gmeCommon.transform.localScale = new Vector3(1, 1, 1);
					Lab3D.GetChildGameObjectStartsWith(gmeCommon, "SCPS_TextMiddle").GetComponent<Text>().text = ps.strName;
					Lab3D.GetChildGameObjectStartsWith(gmeCommon, "SCPS_TextEnd").GetComponent<Text>().text = ps.strEnd;
					Lab3D.GetChildGameObjectStartsWith(gmeCommon, "SCPS_TextPlaceholder").GetComponent<Text>().text = ps.strPlaceholder;
					Lab3D.GetChildGameObjectStartsWith(gmeCommon, "SCPS_InputField").GetComponent<InputField>().text = ps.iProperty.ToString();
					break;
				case "[I_D]":
					gmeCommon = Instantiate(Resources.Load("_CommonPropertySetting_Dropdown"), Vector3.zero, Quaternion.identity) as GameObject; gmeCommon.transform.SetParent(gmeContent.transform); gmeCommon.transform.localPosition = new Vector3(gmeCommon.transform.localPosition.x, gmeCommon.transform.localPosition.y, 0); gmeCommon.transform.localScale = new Vector3(1, 1, 1);
					Dropdown dropdownInt = Lab3D.GetChildGameObjectStartsWith(gmeCommon, "SCPS_Dropdown").GetComponent<Dropdown>();
					Lab3D.GetChildGameObjectStartsWith(gmeCommon, "SCPS_TextMiddle").GetComponent<Text>().text = ps.strName;
					Lab3D.GetChildGameObjectStartsWith(gmeCommon, "SCPS_TextEnd").GetComponent<Text>().text = ps.strEnd;
					// Options are rebuilt from dropdownLists. The selected index is the last entry
					// equal to strProperty, or 0 when none match. For example, lists ["A","B","A"]
					// with strProperty "A" select index 2.
					dropdownInt.options.Clear();
					int iSelectedInt = 0;
					for (int i = 0; i < ps.dropdownLists.Count; i++)
					{
						Dropdown.OptionData od = new Dropdown.OptionData();
						od.text = ps.dropdownLists[i];
						dropdownInt.options.Add(od);
						if (ps.strProperty == ps.dropdownLists[i])
						{
							iSelectedInt = i;
						}
					}
					dropdownInt.value = iSelectedInt;
					// Needed so the caption shows the option chosen by the value set above.
					dropdownInt.RefreshShownValue();
					break;
				case "[B]":
					gmeCommon = Instantiate(Resources.Load("_CommonPropertySetting_Toggle"), Vector3.zero, Quaternion.identity) as GameObject; gmeCommon.transform.SetParent(gmeContent.transform); gmeCommon.transform.localPosition = new Vector3(gmeCommon.transform.localPosition.x, gmeCommon.transform.localPosition.y, 0); gmeCommon.transform.localScale = new Vector3(1, 1, 1);
					Lab3D.GetChildGameObjectStartsWith(gmeCommon, "SCPS_TextMiddle").GetComponent<Text>().text = ps.strName;
					Lab3D.GetChildGameObjectStartsWith(gmeCommon, "SCPS_Toggle").GetComponent<Toggle>().isOn = ps.bProperty;
					break;
				case "[S]":
					gmeCommon = Instantiate(Resources.Load("_CommonPropertySetting_InputField"), Vector3.zero, Quaternion.identity) as GameObject; gmeCommon.transform.SetParent(gmeContent.transform); gmeCommon.transform.localPosition = new Vector3(gmeCommon.transform.localPosition.x, gmeCommon.transform.localPosition.y, 0); gmeCommon.transform.localScale = new Vector3(1, 1, 1);
					// String fields copy the label's font to the typed text and use size 12.
					Lab3D.GetChildGameObjectStartsWith(gmeCommon, "SCPS_TextInput").GetComponent<Text>().font = Lab3D.GetChildGameObjectStartsWith(gmeCommon, "SCPS_TextMiddle").GetComponent<Text>().font;
					Lab3D.GetChildGameObjectStartsWith(gmeCommon, "SCPS_TextInput").GetComponent<Text>().fontSize = 12;
					Lab3D.GetChildGameObjectStartsWith(gmeCommon, "SCPS_TextMiddle").GetComponent<Text>().text = ps.strName;
					Lab3D.GetChildGameObjectStartsWith(gmeCommon, "SCPS_TextEnd").GetComponent<Text>().text = ps.strEnd;
					Lab3D.GetChildGameObjectStartsWith(gmeCommon, "SCPS_TextPlaceholder").GetComponent<Text>().text = ps.strPlaceholder;
					Lab3D.GetChildGameObjectStartsWith(gmeCommon, "SCPS_InputField").GetComponent<InputField>().text = ps.strProperty;
					break;
				case "[S_D]":
					gmeCommon = Instantiate(Resources.Load("_CommonPropertySetting_Dropdown"), Vector3.zero, Quaternion.identity) as GameObject; gmeCommon.transform.SetParent(gmeContent.transform); gmeCommon.transform.localPosition = new Vector3(gmeCommon.transform.localPosition.x, gmeCommon.transform.localPosition.y, 0); gmeCommon.transform.localScale = new Vector3(1, 1, 1);
					Dropdown dropdown = Lab3D.GetChildGameObjectStartsWith(gmeCommon, "SCPS_Dropdown").GetComponent<Dropdown>();
					Lab3D.GetChildGameObjectStartsWith(gmeCommon, "SCPS_TextMiddle").GetComponent<Text>().text = ps.strName;
					Lab3D.GetChildGameObjectStartsWith(gmeCommon, "SCPS_TextEnd").GetComponent<Text>().text = ps.strEnd;
					dropdown.options.Clear();
					int iSelected = 0;
					for (int i = 0; i < ps.dropdownLists.Count; i++)
					{
						Dropdown.OptionData od = new Dropdown.OptionData();
						od.text = ps.dropdownLists[i];
						dropdown.options.Add(od);
						if (ps.strProperty == ps.dropdownLists[i])
						{
							iSelected = i;
						}
					}
					dropdown.value = iSelected;
					dropdown.RefreshShownValue();
					break;
				case "[C]":
					gmeCommon = Instantiate(Resources.Load("_CommonPropertySetting_Color"), Vector3.zero, Quaternion.identity) as GameObject; gmeCommon.transform.SetParent(gmeContent.transform); gmeCommon.transform.localPosition = new Vector3(gmeCommon.transform.localPosition.x, gmeCommon.transform.localPosition.y, 0); gmeCommon.transform.localScale = new Vector3(1, 1, 1);
					gmeCommon.GetComponent<_CommonPropertySetting_Color>().gmeParentCPS = this.gameObject;
					Lab3D.GetChildGameObjectStartsWith(gmeCommon, "SCPS_IImage").GetComponent<Image>().color = ps.colProperty;
					Lab3D.GetChildGameObjectStartsWith(gmeCommon, "SCPS_TextMiddle").GetComponent<Text>().text = ps.strName;
					break;
				case "[C_S]":
					gmeCommon = Instantiate(Resources.Load("_CommonPropertySetting_ColorSlider"), Vector3.zero, Quaternion.identity) as GameObject; gmeCommon.transform.SetParent(gmeContent.transform); gmeCommon.transform.localPosition = new Vector3(gmeCommon.transform.localPosition.x, gmeCommon.transform.localPosition.y, 0); gmeCommon.transform.localScale = new Vector3(1, 1, 1);
					gmeCommon.GetComponent<_CommonPropertySetting_ColorSlider>().gmeParentCPS = this.gameObject;
					Slider sliderColor = Lab3D.GetChildGameObjectStartsWith(gmeCommon, "SCPS_IVSlider").GetComponent<Slider>();
					Lab3D.GetChildGameObjectStartsWith(gmeCommon, "SCPS_TextMiddle").GetComponent<Text>().text = ps.strName;
					sliderColor.minValue = (float)ps.dmin;
					sliderColor.maxValue = (float)ps.dmax;
					sliderColor.value = ps.fProperty;
					break;
				default:
					break;
			}
		}
		// A PropertyContentHeight of 0 means the height is derived from the row count at 25 units
		// per row, so 8 rows give 200. Any other value is used as the height directly.
		if (Lab3D.PropertyContentHeight == 0)
		{
			gmeContent.GetComponent<RectTransform>().sizeDelta = new Vector2(0, gmeContent.transform.childCount * 25);
		}
		else
		{
			gmeContent.GetComponent<RectTransform>().sizeDelta = new Vector2(0, Lab3D.PropertyContentHeight);
		}
	}
	/// <summary>
	/// Rewrites the extra text label of every "[F_S]" row after isNeedUpdate is set.
	/// </summary>
	void Update()
	{
		if (isNeedUpdate)
		{
			// Cleared first, so the refresh runs once per request.
			isNeedUpdate = false;
			// i counts every entry, not only sliders, so it stays equal to the row index.
			int i = 0;
			foreach (PropertySet ps in Lab3D.propertySets)
			{
				if (ps.strType == "[F_S]")
				{
					var gmeCommon = gmeContent.transform.GetChild(i).gameObject;
					//Slider
					Slider slider = Lab3D.GetChildGameObjectStartsWith(gmeCommon, "SCPS_Slider").GetComponent<Slider>();
					GameObject sliderRP = Lab3D.GetChildGameObjectStartsWith(gmeCommon, "SCPS_TextRestProperty");
					// If strEnd starts with the marker, the label begins with the current slider
					// value to two decimals, so 2.5 becomes "2.50"; otherwise it begins empty.
					if (ps.strEnd.StartsWith("{{GME_CPS_SLIDER_RestProperty}}"))
					{
						sliderRP.GetComponent<Text>().text = slider.value.ToString("F2");
					}
					else
					{
						sliderRP.GetComponent<Text>().text = "";
					}
					// Appends whatever follows the last ';' in strEnd.
					// "{{GME_CPS_SLIDER_RestProperty}};cm" at value 2.5 gives "2.50cm". With no
					// ';', LastIndexOf returns -1, so the start is 0 and the whole strEnd is
					// appended.
					sliderRP.GetComponent<Text>().text += ps.strEnd.Substring(ps.strEnd.LastIndexOf(";") + 1, ps.strEnd.Length - ps.strEnd.LastIndexOf(";") - 1);
				}
				i++;
			}
		}
	}
	/// <summary>
	/// Applies without closing. strOldShowName moves to the current show name after each success,
	/// so a second Apply renames from the name set by the first.
	/// </summary>
	public void OnButtonApplyClick()
	{
		if (OnApply())
		{
			labObj.gmeObj.SendMessage("ApplyPropertyPanel");
			LabProgram.Change_Name_In_BLs(strOldShowName,labObj.showName);
			strOldShowName = labObj.showName;
		}
	}
	/// <summary>
	/// Copies row values back into propertySets[i] by index. Returns false at the first failed
	/// check after showing a message box focused on that input. Entries before the failing one have
	/// already been written by then. Types without a case here, such as "[T]", "[L]" and "[N]", are
	/// left unchanged.
	/// </summary>
	public bool OnApply()
	{
		string strInput = "";
		InputField input = null;
		for (int i = 0; i < Lab3D.propertySets.Count; i++)
		{
			var gmeCommon = gmeContent.transform.GetChild(i).gameObject;
			PropertySet ps = Lab3D.propertySets[i];
			//Property
			switch (ps.strType)
			{
				case "[F]":
					input = Lab3D.GetChildGameObjectByName(gmeCommon, "SCPS_InputField").GetComponent<InputField>();
					strInput = input.text;
					// Checks run only when isStrCannotEmpty is set. Otherwise text that fails to
					// parse, including empty text, simply leaves fProperty as it was, through the
					// TryParse below.
					if (ps.isStrCannotEmpty)
					{
						if (strInput == "")
						{
							// The message uses strName with its last character removed.
							Lab3D.ShowMessageBox("Warning", ps.strName.Substring(0, ps.strName.Length - 1) + "不允许为空。", 0, input); return false;
						}
						float fValue = 0f;
						if (!float.TryParse(strInput, out fValue))
						{
							Lab3D.ShowMessageBox("Warning", ps.strName.Substring(0, ps.strName.Length - 1) + "应该是个数字。", 0, input); return false;
						}
						// isdminInclude picks an inclusive or exclusive bound. With dmin 0, input
						// 0 passes when inclusive and is rejected when exclusive; dmax works the
						// same way with isdmaxInclude.
						if (ps.isdMinMax)
						{
							if (ps.isdminInclude)
							{
								if (fValue < (float)ps.dmin)
								{
									Lab3D.ShowMessageBox("Warning", ps.strName.Substring(0, ps.strName.Length - 1) + "不能小于" + (float)ps.dmin + "。", 0, input); return false;
								}
							}
							else if (fValue <= (float)ps.dmin)
							{
								Lab3D.ShowMessageBox("Warning", ps.strName.Substring(0, ps.strName.Length - 1) + "必须大于" + (float)ps.dmin + "。", 0, input); return false;
							}
							if (ps.isdmaxInclude)
							{
								if (fValue > (float)ps.dmax)
								{
									Lab3D.ShowMessageBox("Warning", ps.strName.Substring(0, ps.strName.Length - 1) + "不能大于" + (float)ps.dmax + "。", 0, input); return false;
								}
							}
							else if (fValue >= (float)ps.dmax)
							{
								Lab3D.ShowMessageBox("Warning", ps.strName.Substring(0, ps.strName.Length - 1) + "必须小于" + (float)ps.dmax + "。", 0, input); return false;
							}
						}
					}
					float fInput;
					if (float.TryParse(strInput, out fInput))
					{
						ps.fProperty = fInput;
					}
					break;
				case "[D]":
					input = Lab3D.GetChildGameObjectByName(gmeCommon, "SCPS_InputField").GetComponent<InputField>();
					strInput = input.text;
					if (ps.isStrCannotEmpty)
					{
						if (strInput == "")
						{
							Lab3D.ShowMessageBox("Warning", ps.strName.Substring(0, ps.strName.Length - 1) + "不允许为空。", 0, input); return false;
						}
						double dValue = 0d;
						if (!double.TryParse(strInput, out dValue))
						{
							Lab3D.ShowMessageBox("Warning", ps.strName.Substring(0, ps.strName.Length - 1) + "应该是个数字。", 0, input); return false;
						}
						if (ps.isdMinMax)
						{
							// dmin is formatted with 20 fixed decimals, parsed back and stored
							// into ps.dmin before the comparison. The same value appears in the
							// message; dmax is handled the same way below.
							ps.dmin = double.Parse(ps.dmin.ToString("F20"));
							if (ps.isdminInclude)
							{
								if (dValue < ps.dmin)
								{
									Lab3D.ShowMessageBox("Warning", ps.strName.Substring(0, ps.strName.Length - 1) + "不能小于" + ps.dmin + "。", 0, input); return false;
								}
							}
							else if (dValue <= ps.dmin)
							{
								Lab3D.ShowMessageBox("Warning", ps.strName.Substring(0, ps.strName.Length - 1) + "必须大于" + ps.dmin + "。", 0, input); return false;
							}
							ps.dmax = double.Parse(ps.dmax.ToString("F20"));
							if (ps.isdmaxInclude)
							{
								if (dValue > ps.dmax)
								{
									Lab3D.ShowMessageBox("Warning", ps.strName.Substring(0, ps.strName.Length - 1) + "不能大于" + ps.dmax + "。", 0, input); return false;
								}
							}
							else if (dValue >= ps.dmax)
							{
								Lab3D.ShowMessageBox("Warning", ps.strName.Substring(0, ps.strName.Length - 1) + "必须小于" + ps.dmax + "。", 0, input); return false;
							}
						}
					}
					double dInput;
					if (double.TryParse(strInput, out dInput))
					{
						ps.dProperty = dInput;
					}
					break;
				case "[F_S]":
					Slider slider = Lab3D.GetChildGameObjectByName(gmeCommon, "SCPS_Slider").GetComponent<Slider>();
					ps.fProperty = slider.value;
					break;
				case "[I]":
					input = Lab3D.GetChildGameObjectByName(gmeCommon, "SCPS_InputField").GetComponent<InputField>();
					strInput = input.text;
					if (ps.isStrCannotEmpty)
					{
						if (strInput == "")
						{
							Lab3D.ShowMessageBox("Warning", ps.strName.Substring(0, ps.strName.Length - 1) + "不允许为空。", 0, input); return false;
						}
						int iValue = 0;
						if (!int.TryParse(strInput, out iValue))
						{
							Lab3D.ShowMessageBox("Warning", ps.strName.Substring(0, ps.strName.Length - 1) + "应该是个数字。", 0, input); return false;
						}
						if (ps.isdMinMax)
						{
							if (ps.isdminInclude)
							{
								// The int input is widened to double for comparison with dmin and
								// dmax.
								if (iValue < ps.dmin)
								{
									Lab3D.ShowMessageBox("Warning", ps.strName.Substring(0, ps.strName.Length - 1) + "不能小于" + ps.dmin + "。", 0, input); return false;
								}
							}
							else if (iValue <= ps.dmin)
							{
								Lab3D.ShowMessageBox("Warning", ps.strName.Substring(0, ps.strName.Length - 1) + "必须大于" + ps.dmin + "。", 0, input); return false;
							}
							if (ps.isdmaxInclude)
							{
								if (iValue > ps.dmax)
								{
									Lab3D.ShowMessageBox("Warning", ps.strName.Substring(0, ps.strName.Length - 1) + "不能大于" + ps.dmax + "。", 0, input); return false;
								}
							}
							else if (iValue >= ps.dmax)
							{
								Lab3D.ShowMessageBox("Warning", ps.strName.Substring(0, ps.strName.Length - 1) + "必须小于" + ps.dmax + "。", 0, input); return false;
							}
						}
					}
					int iInput;
					if (int.TryParse(strInput, out iInput))
					{
						ps.iProperty = iInput;
					}
					break;
				case "[I_D]":
					Dropdown dropdownInt = Lab3D.GetChildGameObjectByName(gmeCommon, "SCPS_Dropdown").GetComponent<Dropdown>();
					// The int dropdown also stores the selected option's text into strProperty,
					// not into iProperty.
					ps.strProperty = dropdownInt.options[dropdownInt.value].text;
					break;
				case "[B]":
					ps.bProperty = Lab3D.GetChildGameObjectByName(gmeCommon, "SCPS_Toggle").GetComponent<Toggle>().isOn;
					break;
				case "[S]":
					input = Lab3D.GetChildGameObjectByName(gmeCommon, "SCPS_InputField").GetComponent<InputField>();
					strInput = input.text;
					if (ps.isStrCannotEmpty)
					{
						if (strInput == "")
						{
							Lab3D.ShowMessageBox("Warning", ps.strName.Substring(0, ps.strName.Length - 1) + "不允许为空。", 0, input); return false;
						}
						// Name checks run only when both isStrCannotEmpty and isNameOrder are set.
						// The input is trimmed first, and that trimmed text is what gets stored
						// into strProperty.
						if (ps.isNameOrder)
						{
							strInput = strInput.Trim();
							// Rejects names that begin with any of the listed percent-sign
							// prefixes.
							if (strInput.StartsWith(@"%%")
								|| strInput.StartsWith(@"%e")
								|| strInput.StartsWith(@"%p")
								|| strInput.StartsWith(@"%b")
								|| strInput.StartsWith(@"%r")
								|| strInput.StartsWith(@"%d")
								|| strInput.StartsWith(@"%wm")
								|| strInput.StartsWith(@"%l")
								|| strInput.StartsWith(@"%sm")
								|| strInput.StartsWith(@"%w"))
							{
								Lab3D.ShowMessageBox("Warning", ps.strName.Substring(0, ps.strName.Length - 1) + "不允许以系统保留的前缀开头。", 0, input); return false;
							}
							// Rejects names containing any of the listed characters, including
							// path separators, comma, dot and semicolon.
							if (strInput.Contains(@"$")
								|| strInput.Contains(@"*")
								|| strInput.Contains(@"{")
								|| strInput.Contains(@"}")
								|| strInput.Contains("\\")
								|| strInput.Contains("/")
								|| strInput.Contains(",")
								|| strInput.Contains(".")
								|| strInput.Contains(";"))
							{
								Lab3D.ShowMessageBox("Warning", ps.strName.Substring(0, ps.strName.Length - 1) + "不能带有非法字符。", 0, input); return false;
							}
							// Uniqueness is checked against every other lab object's showName. The
							// edited object is skipped by reference, so keeping its own name
							// passes.
							for (int m = 0; m < Lab3D.labObjs.Count; m++)
							{
								if (Lab3D.labObjs[m] == labObj)
								{
									continue;
								}
								if (strInput == Lab3D.labObjs[m].showName)
								{
									Lab3D.ShowMessageBox("Warning", ps.strName.Substring(0, ps.strName.Length - 1) + "与其他物体重名。", 0, input); return false;
								}
							}
						}
					}
					ps.strProperty = strInput;
					break;
				case "[S_D]":
					Dropdown dropdown = Lab3D.GetChildGameObjectByName(gmeCommon, "SCPS_Dropdown").GetComponent<Dropdown>();
					ps.strProperty = dropdown.options[dropdown.value].text;
					break;
				case "[C]":
					ps.colProperty = Lab3D.GetChildGameObjectByName(gmeCommon, "SCPS_IImage").GetComponent<Image>().color;
					break;
				case "[C_S]":
					Slider sliderColor = Lab3D.GetChildGameObjectByName(gmeCommon, "SCPS_IVSlider").GetComponent<Slider>();
					ps.fProperty = sliderColor.value;
					// The color and the fZSLBS value come from the row's
					// _CommonPropertySetting_ColorSlider component, beside the slider value stored
					// in fProperty.
					ps.colProperty = gmeContent.transform.GetChild(i).gameObject.GetComponent<_CommonPropertySetting_ColorSlider>().color;
					ps.dProperty = gmeContent.transform.GetChild(i).gameObject.GetComponent<_CommonPropertySetting_ColorSlider>().fZSLBS;
					break;
				default:
					break;
			}
		}
		return true;
	}
	/// <summary>
	/// Opens the BL window unless one already exists; the lookup is by its name.
	/// </summary>
	public void OnButtonBLClick()
	{
		GameObject gmePSBL = null;
		gmePSBL = GameObject.Find("_CommonPropertySetting_BL(Clone)");
		if(gmePSBL == null)//创建
		{
			gmePSBL = Instantiate(Resources.Load("_CommonPropertySetting_BL"), Vector3.zero, Quaternion.identity) as GameObject;
			// The name is set explicitly so the GameObject.Find above matches it next time.
			gmePSBL.name = "_CommonPropertySetting_BL(Clone)";
			gmePSBL.transform.SetParent(GameObject.Find("GameManager").transform);
			// The scale is PanelFormScaleBase / PanelFormScale on every axis, so a base of 1 and a
			// scale of 2 give 0.5.
			gmePSBL.transform.localScale = new Vector3(Lab3D.PanelFormScaleBase/Lab3D.PanelFormScale,Lab3D.PanelFormScaleBase/Lab3D.PanelFormScale,Lab3D.PanelFormScaleBase/Lab3D.PanelFormScale);
			// In 3D or VR mode the window keeps its local x with local y and z set to 0. Otherwise
			// it is placed at the screen center.
			if(CameraMain_S.Is3D || CameraMain_S.IsVR)
			{
				gmePSBL.transform.localPosition = new Vector3(gmePSBL.transform.localPosition.x, 0, 0);
			}
			else
			{
				gmePSBL.transform.position = new Vector3(Screen.width / 2, Screen.height / 2, 0);
			}
		}
	}
	/// <summary>
	/// Same steps as Apply; the panel is destroyed only after OnApply succeeds, so a failed check
	/// leaves it open.
	/// </summary>
	public void OnButtonOkClick()
	{
		if (OnApply())
		{
			labObj.gmeObj.SendMessage("ApplyPropertyPanel");
			LabProgram.Change_Name_In_BLs(strOldShowName,labObj.showName);
			strOldShowName = labObj.showName;
			Destroy(this.gameObject);
		}
	}
	/// <summary>
	/// Resets the rows, not propertySets, to initial values; the values take effect only on a later
	/// Apply or OK. Entries with isCanInit false are skipped, and the "[I_D]", "[C]" and "[C_S]"
	/// rows are left as shown.
	/// </summary>
	public void OnButtonInitClick()
	{
		GameObject gmeCommon = null;
		for (int i= 0;i< Lab3D.propertySets.Count;i++)
		{
			PropertySet ps = Lab3D.propertySets[i];
			if (!ps.isCanInit)
			{
				continue;
			}
			//Property
			switch (ps.strType)
			{
				case "[F]":
					gmeCommon = Lab3D.GetChildGameObjectByName(gmeContent.transform.GetChild(i).gameObject, "SCPS_InputField");
					gmeCommon.GetComponent<InputField>().text = ps.fInitProperty.ToString();
					break;
				case "[D]":
					gmeCommon = Lab3D.GetChildGameObjectByName(gmeContent.transform.GetChild(i).gameObject, "SCPS_InputField");
					// "[D]" and "[I]" rows are filled from fInitProperty as well, turned into
					// text.
					gmeCommon.GetComponent<InputField>().text = ps.fInitProperty.ToString();
					break;
				case "[F_S]":
					gmeCommon = Lab3D.GetChildGameObjectByName(gmeContent.transform.GetChild(i).gameObject, "SCPS_Slider");
					gmeCommon.GetComponent<Slider>().value = ps.fInitProperty;
					break;
				case "[I]":
					gmeCommon = Lab3D.GetChildGameObjectByName(gmeContent.transform.GetChild(i).gameObject, "SCPS_InputField");
					gmeCommon.GetComponent<InputField>().text = ps.fInitProperty.ToString();
					break;
				case "[B]":
					gmeCommon = Lab3D.GetChildGameObjectByName(gmeContent.transform.GetChild(i).gameObject, "SCPS_Toggle");
					gmeCommon.GetComponent<Toggle>().isOn = ps.bInitProperty;
					break;
				case "[S]":
					gmeCommon = Lab3D.GetChildGameObjectByName(gmeContent.transform.GetChild(i).gameObject, "SCPS_InputField");
					gmeCommon.GetComponent<InputField>().text = ps.strInitProperty;
					break;
				// Selects the option equal to the entry's current strProperty, the last match, or
				// index 0 if none match.
				case "[S_D]":
					gmeCommon = Lab3D.GetChildGameObjectByName(gmeContent.transform.GetChild(i).gameObject, "SCPS_Dropdown");
					int iSelected = 0;
					for (int iValue = 0; iValue < ps.dropdownLists.Count; iValue++)
					{
						if (ps.strProperty == ps.dropdownLists[iValue])
						{
							iSelected = iValue;
						}
					}
					Dropdown dropdown = gmeCommon.GetComponent<Dropdown>();
					dropdown.value = iSelected;
					dropdown.RefreshShownValue();
					break;
				default:
					break;
			}
		}
	}
}
