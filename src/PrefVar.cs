/// <summary>
/// Keys of languagesDic for the note-file section markers, and the typeOf3D value that shows the cursor.
/// </summary>
public static class PrefVar
{
	public const string L1 = "SYMDNRPD";
	public const string L2 = "SYJJNRPD";
	public const string L3 = "SYYLNRPD";
	public const string L4 = "SYQCNRPD";
	public const string L5 = "SYBZNRPD";
	public const string L6 = "SYCLNRPD";
	public const string showAllDevices = "3DType_1";
}
