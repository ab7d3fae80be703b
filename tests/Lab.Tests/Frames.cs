using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.UI;

// Steps the engine stand-in's frames for the tests.
static class Frames
{
	// Steps frames until done() holds or maxFrames have run; says whether it holds.
	public static bool RunUntil(Func<bool> done, int maxFrames = 2000)
	{
		for (int i = 0; i < maxFrames; i++)
		{
			if (done()) return true;
			PlayerLoop.Step();
		}
		return done();
	}

	// The scene's main camera, tagged MainCamera.
	public static Camera MainCamera(string name = "Main Camera")
	{
		GameObject camera = new GameObject(name);
		camera.tag = "MainCamera";
		return camera.AddComponent<Camera>();
	}

	// A UI object: its RectTransform and a T, under parent where one is given.
	public static T Ui<T>(string name, Transform parent = null) where T : Component
	{
		GameObject go = new GameObject(name);
		go.AddComponent<RectTransform>();
		if (parent != null) go.transform.SetParent(parent);
		return go.GetComponent<T>() != null ? go.GetComponent<T>() : go.AddComponent<T>();
	}

	// An iTweenPath object, as a scene would hold it.
	public static void Path(string name, params Vector3[] nodes)
	{
		GameObject go = new GameObject(name);
		go.SetActive(false);
		iTweenPath p = go.AddComponent<iTweenPath>();
		p.pathName = name;
		p.nodes.AddRange(nodes);
		go.SetActive(true);
	}

	// The common property form (_CommonPropertySetting_S) as its dialog prefab holds it, under the dialog's
	// name, and the row prefabs its Start lays out, one per kind of row.
	public static void PropertyForm(string dialog)
	{
		GameObject form = new GameObject(dialog);
		form.SetActive(false);
		form.AddComponent<RectTransform>();
		_CommonPropertySetting_S cps = form.AddComponent<_CommonPropertySetting_S>();
		cps.gmeContent = Ui<RectTransform>("Content", form.transform).gameObject;
		cps.gmeTextTitle = Ui<Text>("Title", form.transform).gameObject;
		cps.gmeButtonInit = Ui<RectTransform>("ButtonInit", form.transform).gameObject;
		cps.gmeButtonBL = Ui<RectTransform>("ButtonBL", form.transform).gameObject;
		Resources.Put(dialog, form);
		foreach ((string row, string[] texts, Type widget) in new[] {
			("_CommonPropertySetting_InputField", new[] { "SCPS_TextMiddle", "SCPS_TextEnd", "SCPS_TextPlaceholder", "SCPS_TextInput" }, typeof(InputField)),
			("_CommonPropertySetting_Toggle", new[] { "SCPS_TextMiddle" }, typeof(Toggle)),
			("_CommonPropertySetting_Dropdown", new[] { "SCPS_TextMiddle", "SCPS_TextEnd" }, typeof(Dropdown)),
			("_CommonPropertySetting_Slider", new[] { "SCPS_TextMiddle", "SCPS_TextRestProperty" }, typeof(Slider)),
			("_CommonPropertySetting_Text", new[] { "SCPS_TextMiddle", "SCPS_TextCenter" }, null),
			("_CommonPropertySetting_Line", new string[0], null) })
		{
			GameObject gme = new GameObject(row);
			gme.SetActive(false);
			foreach (string text in texts) Ui<Text>(text, gme.transform);
			if (widget != null) Ui<RectTransform>("SCPS_" + widget.Name, gme.transform).gameObject.AddComponent(widget);
			if (widget == typeof(Slider)) gme.AddComponent<_CommonPropertySetting_Slider>();
			Resources.Put(row, gme);
		}
	}

	// A lab program read back by LabProgram.Load as LabProgram.Save writes it: these variables, then one
	// script of these lines.
	public static void LoadLabProgram(IEnumerable<LabProgram.BL> variables, params string[] lines)
	{
		MemoryStream ms = new MemoryStream();
		BinaryWriter bw = new BinaryWriter(ms);
		List<LabProgram.BL> bls = new List<LabProgram.BL>(variables);
		bw.Write(bls.Count);
		foreach (LabProgram.BL bl in bls)
		{
			bw.Write(bl.name); bw.Write(bl.strType); bw.Write(bl.strNote); bw.Write(bl.strValue); bw.Write(bl.strInitValue);
		}
		bw.Write(1);
		bw.Write(0); bw.Write(0); bw.Write(0);
		bw.Write(lines.Length);
		foreach (string line in lines) bw.Write(line);
		ms.Position = 0;
		LabProgram.Load(new BinaryReader(ms));
	}
}
