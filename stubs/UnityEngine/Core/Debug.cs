// Stand-in for UnityEngine.Debug: the log goes to the console.
using System;
using System.Linq;

namespace UnityEngine
{
	public static class Debug
	{
		static readonly object s_Lock = new object();
		static void Write(string kind, object message)
		{
			lock (s_Lock) Console.WriteLine(kind + (message == null ? "Null" : message.ToString()));
		}
		public static void Log(object message) => Write("", message);
		public static void LogWarning(object message) => Write("Warning: ", message);
		/// <summary>
		/// Ignores context, which Unity uses to select the object from the console.
		/// </summary>
		public static void LogWarning(object message, Object context) => Write("Warning: ", message);
		public static void LogError(object message) => Write("Error: ", message);
		public static void LogException(Exception exception) => LogException(exception, null);
		public static void LogException(Exception exception, Object context) => Write("Exception: ", Trim(exception));
		// The stack without the frames of the reflection call that the player loop makes.
		static string Trim(Exception e) => string.Join("\n", e.ToString().Split('\n').Select(l => l.TrimEnd('\r'))
			.Where(l => !l.StartsWith("   at System.Reflection.") && !l.StartsWith("   at InvokeStub_") && !l.StartsWith("   at System.RuntimeMethodHandle.")));
		/// <summary>
		/// Draws nothing, unlike Unity's Scene view line.
		/// </summary>
		public static void DrawRay(Vector3 start, Vector3 dir, Color color, float duration = 0f, bool depthTest = true) { }
	}
}
