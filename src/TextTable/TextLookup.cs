/*
 * Resolves a numeric id to text; as written, every id returns an empty string.
 */
namespace TextTable
{
	public class TextLookup
	{
		public static string Get(int id)
		{
			return string.Empty;
		}
	}
}
