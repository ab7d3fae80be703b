/*
 * Drives the lab editor's panels and records through a stepped player loop. These include a curve
 * chart and its settings panel linked to a table column or a program variable, and the optics
 * settings button with its property form. Others are new 2D slider, picture and chart objects
 * saved with an electrics lab, plus the discovery board, the notes panel and two blackboards. The
 * helpers build each panel's GameObject inactive, assign the fields its prefab would hold, then
 * activate it so its script wakes fully wired. Tests then step frames and call the panels'
 * handlers directly, each starting from PlayerLoop.Reset and Lab3D.Init.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class EditorTests
{
	/// <summary>
	/// Forwards to Frames.Ui with the name alone; calls that need a parent pass it to Frames.Ui
	/// directly.
	/// </summary>
	static T Ui<T>(string name) where T : Component => Frames.Ui<T>(name);

	// The curve chart as it stands on the canvas, with its image; its script registers the chart's record when it wakes.
	static _PanelCurveObject_S Chart()
	{
		// The name LabObjectCurve1 is the one CurveSettings selects and the tests look up with
		// FindLabObjectByName, so the chart, its panel and the assertions all meet on it.
		GameObject chart = new GameObject("LabObjectCurve1");
		chart.SetActive(false);
		// 320 by 240 is the size the pixel checks in the recording test assume: centre (160, 120),
		// and pixel index row * 320 + column.
		chart.AddComponent<RectTransform>().sizeDelta = new Vector2(320, 240);
		_PanelCurveObject_S chartScript = chart.AddComponent<_PanelCurveObject_S>();
		chartScript.rawImage = Frames.Ui<RawImage>("RawImage", chart.transform);
		// Activated only after rawImage is set, so the script's wake-time work already has its
		// image.
		chart.SetActive(true);
		return chartScript;
	}

	// The chart's settings panel as its prefab holds it, opened on the selected chart; its Start runs on the next frame.
	static _PanelCurveObjectSetting_S CurveSettings()
	{
		// Set before the panel is activated, so the panel's next-frame Start finds this chart as
		// the selection.
		Lab3D.lastSelectedGmeObjName = "LabObjectCurve1";
		GameObject line = Ui<Image>("_PanelCurveObjectSettingLine").gameObject;
		line.AddComponent<_PanelCurveObjectSettingLine_S>();
		Frames.Ui<Text>("Text", line.transform);
		// Registers the row template under the resource name the panel loads, before the panel
		// wakes.
		Resources.Put("_PanelCurveObjectSettingLine", line);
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
		setting.inputFieldOneName = Ui<InputField>("InputOneName");
		setting.dropdownDataSource = Ui<Dropdown>("DropdownSource");
		// The order of these options fixes the indexes the tests pick: 0 is MainProgram and 1 is
		// LabObject. The draw types below take 0, 1 and 2.
		setting.dropdownDataSource.options.Add(new Dropdown.OptionData("MainProgram"));
		setting.dropdownDataSource.options.Add(new Dropdown.OptionData("LabObject"));
		setting.dropdownLinkX = Ui<Dropdown>("DropdownX");
		setting.dropdownLinkY = Ui<Dropdown>("DropdownY");
		setting.toggleIsAbsX = Ui<Toggle>("ToggleAbsX");
		setting.toggleIsAbsY = Ui<Toggle>("ToggleAbsY");
		setting.dropdownDrawType = Ui<Dropdown>("DropdownDrawType");
		foreach (string drawType in new[] { "Dots", "Line", "Bar" })
			setting.dropdownDrawType.options.Add(new Dropdown.OptionData(drawType));
		setting.imageDrawColor = Ui<Image>("ImageDrawColor");
		setting.gmeContent = Ui<Image>("Content").gameObject;
		// Tests call PlayerLoop.Step once after this, before reading or setting the dropdowns.
		panel.SetActive(true);
		return setting;
	}

	// A new electrics lab, with the program's default variable.
	static RunElectrics_S ElectricsLab()
	{
		new GameObject("Cube_ying");
		new GameObject(ElectricsDef.Obj_WireLayer);
		new GameObject("CanvasMain").AddComponent<RectTransform>();
		RunElectrics_S run = new GameObject("Scene").AddComponent<RunElectrics_S>();
		run.ClearAll();
		return run;
	}

	[Fact]
	public void CurveSettings_OfferTheTableColumnsAndApplyRenamesAndResizesTheChart_WhichTakesTheColumnsRows()
	{
		PlayerLoop.Reset();
		Lab3D.Init();
		// One table, showName 表1, with one column 电压 holding two rows, 1.5 and 2.5. The link list
		// names a column as table/column.
		LabObjectTable table = new LabObjectTable { name = "Table_1", showName = "表1" };
		table.columns.Add(new LabObjectTable.Column { strShowName = "电压" });
		table.columns[0].recordDatas.Add(new LabObjectTable.Column.RecordData { fData = 1.5f });
		table.columns[0].recordDatas.Add(new LabObjectTable.Column.RecordData { fData = 2.5f });
		Lab3D.labObjs.Add(table);
		_PanelCurveObject_S chartScript = Chart();
		_PanelCurveObjectSetting_S setting = CurveSettings();
		PlayerLoop.Step();

		// A chart with no curves yet offers every column of every table as a link.
		Assert.Equal(new[] { "无", "表1/电压" }, setting.dropdownLinkX.options.ConvertAll(o => o.text).ToArray());

		// A curve of the column against the row (X left at 无).
		setting.dropdownLinkY.value = 1;
		setting.OnButtonAddClick();
		setting.inputCurveName.text = "位移图";
		setting.OnButtonApply();
		PlayerLoop.Step();

		LabObjectCurve curve = Lab3D.FindLabObjectByName("LabObjectCurve1") as LabObjectCurve;
		Assert.Equal("位移图", curve.showName);
		Assert.Equal(new Vector2(320, 240), chartScript.GetComponent<RectTransform>().sizeDelta);
		Assert.Same(curve, chartScript.labObjCurve);
		// The chart takes the column's rows.
		Assert.Equal(new[] { 1.0, 2.0 }, curve.curves[0].curveDatas.ConvertAll(p => p.dDataX).ToArray());
		Assert.Equal(new[] { 1.5, 2.5 }, curve.curves[0].curveDatas.ConvertAll(p => p.dDataY).ToArray());
	}

	[Fact]
	public void CurveChart_RecordsAProgramVariableWhileTheLabRuns_AndDrawsItOnItsImage()
	{
		PlayerLoop.Reset();
		Lab3D.Init();
		ElectricsLab();
		// The lab's program as its file holds it: t, which the lab sets to the time, and y = 10 t.
		MemoryStream program = new MemoryStream();
		BinaryWriter bw = new BinaryWriter(program);
		// Two variables, each written as its name, LabProgram.strType_Common and three strings,
		// followed by ints and the text y=10*t. The layout must match what Load reads, field by
		// field.
		bw.Write(2);
		foreach (string name in new[] { "t", "y" })
		{
			bw.Write(name); bw.Write(LabProgram.strType_Common); bw.Write(""); bw.Write("0"); bw.Write("0");
		}
		bw.Write(1);
		bw.Write(0); bw.Write(0); bw.Write(0);
		bw.Write(1); bw.Write("y=10*t");
		// Rewound so that Load starts at the first byte the writer wrote.
		program.Position = 0;
		LabProgram.Load(new BinaryReader(program));
		_PanelCurveObject_S chart = Chart();
		_PanelCurveObjectSetting_S setting = CurveSettings();
		PlayerLoop.Step();

		// A red curve of y against the time (X left at 无), auto record, a white ground with a blue grid.
		setting.dropdownDataSource.value = 1;
		// The change handler is called after setting the value, so the Y link list then offers the
		// program's variables, among them y.
		setting.OnDataSourceTypeChanged();
		setting.dropdownLinkY.value = setting.dropdownLinkY.options.FindIndex(o => o.text == "y");
		setting.imageDrawColor.color = Color.red;
		setting.OnButtonAddClick();
		setting.inputFieldScaleX.text = "100";
		setting.inputFieldScaleY.text = "10";
		setting.imageBGColor.color = Color.white;
		setting.imageFrontColor.color = Color.blue;
		setting.toggleIsDrawLine.isOn = true;
		setting.toggleIsAutoRecord.isOn = true;
		setting.OnButtonOKClick();
		// With auto record on, 50 frames give one point each, 50 in all.
		for (int i = 0; i < 50; i++)
			PlayerLoop.Step();

		// One point a frame: the time and y.
		var points = chart.labObjCurve.curves[0].curveDatas;
		Assert.Equal(50, points.Count);
		Assert.All(points, p => Assert.Equal(10 * p.dDataX, p.dDataY, 3));
		// Drawn 100 and 10 pixels a unit from the image's centre (160, 120): the last point, the Y axis, the ground.
		Color[] pixels = ((Texture2D)chart.rawImage.texture).GetPixels();
		var last = points[49];
		// Worked: a point at t = 0.5, y = 5 lands at column 160 + 50 = 210 and row 120 + 50 = 170,
		// index 170 * 320 + 210 = 54610. GetPixels lists rows from the bottom, so the row counts
		// up from the lower edge.
		Assert.Equal(Color.red, pixels[(int)Math.Round(120 + 10 * last.dDataY) * 320 + (int)Math.Round(160 + 100 * last.dDataX)]);
		// Row 5 at column 160 lies on the Y axis through the centre, drawn in the front colour;
		// ten columns to its left is the ground colour.
		Assert.Equal(Color.blue, pixels[5 * 320 + 160]);
		Assert.Equal(Color.white, pixels[5 * 320 + 150]);
	}

	[Fact]
	public void SettingButton_FillsTheFormFromTheSelectedObject_AndOkHandsTheEditedRowsBack()
	{
		PlayerLoop.Reset();
		Lab3D.Init();
		GameObject camera = new GameObject("Main Camera");
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();
		GameObject ball = new GameObject("Ball");
		ball.transform.position = new Vector3(0.2f, 0.5f, 0);
		ball.AddComponent<_CaiSeQiu_S>();
		// AddComponent on an active object runs Awake at once, and this lookup happens before any
		// Step, so the record is found straight away.
		LabObject labObj = Lab3D.FindLabObjectByGameObject(ball);
		Lab3D.lastSelectedGmeObjName = labObj.name;
		GameObject canvas = new GameObject("CanvasMain");
		canvas.AddComponent<RectTransform>();
		// The ball's settings dialog is already open, so the button reuses it.
		new GameObject(labObj.settingDialogName).transform.SetParent(canvas.transform);
		RunOptics_S run = new GameObject("OpticalSystem").AddComponent<RunOptics_S>();

		run.SettingOptics();

		// SettingOptics fills eleven property sets for the selected ball; index 1 holds its
		// showName.
		Assert.Equal(11, Lab3D.propertySets.Count);
		Assert.Equal(labObj.showName, Lab3D.propertySets[1].strProperty);

		// The form as its dialog holds it, and the row prefabs its Start lays out, one child per row.
		Frames.PropertyForm("CommonPropertySetting");
		_CommonPropertySetting_S form = ((GameObject)UnityEngine.Object.Instantiate(Resources.Load("CommonPropertySetting"))).GetComponent<_CommonPropertySetting_S>();
		PlayerLoop.Step();

		Assert.Equal(labObj.showName, form.gmeTextTitle.GetComponent<Text>().text);
		Assert.Equal(11, form.gmeContent.transform.childCount);
		// Row 5 shows 0.5, the ball's y. Editing it to 0.8 and row 1's name, then pressing OK,
		// writes both back to the record and the ball.
		Assert.Equal("0.5", form.gmeContent.transform.GetChild(5).GetComponentInChildren<InputField>().text);
		form.gmeContent.transform.GetChild(1).GetComponentInChildren<InputField>().text = "红球";
		form.gmeContent.transform.GetChild(5).GetComponentInChildren<InputField>().text = "0.8";
		form.OnButtonOkClick();

		Assert.Equal("红球", labObj.showName);
		Assert.Equal(new Vector3(0.2f, 0.8f, 0), ball.transform.position);
	}

	[Fact]
	public void NewSliderPictureAndChart_RefreshEveryFrameAndAreSavedWithTheLab()
	{
		PlayerLoop.Reset();
		Lab3D.Init();
		RunElectrics_S run = ElectricsLab();
		GameObject fonts = new GameObject("TextTiShi");
		foreach (string name in new[] { "Text_Arial", "Text_simhei", "Text_simkai" })
			Ui<Text>(name).transform.SetParent(fonts.transform);
		new GameObject("Cameramain");
		new GameObject("PanelVRMenu");

		// A new slider, picture and curve chart as their prefabs hold them, dropped into the lab.
		GameObject gmeSlider = Ui<Image>("Panel2DSliderObject").gameObject;
		gmeSlider.SetActive(false);
		_Panel2DSliderObject_S slider = gmeSlider.AddComponent<_Panel2DSliderObject_S>();
		slider.image = gmeSlider.GetComponent<Image>();
		slider.outLine = gmeSlider.AddComponent<Outline>();
		slider.slider = Ui<Slider>("Slider");
		slider.gmeSlider = slider.slider.gameObject;
		slider.imageBackground = Ui<Image>("Background");
		slider.imageFill = Ui<Image>("Fill");
		slider.imageHandle = Ui<Image>("Handle");
		slider.imagePanelTextHandle = Ui<Image>("PanelTextHandle");
		slider.gmePanelTextHandle = slider.imagePanelTextHandle.gameObject;
		slider.textHandle = Ui<Text>("TextHandle");
		slider.shadowTextHandle = slider.textHandle.gameObject.AddComponent<Shadow>();
		slider.gmeTextTiShi = new GameObject("TextTiShi_BL");
		gmeSlider.SetActive(true);
		GameObject gmePicture = new GameObject("PanelGmeObj2DRawImage");
		gmePicture.SetActive(false);
		gmePicture.AddComponent<RectTransform>();
		_Panel2DRawImageObject_S picture = gmePicture.AddComponent<_Panel2DRawImageObject_S>();
		picture.rawImage = Ui<RawImage>("RawImage");
		picture.textTiShi = Ui<Text>("TextTiShi");
		picture.ImageBK1 = Ui<Image>("ImageBK1");
		picture.ImageBK2 = Ui<Image>("ImageBK2");
		picture.ImageBK3 = Ui<Image>("ImageBK3");
		picture.ImageBK4 = Ui<Image>("ImageBK4");
		picture.panelZhanKai = new GameObject("PanelZhanKai");
		picture.panelShouQi = new GameObject("PanelShouQi");
		gmePicture.SetActive(true);
		Chart();
		// Start runs in the first Step; the second gives each panel a frame of Update as well.
		PlayerLoop.Step();
		PlayerLoop.Step();

		// The slider's refresh got past its handle text and laid the slider out.
		Assert.False(slider.labObj2DSlider.isChanged);
		Assert.Equal("", slider.textHandle.text);

		// A unique temporary path per run, deleted straight after; SaveToFileKernel reports
		// success as a bool.
		string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".snp");
		Assert.True(run.SaveToFileKernel(file));
		File.Delete(file);
		// Each record reads back whole what it wrote.
		Assert.Equal(3, Lab3D.labObjs.Count);
		foreach (LabObject labObj in Lab3D.labObjs)
		{
			MemoryStream stream = new MemoryStream();
			labObj.Save(new BinaryWriter(stream));
			stream.Position = 0;
			// A fresh instance of the record's runtime type, made through its public parameterless
			// constructor, so each subclass's own Load runs.
			LabObject loaded = (LabObject)Activator.CreateInstance(labObj.GetType());
			loaded.Load(new BinaryReader(stream));
			// Position equal to Length means Load consumed exactly the bytes Save wrote.
			Assert.Equal(stream.Length, stream.Position);
			Assert.Equal(labObj.name, loaded.name);
		}
	}

	[Fact]
	public void DiscoveryBoard_ShowsTheNotesItIsGiven_AndItsTopicButtonsSwitchTheNote()
	{
		PlayerLoop.Reset();
		Lab3D.Init();
		// The board as the canvas holds it: title and note texts, the close button, three topic buttons.
		GameObject canvas = Ui<Image>("CanvasMain").gameObject;
		GameObject gmeBoard = Ui<Image>("BlackBoard_Discovery").gameObject;
		gmeBoard.SetActive(false);
		gmeBoard.transform.SetParent(canvas.transform);
		BlackBoard_Discovery board = gmeBoard.AddComponent<BlackBoard_Discovery>();
		board.text_Title = Ui<Text>("Title");
		board.text_ModuleTitle = Ui<Text>("ModuleTitle");
		board.text_Note = Ui<Text>("Note");
		Button close = Ui<Button>("Btn_Close");
		// The close button ends up nested as Content/Close/Btn_Close under the board.
		close.transform.SetParent(new GameObject("Close").transform);
		close.transform.parent.SetParent(new GameObject("Content").transform);
		close.transform.parent.parent.SetParent(gmeBoard.transform);
		board.btns = new System.Collections.Generic.List<Button>();
		for (int i = 0; i < 3; i++)
		{
			Button btn = Ui<Button>("Btn_Module" + i);
			Ui<Text>("Text").transform.SetParent(btn.transform);
			Ui<Image>("Line").transform.SetParent(btn.transform);
			board.btns.Add(btn);
		}
		board.gos_Drag = new System.Collections.Generic.List<GameObject>();
		board.gos_MouseBtnCtr = new System.Collections.Generic.List<GameObject>();
		gmeBoard.SetActive(true);
		PlayerLoop.Step();

		// Three topics, the middle one with an empty title and note; Refresh shows the first
		// topic's note.
		board.Refresh(new BlackBoard_Discovery.Info { title = "探究", modules = new[] { "猜想", "", "结论" }, contents = new[] { "电阻", "", "成正比" } });
		Assert.Equal("探究", board.text_Title.text);
		Assert.Equal("电阻", board.text_Note.text);
		board.btns[2].onClick.Invoke();
		Assert.Equal("结论", board.text_ModuleTitle.text);
		Assert.Equal("成正比", board.text_Note.text);
		// A topic with no title takes no click.
		board.btns[1].onClick.Invoke();
		Assert.Equal("成正比", board.text_Note.text);
		close.onClick.Invoke();
		// Closing deactivates the board's own GameObject.
		Assert.False(gmeBoard.activeSelf);
	}

	[Fact]
	public void NotesPanelAndBlackboard_ReadTheSectionsOfTheScenesNotes()
	{
		PlayerLoop.Reset();
		Lab3D.Init();
		GameObject camera = new GameObject("Main Camera");
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();
		// The main camera's script loads the scene's language table when it wakes.
		camera.AddComponent<CameraMain_S>();
		// The match-burning scene names its notes when it starts.
		GameObject root = new GameObject("huocairanshaotexiao");
		root.SetActive(false);
		huocairanshaotexiao scene = root.AddComponent<huocairanshaotexiao>();
		scene.bang = new GameObject("bang").transform;
		scene.bang.gameObject.AddComponent<MeshRenderer>();
		root.SetActive(true);
		PlayerLoop.Step();

		// The notes panel with its parts, its equipment button pressed.
		GameObject gmeNotes = Ui<Image>("CanvasNotes").gameObject;
		gmeNotes.SetActive(false);
		foreach (string name in new[] { "ButtonBack", "ButtonSYQC", "RawImageBackGround", "RawImageBackGroundSub", "TextExperimentName", "TextExperimentNameSub", "RawImageMask" })
			Ui<Image>(name).transform.SetParent(gmeNotes.transform);
		Ui<Canvas>("CanvasNotesTop").transform.SetParent(gmeNotes.transform);
		Ui<Canvas>("CanvasNotesSub1").transform.SetParent(gmeNotes.transform);
		Text textNote = Ui<Text>("TextNote");
		textNote.transform.SetParent(gmeNotes.transform);
		Ui<Scrollbar>("Scrollbar1").transform.SetParent(gmeNotes.transform);
		_CanvasNotes_S notes = gmeNotes.AddComponent<_CanvasNotes_S>();
		gmeNotes.SetActive(true);
		PlayerLoop.Step();
		// ShowSYQC is the equipment button; its section comes back indented by two U+3000
		// ideographic spaces.
		notes.ShowSYQC();
		Assert.Equal("\u3000\u3000huocairanshaotexiao", textNote.text);

		// The blackboard opens on the steps; its equipment tab reads its own section.
		GameObject gmeBoard = new GameObject("CanvasBlackboard");
		gmeBoard.SetActive(false);
		_CanvasBlackboard_S board = gmeBoard.AddComponent<_CanvasBlackboard_S>();
		board.gmeNameOfShiYan = Ui<Text>("NameOfShiYan");
		board.gmeTextNote = Ui<Text>("TextNote").gameObject;
		board.gmeScrollBar = Ui<Scrollbar>("ScrollBar").gameObject;
		board.list_AddMouseCtrl = new System.Collections.Generic.List<GameObject>();
		board.gmeSYMD = Ui<Text>("SYMD").gameObject;
		board.gmeSYYL = Ui<Text>("SYYL").gameObject;
		board.gmeSYQC = Ui<Text>("SYQC").gameObject;
		board.gmeSYBZ = Ui<Text>("SYBZ").gameObject;
		board.gmeSYJL = Ui<Text>("SYJL").gameObject;
		gmeBoard.SetActive(true);
		PlayerLoop.Step();
		Text boardNote = board.gmeTextNote.GetComponent<Text>();
		// The blackboard's Start opens on the steps section, prefixed with its heading and a
		// newline. Btn_blackboard("器材") switches to the equipment section in the same form.
		Assert.Equal("实验步骤：\nhuocairanshaotexiao", boardNote.text);
		board.Btn_blackboard("器材");
		Assert.Equal("实验器材：\nhuocairanshaotexiao", boardNote.text);

		// The plane blackboard opens on the purpose, read from its "/n"-marked section.
		GameObject gmePlane = new GameObject("PlaneBlackboard");
		gmePlane.SetActive(false);
		_PlaneBlackboard_S plane = gmePlane.AddComponent<_PlaneBlackboard_S>();
		plane.gme3DTextNameOfShiYan = new GameObject("3DTextNameOfShiYan");
		plane.gme3DTextNameOfShiYan.AddComponent<TextMesh>();
		plane.BackTongBu = new GameObject("BackTongBu");
		plane.gmeSYMD = new GameObject("SYMD");
		plane.gmeSYYL = new GameObject("SYYL");
		plane.gmeSYQC = new GameObject("SYQC");
		plane.gmeSYBZ = new GameObject("SYBZ");
		plane.gmeSYJL = new GameObject("SYJL");
		plane.gmeQuit = new GameObject("Quit");
		foreach (GameObject button in new[] { plane.gmeSYMD, plane.gmeSYYL, plane.gmeSYQC, plane.gmeSYBZ, plane.gmeSYJL })
			button.AddComponent<MeshRenderer>();
		plane.gmeRawImageMask = Ui<Image>("RawImageMask").gameObject;
		plane.gmeTextNote = Ui<Text>("TextNote").gameObject;
		plane.gmeScrollBar = Ui<Scrollbar>("ScrollBar").gameObject;
		gmePlane.SetActive(true);
		PlayerLoop.Step();
		// Here the heading and the body are joined by the two characters slash and n, not by a
		// newline.
		Assert.Equal("实验目的/nhuocairanshaotexiao", plane.gmeTextNote.GetComponent<Text>().text);
	}
}
