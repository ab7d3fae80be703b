/// <summary>
/// Names of scene objects looked up with GameObject.Find.
/// </summary>
public static class StringList
{
	public const string RIG_OBJ_STR = "CameraWorldMain";
}
