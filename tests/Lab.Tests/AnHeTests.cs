using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

public class AnHeTests
{
	// The box as its prefab (DX5LabObj) holds it: six faces and the selection volume with meshes and
	// colliders, eight corner handles on the ground layer, and the holders of the edge lines.
	static GameObject MakeBox()
	{
		GameObject root = new GameObject("DX5LabObj");
		foreach (string face in new[] { "Lift", "Right", "Hou", "Qian", "Top", "Down", "ForSelect" })
		{
			GameObject gmeFace = new GameObject(face);
			gmeFace.transform.SetParent(root.transform);
			gmeFace.AddComponent<MeshFilter>();
			gmeFace.AddComponent<BoxCollider>();
		}
		for (int i = 0; i < 8; i++)
		{
			GameObject corner = new GameObject("CubLine_" + i);
			corner.transform.SetParent(root.transform);
			corner.layer = LayerMask.NameToLayer("地面");
			corner.AddComponent<TCControler>();
		}
		foreach (string side in new[] { "Top", "Down", "Lift", "Right" })
		{
			new GameObject(side + "_EMP_R").transform.SetParent(root.transform);
			new GameObject(side + "_EMP_C").transform.SetParent(root.transform);
		}
		return root;
	}

	static GameObject[] Lines(_AnHe_S anHe, string name) =>
		(GameObject[])typeof(_AnHe_S).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(anHe);

	// What Awake makes after its first line builder, where it stops: the builders' prefabs are not in
	// the project, so the test puts in their lines (a pipe with its TCControler and end marker, under
	// the holder of its edge) and the record Awake fills from the corners and lines.
	static void PutInLinesAndRecord(_AnHe_S anHe)
	{
		GameObject box = anHe.gameObject;
		LabObjectOptics labObj = new LabObjectOptics { gmeObj = box, name = box.name, showName = "Obj1", dLength0 = 1, dWidth0 = 1, dHeight0 = 1 };
		for (int i = 0; i < 8; i++)
		{
			labObj.intDates.Add(5);
			labObj.vector3Dates.Add(GameObject.Find(box.name + "CubLine_" + i).transform.position);
		}
		foreach (string set in new[] { "R", "C" })
			foreach (string side in new[] { "Top", "Down", "Lift", "Right" })
			{
				GameObject[] lines = Lines(anHe, side + "Line_" + set), ends = Lines(anHe, side + "Line_" + set + (set == "R" ? "_Star" : "_End"));
				for (int i = 0; i < 5; i++)
				{
					lines[i] = new GameObject(side + "Line");
					lines[i].AddComponent<TCControler>();
					lines[i].transform.SetParent(box.transform.Find(side + "_EMP_" + set), false);
					ends[i] = new GameObject("AnglPoint");
					ends[i].transform.SetParent(lines[i].transform, false);
					labObj.optVector3Dates.Add(lines[i].transform.position);
					labObj.optVector3Dates.Add(ends[i].transform.position);
				}
			}
		labObj.x0 = box.transform.position.x;
		labObj.y0 = box.transform.position.y;
		labObj.z0 = box.transform.position.z;
		typeof(_AnHe_S).GetField("labObj", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(anHe, labObj);
		Lab3D.labObjs.Add(labObj);
	}

	// A camera, the parking object Awake looks for, and the box at (0, 1, 0).
	static GameObject SceneWithBox()
	{
		PlayerLoop.Reset();
		Lab3D.Init();
		GameObject camera = new GameObject("Main Camera");
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();
		new GameObject("EmptyGam");
		GameObject box = MakeBox();
		box.transform.position = new Vector3(0, 1, 0);
		return box;
	}

	[Fact]
	public void ThePropertyForm_SetsHowManyLinesEachEdgeShowsAndRefitsThemToTheBox()
	{
		GameObject box = SceneWithBox();
		_AnHe_S anHe = box.AddComponent<_AnHe_S>();
		PutInLinesAndRecord(anHe);
		PlayerLoop.Step();

		// The form: name, the line counts of the four edges of each set (rows 3-6 and 8-11), the
		// centre (13-15) and the angles (17-19), with a header row before each group.
		box.SendMessage("SetPropertyPanel");
		var rows = Lab3D.propertySets;
		Assert.Equal(20, rows.Count);
		Assert.Equal("Obj1", rows[1].strProperty);
		Assert.All(new[] { 3, 4, 5, 6, 8, 9, 10, 11 }, r => Assert.Equal(5.0, rows[r].dProperty));
		Assert.Equal(1.2, rows[14].dProperty, 4);

		// Two lines on the top edge of the first set, none on the left edge of the second.
		rows[1].strProperty = "Box";
		rows[3].dProperty = 2;
		rows[10].dProperty = 0;
		box.SendMessage("ApplyPropertyPanel");
		PlayerLoop.Step();

		Assert.Equal("Box", Lab3D.labObjs[0].showName);
		Assert.Equal(new[] { true, true, false, false, false }, Lines(anHe, "TopLine_R").Select(l => l.activeSelf));
		Assert.All(Lines(anHe, "LiftLine_C"), l => Assert.False(l.activeSelf));
		Assert.All(Lines(anHe, "DownLine_R"), l => Assert.True(l.activeSelf));
		// The box keeps its 0.4 cube, and a top line runs from corner 0 to corner 6 along the top edge.
		Vector3 size = box.transform.Find("ForSelect").GetComponent<BoxCollider>().size;
		Assert.True(Vector3.Distance(new Vector3(0.401f, 0.401f, 0.401f), size) < 1e-5f);
		TCControler top = Lines(anHe, "TopLine_R")[1].GetComponent<TCControler>();
		Assert.True(Vector3.Distance(new Vector3(-0.2f, 0.2f, 0), top.lineBegin) < 1e-5f);
		Assert.True(Vector3.Distance(new Vector3(0.2f, 0.2f, 0), top.lineEnd) < 1e-5f);
	}

	[Fact]
	public void DraggingACorner_ResizesTheBoxAroundItsNewCentre()
	{
		GameObject box = SceneWithBox();
		// The edge-line prefabs are not in the project, so Awake stops at the first line builder;
		// the box, its corners and its faces are set up by then.
		_AnHe_S anHe = box.AddComponent<_AnHe_S>();
		PlayerLoop.Step();
		// Awake re-centres the 0.4 cube half its height up.
		Assert.Equal(new Vector3(0, 1.2f, 0), box.transform.position);
		GameObject corner6 = GameObject.Find(box.name + "CubLine_6");

		// Press on corner 6 (top right front), drag it 0.1 to the right, release. (The corners that
		// would follow it are matched by names from the hidden-string table, so only this one moves.)
		ForRay.Obj_ForPlayercontroller = corner6;
		Input.SetMouseButton(0, true);
		PlayerLoop.Step();
		Assert.True(corner6.GetComponent<TCControler>().enabled);
		corner6.transform.position += new Vector3(0.1f, 0, 0);
		PlayerLoop.Step();
		Input.SetMouseButton(0, false);
		PlayerLoop.Step();

		Assert.False(corner6.GetComponent<TCControler>().enabled);
		// The box is centred between its corners again, 0.05 to the right, and its selection volume
		// and right face now span 0.5 in x.
		Assert.True(Vector3.Distance(new Vector3(0.05f, 1.2f, 0), box.transform.position) < 1e-5f);
		Vector3 size = box.transform.Find("ForSelect").GetComponent<BoxCollider>().size;
		Assert.True(Vector3.Distance(new Vector3(0.501f, 0.401f, 0.401f), size) < 1e-5f);
		Assert.Equal(0.25f, box.transform.Find("Right").GetComponent<BoxCollider>().center.x, 4);
	}
}
