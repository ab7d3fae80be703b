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

	[Fact]
	public void DraggingACorner_ResizesTheBoxAroundItsNewCentre()
	{
		PlayerLoop.Reset();
		Lab3D.Init();
		GameObject camera = new GameObject("Main Camera");
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();
		new GameObject("EmptyGam");
		GameObject box = MakeBox();
		box.transform.position = new Vector3(0, 1, 0);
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
