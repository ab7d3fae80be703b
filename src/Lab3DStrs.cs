/// <summary>
/// Name heads of lab objects (object names and show names), put before a number to give a new object a name of its own.
/// </summary>
public static class Lab3DStrs
{
	public const string _NameHead_ = Lab3D.tagObject;
	public const string _DaMoJing_N = "DaMoJing";
}
