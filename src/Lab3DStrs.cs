/// <summary>
/// Show-name heads of lab objects, put before a number to give a new object a name of its own.
/// </summary>
public static class Lab3DStrs
{
	public const string _DaMoJing_N = "DaMoJing";
}
