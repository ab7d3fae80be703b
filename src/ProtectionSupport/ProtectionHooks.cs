/*
 * Provides hook points whose bodies are empty; NoInlining keeps each one a distinct call, such as
 * Initialize from the Vector3Pair constructor.
 */
using System.Runtime.CompilerServices;

namespace ProtectionSupport
{
	internal class ProtectionHooks
	{
		private static bool initialized;

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void Initialize()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public ProtectionHooks()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		static ProtectionHooks()
		{
		}
	}
}
