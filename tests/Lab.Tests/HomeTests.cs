/*
 * Drives the home screen from code. The lab browser is wired by hand with the child objects its
 * fields expect, and PlayerLoop frames are stepped between actions so its start-up and Update code
 * run. The first test lists the catalogue, narrows it by search text, and checks that a locked lab
 * takes no click while the demonstration lab is chosen and Run loads its scene. The second
 * captures console output to check that the web tile's handler goes through Application.OpenURL.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class HomeTests
{
	/// <summary>
	/// Adds a RectTransform before parenting, so every widget the browser is given sits in a UI
	/// hierarchy under parent.
	/// </summary>
	static T Child<T>(GameObject parent, string name) where T : Component
	{
		GameObject go = new GameObject(name);
		go.AddComponent<RectTransform>();
		go.transform.SetParent(parent.transform);
		return go.AddComponent<T>();
	}

	// A category or note button: its Button and the "showFont" label as its first child.
	static GameObject Category(GameObject parent, string name)
	{
		GameObject button = Child<Button>(parent, name).gameObject;
		Child<Text>(button, "showFont");
		return button;
	}

	/// <summary>
	/// Sends pointer-down and then pointer-click up the hierarchy from item, with the raycast
	/// result naming item as the thing hit.
	/// </summary>
	static void Click(GameObject item)
	{
		PointerEventData data = new PointerEventData(null) { pointerCurrentRaycast = new RaycastResult { gameObject = item } };
		ExecuteEvents.ExecuteHierarchy(item, data, ExecuteEvents.pointerDownHandler);
		ExecuteEvents.ExecuteHierarchy(item, data, ExecuteEvents.pointerClickHandler);
	}

	[Fact]
	public void LabBrowser_ListsTheCatalogueSearchesItAndRunsTheChosenDemoLab()
	{
		// currentScene and currentNode are cleared so that the later check on currentScene
		// reflects only the clicks made here.
		PlayerLoop.Reset();
		Lab3D.Init();
		Lab3D.LoadLanguages("Scene_Home");
		Phy_Velverio_Labs.currentScene = Phy_Velverio_Labs.currentNode = "";
		// The list item prefab: its label first, then the "enter" mark.
		GameObject prefab = new GameObject("TextTongBuShiYanName");
		// Kept inactive so it stays a template; Resources.Put registers it under the path the list
		// items are made from.
		prefab.SetActive(false);
		prefab.AddComponent<RectTransform>();
		prefab.AddComponent<Image>();
		prefab.AddComponent<TextTongBuShiYanName_S>();
		Child<Text>(prefab, "showFont");
		Child<Text>(prefab, "BtnEnter_L");
		Resources.Put("Prefabs/TextTongBuShiYanName", prefab);

		GameObject home = new GameObject("Canvas_HomeTongBu");
		// The canvas stays inactive while its fields are filled, so none of its start-up code runs
		// with a reference still unset.
		home.SetActive(false);
		home.AddComponent<RectTransform>();
		_CanvasHomeTongBu_S browser = home.AddComponent<_CanvasHomeTongBu_S>();
		browser.XiaoBiaoTi = Child<Text>(home, "XiaoBiaoTi");
		browser.gmePanelItems = Child<Image>(home, "PanelItems").gameObject;
		browser.gmePanelItemsTitle = Child<Text>(browser.gmePanelItems, "Title");
		browser.gmeContentItems = Child<Image>(browser.gmePanelItems, "ContentItems").gameObject;
		browser.gmeScrollbarVertical = Child<Scrollbar>(browser.gmePanelItems, "ScrollbarVertical").gameObject;
		browser.gmeScrollbarHorizontal = Child<Scrollbar>(browser.gmePanelItems, "ScrollbarHorizontal").gameObject;
		browser.gmeTextNote = Child<Text>(Child<Image>(home, "ContentNote").gameObject, "TextNote").gameObject;
		// The note content is the parent of TextNote, that is, the ContentNote image created just
		// above.
		browser.gmeContentNote = browser.gmeTextNote.transform.parent.gameObject;
		browser.scv = Child<Scrollbar>(home, "ScrollbarNote");
		browser.slidrValue = Child<Slider>(home, "Slider");
		browser.textValue = Child<Text>(home, "TextValue");
		browser.InputText = Child<InputField>(home, "InputText");
		browser.seachInput_Pic = Child<InputField>(home, "SeachInput_Pic");
		browser.gmeButtonQuanBu = Category(home, "ButtonQuanBu");
		browser.gmeButtonLiXue = Category(home, "ButtonLiXue");
		browser.gmeButtonNengLiang = Category(home, "ButtonNengLiang");
		browser.gmeButtonGuangXue = Category(home, "ButtonGuangXue");
		browser.gmeButtonDianXue = Category(home, "ButtonDianXue");
		browser.gmeButtonShengXianXiang = Category(home, "ButtonShengXianXiang");
		// Only this category button gets a listener; the test lists the whole catalogue through
		// it.
		browser.gmeButtonQuanBu.GetComponent<Button>().onClick.AddListener(browser.OnQuanBuDown);
		// The Run handle, which Update enables for a demonstration lab only.
		GameObject handle = Child<Image>(Child<Image>(Child<Scrollbar>(home, "Scrollbar").gameObject, "Sliding Area").gameObject, "Handle").gameObject;
		handle.AddComponent<Button>().onClick.AddListener(browser.OnButtonRunDown);
		// Activating now and stepping one frame lets the browser start up with every field already
		// assigned.
		home.SetActive(true);
		PlayerLoop.Step();

		// The catalogue's knowledge points are hidden strings; each named lab gets the "//" that
		// the category filter reads, as the decoded catalogue would give it.
		for (int i = 0; i < Phy_Velverio_Labs.labCount; i++)
			if (Phy_Velverio_Labs.strUnityNO[i] != "")
				Phy_Velverio_Labs.strLabNode[i] = "//";
		// The click runs OnQuanBuDown, and the following frame starts the new items: twenty of
		// them, each found by the lab id its label shows.
		browser.gmeButtonQuanBu.GetComponent<Button>().onClick.Invoke();
		PlayerLoop.Step();
		Transform items = browser.gmeContentItems.transform;
		Assert.Equal(20, items.childCount);
		GameObject locked = items.Find("phy_velverio_097").gameObject;
		GameObject demo = items.Find("phy_velverio_047").gameObject;
		Assert.Equal("phy_velverio_097", locked.GetComponentInChildren<Text>().text);

		// The search text is upper case, yet 097 stays shown and 047 is hidden, and
		// Lab3D.GetChildCount reports two items.
		browser.InputText.text = "VELVERIO_09";
		PlayerLoop.Step();
		Assert.True(locked.activeSelf);
		Assert.False(demo.activeSelf);
		Assert.Equal(2, Lab3D.GetChildCount(browser.gmeContentItems));
		browser.InputText.text = "";
		PlayerLoop.Step();
		// Both items are fetched again by name after the search is cleared, so the checks hold
		// whether the list kept its items or rebuilt them.
		demo = items.Find("phy_velverio_047").gameObject;
		locked = items.Find("phy_velverio_097").gameObject;
		Assert.True(demo.activeSelf);
		PlayerLoop.Step();

		// A locked lab takes no click; the demonstration lab is chosen and Run opens it.
		locked.GetComponent<TextTongBuShiYanName_S>().OnEnter();
		Click(locked);
		Assert.NotEqual("phy_velverio_097", Phy_Velverio_Labs.currentScene);
		demo.GetComponent<TextTongBuShiYanName_S>().OnEnter();
		Click(demo);
		Assert.Equal("phy_velverio_047", Phy_Velverio_Labs.currentScene);
		PlayerLoop.Step();
		Assert.True(handle.GetComponent<Button>().enabled);
		handle.GetComponent<Button>().onClick.Invoke();
		// RunUntil steps up to 300 frames until the active scene is the chosen lab's scene. The
		// lab table and the choice are then reset so later tests start with nothing chosen.
		Assert.True(Frames.RunUntil(() => SceneManager.GetActiveScene().name == "phy_velverio_047", 300));
		Phy_Velverio_Labs.init();
		Phy_Velverio_Labs.currentScene = Phy_Velverio_Labs.currentNode = "";
	}

	[Fact]
	public void HomeTile_Web_OpensTheAddressThroughTheEngine()
	{
		PlayerLoop.Reset();
		GameObject tiles = new GameObject("Canvas_HomeModule");
		_CanvasHomeModule_S module = tiles.AddComponent<_CanvasHomeModule_S>();
		Button web = new GameObject("ButtonShell").AddComponent<Button>();
		web.onClick.AddListener(module.OnShell);
		// Console output is redirected only around the click and restored in finally, so a
		// throwing handler can't leave other tests' output captured.
		TextWriter console = Console.Out;
		StringWriter log = new StringWriter();
		Console.SetOut(log);
		try
		{
			web.onClick.Invoke();
		}
		finally
		{
			Console.SetOut(console);
		}
		// Checks that the text written when the tile's handler calls Application.OpenURL carries
		// the address that handler passes.
		Assert.Contains("Application.OpenURL(http://company.example/kexue/compony)", log.ToString());
	}
}
