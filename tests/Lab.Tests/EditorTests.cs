using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class EditorTests
{
	static T Ui<T>(string name) where T : Component
	{
		GameObject gme = new GameObject(name);
		gme.AddComponent<RectTransform>();
		return gme.AddComponent<T>();
	}

	[Fact]
	public void CurveSettings_OfferTheTableColumnsAndApplyRenamesAndResizesTheChart()
	{
		PlayerLoop.Reset();
		Lab3D.Init();
		LabObjectTable table = new LabObjectTable { name = "Table_1", showName = "表1" };
		table.columns.Add(new LabObjectTable.Column { strShowName = "电压" });
		Lab3D.labObjs.Add(table);
		GameObject chart = new GameObject("LabObjectCurve1");
		chart.AddComponent<RectTransform>();
		LabObjectCurve curve = new LabObjectCurve { name = "LabObjectCurve1", showName = "曲线1", gmeObj = chart, fWidth = 320, fHeight = 240 };
		Lab3D.labObjs.Add(curve);
		_PanelCurveObject_S chartScript = chart.AddComponent<_PanelCurveObject_S>();
		Lab3D.lastSelectedGmeObjName = "LabObjectCurve1";

		GameObject panel = new GameObject("PanelCurveObjectSetting");
		panel.SetActive(false);
		_PanelCurveObjectSetting_S setting = panel.AddComponent<_PanelCurveObjectSetting_S>();
		setting.gmePanelLayer = new GameObject("PanelLayer");
		setting.inputCurveName = Ui<InputField>("InputCurveName");
		setting.inputFieldStrX = Ui<InputField>("InputStrX");
		setting.inputFieldStrY = Ui<InputField>("InputStrY");
		setting.inputFieldScaleX = Ui<InputField>("InputScaleX");
		setting.inputFieldScaleY = Ui<InputField>("InputScaleY");
		setting.imageBGColor = Ui<Image>("ImageBG");
		setting.imageFrontColor = Ui<Image>("ImageFront");
		setting.toggleIsDrawLine = Ui<Toggle>("ToggleLine");
		setting.toggleIsDrawSubLine = Ui<Toggle>("ToggleSubLine");
		setting.toggleIsAutoRecord = Ui<Toggle>("ToggleAuto");
		setting.sliderScale = Ui<Slider>("SliderScale");
		setting.dropdownListShow = Ui<Dropdown>("DropdownShow");
		setting.dropdownDataSource = Ui<Dropdown>("DropdownSource");
		setting.dropdownLinkX = Ui<Dropdown>("DropdownX");
		setting.dropdownLinkY = Ui<Dropdown>("DropdownY");
		setting.gmeContent = Ui<Image>("Content").gameObject;
		panel.SetActive(true);
		PlayerLoop.Step();

		// A chart with no curves yet offers every column of every table as a link.
		Assert.Equal(new[] { "无", "表1/电压" }, setting.dropdownLinkX.options.ConvertAll(o => o.text).ToArray());
		Assert.Equal("曲线1", setting.inputCurveName.text);

		setting.inputCurveName.text = "位移图";
		setting.OnButtonApply();

		Assert.Equal("位移图", curve.showName);
		Assert.Equal(new Vector2(320, 240), chart.GetComponent<RectTransform>().sizeDelta);
		Assert.Same(curve, chartScript.labObjCurve);
	}
	[Fact]
	public void ClickedSlider_StaysSelectedInTheNextFrames()
	{
		PlayerLoop.Reset();
		Lab3D.Init();
		GameObject tiShi = new GameObject("TextTiShi");
		foreach (string font in new[] { "Text_Arial", "Text_simhei", "Text_simkai" })
		{
			GameObject text = new GameObject(font);
			text.AddComponent<Text>();
			text.transform.SetParent(tiShi.transform);
		}
		GameObject gme = new GameObject("Panel2DSliderObject");
		gme.SetActive(false);
		_Panel2DSliderObject_S slider = gme.AddComponent<_Panel2DSliderObject_S>();
		slider.outLine = gme.AddComponent<Outline>();
		gme.SetActive(true);

		slider.OnMouseDown();
		PlayerLoop.Step();
		PlayerLoop.Step();

		// Update keeps the selection while the slider is the last one clicked.
		Assert.Equal(LayerMask.NameToLayer("LabSelected"), gme.layer);
		Assert.True(slider.outLine.enabled);
		Assert.Equal(gme.name, Lab3D.lastSelectedGmeObjName);
	}
}
