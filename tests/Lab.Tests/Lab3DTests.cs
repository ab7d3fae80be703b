/*
 * Checks Lab3D's bookkeeping. A visual-data object written by Save reads back through Load field
 * by field, with nothing left over. _NormalObj clamps an object into its limits at start, and
 * FixPosition reapplies them. Lookup by name prefix searches descendants but not the root.
 * Language keys loaded for a scene reach ChangeLanguage in Start. A link point accepts objects in
 * range up to its count, and the message box shows and closes. NewLabObject and NewLinkingObject
 * add objects straight to Lab3D.labObjs, and every test resets frames first.
 */
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class Lab3DTests
{
	[Fact]
	public void SubclassData_IsSavedAndLoadedWithTheObject()
	{
		PlayerLoop.Reset();
		Lab3D.Init();
		LabObject2DVisualData saved = new LabObject2DVisualData();
		saved.gmeObj = new GameObject("VisualData1");
		saved.gmeObj.transform.position = new Vector3(1, 2, 3);
		saved.name = "VisualData1";
		saved.strBL_x = "t";
		saved.strBL_y = "Ball.x";
		saved.strHandleText = "x-t";
		saved.fScale_x = 2.5f;
		saved.colRect = new Color(1, 0, 0, 0.5f);
		saved.vctHandleRelation = new Vector3(0, 7, 0);
		saved.intDates.Add(4);

		MemoryStream stream = new MemoryStream();
		saved.Save(new BinaryWriter(stream));
		stream.Position = 0;
		LabObject2DVisualData loaded = new LabObject2DVisualData();
		loaded.Load(new BinaryReader(stream));

		// Position equal to length shows Load consumed exactly the bytes Save wrote, no fewer and
		// no more.
		Assert.Equal(stream.Length, stream.Position);
		Assert.Equal(saved.guid, loaded.guid);
		// loaded has no gmeObj, so the saved world position is checked through position0.
		Assert.Equal(new Vector3(1, 2, 3), loaded.position0);
		Assert.Equal(4, loaded.intDates[0]);
		Assert.Equal("Ball.x", loaded.strBL_y);
		Assert.Equal("x-t", loaded.strHandleText);
		Assert.Equal(2.5f, loaded.fScale_x);
		Assert.Equal(new Color(1, 0, 0, 0.5f), loaded.colRect);
		Assert.Equal(new Vector3(0, 7, 0), loaded.vctHandleRelation);
	}

	[Fact]
	public void FixPosition_KeepsAnObjectInsideItsLimits()
	{
		PlayerLoop.Reset();
		Lab3D.Init();
		// _NormalObj limits x to ±0.74, y to 0.01..3 and z to ±0.39, and applies them in Start.
		GameObject gmeObj = new GameObject("Npc");
		gmeObj.AddComponent<Rigidbody>();
		gmeObj.transform.position = new Vector3(2, -1, 0.2f);
		gmeObj.AddComponent<_NormalObj>();
		PlayerLoop.Step();

		// x = 2 is clamped to 0.74 and y = -1 to 0.01; z = 0.2 is inside ±0.39 and stays.
		Assert.Equal(new Vector3(0.74f, 0.01f, 0.2f), gmeObj.transform.position);
		LabObject labObj = Lab3D.FindLabObjectByGameObject(gmeObj);
		// With limitPZType set to 1, z = 5 is left alone, y = 9 is clamped to 3, and x = -0.5
		// already lies inside ±0.74.
		labObj.limitPZType = 1;
		gmeObj.transform.position = new Vector3(-0.5f, 9, 5);
		Lab3D.FixPosition(labObj);
		Assert.Equal(new Vector3(-0.5f, 3, 5), gmeObj.transform.position);
	}

	[Fact]
	public void ChildByPrefix_IsFoundBelowItsParentOnly()
	{
		PlayerLoop.Reset();
		GameObject row = new GameObject("SCPS_Row");
		GameObject panel = new GameObject("Panel");
		panel.transform.SetParent(row.transform);
		GameObject text = new GameObject("SCPS_TextMiddle (1)");
		text.transform.SetParent(panel.transform);

		// The match is by name prefix two levels down, and the root's own name never matches. An
		// exact-name search fails because the child is called "SCPS_TextMiddle (1)".
		Assert.Same(text, Lab3D.GetChildGameObjectStartsWith(row, "SCPS_TextMiddle"));
		Assert.Same(text, Lab3D.GetChildGameObjectStartsWith(row, "SCPS_"));
		Assert.Null(Lab3D.GetChildGameObjectStartsWith(row, "SCPS_Row"));
		Assert.Null(Lab3D.GetChildGameObjectByName(row, "SCPS_TextMiddle"));
	}

	[Fact]
	public void LoadLanguages_GivesTheKeysScriptsReadInStart()
	{
		PlayerLoop.Reset();
		Lab3D.LoadLanguages("phy_velverio_090");
		GameObject gmeObj = new GameObject("ButtonReset");
		ChangeLanguage changeLanguage = gmeObj.AddComponent<ChangeLanguage>();
		changeLanguage.textBtnReset = gmeObj.AddComponent<Text>();
		PlayerLoop.Step();

		// Keys are loaded before the component exists; the Step runs its Start, which fills
		// textBtnReset from them.
		Assert.Equal("yuantu_reset", changeLanguage.textBtnReset.text);
	}

	[Fact]
	public void UpdateLinkTos_LinksToAPointOfItsTypeInRangeWhileThereIsRoom()
	{
		PlayerLoop.Reset();
		Lab3D.Init();
		LabObject box = NewLabObject("Box", Vector3.zero);
		Lab3D.LinkByProperty point = new Lab3D.LinkByProperty();
		point.linkNameSW = "BoxTop";
		point.linkType = "fengA";
		// The range is taken around the box at the origin: x and z within ±0.1, y from 0 to 0.2.
		point.rangeMin = new Vector3(-0.1f, 0, -0.1f);
		point.rangeMax = new Vector3(0.1f, 0.2f, 0.1f);
		point.maxLinkCount = 1;
		box.linkByPropertys.Add(point);
		LabObject near = NewLinkingObject("Near", new Vector3(0.05f, 0.1f, 0));
		LabObject far = NewLinkingObject("Far", new Vector3(0.5f, 0.1f, 0));
		LabObject second = NewLinkingObject("Second", new Vector3(0, 0.1f, 0));

		// Near at (0.05, 0.1, 0) fits and takes the point's only slot. Far, at x = 0.5, is out of
		// range. Second is in range but finds the count of 1 already used.
		Lab3D.UpdateLinkTos(near);
		Lab3D.UpdateLinkTos(far);
		Lab3D.UpdateLinkTos(second);

		Assert.Same(point, Lab3D.FindLinkedToByType(near, "fengA").linkByProperty);
		Assert.Empty(far.linkedTos);
		Assert.Empty(second.linkedTos);
		Assert.Equal(near.guid, box.linkedBys[0].linkByGuid);
		// After the point moves to (0, 1, 0), Near rises by 1 to (0.05, 1.1, 0) and keeps its x.
		point.position = new Vector3(0, 1, 0);
		Lab3D.FixLinkTosPosition(near);
		Assert.Equal(new Vector3(0.05f, 1.1f, 0), near.gmeObj.transform.position);
	}

	[Fact]
	public void ShowMessageBox_ShowsItsTextAndExitClosesItAndRefocuses()
	{
		PlayerLoop.Reset();
		InputField inputField = new GameObject("InputWidth").AddComponent<InputField>();
		// An error box shows the warning image; Exit, after one frame, destroys the box and
		// returns focus to the field passed in.
		Lab3D.ShowMessageBox(Lab3D.MSG_ERROR, "20-3000", 2, inputField);
		GameObject box = GameObject.Find("MessageBox");
		Assert.Equal("20-3000", box.transform.Find("Message").GetComponent<Text>().text);
		Assert.True(box.GetComponent<_MessageBox_S>().gmeImageJingGao.activeSelf);

		box.transform.Find("Exit").GetComponent<Button>().onClick.Invoke();
		PlayerLoop.Step();

		Assert.Null(GameObject.Find("MessageBox"));
		Assert.True(inputField.isFocused);
	}

	/// <summary>
	/// Registers the object directly in Lab3D.labObjs, with no component involved.
	/// </summary>
	static LabObject NewLabObject(string name, Vector3 position)
	{
		LabObject labObj = new LabObject();
		labObj.name = name;
		labObj.gmeObj = new GameObject(name);
		labObj.gmeObj.transform.position = position;
		Lab3D.labObjs.Add(labObj);
		return labObj;
	}

	/// <summary>
	/// Gives the object a single "feng" link-to point at its own position.
	/// </summary>
	static LabObject NewLinkingObject(string name, Vector3 position)
	{
		LabObject labObj = NewLabObject(name, position);
		Lab3D.LinkToProperty linkToProperty = new Lab3D.LinkToProperty();
		linkToProperty.linkNameSW = "feng";
		linkToProperty.position = position;
		labObj.linkToPropertys.Add(linkToProperty);
		return labObj;
	}

	[Fact]
	public void NormalObj_OfTwoObjectsWithOneName_RegistersItsOwnObject()
	{
		PlayerLoop.Reset();
		Lab3D.Init();
		// other has the same name and is created first, yet _NormalObj registers the object it
		// sits on, and other keeps its name.
		GameObject other = new GameObject("Npc");
		GameObject gmeObj = new GameObject("Npc");
		gmeObj.AddComponent<Rigidbody>();
		gmeObj.AddComponent<_NormalObj>();
		PlayerLoop.Step();

		Assert.Same(gmeObj, Lab3D.labObjs[0].gmeObj);
		Assert.Equal("Npc", other.name);
	}
}
