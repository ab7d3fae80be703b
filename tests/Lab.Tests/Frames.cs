using System;
using UnityEngine;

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
}
