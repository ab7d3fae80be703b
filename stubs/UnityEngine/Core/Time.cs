// Stand-in for UnityEngine.Time: a fixed step per frame (1/60 s) scaled by timeScale, so runs repeat.
namespace UnityEngine
{
	public static class Time
	{
		public const float FrameStep = 1f / 60f;
		internal static double s_Time, s_FixedTime, s_Unscaled;
		internal static bool s_InFixed;
		static float s_Delta, s_UnscaledDelta;
		static float s_TimeScale = 1f, s_FixedDelta = 0.02f;

		public static float time => (float)(s_InFixed ? s_FixedTime : s_Time);
		public static float deltaTime => s_InFixed ? s_FixedDelta : s_Delta;
		public static float unscaledDeltaTime => s_UnscaledDelta;
		/// <summary>
		/// This advances by a fixed 1/60 s per frame here, while Unity reads the real clock.
		/// </summary>
		public static float realtimeSinceStartup => (float)s_Unscaled;
		public static float fixedTime => (float)s_FixedTime;
		public static float fixedDeltaTime { get => s_FixedDelta; set => s_FixedDelta = value; }
		public static float timeScale { get => s_TimeScale; set => s_TimeScale = value < 0f ? 0f : value; }
		public static int frameCount { get; private set; }
		public static int renderedFrameCount => frameCount;

		internal static void BeginFrame()
		{
			frameCount++;
			s_UnscaledDelta = FrameStep;
			s_Delta = FrameStep * s_TimeScale;
			s_Time += s_Delta;
			s_Unscaled += FrameStep;
		}
		internal static void Reset()
		{
			s_Time = s_FixedTime = s_Unscaled = 0;
			s_Delta = s_UnscaledDelta = 0f;
			s_TimeScale = 1f; s_FixedDelta = 0.02f; s_InFixed = false;
			frameCount = 0;
		}
	}
}
