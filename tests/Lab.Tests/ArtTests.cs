using UnityEngine;
using Xunit;

public class ArtTests
{
	[Fact]
	public void PlaneMirror_WhenPlaced_ShowsItsCameraViewOnTheMirrorSurface()
	{
		PlayerLoop.Reset();
		Lab3D.Init();
		Frames.MainCamera();
		// The mirror as its prefab holds it: a child camera and the surface plane (first child named "2...").
		GameObject mirror = new GameObject("XB_PingMianJing");
		mirror.SetActive(false);
		Camera mirrorCamera = new GameObject("Camera").AddComponent<Camera>();
		mirrorCamera.transform.SetParent(mirror.transform, false);
		MeshRenderer surface = new GameObject("2").AddComponent<MeshRenderer>();
		surface.transform.SetParent(mirror.transform, false);
		mirror.AddComponent<_PingMianJing_S>();

		mirror.SetActive(true);

		// Awake loads the render texture and the screen material untyped, by their asset paths.
		Assert.NotNull(mirrorCamera.targetTexture);
		Assert.Same(mirrorCamera.targetTexture, surface.material.mainTexture);
	}
}
