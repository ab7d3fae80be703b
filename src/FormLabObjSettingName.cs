/// <summary>
/// The settings dialog of a lab object whose rows come from Lab3D.propertySets.
/// </summary>
public static class FormLabObjSettingName
{
	public const string formName = "PropertySetsForm";
}
