/// <summary>
/// Limit types of a lab object's axes (LabObject.limit*Type): Disable leaves the axis free,
/// RangeLimited keeps it between its min and max.
/// </summary>
public enum LabConType
{
	Disable = 0,
	RangeLimited = 2
}
