/// <summary>
/// Limit types of a lab object's axes (LabObject.limit*Type): NoLimit leaves the axis free,
/// StopAtEnd keeps it between its min and max, as LabObject.DLimitType.
/// </summary>
public static class LabLimitType
{
	public const int NoLimit = LabObject.DLimitType.NoLimit, StopAtEnd = LabObject.DLimitType.FixedMinToMax;
}
