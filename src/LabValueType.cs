/// <summary>
/// Row codes of the shared property form: the same codes as Lab3D.strType*.
/// </summary>
public static class LabValueType
{
	public const string Title = Lab3D.strTypeLabel, String = Lab3D.strTypeString, Double = Lab3D.strTypeDouble, Line = Lab3D.strTypeLine;
}
