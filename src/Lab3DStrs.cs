/// <summary>
/// The head of the names given to the lenses that _AoTouJing_1_S places, followed by the object
/// counter.
/// </summary>
public static class Lab3DStrs
{
	public const string _NameHead_ = "AoTouJing_1_S";
}
