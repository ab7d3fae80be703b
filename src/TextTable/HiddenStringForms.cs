/*
 * Ten static methods, spread over nested and namespaced classes, each pass their int id straight
 * to TextLookup.Get, so any of them returns the same text for the same id; only the parameterless
 * hook does nothing.
 */
using System.Runtime.CompilerServices;
using TextTable;

// The lookups that callers name for their names and texts; each hands on to TextLookup.Get.
namespace vJiGl01UUJfXfNWas3
{
	public static class DyyVDbaRvM1YfIq9il
	{
		public static string KX0HrYNeb(int id) => TextLookup.Get(id);
	}
}

namespace Lab3DTool
{
	public static class EncryptLanguage
	{
		public static string GetLanguages(int id) => TextLookup.Get(id);
	}
}

namespace cH8IXcwQY4Peh2qpAn
{
	/// <summary>
	/// NoInlining keeps each call to the empty method below as a real call.
	/// </summary>
	public static class xrUtBVoaXtCT6B0w6a
	{
		/// <summary>
		/// A protection hook with nothing to do, like ProtectionSupport.ProtectionHooks.Initialize.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void lRa8kD4zN0N1b()
		{
		}
	}
}

public static class StringTable
{
	public static string Get(int id) => TextLookup.Get(id);

	/// <summary>
	/// Instance is a nested static class, not a property, so callers write
	/// StringTable.Instance.Get(id) without creating any object.
	/// </summary>
	public static class Instance
	{
		public static string Get(int id) => TextLookup.Get(id);
	}

	public static class Name
	{
		public static string N(int id) => TextLookup.Get(id);
	}
}

public static class EncodedStrings
{
	public static string Get(int id) => TextLookup.Get(id);

	public static class Decoder
	{
		public static string Get(int id) => TextLookup.Get(id);
	}
}

namespace Focus.Core
{
	public static class Xo
	{
		public static string Emit(int id) => TextLookup.Get(id);
	}
}

public static class LanguagePack
{
	public static string GetString(int id) => TextLookup.Get(id);
}

public static class VI
{
	public static string Biaoqian(int id) => TextLookup.Get(id);
}
