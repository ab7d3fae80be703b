using System.Linq;
using UnityEngine;
using Xunit;

public class Optics2Tests
{
	// An optics object as its prefab holds it, at (0, 1, 0) at the given scale on the desk, the main
	// camera orthographic or not, started for one frame: glass with its faces, selection hull and corner
	// handles; a lens with its axis, centre, body and focus markers, each with an idle drag controller;
	// the laser tube with its two ends, their anchor boxes, no beam anchor and two idle beams each; the
	// fibre with its two ends 0.2 apart, its selection strip and arrow, its beam and arrow prefabs.
	static GameObject Optic(System.Type script, Vector3 scale, bool orthographic = false)
	{
		PlayerLoop.Reset();
		OpticsDesk().orthographic = orthographic;
		new GameObject("EmptyGam");
		GameObject o = new GameObject(script.Name);
		o.SetActive(false);
		o.transform.position = new Vector3(0, 1, 0);
		o.transform.localScale = scale;
		if (script == typeof(_BoLiZhuang_S)) Glass<BoxCollider>(o, 6, 8);
		if (script.Name.EndsWith("SanLengJin_S")) Glass<MeshCollider>(o, 5, 6);
		string[] lens = script == typeof(_TuTouJing_LX_S) ? new[] { "ZhuZhou_T", "GuangXin_0", "LiXiangTuTouJing" }
			: script == typeof(_AoTouJing_LX_S) ? new[] { "ZhuZhou", "GuangXin", "LiXiangAoTouJing" } : null;
		if (lens != null) foreach (string part in lens.Concat(LensMarkers)) new GameObject(part).transform.SetParent(o.transform, false);
		if (lens != null) foreach (string marker in LensMarkers) o.transform.Find(marker).gameObject.AddComponent<TCControler>().enabled = false;
		if (script == typeof(_LaZhu_S)) foreach (string end in new[] { "S_1", "S_2" })
		{
			GameObject side = new GameObject(end);
			side.transform.SetParent(o.transform, false);
			new GameObject("S1_Cub_0").transform.SetParent(side.transform, false);
			new GameObject("S1_Cub_1").transform.SetParent(side.transform, false);
			S_1 tubeEnd = side.AddComponent<S_1>();
			tubeEnd.S1_ = new GameObject[1];
			tubeEnd.GuangXian = new GameObject[2];
			for (int i = 0; i < 2; i++)
			{
				tubeEnd.GuangXian[i] = new GameObject("GuangXian");
				tubeEnd.GuangXian[i].SetActive(false);
				tubeEnd.GuangXian[i].AddComponent<_GuangXian_S>();
				tubeEnd.GuangXian[i].transform.SetParent(side.transform, false);
			}
		}
		if (script == typeof(_JianDanGuangXian_S))
		{
			Resources.Put("Shift", new GameObject("Shift").AddComponent<MeshRenderer>().gameObject);
			GameObject beam = new GameObject("光纤_Prefab");
			beam.SetActive(false);
			beam.AddComponent<MeshRenderer>();
			beam.AddComponent<_GuangXian_S>();
			Resources.Put("Prefabs/光纤/光纤_Prefab", beam);
			foreach (string part in new[] { "CubLineStar", "CubLineEnd", "ForSelect", "光纤_JianTou" }) new GameObject(part).transform.SetParent(o.transform, false);
			o.transform.Find("CubLineEnd").localPosition = new Vector3(0.2f, 0, 0);
		}
		o.AddComponent(script);
		o.SetActive(true);
		PlayerLoop.Step();
		return o;
	}

	static readonly string[] LensMarkers = { "JiaoDianSphere_0", "JiaoDianSphere_1", "JiaoDianSphere_2_0", "JiaoDianSphere_2_1" };

	// Glass faces and a selection hull, each with a mesh and a TCollider, and the corner handles.
	static void Glass<TCollider>(GameObject glass, int faces, int corners) where TCollider : Collider
	{
		glass.AddComponent<ZheSheLv_S>().N = 1.5f;
		for (int i = 1; i <= faces + 1; i++)
		{
			GameObject face = new GameObject(i <= faces ? "BoLi_" + i : "ForSelect");
			face.AddComponent<MeshFilter>().mesh = new Mesh();
			face.AddComponent<TCollider>();
			face.transform.SetParent(glass.transform);
		}
		Lab3D.GetChildGameObjectStartsWith(glass, "ForSelect").AddComponent<ForSelected_S>();
		for (int i = 0; i < corners; i++) new GameObject("CubLine_" + i).transform.SetParent(glass.transform);
	}

	[Fact]
	public void Prism_BuildsItsGlassFromTheCornerHandles()
	{
		// The prism: five glass faces, six corner handles.
		GameObject prism = Optic(typeof(_DenYaoSanLengJin_S), Vector3.one);

		// The front face is the triangle of corners 0, 2 and 4, in the prism's own space.
		Vector3[] front = Lab3D.GetChildGameObjectStartsWith(prism, "BoLi_5").GetComponent<MeshFilter>().mesh.vertices;
		Vector3 apex = prism.transform.InverseTransformPoint(Lab3D.GetChildGameObjectStartsWith(prism, prism.name + "CubLine_0").transform.position);
		Assert.True(Vector3.Distance(apex, front[0]) < 1e-5f);
		Assert.True(Vector3.Distance(new Vector3(-0.1f, -0.1f / Mathf.Sqrt(3f), 0), front[2] - front[0]) < 1e-5f);
		Assert.True(Vector3.Distance(new Vector3(0.2f, 0, 0), front[4] - front[2]) < 1e-5f);
	}

	[Fact]
	public void EquilateralPrism_BuildsItsGlassFromTheCornerHandles()
	{
		// The equilateral prism: five glass faces, six corner handles.
		GameObject prism = Optic(typeof(_DenBianSanLengJin_S), Vector3.one);

		// The first side face runs along the top edge (corners 0, 1) and the left base edge (corners 2, 3),
		// in the prism's own space: side 0.2, apex 0.1·√3 above the base.
		Vector3[] side = Lab3D.GetChildGameObjectStartsWith(prism, "BoLi_1").GetComponent<MeshFilter>().mesh.vertices;
		Vector3 apex = prism.transform.InverseTransformPoint(Lab3D.GetChildGameObjectStartsWith(prism, prism.name + "CubLine_0").transform.position);
		Assert.True(Vector3.Distance(apex, side[0]) < 1e-5f);
		Assert.True(Vector3.Distance(new Vector3(-0.1f, -0.1f * Mathf.Sqrt(3f), 0.2f), side[3] - side[0]) < 1e-5f);
		Assert.True(Vector3.Distance(apex, Lab3D.GetChildGameObjectStartsWith(prism, "ForSelect").GetComponent<MeshFilter>().mesh.vertices[0]) < 1e-5f);

		// Under a scaled root the selection hull still runs through the six corner handles, in the
		// prism's own space.
		prism = Optic(typeof(_DenBianSanLengJin_S), new Vector3(1, 2, 3));
		Vector3[] hull = Lab3D.GetChildGameObjectStartsWith(prism, "ForSelect").GetComponent<MeshFilter>().mesh.vertices;
		for (int i = 0; i < 6; i++)
			Assert.True(Vector3.Distance(prism.transform.InverseTransformPoint(Lab3D.GetChildGameObjectStartsWith(prism, prism.name + "CubLine_" + i).transform.position), hull[i]) < 1e-5f);
	}

	[Fact]
	public void GlassBox_BuildsItsFacesAndCollidersFromTheCornerHandles()
	{
		// The box: six glass faces and a selection hull with box colliders, eight corner handles.
		GameObject box = Optic(typeof(_BoLiZhuang_S), Vector3.one);

		// The box is 0.04 × 0.15 × 0.15: the left face (corners 0 to 3) and the hull start at corner 0, and
		// the hull's collider wraps the whole box.
		Vector3 corner0 = box.transform.InverseTransformPoint(Lab3D.GetChildGameObjectStartsWith(box, box.name + "CubLine_0").transform.position);
		Vector3[] left = Lab3D.GetChildGameObjectStartsWith(box, "BoLi_1").GetComponent<MeshFilter>().mesh.vertices;
		Assert.True(Vector3.Distance(corner0, left[0]) < 1e-5f);
		Assert.True(Vector3.Distance(new Vector3(0, -0.15f, 0.15f), left[3] - left[0]) < 1e-5f);
		Assert.True(Vector3.Distance(corner0, Lab3D.GetChildGameObjectStartsWith(box, "ForSelect").GetComponent<MeshFilter>().mesh.vertices[0]) < 1e-5f);
		Assert.True(Vector3.Distance(new Vector3(0.041f, 0.151f, 0.151f), Lab3D.GetChildGameObjectStartsWith(box, "ForSelect").GetComponent<BoxCollider>().size) < 1e-5f);
	}

	[Theory]
	[InlineData(typeof(_AoTouJing_LX_S), "ZhuZhou", "GuangXin", "LiXiangAoTouJing")]
	[InlineData(typeof(_TuTouJing_LX_S), "ZhuZhou_T", "GuangXin_0", "LiXiangTuTouJing")]
	public void Lens_ReleasingTheTriggerOnAMarker_StopsThatMarkersDragAndKeepsItsFocalLength(System.Type script, string axis, string centre, string body)
	{
		PlayerLoop.Reset();
		OpticsDesk();
		CameraMain_S.IsChange = true; // the UI control is already switched to VR
		try
		{
			// A lens as its prefab holds it: axis, centre, lens body and four focal markers, each a
			// SelfObj with a collider and a drag controller; the focal one sits 0.1 from the centre.
			GameObject lens = new GameObject("TouJing_LX");
			lens.SetActive(false);
			lens.transform.position = new Vector3(0, 1, 0);
			foreach (string part in new[] { axis, centre, body }) new GameObject(part).transform.SetParent(lens.transform, false);
			foreach (string marker in LensMarkers)
			{
				GameObject sphere = new GameObject(marker);
				sphere.tag = "SelfObj";
				sphere.AddComponent<SphereCollider>().radius = 0.02f;
				sphere.AddComponent<TCControler>().enabled = false;
				sphere.transform.SetParent(lens.transform, false);
			}
			Lab3D.GetChildGameObjectStartsWith(lens, "JiaoDianSphere_0").transform.localPosition = new Vector3(0.1f, 0, 0);
			lens.AddComponent(script);
			lens.SetActive(true);
			PlayerLoop.Step();
			TCControler outer = Lab3D.GetChildGameObjectStartsWith(lens, "JiaoDianSphere_2_0").GetComponent<TCControler>();

			// The VR controller, a metre behind the outer positive-side marker, points at it.
			GameObject rig = new GameObject("VRRig");
			rig.SetActive(false);
			JD_VR_Ctr ctr = rig.AddComponent<JD_VR_Ctr>();
			ctr.HandModel = new GameObject("Controller");
			ctr.HandModel.transform.position = outer.transform.position - new Vector3(0, 0, 1);
			ctr.Tips = new GameObject("Tips");
			new GameObject("TipView").transform.SetParent(ctr.Tips.transform);
			new GameObject("TipText").AddComponent<TextMesh>().transform.SetParent(ctr.Tips.transform);
			ctr.uiInteractAction = new Valve.VR.SteamVR_Action_Boolean();
			ctr.hapticAction = new Valve.VR.SteamVR_Action_Boolean();
			ctr.touch = new Valve.VR.SteamVR_Action_Boolean();
			ctr.menu = new Valve.VR.SteamVR_Action_Boolean();
			ctr.touchPos = new Valve.VR.SteamVR_Action_Vector2();
			rig.SetActive(true);
			for (int i = 0; i < 3; i++) PlayerLoop.Step();

			// The trigger is pressed on the marker, which drags, the hand takes it a fifth of the way
			// to the centre, then the trigger is released, which stops its drag; the focal length it
			// leaves stays when the panel is applied.
			Transform focus = Lab3D.GetChildGameObjectStartsWith(lens, "JiaoDianSphere_0").transform;
			void GrabAndRelease(TCControler marker)
			{
				ctr.uiInteractAction.SetState(true);
				for (int i = 0; i < 3; i++) PlayerLoop.Step();
				Assert.True(marker.enabled);
				float before = focus.localPosition.x;
				ctr.HandModel.transform.position -= 0.2f * marker.transform.localPosition;
				PlayerLoop.Step();
				ctr.uiInteractAction.SetState(false);
				for (int i = 0; i < 3; i++) PlayerLoop.Step();
				Assert.False(marker.enabled);
				float dragged = focus.localPosition.x;
				Assert.True(System.Math.Abs(0.8f * before - dragged) < 1e-4f);
				lens.SendMessage("SetPropertyPanel");
				lens.SendMessage("ApplyPropertyPanel");
				Assert.True(System.Math.Abs(dragged - focus.localPosition.x) < 1e-3f);
			}
			GrabAndRelease(outer);

			// The same for the focal marker on the negative side.
			TCControler inner = Lab3D.GetChildGameObjectStartsWith(lens, "JiaoDianSphere_1").GetComponent<TCControler>();
			ctr.HandModel.transform.position = inner.transform.position - new Vector3(0, 0, 1);
			for (int i = 0; i < 3; i++) PlayerLoop.Step();
			GrabAndRelease(inner);
		}
		finally
		{
			CameraMain_S.IsChange = false;
			ShowLine.isTriggerPressed = false;
		}
	}

	[Theory]
	[InlineData(typeof(_AoTouJing_LX_S))]
	[InlineData(typeof(_TuTouJing_LX_S))]
	public void Lens_DraggingAnyMarkerWithTheMouse_KeepsTheFocalLengthWhenThePanelIsApplied(System.Type script)
	{
		GameObject lens = Optic(script, Vector3.one);
		Transform focus = lens.transform.Find("JiaoDianSphere_0");
		// Each other marker in turn is pressed, moved to where it sits for focal length f, and released;
		// opening and applying the panel then keeps f.
		float f = 0.06f;
		foreach ((string name, float times) in new[] { ("JiaoDianSphere_2_0", 2f), ("JiaoDianSphere_1", -1f), ("JiaoDianSphere_2_1", -2f) })
		{
			GameObject marker = lens.transform.Find(name).gameObject;
			ForRay.Obj_ForPlayercontroller = marker;
			Input.SetMouseButton(0, true);
			PlayerLoop.Step();
			marker.transform.localPosition = new Vector3(times * f, 0, 0);
			PlayerLoop.Step();
			Input.SetMouseButton(0, false);
			PlayerLoop.Step();
			Assert.False(marker.GetComponent<TCControler>().enabled);
			lens.SendMessage("SetPropertyPanel");
			lens.SendMessage("ApplyPropertyPanel");
			Assert.True(System.Math.Abs(f - focus.localPosition.x) < 1e-3f);
			f += 0.04f;
		}
		ForRay.Obj_ForPlayercontroller = null;
	}

	[Fact]
	public void LaserTube_DrawsABeamFromItsSenderToItsReceiverEachFrame()
	{
		PlayerLoop.Reset();
		OpticsDesk();
		// The beam segment prefab.
		GameObject segment = new GameObject("XuLaZhu");
		segment.SetActive(false);
		segment.AddComponent<MeshRenderer>();
		Resources.Put("PrefabObjects/XuLaZhu", segment);
		// The tube as its prefab holds it: the receiving tube S_1 and the sending tube S_2, each with its
		// two anchor boxes and one beam anchor, the anchor list ending with an empty entry.
		GameObject tube = new GameObject("LaZhu");
		tube.SetActive(false);
		tube.transform.position = new Vector3(0, 1, 0);
		foreach (string end in new[] { "S_1", "S_2" })
		{
			GameObject side = new GameObject(end);
			side.transform.SetParent(tube.transform, false);
			new GameObject("S1_Cub_0").transform.SetParent(side.transform, false);
			new GameObject("S1_Cub_1").transform.SetParent(side.transform, false);
			GameObject anchor = new GameObject("S1_0");
			anchor.transform.SetParent(side.transform, false);
			side.AddComponent<S_1>().S1_ = new GameObject[] { anchor, null };
		}
		Lab3D.GetChildGameObjectStartsWith(tube, "S_1").transform.localPosition = new Vector3(0, 0, 0.5f);
		tube.AddComponent<_LaZhu_S>();
		tube.SetActive(true);

		PlayerLoop.Step();

		// One segment, from the sender's anchor towards the receiver's, scaled 18 per unit of their distance.
		GameObject beam = GameObject.Find(tube.name + "XuLaZhu0");
		Assert.NotNull(beam);
		Assert.Equal(new Vector3(0, 1, 0), beam.transform.position);
		Assert.True(Vector3.Distance(new Vector3(9, 9, 9), beam.transform.localScale) < 1e-4f);
		Assert.Null(GameObject.Find(tube.name + "XuLaZhu1"));
	}

	[Fact]
	public void LaserTube_AppliesTheBeamNumbersChosenInItsPanelToTheBeamsOfEachEnd()
	{
		GameObject tube = Optic(typeof(_LaZhu_S), Vector3.one);
		// The receiving end gets beam number 0, the first the panel offers; the sending end keeps the
		// blank entry, no number.
		tube.SendMessage("SetPropertyPanel");
		PropertySet[] choices = Lab3D.propertySets.Where(row => row.strName == "选择光线编号").ToArray();
		choices[0].strProperty = choices[0].dropdownLists[0];
		tube.SendMessage("ApplyPropertyPanel");

		foreach (GameObject beam in tube.transform.Find("S_1").GetComponent<S_1>().GuangXian)
		{
			Assert.Equal(0f, beam.GetComponent<_GuangXian_S>().YCXInt);
			Assert.False(beam.GetComponent<_GuangXian_S>().YCXSetBool);
		}
		foreach (GameObject beam in tube.transform.Find("S_2").GetComponent<S_1>().GuangXian)
		{
			Assert.Equal(-1f, beam.GetComponent<_GuangXian_S>().YCXInt);
			Assert.True(beam.GetComponent<_GuangXian_S>().YCXSetBool);
		}
	}

	// The property form (_CommonPropertySetting_S) under the object's settingDialogName, opened on the
	// selected object: its sets filled, the form instantiated, a frame for its Start.
	static _CommonPropertySetting_S OpenForm(GameObject optic)
	{
		Frames.PropertyForm(Lab3D.FindLabObjectByName(optic.name).settingDialogName);
		Lab3D.lastSelectedGmeObjName = optic.name;
		optic.SendMessage("SetPropertyPanel");
		_CommonPropertySetting_S form = ((GameObject)Object.Instantiate(Resources.Load(Lab3D.FindLabObjectByName(optic.name).settingDialogName))).GetComponent<_CommonPropertySetting_S>();
		PlayerLoop.Step();
		return form;
	}

	[Theory]
	[InlineData(typeof(_JianDanGuangXian_S))]
	[InlineData(typeof(_TuTouJing_LX_S))]
	[InlineData(typeof(_DenBianSanLengJin_S))]
	public void OpticsObject_RenamedInItsPropertyForm_TakesTheNewNameOnOk(System.Type script)
	{
		GameObject optic = Optic(script, Vector3.one);
		LabObject labObj = Lab3D.FindLabObjectByName(optic.name);
		// Set down within the height the form accepts (0 to 1 m); the form shows the name in a text field,
		// a new name is typed there and OK pressed.
		optic.transform.position = new Vector3(0, 0.5f, 0);
		PlayerLoop.Step();
		_CommonPropertySetting_S form = OpenForm(optic);
		form.gmeContent.GetComponentsInChildren<UnityEngine.UI.InputField>(true).Single(field => field.text == labObj.showName).text = "P9";
		form.OnButtonOkClick();
		PlayerLoop.Step();
		Assert.False(form);
		Assert.Equal("P9", labObj.showName);
	}

	[Fact]
	public void Beam_WhenCreated_TakesItsColourFromItsMaterialTint()
	{
		PlayerLoop.Reset();
		Lab3D.Init();
		Frames.MainCamera();
		// The beam prefab: a mesh whose material carries the beam colour as its tint, under its light
		// source.
		GameObject beam = new GameObject("GuangXian");
		beam.SetActive(false);
		beam.transform.SetParent(new GameObject("JiGuangBi").transform);
		beam.AddComponent<MeshRenderer>().material.SetColor("_TintColor", Color.red);
		_GuangXian_S guangXian = beam.AddComponent<_GuangXian_S>();
		Lab3D.ObjNameNO = 3;

		beam.SetActive(true);

		Assert.Equal("GuangXian3", beam.name);
		Assert.Equal(Color.red, guangXian.JGColor);
	}

	[Fact]
	public void LaserBeam_EndsOnTheNearestSurfaceOnItsLayers()
	{
		PlayerLoop.Reset();
		Lab3D.Init();
		Frames.MainCamera();
		Lab3D.labScene.desktopMin = new Vector3(-5, -2, -5);
		Lab3D.labScene.desktopMax = new Vector3(5, 5, 5);
		// The prefabs: the arrow "Shift" and the beam "GuangXian", a mesh tinted with the beam colour.
		GameObject arrow = new GameObject("Shift");
		arrow.SetActive(false);
		arrow.AddComponent<MeshRenderer>();
		Resources.Put("Shift", arrow);
		GameObject beamPrefab = new GameObject("GuangXian");
		beamPrefab.SetActive(false);
		beamPrefab.AddComponent<MeshRenderer>().material.SetColor("_TintColor", Color.red);
		beamPrefab.AddComponent<_GuangXian_S>();
		Resources.Put("GuangXian", beamPrefab);
		// The laser pen at (0, 1, 0) facing +z; its tip "xin" points the beam along the pen.
		GameObject pen = new GameObject("JiGuangBi");
		pen.SetActive(false);
		pen.transform.position = new Vector3(0, 1, 0);
		GameObject tip = new GameObject("xin");
		tip.AddComponent<MeshRenderer>();
		tip.transform.SetParent(pen.transform, false);
		tip.transform.up = -Vector3.forward;
		pen.AddComponent<_JiGuangBi_S>();
		// A screen 2 ahead, 0.1 thick, turned 30 degrees, on the beam's layer; nearer, a block on no beam layer.
		GameObject screen = new GameObject("GuangPing");
		screen.layer = LayerMask.NameToLayer("MisGX");
		screen.transform.position = new Vector3(0, 1, 2);
		screen.transform.eulerAngles = new Vector3(0, 30, 0);
		screen.transform.localScale = new Vector3(2, 1, 0.1f);
		BoxCollider screenCollider = screen.AddComponent<BoxCollider>();
		new GameObject("Block").AddComponent<BoxCollider>().transform.position = new Vector3(0, 1, 1);
		// Behind it a wall of two triangles at z = 3, facing the pen.
		GameObject wall = new GameObject("Wall");
		wall.layer = LayerMask.NameToLayer("FZX");
		wall.transform.position = new Vector3(0, 1, 3);
		Mesh quad = new Mesh();
		quad.vertices = new[] { new Vector3(-1, -1, 0), new Vector3(-1, 1, 0), new Vector3(1, 1, 0), new Vector3(1, -1, 0) };
		quad.triangles = new[] { 0, 1, 2, 0, 2, 3 };
		wall.AddComponent<MeshCollider>().sharedMesh = quad;

		pen.SetActive(true);
		Transform beam = pen.GetComponentInChildren<_GuangXian_S>().transform;
		Frames.RunUntil(() => false, 3);

		// The beam is stretched to the screen's turned face: 2 less half the thickness over cos 30.
		Assert.Equal(2f - 0.05f / Mathf.Cos(30f * Mathf.Deg2Rad), beam.localScale.z, 3);
		screenCollider.enabled = false;
		PlayerLoop.Step();
		Assert.Equal(3f, beam.localScale.z, 3);
	}

	[Fact]
	public void ReflectedBeam_TracesItselfAndKeepsItsName()
	{
		PlayerLoop.Reset();
		Lab3D.Init();
		Frames.MainCamera();
		GameObject arrow = new GameObject("JianTou");
		arrow.SetActive(false);
		arrow.AddComponent<MeshRenderer>();
		Resources.Put("JianTou", arrow);
		// A reflected beam as _GuangXian_S.ShowFanSheObj makes it (its prefab's name is a hidden string):
		// under its own parent, set up by VelverioShiHua, then traced by RayDetection.
		GameObject parent = new GameObject("FanShe");
		GameObject beam = new GameObject("FanSheGuangXian");
		beam.SetActive(false);
		beam.AddComponent<MeshRenderer>();
		new GameObject("HuanJing").transform.SetParent(beam.transform);
		_FanSheGuangXian_S fanShe = beam.AddComponent<_FanSheGuangXian_S>();
		beam.transform.SetParent(parent.transform);
		beam.SetActive(true);
		GameObject wall = new GameObject("Wall");
		wall.layer = LayerMask.NameToLayer("MisGX");
		wall.transform.position = new Vector3(0, 0, 1.5f);
		wall.AddComponent<BoxCollider>().size = new Vector3(1, 1, 0);
		Lab3D.ObjNameNO = 4;

		fanShe.VelverioShiHua(parent);
		fanShe.scale = 0.1f;
		fanShe.RayDetection();
		PlayerLoop.Step();

		Assert.Equal(1.5f, beam.transform.localScale.z, 3);
		Assert.Equal("FanSheGuangXian4", beam.name);
		Assert.Single(beam.GetComponents<_GuangXian_S>());
	}

	// The lab's desk from (-5, -2, -5) to (5, 5, 5) under the main camera.
	static Camera OpticsDesk()
	{
		Lab3D.Init();
		Lab3D.labScene.desktopMin = new Vector3(-5, -2, -5);
		Lab3D.labScene.desktopMax = new Vector3(5, 5, 5);
		return Frames.MainCamera();
	}

	[Theory]
	[InlineData(typeof(_YingWu_S), 0)]
	[InlineData(typeof(_TuTouJing_LX_S), 0)]
	[InlineData(typeof(_AoTouJing_LX_S), 0)]
	[InlineData(typeof(_BoLiZhuang_S), 0)]
	[InlineData(typeof(_DenBianSanLengJin_S), 0)]
	[InlineData(typeof(_DenYaoSanLengJin_S), 0)]
	[InlineData(typeof(_LaZhu_S), 0)]
	[InlineData(typeof(_ChaSeBoLi_S), LabObject.DLimitType.NoLimit)]
	[InlineData(typeof(_LiangJiaoQi_S), LabObject.DLimitType.NoLimit)]
	public void OpticsObject_LimitTypesFollowTheCameraWhenItSwitchesMode(System.Type script, int orthographicLimit)
	{
		// Placed under either camera mode, then the camera switches mode and back: a perspective camera
		// holds the object within the desk, an orthographic one gives it the script's own limit type.
		foreach (bool orthographic in new[] { false, true })
		{
			GameObject optic = Optic(script, Vector3.one, orthographic);
			LabObject labObj = Lab3D.labObjs.Find(o => o.gmeObj == optic);
			for (int i = 0; i < 3; i++)
			{
				Assert.Equal(Camera.main.orthographic ? orthographicLimit : LabObject.DLimitType.FixedMinToMax, labObj.limitPXType);
				Camera.main.orthographic = !Camera.main.orthographic;
				PlayerLoop.Step();
			}
		}
	}

	[Theory]
	[InlineData(typeof(_YingWu_S))]
	[InlineData(typeof(_TuTouJing_LX_S))]
	[InlineData(typeof(_AoTouJing_LX_S))]
	[InlineData(typeof(_BoLiZhuang_S))]
	[InlineData(typeof(_DenBianSanLengJin_S))]
	[InlineData(typeof(_DenYaoSanLengJin_S))]
	[InlineData(typeof(_LaZhu_S))]
	[InlineData(typeof(_ChaSeBoLi_S))]
	[InlineData(typeof(_LiangJiaoQi_S))]
	public void OpticsObject_KeepsItsYAndZScaleWhenItStarts(System.Type script)
	{
		Assert.Equal(new Vector3(1, 2, 3), Optic(script, new Vector3(1, 2, 3)).transform.localScale);
	}

	[Fact]
	public void LensBench_ShowsTheVirtualImageInsideF_AndNoImageAtF()
	{
		PlayerLoop.Reset();
		Lab3D.Init();
		Frames.MainCamera();
		// The bench's panel: the distance and image texts under UIView/UI, and the scale marker.
		GameObject panel = new GameObject("_TuTouJin_Guangjuzuo_S");
		GameObject ui = Frames.Ui<RectTransform>("UI", Frames.Ui<RectTransform>("UIView", panel.transform)).gameObject;
		foreach (string name in new[] { "WuJu", "XiangJu", "Xiang", "XiangZhengDao" }) Frames.Ui<UnityEngine.UI.Text>(name, ui.transform);
		new GameObject("BiaoChi").transform.SetParent(panel.transform);
		// The bench with the parts its Inspector sets: candle stand at 0, screen at 0.5 along x.
		GameObject bench = new GameObject("TuTouJing_Guangjuzuo");
		bench.SetActive(false);
		_TuTouJing_Guangjuzuo_S script = bench.AddComponent<_TuTouJing_Guangjuzuo_S>();
		script.ZhuTai = new GameObject("ZhuTai");
		script.LaZhu = new GameObject("LaZhu");
		script.Xin = new GameObject("Xin");
		script.TuTouJin = new GameObject("TuTouJin");
		script.FanDaJing = new GameObject("FanDaJing");
		script.GuangPing = new GameObject("GuangPing");
		script.GuangPing.transform.position = new Vector3(0.5f, 0, 0);
		script.Ping = new GameObject("Ping");
		script.HuoMiao = new GameObject("HuoMiao");
		script.XuHuoMiao = new GameObject("XuHuoMiao");
		script.TuTouJin_Cam = new GameObject("TuTouJin_Cam");
		script.ZhuTai_Cam = new GameObject("ZhuTai_Cam");
		script.GuangPing_Cam = new GameObject("GuangPing_Cam");
		script.HuoMiaoShade = Resources.Load<Material>("HuoMiaoShade");
		script.HuoMiaoMat = Resources.Load<Material>("HuoMiaoMat");
		script.HuoMiaoTexture = Resources.Load<RenderTexture>("HuoMiaoTexture");
		script.XuHuoMiaoTxt = Resources.Load<RenderTexture>("XuHuoMiaoTxt");
		script.TextureCam = new GameObject("TextureCam").AddComponent<Camera>();

		// The lens 0.1 from the candle, inside its focal length: a virtual image, no real one.
		script.TuTouJin.transform.position = new Vector3(0.1f, 0, 0);
		bench.SetActive(true);
		PlayerLoop.Step();
		Assert.True(script.XuHuoMiao.activeSelf);
		Assert.False(script.HuoMiao.activeSelf);
		Assert.Same(script.XuHuoMiaoTxt, script.TextureCam.targetTexture);

		// The lens at its focal length from the candle: no image at all.
		script.TuTouJin.transform.position = new Vector3(0.1195f, 0, 0);
		PlayerLoop.Step();
		Assert.False(script.XuHuoMiao.activeSelf);
		Assert.False(script.HuoMiao.activeSelf);
		Assert.Equal("", GameObject.Find("_TuTouJin_Guangjuzuo_S/UIView/UI/Xiang").GetComponent<UnityEngine.UI.Text>().text);
	}

	[Fact]
	public void GreenTorch_BetweenFacingPrismsStopsAtItsSpotCount_AndClearsTheSpotsWhenTheBeamHitsNothing()
	{
		PlayerLoop.Reset();
		OpticsDesk();
		// The reflected spot prefab: a spot light.
		Resources.Put("_shouDianTong_ray1", new GameObject("Spot").AddComponent<Light>().gameObject);
		// The torch at (0, 1, 0): bulb, beam cone and the ray origin, whose beam runs along -x.
		GameObject torch = new GameObject("ShouDianTong");
		torch.SetActive(false);
		torch.transform.position = new Vector3(0, 1, 0);
		new GameObject("dengPao").AddComponent<MeshRenderer>().transform.SetParent(torch.transform, false);
		new GameObject("guangZhu").AddComponent<MeshRenderer>().transform.SetParent(torch.transform, false);
		GameObject rayOrigin = new GameObject("ray");
		rayOrigin.transform.SetParent(torch.transform, false);
		_ShouDianTong_green_S script = torch.AddComponent<_ShouDianTong_green_S>();
		script.dianTongRay = rayOrigin;
		script.beamLight = torch.AddComponent<Light>();
		// Two prism faces facing each other across the torch, so every bounce hits a prism again.
		BoxCollider left = new GameObject("_wuLengJing_prism_50").AddComponent<BoxCollider>();
		left.transform.position = new Vector3(-2, 1, 0);
		BoxCollider right = new GameObject("_wuLengJing_prism_50").AddComponent<BoxCollider>();
		right.transform.position = new Vector3(2, 1, 0);

		torch.SetActive(true);
		PlayerLoop.Step();
		Assert.NotNull(GameObject.Find(torch.name + "_Lit27"));
		Assert.Null(GameObject.Find(torch.name + "_Lit28"));

		left.enabled = false;
		right.enabled = false;
		PlayerLoop.Step();
		PlayerLoop.Step();
		Assert.Null(GameObject.Find(torch.name + "_Lit0"));
	}
}
