/*
 * Checks two per-frame motions: a needle easing onto its target angle, and arrows walking a spline
 * in the direction the leading arrow sets.
 */
using UnityEngine;
using Xunit;

public class SplitTests
{
	/// <summary>
	/// Unity reports euler angles in 0..360, and this maps them to -180..180, so 337.5 reads as
	/// -22.5.
	/// </summary>
	static float Signed(float degrees) => degrees > 180 ? degrees - 360 : degrees;

	[Fact]
	public void AmmeterNeedle_SwingsPastAndSettlesAtTheReading()
	{
		PlayerLoop.Reset();
		// tanjiuyingxiangdianliurexiaoyingdeyingsu sets the needle to 22.5 - 112.5 * I; 0.4 A reads -22.5.
		DianLiuBiaoZhiZhenCtrl zhen = new GameObject("zhen").AddComponent<DianLiuBiaoZhiZhenCtrl>();
		// With 0.4 A: 22.5 - 45 = -22.5 degrees.
		zhen.anglePH = 22.5f - 112.5f * 0.4f;
		float lowest = 360;
		// Runs 600 frames while tracking the lowest angle. A low below -22.6 shows the needle
		// swung past its target, and the final angle shows where it settles.
		for (int i = 0; i < 600; i++)
		{
			PlayerLoop.Step();
			lowest = Mathf.Min(lowest, Signed(zhen.transform.localEulerAngles.z));
		}
		Assert.True(lowest < -22.6f);
		Assert.Equal(-22.5f, Signed(zhen.transform.localEulerAngles.z), 2);
	}

	[Fact]
	public void FlowArrows_FollowTheWayTheLeadingArrowGoes()
	{
		PlayerLoop.Reset();
		CurvySpline spline = new GameObject("Wire").AddComponent<CurvySpline>();
		spline.Add(new Vector3(0, 0, 0), new Vector3(1, 0, 0));
		TextSplineWalkerDistanceMain main = new GameObject("JianTouMain").AddComponent<TextSplineWalkerDistanceMain>();
		TextSplineWalkerDistance follower = new GameObject("JianTou").AddComponent<TextSplineWalkerDistance>();
		foreach (SplineWalkerDistance walker in new SplineWalkerDistance[] { main, follower })
		{
			walker.Spline = spline;
			walker.Speed = 0.1f;
			walker.InitialDistance = 0.5f;
		}
		main.listWalkerDistance.Add(follower);
		PlayerLoop.Step();
		PlayerLoop.Step();
		// After two frames, starting 0.5 along a spline that runs from x 0 to x 1, the follower
		// has moved toward +x.
		float x = follower.transform.position.x;
		Assert.True(x > 0.5f);

		// Reversing the current turns the leading arrow round (xueshengdianyuan048), and with it the
		// follower.
		main.Forward = false;
		for (int i = 0; i < 5; i++)
		{
			PlayerLoop.Step();
		}
		Assert.True(follower.transform.position.x < x);
	}
}
