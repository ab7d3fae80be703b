/// <summary>
/// Type names written to LabObject.type.
/// </summary>
public static class LabObjectType
{
	public const string 光学仪器CL_BL_CFF_JJ = "光学仪器";
}
