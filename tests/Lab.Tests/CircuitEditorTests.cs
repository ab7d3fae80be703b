/*
 * Builds the circuit-diagram editor panel and its symbol-list entry prefab, then drives it the way
 * a user would. Two fixed resistors are dragged from the palette onto the grid and wired terminal
 * to terminal. The board is saved to a .piz file, cleared, reloaded by clicking the symbol-list
 * entry, and saved again. Input reaches the editor two ways: EventTrigger entries are invoked
 * directly, and pointer state goes through the static Lab3D.mouseX, mouseY and mouseState, which
 * the editor reads on each PlayerLoop step. Because of that, each helper steps the loop between
 * setting the pointer and firing an event.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class CircuitEditorTests
{
	/// <summary>
	/// The RectTransform is added before parenting, so SetParent with worldPositionStays false
	/// keeps the UI local layout; the extra components are added in the order given.
	/// </summary>
	static GameObject Ui(string name, Transform parent, params Type[] components)
	{
		GameObject gme = new GameObject(name);
		gme.AddComponent<RectTransform>();
		if (parent != null) gme.transform.SetParent(parent, false);
		foreach (Type t in components) gme.AddComponent(t);
		return gme;
	}

	/// <summary>
	/// An existing EventTrigger is reused, so several events on one object share a single trigger;
	/// the listener discards the event data.
	/// </summary>
	static EventTrigger.Entry On(GameObject gme, EventTriggerType id, Action action)
	{
		EventTrigger.Entry entry = new EventTrigger.Entry { eventID = id };
		entry.callback.AddListener(_ => action());
		(gme.GetComponent<EventTrigger>() ?? gme.AddComponent<EventTrigger>()).triggers.Add(entry);
		return entry;
	}

	// The editor panel as the scene holds it, and its symbol-list entry prefab 装置面板/PanelDLT.
	static _PanelDianLuTuGrid_S OpenEditor(out GameObject paletteButton)
	{
		PlayerLoop.Reset();
		Lab3D.Init();
		new GameObject("CAMERA_OBJECT_NAME");
		Ui("CanvasMain", null);
		// The entry prefab stays inactive; its child 0 is the icon and child 1 the label, which
		// the test later reads.
		GameObject entry = Ui("PanelDLT", null, typeof(PanelDLT_S));
		entry.SetActive(false);
		Ui("Icon", entry.transform, typeof(Image));
		Ui("Text", entry.transform, typeof(Text));
		Resources.Put("装置面板/PanelDLT", entry);

		GameObject root = Ui("PanelDianLuTu", null, typeof(Image));
		root.SetActive(false);
		// The client panel has the same 1200 × 700 size, and LeftTop and RightBottom sit at its
		// half-width and half-height corners (±600, ±350).
		root.GetComponent<RectTransform>().sizeDelta = new Vector2(1200, 700);
		_PanelDianLuTuGrid_S editor = root.AddComponent<_PanelDianLuTuGrid_S>();
		editor.textTitle = Ui("Title", root.transform, typeof(Text)).GetComponent<Text>();
		editor.gmePanelDLT = Ui("PanelDLT", root.transform);
		editor.gmeContentDLT = Ui("ContentDLT", editor.gmePanelDLT.transform, typeof(GridLayoutGroup));
		editor.gmePanelClient = Ui("Client", root.transform);
		editor.gmePanelClient.GetComponent<RectTransform>().sizeDelta = new Vector2(1200, 700);
		editor.gmeScrollView_Left = Ui("ScrollView_Left", editor.gmePanelClient.transform);
		editor.gmeContent = Ui("Content", editor.gmeScrollView_Left.transform);
		editor.gmePanelBody = Ui("Body", editor.gmePanelClient.transform, typeof(Image));
		editor.gmePanelGrid = Ui("Grid", editor.gmePanelBody.transform);
		editor.gmeXYSub = Ui("XYSub", editor.gmePanelGrid.transform);
		editor.gmePanelXSub = Ui("XSub", editor.gmeXYSub.transform, typeof(Image));
		editor.gmePanelYSub = Ui("YSub", editor.gmeXYSub.transform, typeof(Image));
		editor.gmeElecObjs = Ui("ElecObjs", editor.gmePanelGrid.transform);
		editor.gmeWireObjs = Ui("WireObjs", editor.gmePanelGrid.transform);
		editor.gmeWireDots = Ui("WireDots", editor.gmePanelGrid.transform);
		editor.gmePanelLeftTop = Ui("LeftTop", editor.gmePanelClient.transform);
		editor.gmePanelLeftTop.transform.localPosition = new Vector3(-600, 350, 0);
		editor.gmePanelRightBottom = Ui("RightBottom", editor.gmePanelClient.transform);
		editor.gmePanelRightBottom.transform.localPosition = new Vector3(600, -350, 0);
		editor.gmePanelDontOperateInVR = Ui("DontOperateInVR", root.transform);
		editor.gmePanelMenu = Ui("Menu", root.transform);
		editor.gmePanelMenuWire = Ui("MenuWire", root.transform);
		editor.gmeButtonCancelWire = Ui("ButtonCancelWire", root.transform);
		editor.gmeButtonBZK_Text = Ui("ButtonBZK", root.transform, typeof(Text)).GetComponent<Text>();
		editor.gmeButtonBtnsHide = Ui("BtnsHide", root.transform);
		editor.gmeButtonBtnsShow = Ui("BtnsShow", root.transform);
		// The placing ghost (icon, mark, two meter symbols) and the wire templates carry their scripts.
		editor.gmeImageBtn = Ui("ImageBtn", editor.gmePanelGrid.transform, typeof(Image), typeof(ImageObj_S));
		// Four image children; child 0's sprite name is checked after placing a part.
		for (int i = 0; i < 4; i++) Ui("Image" + i, editor.gmeImageBtn.transform, typeof(Image));
		editor.gmeImageWireRect = Ui("ImageWireRect", editor.gmePanelGrid.transform, typeof(Image), typeof(ImageWireRect_S));
		// The wire rect's PointerDown calls OnImageWireRectDown; ClickTerminal fires it.
		On(editor.gmeImageWireRect, EventTriggerType.PointerDown, () => editor.gmeImageWireRect.GetComponent<ImageWireRect_S>().OnImageWireRectDown());
		editor.gmePanelWire = Ui("PanelWire", editor.gmePanelGrid.transform, typeof(Image), typeof(PanelWire_S));
		// The wire and wire-dot templates stay inactive.
		editor.gmePanelWire.SetActive(false);
		editor.gmePanelWireDot = Ui("PanelWireDot", editor.gmePanelGrid.transform, typeof(Image), typeof(PanelWireDot_S));
		editor.gmePanelWireDot.SetActive(false);
		// The palette's fixed-resistor button: pressed, then dragged out onto the grid.
		paletteButton = Ui("Btns_DianZu_DingZhi", editor.gmeContent.transform, typeof(Image));
		On(paletteButton, EventTriggerType.PointerDown, editor.OnBtns_DianZu_DingZhiDown);
		On(paletteButton, EventTriggerType.BeginDrag, editor.OnBtnBeginDrag);
		On(paletteButton, EventTriggerType.Drag, editor.OnBtnDrag);
		On(paletteButton, EventTriggerType.EndDrag, editor.OnBtnEndDrag);
		// Activating the panel and stepping once runs its start-up, which fills gmeContentDLT from
		// the entry prefab (20 entries are expected).
		root.SetActive(true);
		PlayerLoop.Step();
		return editor;
	}

	// Where grid cell (x, 0) is on the screen, which CameraMain_S hands on as Lab3D.mouseX/Y.
	static void MouseAt(_PanelDianLuTuGrid_S editor, int x)
	{
		// Cell x maps to local x × fScalePixel on the grid, then TransformPoint gives the world
		// point; for x = 6 that is 6 × fScalePixel along the grid's x axis.
		Vector3 p = editor.gmePanelGrid.transform.TransformPoint(new Vector3(x * editor.labObjDianLuTu.fScalePixel, 0, 0));
		Lab3D.mouseX = p.x;
		Lab3D.mouseY = p.y;
	}

	static void DragOut(_PanelDianLuTuGrid_S editor, GameObject button, int x)
	{
		EventTrigger trigger = button.GetComponent<EventTrigger>();
		PointerEventData e = new PointerEventData(EventSystem.current);
		trigger.OnPointerDown(e);
		// mouseState 1 means the button is held. The pointer starts 700 units left of the button,
		// at y 0, before the drag begins.
		Lab3D.mouseState = 1;
		Lab3D.mouseX = button.transform.position.x - 700;
		Lab3D.mouseY = 0;
		trigger.OnBeginDrag(e);
		MouseAt(editor, x);
		trigger.OnDrag(e);
		// One step while the button is held, after moving to the target cell; then the drag ends,
		// the button is released and the loop steps again.
		PlayerLoop.Step();
		trigger.OnEndDrag(e);
		Lab3D.mouseState = 0;
		PlayerLoop.Step();
	}

	// A click on the terminal at grid cell (x, 0): the wire rect comes under the pointer, then takes the press.
	static void ClickTerminal(_PanelDianLuTuGrid_S editor, int x)
	{
		MouseAt(editor, x);
		PlayerLoop.Step();
		editor.gmeImageWireRect.GetComponent<EventTrigger>().OnPointerDown(new PointerEventData(EventSystem.current));
		PlayerLoop.Step();
	}

	[Fact]
	public void DraggedPartsJoinedByAWire_SaveToAPizLoadBackThroughTheSymbolListAndSaveAgain()
	{
		_PanelDianLuTuGrid_S editor = OpenEditor(out GameObject button);
		Assert.Equal(20, editor.gmeContentDLT.transform.childCount);

		// The parts are centred on cells -6 and 6, and each one is 4 × 4 cells (as asserted
		// below). That puts the first part's right terminal at -6 + 2 = -4 and the second's left
		// terminal at 6 − 2 = 4.
		DragOut(editor, button, -6);
		DragOut(editor, button, 6);
		Assert.False(editor.isCreating);
		Assert.Equal("var_class_string_dingzhi0_0", editor.gmeImageBtn.transform.GetChild(0).GetComponent<Image>().sprite.name);
		Assert.Equal(2, editor.labObjDianLuTu.elecObjs.Count);
		Assert.Equal(new Vector2(6, 0), editor.labObjDianLuTu.elecObjs[1].position);
		Assert.Equal("var_class_string_dingzhi", editor.labObjDianLuTu.elecObjs[0].strType);
		Assert.Equal(2, editor.gmeElecObjs.transform.childCount);
		Assert.Equal(new Vector2(4, 4) * editor.labObjDianLuTu.fScalePixel, editor.gmeElecObjs.transform.GetChild(0).GetComponent<RectTransform>().sizeDelta);
		Assert.Same(editor, editor.gmeElecObjs.transform.GetChild(1).GetComponent<ImageObj_S>().script);

		// From the right terminal of the first part to the left terminal of the second.
		ClickTerminal(editor, -4);
		ClickTerminal(editor, 4);
		LabObjectDianLuTu.WireObject wire = Assert.Single(editor.labObjDianLuTu.wireObjs);
		Assert.Same(editor.labObjDianLuTu.elecObjs[1], wire.JXZ_To_ElecObj);
		Assert.Same(editor, editor.gmeWireObjs.transform.GetChild(0).GetComponent<PanelWire_S>().script);

		// Saved as the board of the symbol list's fixed-resistor entry, then cleared and loaded by a click on that entry.
		string folder = Path.Combine(AppContext.BaseDirectory, "Resources", "数字电路", "数字电路印制板");
		string file = Path.Combine(folder, "var_class_string_dingzhi.piz");
		Directory.CreateDirectory(folder);
		TextReader stdin = Console.In;
		try
		{
			// The save path is read from standard input as one line. A new reader is set before
			// each save because the first one is used up.
			Console.SetIn(new StringReader(file + "\n"));
			editor.SaveDLTToFile();
			editor.OnButtonClearClick();
			Assert.Empty(editor.labObjDianLuTu.elecObjs);
			// Entry 7 of the symbol list is the fixed-resistor entry, whose label is the part
			// type.
			GameObject entry = editor.gmeContentDLT.transform.GetChild(7).gameObject;
			Assert.Equal("var_class_string_dingzhi", entry.transform.GetChild(1).GetComponent<Text>().text);
			entry.GetComponent<PanelDLT_S>().OnButtonClick();
			// The loaded board saves again.
			Console.SetIn(new StringReader(file + "\n"));
			editor.SaveDLTToFile();
		}
		finally
		{
			// stdin is restored and the file deleted even when a step fails.
			Console.SetIn(stdin);
			File.Delete(file);
		}
		// After the reload and second save, the board still has exactly two parts and one wire:
		// terminal 1 of the first part to terminal 0 of the second, with two part objects on the
		// grid.
		Assert.Equal(2, editor.labObjDianLuTu.elecObjs.Count);
		wire = Assert.Single(editor.labObjDianLuTu.wireObjs);
		Assert.Same(editor.labObjDianLuTu.elecObjs[0], wire.JXZ_From_ElecObj);
		Assert.Equal(1, wire.JXZ_From_Index);
		Assert.Same(editor.labObjDianLuTu.elecObjs[1], wire.JXZ_To_ElecObj);
		Assert.Equal(0, wire.JXZ_To_Index);
		Assert.Equal(2, editor.gmeElecObjs.transform.childCount);
	}
}
