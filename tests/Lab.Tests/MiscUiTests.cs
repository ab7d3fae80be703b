/*
 * Tests UI panels built in code. Each test resets the player loop, builds the named objects a
 * panel script works with, steps frames and then checks layout, state or colours. The local Ui
 * helper makes an object with a RectTransform and one component T under a given parent. Button
 * colours, mouse input and Lab3D flags are set directly to drive each case.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MiscUiTests
{
	/// <summary>
	/// The RectTransform is added before T, so UI components sit on a UI transform. A null parent
	/// leaves the object at the scene root.
	/// </summary>
	static GameObject Ui<T>(string name, Transform parent) where T : Component
	{
		GameObject gme = new GameObject(name);
		gme.AddComponent<RectTransform>();
		gme.AddComponent<T>();
		gme.transform.SetParent(parent);
		return gme;
	}

	[Fact]
	public void DrawingBoard_OpensAtTheCanvasLeftEdge_NumbersEachPenPress_AndClearAllLeavesNothingToUndo()
	{
		PlayerLoop.Reset();
		Lab3D.Init();
		GameObject canvas = new GameObject("Canvas");
		// The canvas is 1920 wide, so its left edge is at −1920/2 = −960, the x the board moves
		// to.
		canvas.AddComponent<RectTransform>().sizeDelta = new Vector2(1920, 1080);
		GameObject gmeBoard = new GameObject("PanelForDrawingBoard");
		gmeBoard.AddComponent<RectTransform>();
		gmeBoard.transform.SetParent(canvas.transform);
		// The board's toolbar buttons, created under the board with these exact names.
		foreach (string name in new[] { "Button_bishua", "Button_yuanhuan_hong", "Button_xian", "Button_yuanhuan_lan", "Button_delete",
			"Button_cube", "Button_duobianxing", "Button_diandianxian", "Button_yanse_chengse", "Button_yanse_hongse", "Button_yanse_hongxian",
			"Button_yanse_lanse", "Button_yanse_lanse_Duoxian", "Button_yanse_lanxian", "Button_yanse_zise", "Button_yanse_lvse",
			"Button_Size1", "Button_Size2", "Button_Size3", "Button_shixian", "Button_xuxian" })
		{
			Ui<Button>(name, gmeBoard.transform);
		}
		PanelForDrawingBoard_S board = gmeBoard.AddComponent<PanelForDrawingBoard_S>();
		board.gmePanelForDrawingBoard_Paint = Ui<Image>("Paint", gmeBoard.transform);
		board.gmePanellSubButtons = Ui<Image>("PanellSubButtons", gmeBoard.transform);
		board.gmeImageArrow = Ui<Image>("ImageArrow", gmeBoard.transform);
		board.gmeBottom = Ui<Image>("Bottom", gmeBoard.transform);
		PlayerLoop.Step();
		// The board hides itself on its first frame.
		Assert.False(gmeBoard.activeSelf);

		// The canvas button opens the board; on its first frame it moves to the canvas's left edge.
		board.OnClick_CanvasMain();
		PlayerLoop.Step();
		Assert.Equal(-960f, gmeBoard.GetComponent<RectTransform>().anchoredPosition.x);

		board.OnButtonPenClick();
		// Two press-frame-release cycles with the pen selected give shapes numbered 0 and 1 in
		// order.
		for (int i = 0; i < 2; i++)
		{
			board.OnPanelForDrawingBoardMouseDown();
			PlayerLoop.Step();
			board.OnPanelForDrawingBoardMouseUp();
		}
		Assert.Equal(new[] { 0, 1 }, board.drawObjs.ConvertAll(d => d.iNumber).ToArray());
		Assert.All(board.drawObjs, d => Assert.Equal("画笔", d.strType));
		Assert.False(board.gmePanellSubButtons.activeSelf);

		// Clearing removes every shape; shapes with no drawn length leave no undo record behind.
		board.OnButtonDeleteClick();
		board.OnButtonUndoClick();
		Assert.Empty(board.drawObjs);
	}

	[Fact]
	public void UiHighLight_BlinksTheButtonAtTheSetFrequencyAndEndsAfterItsCount()
	{
		PlayerLoop.Reset();
		// The head camera's highlight manager as the Inspector sets it: 3 blinks, 2 colour toggles a second.
		GameObject camera = new GameObject("HeadCamera");
		camera.SetActive(false);
		_JDUIHighLightMgr_S mgr = camera.AddComponent<_JDUIHighLightMgr_S>();
		mgr.highLightCount = 3;
		mgr.frequency = 2;
		// The component is activated only after the count and frequency are set, so its start-up
		// sees them.
		camera.SetActive(true);
		Button button = Ui<Button>("Button", null).GetComponent<Button>();
		ColorBlock cb = button.colors;
		Color normal = cb.normalColor;
		Color highlighted = cb.highlightedColor = Color.yellow;
		button.colors = cb;
		// Requests in the first 3 seconds are dropped.
		for (int i = 0; i < 200; i++) PlayerLoop.Step();

		_JDUIHighLightMgr_S.SetUIHighLight(button);
		// Within 60 frames, one second, the normal colour must switch to the highlight colour.
		Assert.True(Frames.RunUntil(() => button.colors.normalColor.Equals(highlighted), 60));
		// 300 frames, 5 s, bound the whole blink run; afterwards the original normal colour must
		// be back.
		Assert.True(Frames.RunUntil(() => !_JDUIHighLightMgr_S.isUIHighLighting, 300));
		Assert.Equal(normal, button.colors.normalColor);
	}

	[Fact]
	public void Toolbar_StartPutsTheScenesHintTextsOnItsThirteenHints()
	{
		PlayerLoop.Reset();
		Lab3D.Init();
		_CanvasMain_S toolbar = ShellTests.Toolbar();
		// The hint texts as the scene sets them, in the order Start hands them out.
		for (int i = 0; i < 13; i++) toolbar.hitText[i] = "hint " + i;
		PlayerLoop.Step();

		// Hint 0 goes to Home, 5 to ScreenCapture and 12 to DrawingBoard, the last of the
		// thirteen.
		Assert.Equal("hint 0", toolbar.gmeHintHome.transform.GetChild(0).GetComponent<Text>().text);
		Assert.Equal("hint 5", toolbar.gmeHintScreenCapture.transform.GetChild(0).GetComponent<Text>().text);
		Assert.Equal("hint 12", toolbar.gmeHintDrawingBoard.transform.GetChild(0).GetComponent<Text>().text);
		Assert.False(toolbar.gmeHintHome.activeSelf);
	}

	[Fact]
	public void PanelShow_APressOnThePanelInAFrameWithoutAFixedStepIsTakenByThePanel()
	{
		PlayerLoop.Reset();
		Lab3D.Init();
		RectTransform panel = new GameObject("PanelShow").AddComponent<RectTransform>();
		panel.sizeDelta = new Vector2(100, 100);
		// A 100 by 100 panel centred at (200, 200) spans 150 to 250 on each axis, so the mouse at
		// (210, 190) is inside it.
		panel.position = new Vector3(200, 200, 0);
		panel.gameObject.AddComponent<_PanelShow_S>();
		// 60 frames and 50 fixed steps a second: the 7th frame runs no fixed step.
		for (int i = 0; i < 6; i++) PlayerLoop.Step();
		Input.SetMousePosition(new Vector3(210, 190, 0));
		Input.SetMouseButton(0, true);
		PlayerLoop.Step();
		Assert.True(Lab3D.isMouseCtrlButton);
	}
}
