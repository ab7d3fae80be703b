/// <summary>
/// Limit types of a lab object's axes (LabObject.limit*Type): Disable leaves the axis free,
/// RangeLimited keeps it between its min and max, as LabObject.DLimitType.
/// </summary>
public enum LabConType
{
	Disable = LabObject.DLimitType.NoLimit,
	RangeLimited = LabObject.DLimitType.FixedMinToMax
}
