// The row kinds of the property form (PropertySet.strType) that _CommonPropertySetting_S lays out: text, float field, toggle.
public static class PSType
{
    public const string Normal = "[S]";
    public const string Decile = "[F]";
    public const string Toggle = "[B]";
}
