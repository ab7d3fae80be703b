using UnityEngine;
using Xunit;

public class AnHeTests
{
	// The box as its prefab (DX5LabObj) holds it: six faces and the selection volume with meshes and
	// colliders, eight corner handles on the ground layer, the holders of the edge lines, and its script.
	static GameObject MakeBox()
	{
		GameObject root = new GameObject("DX5LabObj");
		root.SetActive(false);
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
		root.AddComponent<_AnHe_S>();
		return root;
	}

	// The top edge's line prefab (AiXian): a pipe with its drag control, its arrow and its end marker.
	static GameObject MakeTopLine()
	{
		GameObject line = new GameObject("AiXian");
		line.SetActive(false);
		line.AddComponent<TCControler>();
		new GameObject("JianTou").AddComponent<MeshRenderer>().transform.SetParent(line.transform);
		GameObject end = new GameObject("AnglPoint");
		end.AddComponent<MeshRenderer>();
		end.AddComponent<SphereCollider>();
		end.transform.SetParent(line.transform);
		return line;
	}

	// A camera, the parking object Awake looks for, the prefabs, and the box dropped at (0, 1, 0) as
	// the equipment box makes it.
	static GameObject SceneWithBox(bool withTopLine = false)
	{
		PlayerLoop.Reset();
		Lab3D.Init();
		Frames.MainCamera();
		new GameObject("EmptyGam");
		Resources.Put("DX5LabObj", MakeBox());
		if (withTopLine)
			Resources.Put("AiXian", MakeTopLine());
		return Object.Instantiate(Resources.Load("DX5LabObj"), new Vector3(0, 1, 0), Quaternion.identity) as GameObject;
	}

	[Fact]
	public void TheBoxFromItsPrefab_IsCentredAndHangsItsTopEdgeLinesBetweenItsCorners()
	{
		GameObject box = SceneWithBox(true);
		PlayerLoop.Step();

		// Awake re-centres the 0.4 cube half its height up and names its corners after it.
		Assert.Equal("LabObj0", box.name);
		Assert.Equal(new Vector3(0, 1.2f, 0), box.transform.position);
		Assert.NotNull(GameObject.Find("LabObj0CubLine_6"));
		// Five top lines, 0.1 apart, each running from corner 0 to corner 6 along the top edge, with
		// its end marker hidden and unclickable.
		Transform top = box.transform.Find("Top_EMP_R");
		Assert.Equal(5, top.childCount);
		for (int i = 0; i < 5; i++)
		{
			TCControler tc = top.GetChild(i).GetComponent<TCControler>();
			Assert.Equal(-0.2f + 0.1f * i, tc.transform.position.x, 4);
			Assert.True(Vector3.Distance(new Vector3(-0.2f, 0.2f, 0), tc.lineBegin) < 1e-5f);
			Assert.True(Vector3.Distance(new Vector3(0.2f, 0.2f, 0), tc.lineEnd) < 1e-5f);
			Assert.False(tc.transform.Find("AnglPoint").GetComponent<SphereCollider>().enabled);
		}
	}

	[Fact]
	public void DraggingACorner_ResizesTheBoxAroundItsNewCentre()
	{
		// The edge-line prefabs are not put, so Awake stops at the first line builder; the box, its
		// corners and its faces are set up by then.
		GameObject box = SceneWithBox();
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
