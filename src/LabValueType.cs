/// <summary>
/// Row codes of the shared property form, as _CommonPropertySetting_S reads them (the same codes
/// as Lab3D.strType*).
/// </summary>
public static class LabValueType
{
	public const string Title = "[T]";
	public const string String = "[S]";
	public const string Double = "[D]";
	public const string Line = "[L]";
}
