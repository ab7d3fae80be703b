/// <summary>
/// Marks a name kept as written; hands on to Lab3D.XorStr.
/// </summary>
public static class PYnet
{
	public static string yJPYdt(string str) => Lab3D.XorStr(str);
}
