/// <summary>
/// Limit types of a lab object's axes (LabObject.limit*Type): NoLimit leaves the axis free,
/// StopAtEnd keeps it between its min and max.
/// </summary>
public static class LabLimitType
{
	public const int NoLimit = 0;
	public const int StopAtEnd = 2;
}
