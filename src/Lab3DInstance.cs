/// <summary>
/// Names shared by the panels of a scene: the setting panel whose name matches
/// panelOpenNameSetting is the one placed beside the rectangle panel.
/// </summary>
public static class Lab3DInstance
{
    public static string panelOpenNameSetting = "";
}
